/*
 * Edits one consumption record. In add mode a new ConsumInfo is built from the fields and sent
 * through RemoteData.CreateConsume; in modify mode the passed record is filled from the fields and
 * sent through ModifyConsume. 实收 is recomputed by GetPay while the user types and again on save.
 * Only after a success code does the holder get Add or Update and the dialog close.
 */
using System;
using System.Windows.Forms;
using BELVEVEX.MRYServer;
using BELVEVEX.Data;

namespace BELVEVEX
{
	/// <summary>
	/// 增加或修改消费记录. The service fills the client's name and ID card from the client number.
	/// </summary>
	public class frmCreateConsume : BaseForm
	{
		private ConsumInfo info;
		/// <summary>
		/// Chooses the service call, the holder method and whether info is reused.
		/// </summary>
		private bool modify;
		/// <summary>
		/// Form1's lists are changed through this only after the service reports success.
		/// </summary>
		private IUpdate holder;
		private System.Windows.Forms.Label label1;
		private NumText txtClientID;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtDoctor;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtAssist;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtMRYName;
		private System.Windows.Forms.Label label6;
		private NumText txtTotal;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtPay;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtConsume1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtConsume2;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtConsume3;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtConsume4;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtConsume5;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtDiscount;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// With modify false a new record is added and info is null; with true the fields show
		/// info and its ID is kept.
		/// </summary>
		public frmCreateConsume(ConsumInfo info, bool modify, IUpdate holder)
		{
			InitializeComponent();
			this.info = info;
			this.modify = modify;
			this.holder = holder;
			if(modify)
			{
				this.btnOK.Text = "修改(&M)";
				this.Text = "修改消费记录";
				txtClientID.Text	= info.ClientID.ToString();
				txtServer.Text		= info.Server;
				txtDoctor.Text		= info.Doctor;
				txtAssist.Text		= info.Assist;
				txtMRYName.Text		= info.MRYName;
				txtConsume1.Text	= info.Consume1;
				txtConsume2.Text	= info.Consume2;
				txtConsume3.Text	= info.Consume3;
				txtConsume4.Text	= info.Consume4;
				txtConsume5.Text	= info.Consume5;
				// Setting txtTotal and txtDiscount fires txtPayPart_TextChanged, which
				// InitializeComponent has already wired, so 实收 is filled as soon as the form
				// opens.
				txtTotal.Text		= info.Total.ToString();
				txtDiscount.Text	= info.Discount.ToString();
			}
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtClientID = new BELVEVEX.NumText();
			this.label2 = new System.Windows.Forms.Label();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtDoctor = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtAssist = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtMRYName = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtTotal = new BELVEVEX.NumText();
			this.label7 = new System.Windows.Forms.Label();
			this.txtPay = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtConsume1 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtConsume2 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtConsume3 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtConsume4 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtConsume5 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtDiscount = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "客户编号：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtClientID
			// 
			this.txtClientID.Location = new System.Drawing.Point(104, 20);
			this.txtClientID.MaxLength = 9;
			this.txtClientID.Name = "txtClientID";
			this.txtClientID.Size = new System.Drawing.Size(160, 22);
			this.txtClientID.TabIndex = 1;
			this.txtClientID.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 18);
			this.label2.TabIndex = 2;
			this.label2.Text = "服务内容：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(104, 56);
			this.txtServer.MaxLength = 50;
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(160, 22);
			this.txtServer.TabIndex = 3;
			this.txtServer.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 18);
			this.label3.TabIndex = 4;
			this.label3.Text = "服务医生：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtDoctor
			// 
			this.txtDoctor.Location = new System.Drawing.Point(104, 92);
			this.txtDoctor.MaxLength = 20;
			this.txtDoctor.Name = "txtDoctor";
			this.txtDoctor.Size = new System.Drawing.Size(160, 22);
			this.txtDoctor.TabIndex = 5;
			this.txtDoctor.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 132);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 18);
			this.label4.TabIndex = 6;
			this.label4.Text = "助手：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtAssist
			// 
			this.txtAssist.Location = new System.Drawing.Point(104, 128);
			this.txtAssist.MaxLength = 20;
			this.txtAssist.Name = "txtAssist";
			this.txtAssist.Size = new System.Drawing.Size(160, 22);
			this.txtAssist.TabIndex = 7;
			this.txtAssist.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 168);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 18);
			this.label5.TabIndex = 8;
			this.label5.Text = "美容院：";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtMRYName
			// 
			this.txtMRYName.Location = new System.Drawing.Point(104, 164);
			this.txtMRYName.MaxLength = 50;
			this.txtMRYName.Name = "txtMRYName";
			this.txtMRYName.Size = new System.Drawing.Size(160, 22);
			this.txtMRYName.TabIndex = 9;
			this.txtMRYName.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 204);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 18);
			this.label6.TabIndex = 10;
			this.label6.Text = "消费总额：";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtTotal
			// 
			this.txtTotal.Location = new System.Drawing.Point(104, 200);
			this.txtTotal.MaxLength = 9;
			this.txtTotal.Name = "txtTotal";
			this.txtTotal.Size = new System.Drawing.Size(160, 22);
			this.txtTotal.TabIndex = 11;
			this.txtTotal.Text = "";
			this.txtTotal.TextChanged += new System.EventHandler(this.txtPayPart_TextChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 240);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 18);
			this.label7.TabIndex = 12;
			this.label7.Text = "实收：";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtPay
			// 
			this.txtPay.Location = new System.Drawing.Point(104, 236);
			this.txtPay.MaxLength = 9;
			this.txtPay.Name = "txtPay";
			this.txtPay.ReadOnly = true;
			this.txtPay.Size = new System.Drawing.Size(160, 22);
			this.txtPay.TabIndex = 13;
			this.txtPay.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(288, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 18);
			this.label8.TabIndex = 14;
			this.label8.Text = "消费1：";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtConsume1
			// 
			this.txtConsume1.Location = new System.Drawing.Point(376, 20);
			this.txtConsume1.MaxLength = 50;
			this.txtConsume1.Name = "txtConsume1";
			this.txtConsume1.Size = new System.Drawing.Size(160, 22);
			this.txtConsume1.TabIndex = 15;
			this.txtConsume1.Text = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(288, 60);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 18);
			this.label9.TabIndex = 16;
			this.label9.Text = "消费2：";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtConsume2
			// 
			this.txtConsume2.Location = new System.Drawing.Point(376, 56);
			this.txtConsume2.MaxLength = 50;
			this.txtConsume2.Name = "txtConsume2";
			this.txtConsume2.Size = new System.Drawing.Size(160, 22);
			this.txtConsume2.TabIndex = 17;
			this.txtConsume2.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(288, 96);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 18);
			this.label10.TabIndex = 18;
			this.label10.Text = "消费3：";
			this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtConsume3
			// 
			this.txtConsume3.Location = new System.Drawing.Point(376, 92);
			this.txtConsume3.MaxLength = 50;
			this.txtConsume3.Name = "txtConsume3";
			this.txtConsume3.Size = new System.Drawing.Size(160, 22);
			this.txtConsume3.TabIndex = 19;
			this.txtConsume3.Text = "";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(288, 132);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 18);
			this.label11.TabIndex = 20;
			this.label11.Text = "消费4：";
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtConsume4
			// 
			this.txtConsume4.Location = new System.Drawing.Point(376, 128);
			this.txtConsume4.MaxLength = 50;
			this.txtConsume4.Name = "txtConsume4";
			this.txtConsume4.Size = new System.Drawing.Size(160, 22);
			this.txtConsume4.TabIndex = 21;
			this.txtConsume4.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(288, 168);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 18);
			this.label12.TabIndex = 22;
			this.label12.Text = "消费5：";
			this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtConsume5
			// 
			this.txtConsume5.Location = new System.Drawing.Point(376, 164);
			this.txtConsume5.MaxLength = 50;
			this.txtConsume5.Name = "txtConsume5";
			this.txtConsume5.Size = new System.Drawing.Size(160, 22);
			this.txtConsume5.TabIndex = 23;
			this.txtConsume5.Text = "";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(288, 204);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(80, 18);
			this.label13.TabIndex = 24;
			this.label13.Text = "折扣：";
			this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtDiscount
			// 
			this.txtDiscount.Location = new System.Drawing.Point(376, 200);
			this.txtDiscount.MaxLength = 6;
			this.txtDiscount.Name = "txtDiscount";
			this.txtDiscount.Size = new System.Drawing.Size(160, 22);
			this.txtDiscount.TabIndex = 25;
			this.txtDiscount.Text = "1";
			this.txtDiscount.TextChanged += new System.EventHandler(this.txtPayPart_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(168, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 26;
			this.btnOK.Text = "增加(&O)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(304, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 27;
			this.btnCancel.Text = "取消(&C)";
			// 
			// frmCreateConsume
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(552, 320);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtClientID);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtDoctor);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtAssist);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtMRYName);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtTotal);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtPay);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txtConsume1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txtConsume2);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtConsume3);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.txtConsume4);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.txtConsume5);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.txtDiscount);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCreateConsume";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "增加消费记录";
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 实收 = 消费总额 × 折扣, rounded to a whole number.
		/// </summary>
		private static int GetPay(int total, float discount)
		{
			// Math.Round rounds halves to the even number: total 5 with discount 0.5 gives 2.5,
			// shown as 2; total 199 with discount 0.85 gives about 169.15, shown as 169.
			return (int)Math.Round(total * discount);
		}

		/// <summary>
		/// Shows 实收 as the two fields change; empty while either is not a number.
		/// </summary>
		private void txtPayPart_TextChanged(object sender, System.EventArgs e)
		{
			int total;
			float discount;
			// Runs on each edit of either field, for example total 250 and discount 0.8 show 200.
			if(int.TryParse(txtTotal.Text.Trim(), out total) && float.TryParse(txtDiscount.Text.Trim(), out discount))
				txtPay.Text = GetPay(total, discount).ToString();
			else
				txtPay.Text = string.Empty;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			float discount;
			// The client number is required, while the total may be empty.
			if(txtClientID.Text.Trim().Length == 0)
			{
				MessageBox.Show("请输入客户编号！", this.Text);
				txtClientID.Focus();
				return;
			}
			// The discount is checked here because the TextChanged handler only blanks 实收 and does
			// not block saving.
			if(!float.TryParse(txtDiscount.Text.Trim(), out discount))
			{
				MessageBox.Show("折扣必须是数字！", this.Text);
				txtDiscount.Focus();
				return;
			}
			// In modify mode, record fields that this form does not show keep their values from
			// info.
			ConsumInfo newInfo = modify ? info : new ConsumInfo();
			newInfo.ClientID	= int.Parse(txtClientID.Text.Trim());
			newInfo.Server		= txtServer.Text.Trim();
			newInfo.Doctor		= txtDoctor.Text.Trim();
			newInfo.Assist		= txtAssist.Text.Trim();
			newInfo.MRYName		= txtMRYName.Text.Trim();
			newInfo.Consume1	= txtConsume1.Text.Trim();
			newInfo.Consume2	= txtConsume2.Text.Trim();
			newInfo.Consume3	= txtConsume3.Text.Trim();
			newInfo.Consume4	= txtConsume4.Text.Trim();
			newInfo.Consume5	= txtConsume5.Text.Trim();
			// An empty total is saved as 0.
			newInfo.Total		= txtTotal.Text.Trim().Length == 0 ? 0 : int.Parse(txtTotal.Text.Trim());
			newInfo.Discount	= discount;
			// Pay is recomputed with the same formula instead of being read back from the
			// read-only txtPay.
			newInfo.Pay			= GetPay(newInfo.Total, discount);

			ErrorCode error;
			if(modify)
			{
				error = RemoteData.ModifyConsume(newInfo);
			}
			else
			{
				// The holder gets the record that the service returns through out, not the object
				// built here.
				error = RemoteData.CreateConsume(newInfo, out newInfo);
			}
			// The result is shown on success as well as on failure.
			RemoteData.ShowResult(error);
			if(error.Code != (int)ErrorCodeType.SUCCESS)
				return;
			// The record is added to or updated in Form1's list only after the service accepted
			// it.
			if(modify)
				this.holder.Update(newInfo);
			else
				this.holder.Add(newInfo);
			this.Close();
		}
	}
}
