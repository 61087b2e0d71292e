/*
 * Tests the operator-account screens: querying with paging and type names, the create dialog,
 * password changes for another operator and for oneself, and deletion. Accounts are seeded through
 * RemoteData.CreateUser, and the main window is driven through the Ui helpers. Several tests run
 * Program again under the new login afterwards, so a successful login proves what the service
 * stored.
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
	public class OperatorTests
	{
		/// <summary>
		/// Stores an account whose password is passed through EncryptionPassword, so a later login
		/// typed with the plain text can succeed. Types 0, 1 and 2 appear in the list by name.
		/// </summary>
		private static void NewUser(string loginID, string password, int userType)
		{
			LoginInfo info = new LoginInfo();
			info.LoginID = loginID;
			info.Password = RemoteData.EncryptionPassword(password);
			info.UserType = userType;
			LoginInfo newInfo;
			Assert.Equal(0, RemoteData.CreateUser(info, out newInfo).Code);
		}

		private static void QueryUsers(Form1 main, string loginID)
		{
			Click(main, "MnuUser");
			Set(main, "txtLoginID", loginID);
			Find<PageControl>(main, "pageControlUser").QueryPage.PerformClick();
		}

		[Fact]
		public void QueryFiltersByLoginNameAndShowsEachTypeByName()
		{
			// The prefix matches three accounts. With two rows a page, types 0 and 1 show on page
			// one and type 2 shows alone on the next page.
			string prefix = Unique("q");
			Program("admin", "admin", main =>
			{
				NewUser(prefix + "a", "x", 0);
				NewUser(prefix + "b", "x", 1);
				NewUser(prefix + "c", "x", 2);
				QueryUsers(main, prefix);
				Assert.Equal(new[] { "系统管理员", "美容院管理员" }, Rows(main, "lviewUser").ConvertAll(r => r[1]));
				Find<PageControl>(main, "pageControlUser").NextPage.PerformClick();
				Assert.Equal(new[] { prefix + "c" }, Rows(main, "lviewUser").ConvertAll(r => r[0]));
				Assert.Equal("美容院员工", Rows(main, "lviewUser")[0][1]);
			});
		}

		[Fact]
		public void CreateRefusesADifferentConfirmationAndATakenNameThenListsTheOperator()
		{
			string name = Unique("c");
			Program("admin", "admin", main =>
			{
				Click(main, "MnuUser");
				Dialog<frmCreateUser>(f =>
				{
					Set(f, "txtLoginID", name);
					Set(f, "txtPassword", "pw");
					Set(f, "txtConfirm", "pq");
					// A confirmation that differs from the password must be refused before
					// anything is created.
					Box("两次输入的密码不一致");
					Click(f, "btnOK");
					Set(f, "txtConfirm", "pw");
					// Index 1 gives the type that the list then names like userType 1.
					Find<ComboBox>(f, "cbUserType").SelectedIndex = 1;
					Box("创建用户成功");
					Click(f, "btnOK");
				});
				Click(main, "btnCreateUser");
				Assert.Equal(new[] { name, "美容院管理员" }, Rows(main, "lviewUser")[0].Take(2));
				Dialog<frmCreateUser>(f =>
				{
					Set(f, "txtLoginID", name);
					Box("用户名已存在");
					Click(f, "btnOK");
					// After the taken-name message the dialog stays open, so it is closed by hand.
					f.Close();
				});
				Click(main, "btnCreateUser");
				Assert.Single(Rows(main, "lviewUser"));
			});
			// A login with the new account and "pw" proves the password was stored; the empty body
			// closes the window at once.
			Program(name, "pw", main => { });
		}

		[Fact]
		public void PasswordsChangedForAnotherOperatorAndForOneselfWorkAtTheNextLogin()
		{
			string name = Unique("p");
			Program("admin", "admin", main =>
			{
				NewUser(name, "old", 2);
				QueryUsers(main, name);
				Select(main, "lviewUser", 0, name);
				Dialog<frmModifyOtherPwd>(f =>
				{
					// For another operator's account the old-password box is hidden.
					Assert.False(Find<TextBox>(f, "txtOldPwd").Visible);
					Set(f, "txtNewPwd", "new1");
					Set(f, "txtConfirm", "new1");
					Box("修改密码成功");
					Click(f, "btnOK");
				});
				Click(main, "btnModifyUser");
			});
			Program(name, "new1", main =>
			{
				QueryUsers(main, name);
				Select(main, "lviewUser", 0, name);
				Dialog<frmModifyPwd>(f =>
				{
					// Dialog matches with "is", so the exact dialog type is checked separately.
					Assert.IsNotType<frmModifyOtherPwd>(f);
					Set(f, "txtOldPwd", "old");
					Set(f, "txtNewPwd", "new2");
					Set(f, "txtConfirm", "new2");
					// After the admin's change the old password "old" is no longer valid and must
					// be refused.
					Box("原密码错误");
					Click(f, "btnOK");
					Set(f, "txtOldPwd", "new1");
					Box("修改密码成功");
					Click(f, "btnOK");
				});
				Click(main, "btnModifyUser");
			});
			// The login dialog stays open after a wrong password, so a second attempt with "new2"
			// can follow in the same run.
			Program(login =>
			{
				Set(login, "txtLoginID", name);
				Set(login, "txtPassword", "new1");
				Box("用户名或密码错误");
				Click(login, "btnOK");
				Set(login, "txtPassword", "new2");
				Click(login, "btnOK");
			}, main => { });
		}

		[Fact]
		public void DeleteAsksAndRemovesTheRowOnlyOnSuccess()
		{
			string name = Unique("d");
			Program("admin", "admin", main =>
			{
				NewUser(name, "x", 2);
				NewUser(name + "x", "x", 2);
				QueryUsers(main, name);
				Select(main, "lviewUser", 0, name);
				// Answering No must keep both rows.
				Box("你确定要删除用户[" + name + "]吗", DialogResult.No);
				Click(main, "btnDeleteUser");
				Assert.Equal(2, Rows(main, "lviewUser").Count);
				Box("你确定要删除用户", DialogResult.Yes);
				Box("删除用户成功");
				Click(main, "btnDeleteUser");
				Assert.Equal(new[] { name + "x" }, Rows(main, "lviewUser").ConvertAll(r => r[0]));

				LoginInfo gone = new LoginInfo();
				gone.LoginID = name + "x";
				// Deletes the account behind the list's back, by login name only; its still-listed
				// row must then draw the not-found message and stay in the list.
				Assert.Equal(0, RemoteData.DeleteUser(gone).Code);
				Select(main, "lviewUser", 0, name + "x");
				Box("你确定要删除用户", DialogResult.Yes);
				Box("用户不存在");
				Click(main, "btnDeleteUser");
				Assert.Single(Rows(main, "lviewUser"));
			});
		}
	}
}
