using BELVEVEX.MRYServer;

namespace BELVEVEX
{
	/// <summary>
	/// 修改其他操作员的密码: as frmModifyPwd, without the old password.
	/// </summary>
	public class frmModifyOtherPwd : frmModifyPwd
	{
		public frmModifyOtherPwd(LoginInfo info) : base(info)
		{
			this.askOldPwd = false;
			this.label1.Visible = false;
			this.txtOldPwd.Visible = false;
			this.Text = "修改操作员密码";
		}
	}
}
