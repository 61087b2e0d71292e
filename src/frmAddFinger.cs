/*
 * Builds a fingerprint template from two scans of one client. The first click keeps the scan's
 * feature in firstCharacter. The second click combines both scans through Finger.GetTemplate,
 * stores the template in RemoteData.sbFingerTemplate and sends it to the service with the client
 * number. On a success code it keeps a local copy through FingerData and closes. A failed scan or
 * template step is reported through frmFinger.ShowFingerError.
 */
using System;
using System.Windows.Forms;
using BELVEVEX.MRYServer;
using BELVEVEX.Data;

namespace BELVEVEX
{
	/// <summary>
	/// 添加指纹信息: takes the client's finger twice, makes the template, sends it to the service
	/// and keeps it in Finger.data.
	/// </summary>
	public class frmAddFinger : BaseForm
	{
		private ClientInfo info;
		/// <summary>
		/// The feature of the first take; null until the first take succeeds.
		/// </summary>
		private byte[] firstCharacter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblTip;
		private System.Windows.Forms.TextBox txtClientID;
		private System.Windows.Forms.TextBox txtClientName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmAddFinger(ClientInfo info)
		{
			InitializeComponent();
			this.info = info;
			this.txtClientID.Text = info.ClientID.ToString();
			this.txtClientName.Text = info.ClientName;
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
			this.lblTip = new System.Windows.Forms.Label();
			this.txtClientID = new System.Windows.Forms.TextBox();
			this.txtClientName = new System.Windows.Forms.TextBox();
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
			this.label1.Text = "客户编号：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtClientID
			// 
			this.txtClientID.Location = new System.Drawing.Point(112, 20);
			this.txtClientID.Name = "txtClientID";
			this.txtClientID.ReadOnly = true;
			this.txtClientID.Size = new System.Drawing.Size(176, 22);
			this.txtClientID.TabIndex = 1;
			this.txtClientID.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "客户名称：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtClientName
			// 
			this.txtClientName.Location = new System.Drawing.Point(112, 56);
			this.txtClientName.Name = "txtClientName";
			this.txtClientName.ReadOnly = true;
			this.txtClientName.Size = new System.Drawing.Size(176, 22);
			this.txtClientName.TabIndex = 3;
			this.txtClientName.Text = "";
			// 
			// lblTip
			// 
			this.lblTip.Location = new System.Drawing.Point(16, 96);
			this.lblTip.Name = "lblTip";
			this.lblTip.Size = new System.Drawing.Size(288, 36);
			this.lblTip.TabIndex = 4;
			this.lblTip.Text = "请把手指放在指纹仪上，然后单击“第一次采集”。";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(48, 144);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(112, 32);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "第一次采集(&O)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(192, 144);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "取消(&C)";
			// 
			// frmAddFinger
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 196);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtClientID);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtClientName);
			this.Controls.Add(this.lblTip);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddFinger";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "添加指纹信息";
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The first click takes the finger once; the second takes it again, makes the template
		/// from both and saves it. Two takes too far apart start over.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Each scan fills its own 512-byte buffer, so the first scan kept below is not
			// overwritten by the second.
			byte[] character = new byte[512];
			int ret = frmFinger.TakeFinger(character);
			if(ret != Finger.RET_OK)
			{
				frmFinger.ShowFingerError(ret);
				return;
			}
			// A failed scan returns before this point, so a good first scan is kept and only the
			// second scan has to be repeated.
			if(firstCharacter == null)
			{
				firstCharacter = character;
				this.lblTip.Text = "请再次把手指放在指纹仪上，然后单击“第二次采集”。";
				this.btnOK.Text = "第二次采集(&O)";
				return;
			}
			byte[] template = new byte[512];
			ret = Finger.GetTemplate(Finger.DEVICEID, firstCharacter, character, template);
			// This is cleared before ret is checked, so the next click starts a new pair whether
			// or not the template was made.
			firstCharacter = null;
			this.lblTip.Text = "请把手指放在指纹仪上，然后单击“第一次采集”。";
			this.btnOK.Text = "第一次采集(&O)";
			if(ret != Finger.RET_OK)
			{
				frmFinger.ShowFingerError(ret);
				return;
			}
			// This is set before the service answers, so it holds the template even when saving
			// fails.
			RemoteData.sbFingerTemplate = template;
			ErrorCode error = RemoteData.SaveFingerTemplate(info.ClientID, template);
			RemoteData.ShowResult(error);
			if(error.Code == (int)ErrorCodeType.SUCCESS)
			{
				// The local copy is written only after the service accepted the template; on
				// failure the dialog stays open at the first scan.
				FingerData.SaveClientIDFinger(info.ClientID, template);
				this.Close();
			}
		}
	}
}
