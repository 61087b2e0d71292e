/*
 * Capture dialog for one fingerprint. The 采集 button runs TakeFinger and reports a failing reader
 * code through ShowFingerError, which leaves the dialog open for another try. On success it stores
 * the feature in RemoteData, matches it to a client when query is set, and closes with OK.
 * TakeFinger and ShowFingerError are static and touch no state of the form.
 */
using System;
using System.Windows.Forms;
using BELVEVEX.Data;

namespace BELVEVEX
{
	/// <summary>
	/// 输入指纹: takes one finger from the reader and keeps its feature in
	/// RemoteData.sbFingerCharacter; when asked to query, the client it matches in Finger.data is
	/// left in RemoteData.sbClientID (0 where none matched).
	/// </summary>
	public class frmFinger : BaseForm
	{
		private bool query;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmFinger(bool query)
		{
			InitializeComponent();
			this.query = query;
		}

		/// <summary>
		/// Reads the finger on the reader into its 512-byte feature. Answers the reader's code,
		/// Finger.RET_OK on success; the device is closed on every path.
		/// </summary>
		public static int TakeFinger(byte[] character)
		{
			byte[] image = new byte[Finger.ImageWidth * Finger.ImageHeight];
			int ret = Finger.OpenFingerDevice(Finger.DEVICEID);
			try
			{
				// Each step runs only if the last one returned RET_OK, so ret ends as the first
				// failing code. CloseFingerDevice still runs even when OpenFingerDevice failed.
				if(ret == Finger.RET_OK)
					ret = Finger.GetFinger(Finger.DEVICEID, image);
				if(ret == Finger.RET_OK)
					ret = Finger.GetCharacter(Finger.DEVICEID, image, character);
			}
			finally
			{
				Finger.CloseFingerDevice(Finger.DEVICEID);
			}
			return ret;
		}

		public static void ShowFingerError(int ret)
		{
			// ERR_NOFINGER asks the user to put a finger on the reader; any other code gives a
			// generic read failure, and both messages show the code.
			string msg = ret == Finger.ERR_NOFINGER ? "没有检测到手指，请把手指放在指纹仪上！" : "读取指纹失败！";
			MessageBox.Show(msg + "错误代码：" + ret, "指纹");
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "请把手指放在指纹仪上，然后单击“采集”。";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(64, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "采集(&O)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(176, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消(&C)";
			// 
			// frmFinger
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 132);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFinger";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "输入指纹";
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			byte[] character = new byte[512];
			int ret = TakeFinger(character);
			if(ret != Finger.RET_OK)
			{
				ShowFingerError(ret);
				return;
			}
			// The feature is stored only after a good read, so a failed try keeps the feature
			// stored earlier.
			RemoteData.sbFingerCharacter = character;
			if(query)
			{
				int clientID;
				FingerData.GetFingerTemplate(character, out clientID);
				RemoteData.sbClientID = clientID;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
