/*
 * Creates an operator account. After the two password boxes match, it sends the trimmed login
 * name, the password passed through RemoteData.EncryptionPassword and the chosen user type to
 * RemoteData.CreateUser, then shows the result. On success it hands the LoginInfo returned by the
 * service to the holder and closes.
 */
using System;
using System.Windows.Forms;
using BELVEVEX.MRYServer;
using BELVEVEX.Data;

namespace BELVEVEX
{
	/// <summary>
	/// 创建操作员: the new operator is added to Form1's list through the holder.
	/// </summary>
	public class frmCreateUser : BaseForm
	{
		private IUpdate holder;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtLoginID;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtConfirm;
		private System.Windows.Forms.ComboBox cbUserType;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmCreateUser(IUpdate holder)
		{
			InitializeComponent();
			this.holder = holder;
			// The positions are the codes that Form1.GetUserType names.
			this.cbUserType.SelectedIndex = 2;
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
			this.txtLoginID = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtConfirm = new System.Windows.Forms.TextBox();
			this.cbUserType = new System.Windows.Forms.ComboBox();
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
			this.label2.Location = new System.Drawing.Point(16, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "密码：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(112, 56);
			this.txtPassword.MaxLength = 20;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(176, 22);
			this.txtPassword.TabIndex = 3;
			this.txtPassword.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 18);
			this.label3.TabIndex = 4;
			this.label3.Text = "确认密码：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtConfirm
			// 
			this.txtConfirm.Location = new System.Drawing.Point(112, 92);
			this.txtConfirm.MaxLength = 20;
			this.txtConfirm.Name = "txtConfirm";
			this.txtConfirm.PasswordChar = '*';
			this.txtConfirm.Size = new System.Drawing.Size(176, 22);
			this.txtConfirm.TabIndex = 5;
			this.txtConfirm.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 132);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 18);
			this.label4.TabIndex = 6;
			this.label4.Text = "用户类型：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cbUserType
			// 
			this.cbUserType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUserType.Items.AddRange(new object[] {
															"系统管理员",
															"美容院管理员",
															"美容院员工"});
			this.cbUserType.Location = new System.Drawing.Point(112, 128);
			this.cbUserType.Name = "cbUserType";
			this.cbUserType.Size = new System.Drawing.Size(176, 21);
			this.cbUserType.TabIndex = 7;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(64, 176);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "创建(&O)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(176, 176);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "取消(&C)";
			// 
			// frmCreateUser
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 228);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtLoginID);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtConfirm);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cbUserType);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCreateUser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "创建操作员";
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Compares the raw text before any trimming; an empty login name is not checked here
			// and is left to the service.
			if(txtPassword.Text != txtConfirm.Text)
			{
				MessageBox.Show("两次输入的密码不一致！", "创建操作员");
				txtConfirm.Focus();
				return;
			}
			LoginInfo info = new LoginInfo();
			info.LoginID = txtLoginID.Text.Trim();
			info.Password = RemoteData.EncryptionPassword(txtPassword.Text);
			// The list position is the type code: 0 系统管理员, 1 美容院管理员, 2 美容院员工, with 2 preselected
			// by the constructor.
			info.UserType = cbUserType.SelectedIndex;
			LoginInfo newInfo = null;
			ErrorCode error = RemoteData.CreateUser(info, out newInfo);
			RemoteData.ShowResult(error);
			if(error.Code == (int)ErrorCodeType.SUCCESS)
			{
				// On failure the dialog stays open with the entered values.
				this.holder.Add(newInfo);
				this.Close();
			}
		}
	}
}
