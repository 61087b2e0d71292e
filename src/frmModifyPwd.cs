/*
 * Password change dialog. The new password must match its confirmation; then the old password
 * (when asked) and the new one are encrypted with RemoteData.EncryptionPassword. The new one is
 * written into the given LoginInfo, and RemoteData.ModifyPwd sends both. The result is shown
 * either way, and the dialog closes only on SUCCESS; frmModifyOtherPwd reuses it with askOldPwd
 * off.
 */
using System;
using System.Windows.Forms;
using BELVEVEX.MRYServer;
using BELVEVEX.Data;

namespace BELVEVEX
{
	/// <summary>
	/// 修改自己的密码: the old password is checked by the service.
	/// </summary>
	public class frmModifyPwd : BaseForm
	{
		private LoginInfo info;
		/// <summary>
		/// False where the old password is not asked (frmModifyOtherPwd); the service then gets an
		/// empty old password.
		/// </summary>
		protected bool askOldPwd = true;
		/// <summary>
		/// Protected, like txtOldPwd, so that frmModifyOtherPwd can hide the old-password row.
		/// </summary>
		protected System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblLoginID;
		protected System.Windows.Forms.TextBox txtOldPwd;
		private System.Windows.Forms.TextBox txtNewPwd;
		private System.Windows.Forms.TextBox txtConfirm;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmModifyPwd(LoginInfo info)
		{
			InitializeComponent();
			this.info = info;
			this.lblLoginID.Text = info.LoginID;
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
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblLoginID = new System.Windows.Forms.Label();
			this.txtOldPwd = new System.Windows.Forms.TextBox();
			this.txtNewPwd = new System.Windows.Forms.TextBox();
			this.txtConfirm = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 18);
			this.label4.TabIndex = 0;
			this.label4.Text = "登录名称：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblLoginID
			// 
			this.lblLoginID.Location = new System.Drawing.Point(112, 20);
			this.lblLoginID.Name = "lblLoginID";
			this.lblLoginID.Size = new System.Drawing.Size(176, 18);
			this.lblLoginID.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 18);
			this.label1.TabIndex = 2;
			this.label1.Text = "原密码：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtOldPwd
			// 
			this.txtOldPwd.Location = new System.Drawing.Point(112, 52);
			this.txtOldPwd.MaxLength = 20;
			this.txtOldPwd.Name = "txtOldPwd";
			this.txtOldPwd.PasswordChar = '*';
			this.txtOldPwd.Size = new System.Drawing.Size(176, 22);
			this.txtOldPwd.TabIndex = 3;
			this.txtOldPwd.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 18);
			this.label2.TabIndex = 4;
			this.label2.Text = "新密码：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtNewPwd
			// 
			this.txtNewPwd.Location = new System.Drawing.Point(112, 88);
			this.txtNewPwd.MaxLength = 20;
			this.txtNewPwd.Name = "txtNewPwd";
			this.txtNewPwd.PasswordChar = '*';
			this.txtNewPwd.Size = new System.Drawing.Size(176, 22);
			this.txtNewPwd.TabIndex = 5;
			this.txtNewPwd.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 128);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 18);
			this.label3.TabIndex = 6;
			this.label3.Text = "确认密码：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtConfirm
			// 
			this.txtConfirm.Location = new System.Drawing.Point(112, 124);
			this.txtConfirm.MaxLength = 20;
			this.txtConfirm.Name = "txtConfirm";
			this.txtConfirm.PasswordChar = '*';
			this.txtConfirm.Size = new System.Drawing.Size(176, 22);
			this.txtConfirm.TabIndex = 7;
			this.txtConfirm.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(64, 172);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "修改(&M)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(176, 172);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "取消(&C)";
			// 
			// frmModifyPwd
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 224);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblLoginID);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtOldPwd);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtNewPwd);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtConfirm);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmModifyPwd";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "修改密码";
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// This is a plain string compare, so two empty boxes pass. A mismatch stops before
			// anything is encrypted or sent.
			if(txtNewPwd.Text != txtConfirm.Text)
			{
				MessageBox.Show("两次输入的密码不一致！", "修改密码");
				txtConfirm.Focus();
				return;
			}
			string oldPwd = askOldPwd ? RemoteData.EncryptionPassword(txtOldPwd.Text) : string.Empty;
			info.Password = RemoteData.EncryptionPassword(txtNewPwd.Text);
			ErrorCode error = RemoteData.ModifyPwd(info, oldPwd);
			RemoteData.ShowResult(error);
			// On failure the dialog stays open, while info.Password already holds the new
			// encrypted value.
			if(error.Code == (int)ErrorCodeType.SUCCESS)
			{
				this.Close();
			}
		}
	}
}
