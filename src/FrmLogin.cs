/*
 * Collects a login name and password, passes the password through RemoteData.EncryptionPassword
 * and asks RemoteData.Login to check them. The dialog ends with OK only when the service answers
 * with the success code, and the cancel button ends it with Cancel.
 */
using System;
using System.Windows.Forms;
using BELVEVEX.MRYServer;
using BELVEVEX.Data;

namespace BELVEVEX
{
	/// <summary>
	/// 登录窗口: Form1.Main runs the main window only when this closes with OK, and the main
	/// window then reads the operator from RemoteData.ActorInfo.
	/// </summary>
	public class FrmLogin : BaseForm
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtLoginID;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public FrmLogin()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtLoginID = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "登录名称：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtLoginID
			// 
			this.txtLoginID.Location = new System.Drawing.Point(112, 20);
			this.txtLoginID.MaxLength = 20;
			this.txtLoginID.Name = "txtLoginID";
			this.txtLoginID.Size = new System.Drawing.Size(176, 22);
			this.txtLoginID.TabIndex = 1;
			this.txtLoginID.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "密码：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(112, 60);
			this.txtPassword.MaxLength = 20;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(176, 22);
			this.txtPassword.TabIndex = 3;
			this.txtPassword.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(64, 108);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "登录(&O)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(176, 108);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取消(&C)";
			// 
			// FrmLogin
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 160);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtLoginID);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "美容院管理系统登录";
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Only the name is checked for blank; an empty password is still sent to the service.
			if(txtLoginID.Text.Trim().Length == 0)
			{
				MessageBox.Show("请输入登录名称！", "登录");
				txtLoginID.Focus();
				return;
			}
			LoginInfo info = new LoginInfo();
			info.LoginID = txtLoginID.Text.Trim();
			// The password is not trimmed, so leading or trailing spaces stay part of it.
			info.Password = RemoteData.EncryptionPassword(txtPassword.Text);
			ErrorCode error = RemoteData.Login(info);
			if(error.Code != (int)ErrorCodeType.SUCCESS)
			{
				// On failure the dialog stays open so the user can try again.
				RemoteData.ShowResult(error);
				return;
			}
			// Setting DialogResult on a modal form closes it.
			this.DialogResult = DialogResult.OK;
		}
	}
}
