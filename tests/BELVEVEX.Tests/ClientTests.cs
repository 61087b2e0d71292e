/*
 * xUnit tests that drive the client pages of the main form Form1 against a running service,
 * through helpers from Ui. Each test runs its steps inside Program with the admin login and
 * creates clients with NewClient. Names come from Unique so that the name filter lists only that
 * test's own rows. Box, Dialog and File calls come before the click that brings up the message,
 * dialog or file prompt they name, and RemoteData calls check the stored state beside the screen.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELVEVEX.Data;
using BELVEVEX.MRYServer;
using Xunit;
using static BELVEVEX.Tests.Ui;

namespace BELVEVEX.Tests
{
	/// <summary>
	/// Tests in one xUnit collection are not run in parallel, so these run one at a time with the
	/// rest of the program collection.
	/// </summary>
	[Collection("program")]
	public class ClientTests
	{
		private static void QueryClients(Form1 main, string name)
		{
			Click(main, "MnuClient");
			Set(main, "txtClientName", name);
			Find<PageControl>(main, "pageControlClient").QueryPage.PerformClick();
		}

		/// <summary>
		/// Column 1 is the name; column 0 holds the client id, as the create test checks.
		/// </summary>
		private static string[] Names(Form1 main)
		{
			return Rows(main, "lviewClient").Select(r => r[1]).ToArray();
		}

		/// <summary>A small picture file of its own.</summary>
		private static string Photo(Color color)
		{
			// Builds a unique temp path; the 8×6 PNG filled with one colour is left on disk for
			// the caller.
			string file = Path.Combine(Path.GetTempPath(), Unique("photo") + ".png");
			using(Bitmap bitmap = new Bitmap(8, 6))
			{
				using(Graphics g = Graphics.FromImage(bitmap))
					g.Clear(color);
				bitmap.Save(file, ImageFormat.Png);
			}
			return file;
		}

		/// <summary>Clicks a control as the mouse would.</summary>
		private static void ClickOn(Control control, string name)
		{
			// PictureBox has no PerformClick, so the protected OnClick is invoked by reflection to
			// raise Click.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Control>(control, name), new object[] { EventArgs.Empty });
		}

		[Fact]
		public void QueryFiltersAndPagesAndAFailedQueryKeepsThePage()
		{
			string name = Unique("客户");
			Program("admin", "admin", main =>
			{
				NewClient(name + "a", name + "1", "", "广东");
				NewClient(name + "b", "", "139" + name.Substring(2), "广西");
				for(char c = 'c'; c <= 'e'; c++)
					NewClient(name + c, "", "", "广东");
				PageControl pager = Find<PageControl>(main, "pageControlClient");
				// The assertions show two rows per page: a to e split into {a,b}, {c,d}, {e}.
				// PrePage is off on the first page and NextPage is off on the last.
				QueryClients(main, name);
				Assert.Equal(new[] { name + "a", name + "b" }, Names(main));
				Assert.False(pager.PrePage.Enabled);
				pager.NextPage.PerformClick();
				Assert.Equal(new[] { name + "c", name + "d" }, Names(main));
				pager.LastPage.PerformClick();
				Assert.Equal(new[] { name + "e" }, Names(main));
				Assert.False(pager.NextPage.Enabled);
				pager.PrePage.PerformClick();
				Assert.Equal(new[] { name + "c", name + "d" }, Names(main));

				// Pointing at port 1 on the loopback makes the next query fail with 网络访问异常, and
				// the list is then empty. QueryPage afterwards shows page 2 again, so the failed
				// NextPage did not move the page.
				string url = Server.Url;
				Server.Url = "http://127.0.0.1:1/BeautyParlor/Beauty.asmx";
				Box("网络访问异常");
				pager.NextPage.PerformClick();
				Server.Url = url;
				Assert.Empty(Names(main));
				pager.QueryPage.PerformClick();
				Assert.Equal(new[] { name + "c", name + "d" }, Names(main));
				pager.FirstPage.PerformClick();
				Assert.Equal(new[] { name + "a", name + "b" }, Names(main));

				// Each filter alone: the identity number picks a and the mobile picks b. Province
				// 广西 together with the name picks b.
				Set(main, "txtClientName", "");
				Set(main, "txtIdentityID", name + "1");
				pager.QueryPage.PerformClick();
				Assert.Equal(new[] { name + "a" }, Names(main));
				Set(main, "txtIdentityID", "");
				Set(main, "txtMobile", "139" + name.Substring(2));
				pager.QueryPage.PerformClick();
				Assert.Equal(new[] { name + "b" }, Names(main));
				Set(main, "txtMobile", "");
				Set(main, "txtClientName", name);
				Set(main, "cbProvince", "广西");
				pager.QueryPage.PerformClick();
				Assert.Equal(new[] { name + "b" }, Names(main));
			});
		}

		[Fact]
		public void CreateListsTheClientAndUploadsThePhotosPickedBefore()
		{
			string name = Unique("新客户");
			string photo = Photo(Color.Red);
			int id = 0;
			Program("admin", "admin", main =>
			{
				Click(main, "MnuClient");
				Dialog<frmClient>(f =>
				{
					// OK with an empty name only prompts for a name. Pic3 is picked before the
					// client exists and is uploaded with its description once creation succeeds,
					// as the two messages expected in order show.
					Box("请输入客户名称");
					Click(f, "btnOK");
					Set(f, "txtClientName", name);
					Set(f, "txtMobile", "13800000000");
					File(photo);
					ClickOn(f, "Pic3");
					Set(f, "txtDes3", "第三张");
					Box("创建客户成功");
					Box("上传图片全部成功");
					Click(f, "btnOK");
					// The id assigned by the service appears in txtClientID after creation.
					id = int.Parse(Find<TextBox>(f, "txtClientID").Text);
					f.Close();
				});
				Click(main, "btnCreateClient");
				// The list holds just the new row, with the id in column 0 and the name in column
				// 1.
				Assert.Equal(new[] { id.ToString(), name }, Rows(main, "lviewClient").Single().Take(2));
				string file, description;
				// Downloads slot 3 to a file and compares its bytes with the photo that was
				// picked.
				Assert.Equal(0, RemoteData.GetPictureInfo(id, 3, out file, out description).Code);
				Assert.Equal(System.IO.File.ReadAllBytes(photo), System.IO.File.ReadAllBytes(file));
				Assert.Equal("第三张", description);
			});
		}

		[Fact]
		public void ModifyChangesTheRow()
		{
			string name = Unique("改客户");
			Program("admin", "admin", main =>
			{
				NewClient(name, "", "13000000000");
				QueryClients(main, name);
				Select(main, "lviewClient", 1, name);
				Dialog<frmClient>(f =>
				{
					Assert.Equal("修改客户信息", f.Text);
					Set(f, "txtMobile", "13111111111");
					Box("修改客户成功");
					Click(f, "btnOK");
				});
				Click(main, "btnModifyClient");
				// Column 5 is the mobile. The requery after it checks that the service kept the
				// change, not just the row on screen.
				Assert.Equal("13111111111", Rows(main, "lviewClient").Single()[5]);
				Find<PageControl>(main, "pageControlClient").QueryPage.PerformClick();
				Assert.Equal("13111111111", Rows(main, "lviewClient").Single()[5]);
			});
		}

		[Fact]
		public void ViewIsReadOnlyWithTheStoredPhotosFromTheButtonAndADoubleClick()
		{
			string name = Unique("看客户");
			Program("admin", "admin", main =>
			{
				ClientInfo client = NewClient(name);
				Assert.Equal(0, RemoteData.UploadFile(client.ClientID, 2, Photo(Color.Blue), "蓝").Code);
				// A stored picture that is no image leaves slot 1 empty.
				string broken = Path.Combine(Path.GetTempPath(), Unique("broken") + ".png");
				System.IO.File.WriteAllText(broken, "不是图片");
				Assert.Equal(0, RemoteData.UploadFile(client.ClientID, 1, broken, "坏").Code);
				QueryClients(main, name);
				Select(main, "lviewClient", 1, name);
				Action<frmClient> view = f =>
				{
					Assert.Equal("查看客户信息", f.Text);
					Assert.True(Find<TextBox>(f, "txtClientName").ReadOnly);
					Assert.False(Find<Button>(f, "btnUploadPic").Enabled);
					Assert.NotNull(Find<PictureBox>(f, "Pic2").Image);
					Assert.Null(Find<PictureBox>(f, "Pic1").Image);
					Assert.Equal("蓝", Find<TextBox>(f, "txtDes2").Text);
					Click(f, "btnOK");
				};
				// The same checks run for the dialog opened from btnClientDetail and then for one
				// opened by a double-click on the list, raised through the protected
				// OnDoubleClick.
				Dialog(view);
				Click(main, "btnClientDetail");
				Dialog(view);
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<ListView>(main, "lviewClient"), new object[] { EventArgs.Empty });
			});
		}

		[Fact]
		public void DeleteAsksAndRemovesTheRowOnlyOnSuccess()
		{
			string name = Unique("删客户");
			Program("admin", "admin", main =>
			{
				ClientInfo first = NewClient(name + "a");
				NewClient(name + "b");
				QueryClients(main, name);
				Select(main, "lviewClient", 1, name + "a");
				// Answering No keeps both rows.
				Box("你确定要删除客户[" + name + "a]吗", DialogResult.No);
				Click(main, "btnDeleteClient");
				Assert.Equal(2, Names(main).Length);
				Box("你确定要删除客户", DialogResult.Yes);
				Box("删除客户成功");
				Click(main, "btnDeleteClient");
				Assert.Equal(new[] { name + "b" }, Names(main));

				// b was created right after a, so its id is taken as a's plus one. Deleting b here
				// makes the later UI delete fail with 客户编号不存在 and keep the row.
				Assert.Equal(0, RemoteData.DeleteClient(new ClientInfo { ClientID = first.ClientID + 1 }).Code);
				Select(main, "lviewClient", 1, name + "b");
				Box("你确定要删除客户", DialogResult.Yes);
				Box("客户编号不存在");
				Click(main, "btnDeleteClient");
				Assert.Equal(new[] { name + "b" }, Names(main));
			});
		}

		[Fact]
		public void ExportWritesTheListedNamesAndMobilesOrSaysThereAreNone()
		{
			string name = Unique("导客户");
			string file = Path.Combine(Path.GetTempPath(), name + ".txt");
			Program("admin", "admin", main =>
			{
				Click(main, "MnuClient");
				// With no rows listed, the export only says there is nothing to export.
				Box("没有客户信息可以导出");
				Click(main, "btnExportMobile");
				NewClient(name + "a", "", "13500000001");
				NewClient(name + "b", "", "13500000002");
				QueryClients(main, name);
				File(file);
				Box("导出手机号码成功");
				Click(main, "btnExportMobile");
			});
			// A header line, then for each listed row the name, two tabs and the mobile, in list
			// order.
			Assert.Equal(new[] { "名字\t\t手机号", name + "a\t\t13500000001", name + "b\t\t13500000002" }, System.IO.File.ReadAllLines(file));
		}

		[Fact]
		public void PhotosArePickedEnlargedDescribedUploadedAndDeletedEachInItsSlot()
		{
			string name = Unique("照客户");
			Program("admin", "admin", main =>
			{
				NewClient(name);
				QueryClients(main, name);
				Select(main, "lviewClient", 1, name);
				Dialog<frmClient>(f =>
				{
					File(Photo(Color.Green));
					ClickOn(f, "Pic1");
					Set(f, "txtDes1", "一");
					File(Photo(Color.Yellow));
					ClickOn(f, "Pic2");
					Set(f, "txtDes2", "二");
					Box("上传图片全部成功");
					Click(f, "btnUploadPic");
					// Clicking a filled slot shows it enlarged in picMain; clicking picMain hides
					// it again.
					ClickOn(f, "Pic1");
					Assert.True(Find<PictureBox>(f, "picMain").Visible);
					ClickOn(f, "picMain");
					Assert.False(Find<PictureBox>(f, "picMain").Visible);
					// With focus on txtDes2, btnDeletePic clears slot 2, as the next assert shows.
					Find<TextBox>(f, "txtDes2").Focus();
					Click(f, "btnDeletePic");
					Assert.Null(Find<PictureBox>(f, "Pic2").Image);
					f.Close();
				});
				Click(main, "btnModifyClient");
				// On reopening, slot 1 and its description come back from the service and slot 2
				// stays empty. Both descriptions are then changed and slot 4 is picked before a
				// single upload.
				Dialog<frmClient>(f =>
				{
					Assert.NotNull(Find<PictureBox>(f, "Pic1").Image);
					Assert.Null(Find<PictureBox>(f, "Pic2").Image);
					Assert.Equal("一", Find<TextBox>(f, "txtDes1").Text);
					Set(f, "txtDes1", "一改");
					Set(f, "txtDes2", "二改");
					File(Photo(Color.Gray));
					ClickOn(f, "Pic4");
					Box("上传图片全部成功");
					Click(f, "btnUploadPic");
					f.Close();
				});
				Click(main, "btnModifyClient");
				// The third opening shows the changed description and the slot 4 photo;
				// btnClientDetail below opens it.
				Dialog<frmClient>(f =>
				{
					Assert.Equal("一改", Find<TextBox>(f, "txtDes1").Text);
					Assert.NotNull(Find<PictureBox>(f, "Pic4").Image);
					Click(f, "btnOK");
				});
				Click(main, "btnClientDetail");
			});
		}
	}
}
