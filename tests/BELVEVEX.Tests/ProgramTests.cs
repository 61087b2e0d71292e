/*
 * Tests that start the program, drive its login and main forms through the shared Ui helpers, and
 * check the paging SQL builder and password encoding. The logout test swaps Server.Url to point at
 * Recorder's local SOAP listener, which records each operation name. The service-down test swaps
 * it to an unreachable address. Both restore the original URL in a finally block, so later tests
 * see the usual endpoint.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BELVEVEX.Data;
using Xunit;
using static BELVEVEX.Tests.Ui;

namespace BELVEVEX.Tests
{
	/// <summary>
	/// Tests in one xUnit collection never run in parallel, which keeps the shared Server.Url and
	/// the fixed listener port from being used by two tests at once.
	/// </summary>
	[Collection("program")]
	public class ProgramTests
	{
		[Fact]
		public void LoginRefusesAnEmptyNameAndAWrongPasswordThenShowsTheOperator()
		{
			Program(login =>
			{
				Box("请输入登录名称");
				Click(login, "btnOK");
				Set(login, "txtLoginID", "admin");
				Set(login, "txtPassword", "wrong");
				Box("用户名或密码错误");
				Click(login, "btnOK");
				// The wrong password must leave the login form open, so the next attempt reuses
				// the same form.
				Assert.True(login.Visible);
				Set(login, "txtPassword", "admin");
				Click(login, "btnOK");
			}, main =>
			{
				StatusBarPanel panel = Field<StatusBarPanel>(main, "stBOperator");
				Assert.Equal("操作员：admin", panel.Text);
				Assert.Equal(3, Find<TabControl>(main, "tabMain").TabCount);
			});
		}

		[Fact]
		public void EveryCloseSendsALogoutAndTheExitButtonAsksFirst()
		{
			List<string> calls = null;
			Program("admin", "admin", main =>
			{
				calls = Recorder(main, () =>
				{
					// Answering No keeps the window open and must send nothing, so the single
					// recorded Logout can only come from the later Yes.
					Box("您真的要退出系统吗", DialogResult.No);
					Click(main, "MnuExit");
					Assert.True(main.Visible);
					Box("您真的要退出系统吗", DialogResult.Yes);
					Click(main, "MnuExit");
				});
			});
			Assert.Equal(new[] { "Logout" }, calls);

			// A plain Close with no exit prompt must also produce exactly one Logout.
			Program("admin", "admin", main => calls = Recorder(main, () => main.Close()));
			Assert.Equal(new[] { "Logout" }, calls);
		}

		/// <summary>
		/// Points the program's proxy at a listener that answers Code 0 to every call and
		/// records the operations called while act runs.
		/// </summary>
		private static List<string> Recorder(Form1 main, Action act)
		{
			List<string> calls = new List<string>();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:8091/");
			listener.Start();
			// GetContext throws once listener.Close runs in Recorder's finally block, and the
			// empty catch turns that into the thread's normal exit.
			Thread thread = new Thread(() =>
			{
				try
				{
					while(true)
					{
						HttpListenerContext context = listener.GetContext();
						string op = context.Request.Headers["SOAPAction"].Trim('"').Substring("http://tempuri.org/".Length);
						// The list is also read by the test thread, so additions are locked.
						lock(calls) calls.Add(op);
						// The reply echoes the operation name into the Response and Result
						// elements, so the proxy can parse any call as succeeding with Code 0.
						byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
							+ "<" + op + "Response xmlns=\"http://tempuri.org/\"><" + op + "Result><Code>0</Code><Msg /></" + op + "Result></" + op + "Response></soap:Body></soap:Envelope>");
						context.Response.ContentType = "text/xml; charset=utf-8";
						context.Response.OutputStream.Write(reply, 0, reply.Length);
						context.Response.Close();
					}
				}
				catch(Exception) { }
			});
			thread.Start();
			string url = Server.Url;
			Server.Url = "http://127.0.0.1:8091/BeautyParlor/Beauty.asmx";
			try { act(); }
			finally
			{
				Server.Url = url;
				listener.Close();
			}
			return calls;
		}

		[Fact]
		public void TheTabButtonsSelectTheirTabAndEnterRunsItsQuery()
		{
			Program("admin", "admin", main =>
			{
				TabControl tabs = Find<TabControl>(main, "tabMain");
				string[] buttons = { "MnuClient", "MnuConsume", "MnuUser" };
				string[] pagers = { "pageControlClient", "pageControlConsume", "pageControlUser" };
				// Each button must select tab i and make its pager's QueryPage the form's
				// AcceptButton, so Enter runs that tab's query.
				for(int i = 2; i >= 0; i--)
				{
					Click(main, buttons[i]);
					Assert.Equal(i, tabs.SelectedIndex);
					Assert.Same(Find<PageControl>(main, pagers[i]).QueryPage, main.AcceptButton);
				}
			});
		}

		[Fact]
		public void GetQueryPageSQLWritesItsFourForms()
		{
			Assert.Equal("select top 10 * from [Client]  order by [ClientID] asc ",
				RemoteData.GetQueryPageSQL("Client", "*", "ClientID", "", 10, 1, 0));
			Assert.Equal("select top 10 * from [Client] where (Age>1)  order by [ClientID] desc",
				RemoteData.GetQueryPageSQL("Client", "*", "ClientID", "Age>1", 10, 1, 1));
			// Page 3 of size 10 skips (3-1)*10 = 20 rows by taking the max key of the first 20.
			// Ascending order uses max with >.
			Assert.Equal("select top 10 * from [Client] where [ClientID] >(select max ([ClientID]) from (select top 20 * from [Client]  order by [ClientID] asc) as tblTmp)  order by [ClientID] asc",
				RemoteData.GetQueryPageSQL("Client", "*", "ClientID", "", 10, 3, 0));
			// In descending order the skip uses min with <, and the filter is repeated both inside
			// and outside the subquery.
			Assert.Equal("select top 10 * from [Client] where [ClientID] <(select min ([ClientID]) from (select top 10 * from [Client] where (Age>1)  order by [ClientID] desc ) as tblTmp) and (Age>1)  order by [ClientID] desc ",
				RemoteData.GetQueryPageSQL("Client", "*", "ClientID", "Age>1", 10, 2, 1));
		}

		[Fact]
		public void EncryptionPasswordIsTheMd5MappedOnTheKeyboardAlphabet()
		{
			// MD5("admin") = 21232f297a57a5a743894a0e4a801fc3, each nibble n written as
			// "1qaz3edc2wsx4rfv"[n].
			Assert.Equal("aqhdtakarwibuxtx2p9j4d6g7b81sk2s", RemoteData.EncryptionPassword("admin"));
		}

		[Fact]
		public void WithTheServiceDownEveryJobSaysSoAndNothingCrashes()
		{
			Program("admin", "admin", main =>
			{
				string url = Server.Url;
				// Nothing listens on port 1, so every call fails with a connection error rather
				// than a reply.
				Server.Url = "http://127.0.0.1:1/BeautyParlor/Beauty.asmx";
				try
				{
					string[] buttons = { "MnuClient", "MnuConsume", "MnuUser" };
					string[] pagers = { "pageControlClient", "pageControlConsume", "pageControlUser" };
					for(int i = 0; i < 3; i++)
					{
						Click(main, buttons[i]);
						Box("网络访问异常");
						Find<PageControl>(main, pagers[i]).QueryPage.PerformClick();
					}
					Box("网络访问异常");
					Click(main, "btnDownFinger");
					Dialog<frmCreateConsume>(f =>
					{
						Set(f, "txtClientID", "1");
						Box("网络访问异常");
						Click(f, "btnOK");
						f.Close();
					});
					Click(main, "MnuConsume");
					Click(main, "btnCreateConsume");
				}
				finally
				{
					Server.Url = url;
				}
			});
		}
	}
}
