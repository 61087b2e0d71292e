/*
 * Tests the consumption-record screens: list queries filtered by client number, name and ID card,
 * paging, and the add, modify and delete dialogs. Records are seeded straight through RemoteData
 * by NewConsume, and then the main window is driven through the Ui helpers. Each Box or Dialog
 * expectation must be queued before the click that opens its window, because that click blocks
 * until the modal window closes. Names come from Unique, so rows left on the server by earlier
 * runs never match a test's filters.
 */
using System.Linq;
using System.Windows.Forms;
using BELVEVEX.Data;
using BELVEVEX.MRYServer;
using Xunit;
using static BELVEVEX.Tests.Ui;

namespace BELVEVEX.Tests
{
	[Collection("program")]
	public class ConsumeTests
	{
		/// <summary>
		/// Stores a record with total 100, discount 1 and pay 100 under the given server text, and
		/// asserts code 0. It returns the service's copy, whose ID the tests use to select rows.
		/// FingerTests also uses it.
		/// </summary>
		public static ConsumInfo NewConsume(ClientInfo client, string server)
		{
			ConsumInfo info = new ConsumInfo();
			info.ClientID = client.ClientID;
			info.Server = server;
			info.Total = 100;
			info.Discount = 1;
			info.Pay = 100;
			ConsumInfo newInfo;
			Assert.Equal(0, RemoteData.CreateConsume(info, out newInfo).Code);
			return newInfo;
		}

		/// <summary>
		/// Sets all three filters on every call, so a value from an earlier query never carries
		/// over into the next one.
		/// </summary>
		private static void QueryConsumes(Form1 main, string clientID, string name, string idCard)
		{
			Click(main, "MnuConsume");
			Set(main, "txtClientID", clientID);
			Set(main, "txtCltName", name);
			Set(main, "txtIDCard", idCard);
			Find<PageControl>(main, "pageControlConsume").QueryPage.PerformClick();
		}

		private static string[] Servers(Form1 main)
		{
			// Column 4 holds the server text; rows are returned in list order.
			return Rows(main, "lviewConsume").Select(r => r[4]).ToArray();
		}

		[Fact]
		public void QueryFiltersByClientNumberNameAndIDCardAndPages()
		{
			// Substring(2) drops the two-character prefix and keeps the counter, which gives
			// digit-only ID cards unique to this run. For example, "消费123457" gives the ID cards
			// "1234571" and "1234572".
			string name = Unique("消费");
			Program("admin", "admin", main =>
			{
				ClientInfo a = NewClient(name + "a", name.Substring(2) + "1");
				ClientInfo b = NewClient(name + "b", name.Substring(2) + "2");
				NewConsume(a, "a1");
				NewConsume(a, "a2");
				NewConsume(b, "b1");
				QueryConsumes(main, a.ClientID.ToString(), "", "");
				Assert.Equal(new[] { "a1", "a2" }, Servers(main));
				QueryConsumes(main, "", name + "b", "");
				Assert.Equal(new[] { "b1" }, Servers(main));
				// Columns 1 to 3 hold client number, client name and ID card.
				Assert.Equal(new[] { b.ClientID.ToString(), name + "b", name.Substring(2) + "2" }, Rows(main, "lviewConsume")[0].Skip(1).Take(3));
				QueryConsumes(main, "", "", name.Substring(2) + "1");
				Assert.Equal(new[] { "a1", "a2" }, Servers(main));
				// The bare name prefix matches both clients, so there are three rows. The harness
				// starts the server with two rows a page, so page one holds a1 and a2 and the next
				// page holds b1.
				QueryConsumes(main, "", name, "");
				Assert.Equal(new[] { "a1", "a2" }, Servers(main));
				Find<PageControl>(main, "pageControlConsume").NextPage.PerformClick();
				Assert.Equal(new[] { "b1" }, Servers(main));
			});
		}

		[Fact]
		public void AddRefusesAMissingClientOrDiscountAndAnUnknownClientThenListsTheRecord()
		{
			string name = Unique("加消费");
			Program("admin", "admin", main =>
			{
				ClientInfo client = NewClient(name, "4401");
				Click(main, "MnuConsume");
				Dialog<frmCreateConsume>(f =>
				{
					Assert.Equal("增加消费记录", f.Text);
					// The first OK, on an empty form, must be refused for the missing client
					// number.
					Box("请输入客户编号");
					Click(f, "btnOK");
					Set(f, "txtClientID", client.ClientID.ToString());
					Set(f, "txtServer", "洗面");
					Set(f, "txtTotal", "125");
					Set(f, "txtDiscount", "八折");
					Box("折扣必须是数字");
					Click(f, "btnOK");
					// The value is written with the current culture's decimal separator rather
					// than a fixed '.'.
					Set(f, "txtDiscount", (0.8).ToString());
					// Pay is filled in from total and discount before OK is pressed: 125 × 0.8 =
					// 100.
					Assert.Equal("100", Find<TextBox>(f, "txtPay").Text);
					Box("创建消费信息成功");
					Click(f, "btnOK");
				});
				Click(main, "btnCreateConsume");
				string[] row = Rows(main, "lviewConsume").Single();
				Assert.Equal(new[] { client.ClientID.ToString(), name, "4401", "洗面" }, row.Skip(1).Take(4));
				// Skip(13) takes the last three columns, which hold total, discount and pay.
				Assert.Equal(new[] { "125", (0.8f).ToString(), "100" }, row.Skip(13));

				Dialog<frmCreateConsume>(f =>
				{
					Set(f, "txtClientID", "99999999");
					Box("客户编号不存在");
					Click(f, "btnOK");
					// After the unknown-number message the dialog stays open, so it is closed by
					// hand, and the list keeps its one row.
					f.Close();
				});
				Click(main, "btnCreateConsume");
				Assert.Single(Rows(main, "lviewConsume"));
			});
		}

		[Fact]
		public void ModifyFillsTheDialogAndChangesTheRow()
		{
			string name = Unique("改消费");
			Program("admin", "admin", main =>
			{
				ConsumInfo record = NewConsume(NewClient(name), "旧");
				QueryConsumes(main, record.ClientID.ToString(), "", "");
				// Column 0 holds the record ID; the selected row is the one the modify button
				// edits.
				Select(main, "lviewConsume", 0, record.ID.ToString());
				Dialog<frmCreateConsume>(f =>
				{
					Assert.Equal("修改消费记录", f.Text);
					Assert.Equal("旧", Find<TextBox>(f, "txtServer").Text);
					Set(f, "txtServer", "新");
					Set(f, "txtTotal", "200");
					Box("修改消费信息成功");
					Click(f, "btnOK");
				});
				Click(main, "btnModifyConsume");
				Assert.Equal(new[] { record.ID.ToString(), record.ClientID.ToString(), name }, Rows(main, "lviewConsume").Single().Take(3));
				Assert.Equal(new[] { "新" }, Servers(main));
				// Column 15 is pay, recomputed from the new total: 200 × discount 1 = 200.
				Assert.Equal("200", Rows(main, "lviewConsume").Single()[15]);
			});
		}

		[Fact]
		public void DeleteAsksAndRemovesTheRowOnlyOnSuccess()
		{
			string name = Unique("删消费");
			Program("admin", "admin", main =>
			{
				ClientInfo client = NewClient(name);
				ConsumInfo first = NewConsume(client, "一");
				ConsumInfo second = NewConsume(client, "二");
				QueryConsumes(main, client.ClientID.ToString(), "", "");
				Select(main, "lviewConsume", 0, first.ID.ToString());
				// Answering No must leave both rows in the list.
				Box("你确定要删除客户[" + name + "]的这条消费记录吗", DialogResult.No);
				Click(main, "btnDeleteConsume");
				Assert.Equal(2, Servers(main).Length);
				// Box matches by containment, so a fragment of the confirmation text is enough.
				Box("这条消费记录", DialogResult.Yes);
				Box("删除消费信息成功");
				Click(main, "btnDeleteConsume");
				Assert.Equal(new[] { "二" }, Servers(main));

				// Deletes the record behind the list's back; the still-listed row then must draw
				// the not-found message and stay in the list.
				Assert.Equal(0, RemoteData.DeleteConsume(second).Code);
				Select(main, "lviewConsume", 0, second.ID.ToString());
				Box("这条消费记录", DialogResult.Yes);
				Box("消费记录不存在");
				Click(main, "btnDeleteConsume");
				Assert.Equal(new[] { "二" }, Servers(main));
			});
		}
	}
}
