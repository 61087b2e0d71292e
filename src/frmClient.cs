/*
 * A dialog that shows, edits or creates one client record and manages that client's ten photo
 * slots. The constructor fills the fields from a ClientInfo and sets the mode: 1 modifies, 2
 * creates, 3 is view-only. When a client ID is present, it loads the stored pictures by calling
 * btnViewPicture_Click. Clicking an empty slot queues a local file in picArray, and upload sends
 * any changed descriptions and then the queued files through RemoteData. Focusing a description
 * box picks the slot the delete button acts on. A successful modify or create is reported back
 * through holder.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using BELVEVEX.MRYServer;
using BELVEVEX.Data;

namespace BELVEVEX
{
	/// <summary>
	/// Mode values other than 1, 2 and 3 keep the designer's caption and button text, and they make
	/// the OK button do nothing.
	/// </summary>
	public class frmClient : BaseForm
	{
		/// <summary>
		/// Holds PicInfo entries for photos picked locally but not yet uploaded. Each entry carries
		/// a slot number from 1 to 10 and a file path, and it is removed once its upload succeeds
		/// or its slot is deleted.
		/// </summary>
		private ArrayList		picArray = new ArrayList();
		/// <summary>
		/// Receives Update after a successful modify and Add after a successful create.
		/// </summary>
		private IUpdate			holder;
        /// <summary>
        /// Set by any edit to any of the ten description boxes, including the text filled in when
        /// stored pictures load. Nothing resets it, so once it is true every later upload resends
        /// all ten descriptions.
        /// </summary>
        private bool            desChangedFlag = false;
        private int             mode;
        /// <summary>
        /// The description box and picture box of the slot focused last; btnDeletePic_Click acts on
        /// them and clears deletePic afterwards.
        /// </summary>
        private TextBox deleteTxt;
        private PictureBox deletePic;
        /// <summary>
        /// Set together with deletePic in txtDes_Enter, and stays 0 until a description box gets
        /// focus.
        /// </summary>
        private int deleteIndex = 0;        // 照片的编号

        private GroupBox groupBox1;
        private Label label39;
        private Label label5;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label8;
        private Label label10;
        private Label label11;
        private Label label38;
        private Label label4;
        private Label label6;
        private Label label7;
        private Label label12;
        private Label label13;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private TextBox txtClientName;
        private ComboBox txtGender;
        private TextBox txtMRYName;
        private ComboBox txtProvince;
        private TextBox txtAddress;
        private Button btnCancel;
        private Button btnOK;
        private PictureBox picMain;
        private Button btnUploadPic;
        private System.Windows.Forms.TextBox txtDes1;
        private System.Windows.Forms.TextBox txtDes2;
        private System.Windows.Forms.TextBox txtDes3;
        private System.Windows.Forms.TextBox txtDes4;
        private System.Windows.Forms.TextBox txtDes5;
        private System.Windows.Forms.TextBox txtDes6;
        private System.Windows.Forms.TextBox txtDes7;
        private System.Windows.Forms.TextBox txtDes8;
        private System.Windows.Forms.TextBox txtDes9;
        private System.Windows.Forms.TextBox txtDes10;
        private PictureBox Pic1;
        private PictureBox Pic2;
        private PictureBox Pic3;
        private PictureBox Pic4;
        private PictureBox Pic5;
        private PictureBox Pic6;
        private PictureBox Pic8;
        private PictureBox Pic7;
        private PictureBox Pic9;
        private PictureBox Pic10;
        private Button btnViewPicture;
        private NumText txtClientID;
        private NumText txtMobile;
        private NumText txtIDCard;
        private NumText txtAge;
        private NumText txtHeigh;
        private NumText txtWeight;
        private NumText txtCircum;
        private NumText txtWaist;
        private NumText txtHip;
        private Button btnDeletePic;
        private TextBox textBox1;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// info may be null, for example when creating; the fields then stay blank, and with no
		/// client ID no pictures are loaded.
		/// </summary>
		public frmClient(MRYServer.ClientInfo info, int mode,  IUpdate holder)
		{
			InitializeComponent();
            this.holder = holder;
            this.txtProvince.Items.AddRange(RemoteData.Provinces);
			if(info != null)
			{
				txtClientID.Text	= info.ClientID.ToString();
				txtMRYName.Text		= info.MRYName;
				txtClientName.Text	= info.ClientName;
				// txtGender is a DropDownList, so a value that is not one of its two items leaves
				// no selection; the check at the end of the constructor then selects the first
				// item.
				txtGender.Text		= info.Gender;
				txtMobile.Text		= info.Mobile;
				txtIDCard.Text		= info.IdentityCard;
				txtAge.Text			= info.Age;
				txtHeigh.Text		= info.Height;
				txtWeight.Text		= info.Weight;
				txtCircum.Text		= info.Circumference;
				txtWaist.Text		= info.Waistline;
				txtHip.Text			= info.HipLine;
				txtProvince.Text	= info.Province;
				txtAddress.Text		= info.Address;
			}
            
            this.mode = mode;

            if(mode == 1)
            {
                this.btnOK.Text = "修改(&M)";
                this.Text = "修改客户信息";
            }
            else if(mode == 2)
            {
                this.btnOK.Text = "创建(&O)";
                this.Text = "创建客户信息";
            }
            else if(mode == 3)
            {
                this.btnOK.Text = "确定(&O)";
                this.Text = "查看客户信息";
                this.txtClientID.ReadOnly = true;
                this.txtMRYName.ReadOnly = true;
                this.txtClientName.ReadOnly = true;
                this.txtGender.Enabled= false;
                this.txtMobile.ReadOnly = true;
                this.txtIDCard.ReadOnly = true;
                this.txtAge.ReadOnly = true;
                this.txtHeigh.ReadOnly = true;
                this.txtWeight.ReadOnly = true;
                this.txtCircum.ReadOnly = true;
                this.txtWaist.ReadOnly = true;
                this.txtHip.ReadOnly = true;
                this.txtProvince.Enabled = false;
                this.txtAddress.ReadOnly = true;
                this.txtDes1.ReadOnly = true;
                this.txtDes2.ReadOnly = true;
                this.txtDes3.ReadOnly = true;
                this.txtDes4.ReadOnly = true;
                this.txtDes5.ReadOnly = true;
                this.txtDes6.ReadOnly = true;
                this.txtDes7.ReadOnly = true;
                this.txtDes8.ReadOnly = true;
                this.txtDes9.ReadOnly = true;
                this.txtDes10.ReadOnly = true;
                this.btnUploadPic.Enabled = false;
                this.btnDeletePic.Enabled = false;
            }
            // This passes through LocalValidate, so a blank name shows the prompt and no pictures
            // are loaded.
            if (this.txtClientID.Text.Length != 0)
            {
                btnViewPicture_Click(null, null);
            }
            if (txtGender.SelectedIndex < 0)
                txtGender.SelectedIndex = 0;
		}

		/// <summary>
		/// The only rule is a name that is not blank after trimming, so whitespace alone fails. OK,
		/// upload, view and delete all call this check first.
		/// </summary>
		private bool LocalValidate()
		{
			//客户名称不能为空
			if (txtClientName.Text.Trim().Length == 0)
			{
				MessageBox.Show("请输入客户名称！", "客户信息");
				txtClientName.Focus();
				return false;
			}
			return true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The slot images come from Image.FromFile and belong to the picture boxes. Each image
            // is detached from its box before it is disposed.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                foreach (PictureBox pic in new PictureBox[] { Pic1, Pic2, Pic3, Pic4, Pic5, Pic6, Pic7, Pic8, Pic9, Pic10 })
                {
                    Image image = pic.Image;
                    pic.Image = null;
                    if (image != null)
                        image.Dispose();
                }
            }
            base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtHip = new BELVEVEX.NumText();
            this.txtWaist = new BELVEVEX.NumText();
            this.txtCircum = new BELVEVEX.NumText();
            this.txtWeight = new BELVEVEX.NumText();
            this.txtHeigh = new BELVEVEX.NumText();
            this.txtAge = new BELVEVEX.NumText();
            this.txtIDCard = new BELVEVEX.NumText();
            this.txtMobile = new BELVEVEX.NumText();
            this.txtClientID = new BELVEVEX.NumText();
            this.txtProvince = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtClientName = new System.Windows.Forms.TextBox();
            this.txtGender = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtMRYName = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDes1 = new System.Windows.Forms.TextBox();
            this.Pic1 = new System.Windows.Forms.PictureBox();
            this.Pic2 = new System.Windows.Forms.PictureBox();
            this.Pic3 = new System.Windows.Forms.PictureBox();
            this.Pic4 = new System.Windows.Forms.PictureBox();
            this.Pic5 = new System.Windows.Forms.PictureBox();
            this.txtDes2 = new System.Windows.Forms.TextBox();
            this.txtDes3 = new System.Windows.Forms.TextBox();
            this.txtDes4 = new System.Windows.Forms.TextBox();
            this.txtDes5 = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtDes6 = new System.Windows.Forms.TextBox();
            this.Pic6 = new System.Windows.Forms.PictureBox();
            this.Pic8 = new System.Windows.Forms.PictureBox();
            this.Pic7 = new System.Windows.Forms.PictureBox();
            this.Pic9 = new System.Windows.Forms.PictureBox();
            this.Pic10 = new System.Windows.Forms.PictureBox();
            this.txtDes7 = new System.Windows.Forms.TextBox();
            this.txtDes8 = new System.Windows.Forms.TextBox();
            this.txtDes9 = new System.Windows.Forms.TextBox();
            this.txtDes10 = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.picMain = new System.Windows.Forms.PictureBox();
            this.btnUploadPic = new System.Windows.Forms.Button();
            this.btnViewPicture = new System.Windows.Forms.Button();
            this.btnDeletePic = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtHip);
            this.groupBox1.Controls.Add(this.txtWaist);
            this.groupBox1.Controls.Add(this.txtCircum);
            this.groupBox1.Controls.Add(this.txtWeight);
            this.groupBox1.Controls.Add(this.txtHeigh);
            this.groupBox1.Controls.Add(this.txtAge);
            this.groupBox1.Controls.Add(this.txtIDCard);
            this.groupBox1.Controls.Add(this.txtMobile);
            this.groupBox1.Controls.Add(this.txtClientID);
            this.groupBox1.Controls.Add(this.txtProvince);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label38);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtClientName);
            this.groupBox1.Controls.Add(this.txtGender);
            this.groupBox1.Controls.Add(this.label39);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtAddress);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtMRYName);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 456);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "客户基本信息";
            // 
            // txtHip
            // 
            this.txtHip.Location = new System.Drawing.Point(88, 364);
            this.txtHip.MaxLength = 3;
            this.txtHip.Name = "txtHip";
            this.txtHip.Size = new System.Drawing.Size(104, 22);
            this.txtHip.TabIndex = 24;
            this.txtHip.Text = "";
            // 
            // txtWaist
            // 
            this.txtWaist.Location = new System.Drawing.Point(88, 333);
            this.txtWaist.MaxLength = 3;
            this.txtWaist.Name = "txtWaist";
            this.txtWaist.Size = new System.Drawing.Size(104, 22);
            this.txtWaist.TabIndex = 22;
            this.txtWaist.Text = "";
            // 
            // txtCircum
            // 
            this.txtCircum.Location = new System.Drawing.Point(88, 302);
            this.txtCircum.MaxLength = 3;
            this.txtCircum.Name = "txtCircum";
            this.txtCircum.Size = new System.Drawing.Size(104, 22);
            this.txtCircum.TabIndex = 20;
            this.txtCircum.Text = "";
            // 
            // txtWeight
            // 
            this.txtWeight.Location = new System.Drawing.Point(88, 271);
            this.txtWeight.MaxLength = 3;
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Size = new System.Drawing.Size(104, 22);
            this.txtWeight.TabIndex = 18;
            this.txtWeight.Text = "";
            // 
            // txtHeigh
            // 
            this.txtHeigh.Location = new System.Drawing.Point(88, 240);
            this.txtHeigh.MaxLength = 3;
            this.txtHeigh.Name = "txtHeigh";
            this.txtHeigh.Size = new System.Drawing.Size(104, 22);
            this.txtHeigh.TabIndex = 16;
            this.txtHeigh.Text = "";
            // 
            // txtAge
            // 
            this.txtAge.Location = new System.Drawing.Point(88, 209);
            this.txtAge.MaxLength = 3;
            this.txtAge.Name = "txtAge";
            this.txtAge.Size = new System.Drawing.Size(104, 22);
            this.txtAge.TabIndex = 14;
            this.txtAge.Text = "";
            // 
            // txtIDCard
            // 
            this.txtIDCard.Location = new System.Drawing.Point(88, 178);
            this.txtIDCard.MaxLength = 18;
            this.txtIDCard.Name = "txtIDCard";
            this.txtIDCard.Size = new System.Drawing.Size(152, 22);
            this.txtIDCard.TabIndex = 12;
            this.txtIDCard.Text = "";
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new System.Drawing.Point(88, 147);
            this.txtMobile.MaxLength = 11;
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(104, 22);
            this.txtMobile.TabIndex = 10;
            this.txtMobile.Text = "";
            // 
            // txtClientID
            // 
            this.txtClientID.Enabled = false;
            this.txtClientID.Location = new System.Drawing.Point(88, 24);
            this.txtClientID.Name = "txtClientID";
            this.txtClientID.ReadOnly = true;
            this.txtClientID.Size = new System.Drawing.Size(80, 22);
            this.txtClientID.TabIndex = 2;
            this.txtClientID.Text = "";
            // 
            // txtProvince
            // 
            this.txtProvince.Location = new System.Drawing.Point(88, 395);
            this.txtProvince.MaxLength = 10;
            this.txtProvince.Name = "txtProvince";
            this.txtProvince.Size = new System.Drawing.Size(104, 21);
            this.txtProvince.TabIndex = 26;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(37, 396);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 18);
            this.label8.TabIndex = 25;
            this.label8.Text = "省份：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(37, 272);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 18);
            this.label10.TabIndex = 17;
            this.label10.Text = "体重：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(37, 210);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 18);
            this.label11.TabIndex = 13;
            this.label11.Text = "年龄：";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(37, 303);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(45, 18);
            this.label38.TabIndex = 19;
            this.label38.Text = "胸围：";
            this.label38.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "客户编号：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "姓名：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 18);
            this.label3.TabIndex = 7;
            this.label3.Text = "性别：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtClientName
            // 
            this.txtClientName.Location = new System.Drawing.Point(88, 56);
            this.txtClientName.MaxLength = 20;
            this.txtClientName.Name = "txtClientName";
            this.txtClientName.Size = new System.Drawing.Size(104, 22);
            this.txtClientName.TabIndex = 4;
            this.txtClientName.Text = "";
            // 
            // txtGender
            // 
            this.txtGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtGender.Items.AddRange(new object[] {
            "男",
            "女"});
            this.txtGender.Location = new System.Drawing.Point(88, 117);
            this.txtGender.Name = "txtGender";
            this.txtGender.Size = new System.Drawing.Size(104, 21);
            this.txtGender.TabIndex = 8;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(37, 148);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(45, 18);
            this.label39.TabIndex = 9;
            this.label39.Text = "手机：";
            this.label39.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(37, 241);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 18);
            this.label5.TabIndex = 15;
            this.label5.Text = "身高：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(88, 425);
            this.txtAddress.MaxLength = 100;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(168, 22);
            this.txtAddress.TabIndex = 28;
            this.txtAddress.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 427);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 18);
            this.label4.TabIndex = 27;
            this.label4.Text = "地址：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(37, 334);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 18);
            this.label6.TabIndex = 21;
            this.label6.Text = "腰围：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(37, 365);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 18);
            this.label7.TabIndex = 23;
            this.label7.Text = "臀围：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 88);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(58, 18);
            this.label12.TabIndex = 5;
            this.label12.Text = "美容院：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtMRYName
            // 
            this.txtMRYName.Location = new System.Drawing.Point(88, 88);
            this.txtMRYName.MaxLength = 80;
            this.txtMRYName.Name = "txtMRYName";
            this.txtMRYName.Size = new System.Drawing.Size(152, 22);
            this.txtMRYName.TabIndex = 6;
            this.txtMRYName.Text = "";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(24, 179);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(58, 18);
            this.label13.TabIndex = 11;
            this.label13.Text = "身份证：";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDes1);
            this.groupBox2.Controls.Add(this.Pic1);
            this.groupBox2.Controls.Add(this.Pic2);
            this.groupBox2.Controls.Add(this.Pic3);
            this.groupBox2.Controls.Add(this.Pic4);
            this.groupBox2.Controls.Add(this.Pic5);
            this.groupBox2.Controls.Add(this.txtDes2);
            this.groupBox2.Controls.Add(this.txtDes3);
            this.groupBox2.Controls.Add(this.txtDes4);
            this.groupBox2.Controls.Add(this.txtDes5);
            this.groupBox2.Location = new System.Drawing.Point(288, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(508, 128);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "客户照片";
            // 
            // txtDes1
            // 
            this.txtDes1.Location = new System.Drawing.Point(8, 96);
            this.txtDes1.MaxLength = 10;
            this.txtDes1.Name = "txtDes1";
            this.txtDes1.Size = new System.Drawing.Size(88, 22);
            this.txtDes1.TabIndex = 0;
            this.txtDes1.Text = "肤质描述";
            this.txtDes1.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            this.txtDes1.Enter += new System.EventHandler(this.txtDes_Enter);
            // 
            // Pic1
            // 
            this.Pic1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic1.Location = new System.Drawing.Point(8, 24);
            this.Pic1.Name = "Pic1";
            this.Pic1.Size = new System.Drawing.Size(64, 64);
            this.Pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic1.TabIndex = 28;
            this.Pic1.TabStop = false;
            this.Pic1.Click += new System.EventHandler(this.Pic_Click);
            this.Pic1.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.Pic1.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // Pic2
            // 
            this.Pic2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic2.Location = new System.Drawing.Point(108, 24);
            this.Pic2.Name = "Pic2";
            this.Pic2.Size = new System.Drawing.Size(64, 64);
            this.Pic2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic2.TabIndex = 28;
            this.Pic2.TabStop = false;
            this.Pic2.Click += new System.EventHandler(this.Pic_Click);
            this.Pic2.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.Pic2.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // Pic3
            // 
            this.Pic3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic3.Location = new System.Drawing.Point(208, 24);
            this.Pic3.Name = "Pic3";
            this.Pic3.Size = new System.Drawing.Size(64, 64);
            this.Pic3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic3.TabIndex = 28;
            this.Pic3.TabStop = false;
            this.Pic3.Click += new System.EventHandler(this.Pic_Click);
            this.Pic3.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.Pic3.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // Pic4
            // 
            this.Pic4.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.Pic4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic4.Location = new System.Drawing.Point(308, 24);
            this.Pic4.Name = "Pic4";
            this.Pic4.Size = new System.Drawing.Size(64, 64);
            this.Pic4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic4.TabIndex = 28;
            this.Pic4.TabStop = false;
            this.Pic4.Click += new System.EventHandler(this.Pic_Click);
            this.Pic4.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.Pic4.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // Pic5
            // 
            this.Pic5.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.Pic5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic5.Location = new System.Drawing.Point(408, 24);
            this.Pic5.Name = "Pic5";
            this.Pic5.Size = new System.Drawing.Size(64, 64);
            this.Pic5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic5.TabIndex = 28;
            this.Pic5.TabStop = false;
            this.Pic5.Click += new System.EventHandler(this.Pic_Click);
            this.Pic5.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.Pic5.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // txtDes2
            // 
            this.txtDes2.Location = new System.Drawing.Point(112, 96);
            this.txtDes2.MaxLength = 10;
            this.txtDes2.Name = "txtDes2";
            this.txtDes2.Size = new System.Drawing.Size(88, 22);
            this.txtDes2.TabIndex = 1;
            this.txtDes2.Text = "";
            this.txtDes2.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            this.txtDes2.Enter += new System.EventHandler(this.txtDes_Enter);
            // 
            // txtDes3
            // 
            this.txtDes3.Location = new System.Drawing.Point(216, 96);
            this.txtDes3.MaxLength = 10;
            this.txtDes3.Name = "txtDes3";
            this.txtDes3.Size = new System.Drawing.Size(88, 22);
            this.txtDes3.TabIndex = 2;
            this.txtDes3.Text = "";
            this.txtDes3.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            this.txtDes3.Enter += new System.EventHandler(this.txtDes_Enter);
            // 
            // txtDes4
            // 
            this.txtDes4.Location = new System.Drawing.Point(312, 96);
            this.txtDes4.MaxLength = 10;
            this.txtDes4.Name = "txtDes4";
            this.txtDes4.Size = new System.Drawing.Size(88, 22);
            this.txtDes4.TabIndex = 3;
            this.txtDes4.Text = "";
            this.txtDes4.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            this.txtDes4.Enter += new System.EventHandler(this.txtDes_Enter);
            // 
            // txtDes5
            // 
            this.txtDes5.Location = new System.Drawing.Point(408, 96);
            this.txtDes5.MaxLength = 10;
            this.txtDes5.Name = "txtDes5";
            this.txtDes5.Size = new System.Drawing.Size(88, 22);
            this.txtDes5.TabIndex = 4;
            this.txtDes5.Text = "";
            this.txtDes5.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            this.txtDes5.Enter += new System.EventHandler(this.txtDes_Enter);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtDes6);
            this.groupBox3.Controls.Add(this.Pic6);
            this.groupBox3.Controls.Add(this.Pic8);
            this.groupBox3.Controls.Add(this.Pic7);
            this.groupBox3.Controls.Add(this.Pic9);
            this.groupBox3.Controls.Add(this.Pic10);
            this.groupBox3.Controls.Add(this.txtDes7);
            this.groupBox3.Controls.Add(this.txtDes8);
            this.groupBox3.Controls.Add(this.txtDes9);
            this.groupBox3.Controls.Add(this.txtDes10);
            this.groupBox3.Location = new System.Drawing.Point(288, 200);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(508, 120);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "皮肤测试照片";
            // 
            // txtDes6
            // 
            this.txtDes6.Location = new System.Drawing.Point(8, 88);
            this.txtDes6.MaxLength = 10;
            this.txtDes6.Name = "txtDes6";
            this.txtDes6.Size = new System.Drawing.Size(88, 22);
            this.txtDes6.TabIndex = 0;
            this.txtDes6.Text = "肤质描述";
            this.txtDes6.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            this.txtDes6.Enter += new System.EventHandler(this.txtDes_Enter);
            // 
            // Pic6
            // 
            this.Pic6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic6.Location = new System.Drawing.Point(8, 20);
            this.Pic6.Name = "Pic6";
            this.Pic6.Size = new System.Drawing.Size(64, 64);
            this.Pic6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic6.TabIndex = 6;
            this.Pic6.TabStop = false;
            this.Pic6.Click += new System.EventHandler(this.Pic_Click);
            this.Pic6.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.Pic6.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // Pic8
            // 
            this.Pic8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic8.Location = new System.Drawing.Point(208, 20);
            this.Pic8.Name = "Pic8";
            this.Pic8.Size = new System.Drawing.Size(64, 64);
            this.Pic8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic8.TabIndex = 7;
            this.Pic8.TabStop = false;
            this.Pic8.Click += new System.EventHandler(this.Pic_Click);
            this.Pic8.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.Pic8.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // Pic7
            // 
            this.Pic7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic7.Location = new System.Drawing.Point(108, 20);
            this.Pic7.Name = "Pic7";
            this.Pic7.Size = new System.Drawing.Size(64, 64);
            this.Pic7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic7.TabIndex = 5;
            this.Pic7.TabStop = false;
            this.Pic7.Click += new System.EventHandler(this.Pic_Click);
            this.Pic7.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.Pic7.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // Pic9
            // 
            this.Pic9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic9.Location = new System.Drawing.Point(308, 20);
            this.Pic9.Name = "Pic9";
            this.Pic9.Size = new System.Drawing.Size(64, 64);
            this.Pic9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic9.TabIndex = 3;
            this.Pic9.TabStop = false;
            this.Pic9.Click += new System.EventHandler(this.Pic_Click);
            this.Pic9.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.Pic9.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // Pic10
            // 
            this.Pic10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pic10.Location = new System.Drawing.Point(408, 20);
            this.Pic10.Name = "Pic10";
            this.Pic10.Size = new System.Drawing.Size(64, 64);
            this.Pic10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic10.TabIndex = 4;
            this.Pic10.TabStop = false;
            this.Pic10.Click += new System.EventHandler(this.Pic_Click);
            this.Pic10.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.Pic10.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // txtDes7
            // 
            this.txtDes7.Location = new System.Drawing.Point(112, 88);
            this.txtDes7.MaxLength = 10;
            this.txtDes7.Name = "txtDes7";
            this.txtDes7.Size = new System.Drawing.Size(88, 22);
            this.txtDes7.TabIndex = 1;
            this.txtDes7.Text = "";
            this.txtDes7.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            this.txtDes7.Enter += new System.EventHandler(this.txtDes_Enter);
            // 
            // txtDes8
            // 
            this.txtDes8.Location = new System.Drawing.Point(208, 88);
            this.txtDes8.MaxLength = 10;
            this.txtDes8.Name = "txtDes8";
            this.txtDes8.Size = new System.Drawing.Size(88, 22);
            this.txtDes8.TabIndex = 2;
            this.txtDes8.Text = "";
            this.txtDes8.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            this.txtDes8.Enter += new System.EventHandler(this.txtDes_Enter);
            // 
            // txtDes9
            // 
            this.txtDes9.Location = new System.Drawing.Point(310, 88);
            this.txtDes9.MaxLength = 10;
            this.txtDes9.Name = "txtDes9";
            this.txtDes9.Size = new System.Drawing.Size(88, 22);
            this.txtDes9.TabIndex = 3;
            this.txtDes9.Text = "";
            this.txtDes9.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            this.txtDes9.Enter += new System.EventHandler(this.txtDes_Enter);
            // 
            // txtDes10
            // 
            this.txtDes10.Location = new System.Drawing.Point(408, 88);
            this.txtDes10.MaxLength = 10;
            this.txtDes10.Name = "txtDes10";
            this.txtDes10.Size = new System.Drawing.Size(88, 22);
            this.txtDes10.TabIndex = 4;
            this.txtDes10.Text = "";
            this.txtDes10.TextChanged += new System.EventHandler(this.txtDes_TextChanged);
            this.txtDes10.Enter += new System.EventHandler(this.txtDes_Enter);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(400, 344);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "创建(&OK)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(552, 344);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&C)";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox1);
            this.groupBox4.Location = new System.Drawing.Point(304, 392);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(488, 64);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "提示";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(16, 16);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(456, 40);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "单击照片可以添加、放大查看照片；\r\n要删除图片，请先把焦点移到对应文本框，再单击删除按钮";
            // 
            // picMain
            // 
            this.picMain.BackColor = System.Drawing.Color.BurlyWood;
            this.picMain.Location = new System.Drawing.Point(232, 336);
            this.picMain.Name = "picMain";
            this.picMain.Size = new System.Drawing.Size(120, 40);
            this.picMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picMain.TabIndex = 6;
            this.picMain.TabStop = false;
            this.picMain.Visible = false;
            this.picMain.Click += new System.EventHandler(this.picMain_Click);
            this.picMain.MouseEnter += new System.EventHandler(this.Pic_MouseEnter);
            this.picMain.MouseLeave += new System.EventHandler(this.Pic_MouseLeave);
            // 
            // btnUploadPic
            // 
            this.btnUploadPic.Location = new System.Drawing.Point(376, 160);
            this.btnUploadPic.Name = "btnUploadPic";
            this.btnUploadPic.Size = new System.Drawing.Size(96, 32);
            this.btnUploadPic.TabIndex = 4;
            this.btnUploadPic.Text = "上传图片(&U)";
            this.btnUploadPic.Click += new System.EventHandler(this.btnUploadPic_Click);
            // 
            // btnViewPicture
            // 
            this.btnViewPicture.Location = new System.Drawing.Point(736, 160);
            this.btnViewPicture.Name = "btnViewPicture";
            this.btnViewPicture.Size = new System.Drawing.Size(40, 16);
            this.btnViewPicture.TabIndex = 4;
            this.btnViewPicture.Text = "查看图片(&U)";
            this.btnViewPicture.Visible = false;
            this.btnViewPicture.Click += new System.EventHandler(this.btnViewPicture_Click);
            // 
            // btnDeletePic
            // 
            this.btnDeletePic.Location = new System.Drawing.Point(528, 160);
            this.btnDeletePic.Name = "btnDeletePic";
            this.btnDeletePic.Size = new System.Drawing.Size(96, 32);
            this.btnDeletePic.TabIndex = 4;
            this.btnDeletePic.Text = "删除图片(&U)";
            this.btnDeletePic.Click += new System.EventHandler(this.btnDeletePic_Click);
            // 
            // frmClient
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(806, 479);
            this.Controls.Add(this.picMain);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUploadPic);
            this.Controls.Add(this.btnViewPicture);
            this.Controls.Add(this.btnDeletePic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmClient";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "创建客户信息";
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// Builds a ClientInfo from the trimmed fields. A blank ID becomes -1, and any other ID
		/// goes through int.Parse. In mode 1, a failed modify keeps the dialog open after the
		/// server result is shown.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(!LocalValidate())
				return;
			ClientInfo info = new ClientInfo();
			//客户编号
			if(txtClientID.Text.Trim().Length == 0)
				info.ClientID = -1;
			else
				info.ClientID = int.Parse(txtClientID.Text);
			info.MRYName		= txtMRYName.Text.Trim();
			info.ClientName		= txtClientName.Text.Trim();
			info.Gender			= txtGender.Text.Trim();
			info.Mobile			= txtMobile.Text.Trim();
			info.IdentityCard	= txtIDCard.Text.Trim();
			info.Age			= txtAge.Text.Trim();
			info.Height			= txtHeigh.Text.Trim();	
			info.Weight			= txtWeight.Text.Trim();
			info.Circumference	= txtCircum.Text.Trim();
			info.Waistline		= txtWaist.Text.Trim();
			info.HipLine		= txtHip.Text.Trim();
			info.Province		= txtProvince.Text.Trim();
			info.Address		= txtAddress.Text.Trim();
			
            if(mode == 1)
            {
                ErrorCode code = RemoteData.ModifyClient(info);
                RemoteData.ShowResult(code);
                if(code.Code == (int)ErrorCodeType.SUCCESS)
                {
                    this.holder.Update(info);
                    this.Close();
                }
            }
            else if(mode == 2)
            {
				// A filled ID here means an earlier click already created the client and left
				// photos queued after the upload, so this click only closes the dialog.
				if(txtClientID.Text.Length != 0)
				{
					this.Close();
					return;
				}
				ClientInfo newInfo = null;
				ErrorCode code = RemoteData.CreateClient(info, out newInfo);
				RemoteData.ShowResult(code);
				if(code.Code == (int)ErrorCodeType.SUCCESS)
				{
					this.holder.Add(newInfo);
					
					// Writing the new ID lets btnUploadPic_Click pass its ID check, and it makes a
					// later OK click take the close path above.
					this.txtClientID.Text = newInfo.ClientID.ToString();
					//存在已添加照片但未上传
					if(picArray.Count != 0)
					{
						// The dialog stays open so the upload messages can be seen; the user then
						// closes it with OK.
						btnUploadPic_Click(null, null);
					}
					else
					{
						this.Close();
					}
				}
            }
            else if(mode == 3)
            {
                this.Close();
            }
		}

		/// <summary>
		/// Loads a file into slot index and fills that slot's description box, which also sets
		/// desChangedFlag. An index outside 1 to 10 does nothing. Image.FromFile throws on a
		/// missing or unreadable file, and btnViewPicture_Click catches that.
		/// </summary>
		private void SetPicture(int index, string picName, string picDes)
		{
			switch (index)
			{
				case 1:
					this.Pic1.Image = Image.FromFile(picName);
					this.txtDes1.Text = picDes;
					break;
				case 2:
					this.Pic2.Image = Image.FromFile(picName);
					this.txtDes2.Text = picDes;
					break;
				case 3:
					this.Pic3.Image = Image.FromFile(picName);
					this.txtDes3.Text = picDes;
					break;
				case 4:
					this.Pic4.Image = Image.FromFile(picName);
					this.txtDes4.Text = picDes;
					break;
				case 5:
					this.Pic5.Image = Image.FromFile(picName);
					this.txtDes5.Text = picDes;
					break;
				case 6:
					this.Pic6.Image = Image.FromFile(picName);
					this.txtDes6.Text = picDes;
					break;
				case 7:
					this.Pic7.Image = Image.FromFile(picName);
					this.txtDes7.Text = picDes;
					break;
				case 8:
					this.Pic8.Image = Image.FromFile(picName);
					this.txtDes8.Text = picDes;
					break;
				case 9:	
					this.Pic9.Image = Image.FromFile(picName);
					this.txtDes9.Text = picDes;
					break;
				case 10:
					this.Pic10.Image = Image.FromFile(picName);
					this.txtDes10.Text = picDes;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Lets the user pick a local file for an empty slot and queues it. A cancelled dialog or
		/// an unreadable file queues nothing. The description is left empty here and is read from
		/// the text box at upload time.
		/// </summary>
		private void SetPicture(PictureBox pic)
		{
			OpenFileDialog	dialog = new OpenFileDialog();
			dialog.Filter = "图像文件 (*.BMP;*.JPG;*.GIF等)|*.BMP;*.JPG;*.GIF;*.PNG|所有文件 (*.*)|*.*";
			DialogResult result = dialog.ShowDialog();
			dialog.Dispose();
			if(result == DialogResult.OK)
			{
				// The slot number is the control name after its first three characters: "Pic7"
				// gives 7 and "Pic10" gives 10.
				string str = pic.Name.Substring(3);
				int nIndex = int.Parse(str);
				string fileName = dialog.FileName;
                try
                {
                    pic.Image = Image.FromFile(fileName);
                }
				catch(Exception)
				{
					string msg = "加载图片出错，请确认文件是正确的图片格式！";
					MessageBox.Show(msg,"错误");
					return;
				}
				PicInfo picInfo = new PicInfo();
				picInfo.nIndex = nIndex;
				picInfo.picName = fileName;
				picInfo.picDes = string.Empty;
				picArray.Add(picInfo);
			}
		}

		/// <summary>
		/// An empty slot opens the file picker, except in view mode. A filled slot shows its image
		/// enlarged in picMain at the form's top-left corner.
		/// </summary>
		private void Pic_Click(object sender, System.EventArgs e)
		{
			PictureBox pic = (PictureBox)sender;
			//查看时，无图表明没有，则不需要进入查看大图页面
			if(pic.Image == null)
			{
				if(mode == 3)
					return;
				this.SetPicture(pic);
				return;
			}

            this.picMain.Image = pic.Image;
			this.picMain.Left = 0;
			this.picMain.Top = 0;

			float imageHeight = pic.Image.Height;
			float imageWidth = pic.Image.Width;
			float formHeight = this.Height;
			float formWidth = this.Width;

			// Images larger than the form are scaled to fit while keeping their aspect ratio. For
			// example, a 1600x800 image on an 820x520 form has ratio 0.5, which is below 520/820
			// (about 0.63). The width branch therefore gives a width of 820 and a height of
			// 800*820/1600 = 410.
			if(imageHeight > this.Height || imageWidth > this.Width)
			{
				if( (imageHeight/imageWidth) > (formHeight/formWidth) )
				{
					//如果图片过高，则降低到窗体高度
					this.picMain.Height = this.Height;
					this.picMain.Width = (int)( (imageWidth * this.Height)/pic.Image.Height );
				}
				else
				{
					//如果图片过宽，则降低到窗体宽度
					this.picMain.Width = this.Width;
					this.picMain.Height = (int)( (imageHeight * this.Width)/pic.Image.Width );
				}
			}
			else
			{
				// An image that fits is shown at its natural size.
				this.picMain.Height = pic.Image.Height;
				this.picMain.Width = pic.Image.Width;
			}
			this.picMain.Visible = true;
		}

		private void Pic_MouseEnter(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void Pic_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// Only clears picMain's reference; the slot's picture box still holds and owns the image.
        /// </summary>
        private void picMain_Click(object sender, System.EventArgs e)
        {
            this.picMain.Image = null;
            this.picMain.Visible = false;
        }

		/// <summary>
		/// Copies the trimmed text of the description box for picInfo's slot. Any index outside 1
		/// to 10 gets an empty description.
		/// </summary>
		private void GetPicDescription(PicInfo picInfo)
		{
			switch (picInfo.nIndex)
			{
				case 1:
					picInfo.picDes = txtDes1.Text.Trim();
					break;
				case 2:
					picInfo.picDes = txtDes2.Text.Trim();
					break;
				case 3:
					picInfo.picDes = txtDes3.Text.Trim();
					break;
				case 4:
					picInfo.picDes = txtDes4.Text.Trim();
					break;
				case 5:
					picInfo.picDes = txtDes5.Text.Trim();
					break;
				case 6:
					picInfo.picDes = txtDes6.Text.Trim();
					break;
				case 7:
					picInfo.picDes = txtDes7.Text.Trim();
					break;
				case 8:
					picInfo.picDes = txtDes8.Text.Trim();
					break;
				case 9:	
					picInfo.picDes = txtDes9.Text.Trim();
					break;
				case 10:
					picInfo.picDes = txtDes10.Text.Trim();
					break;
				default:
					picInfo.picDes = string.Empty;
					break;
			}
		}

		/// <summary>
		/// Needs a client ID, so in create mode the client must already exist. It also needs a
		/// valid name and at least one queued photo.
		/// </summary>
		private void btnUploadPic_Click(object sender, System.EventArgs e)
		{
			if(txtClientID.Text.Trim().Length == 0)
			{
				MessageBox.Show("请先创建客户，然后再上传图片！", "上传图片");
				return;
			}
			if(!LocalValidate())
				return;
			int clientID = int.Parse(txtClientID.Text);
			if(picArray.Count == 0)
			{
				MessageBox.Show("没有新图片需要上传", "上传图片");
				return;
			}
			//上传图片时，若描述有改变，则通知服务器
			ErrorCode code = null;
			// When any description has changed, all ten are sent by slot number, blank ones
			// included.
			if(desChangedFlag)
			{
				string[] arrDes = new string[]{
												txtDes1.Text.Trim(), 
												txtDes2.Text.Trim(),
												txtDes3.Text.Trim(),
												txtDes4.Text.Trim(),
												txtDes5.Text.Trim(),
												txtDes6.Text.Trim(),
												txtDes7.Text.Trim(),
												txtDes8.Text.Trim(),
												txtDes9.Text.Trim(),
												txtDes10.Text.Trim(),
				};
				for(int i = 0; i < arrDes.Length; i++)
				{
					// Description i belongs to picture slot i + 1 (1 to 10). A failure stops the
					// upload before any file is sent, and the photos stay queued.
					code = RemoteData.UploadDescription(clientID, i + 1, arrDes[i]);
					if(code.Code != (int)ErrorCodeType.SUCCESS)
					{
						MessageBox.Show("上传图片描述失败，原因是:" + code.Msg, "上传图片");
						return;
					}
				}
			}
			// The loop walks backwards so that RemoveAt(i) never shifts entries it has not visited
			// yet. On a failure it stops, and that entry and the ones before it stay queued for a
			// retry. For example, with [slot3, slot7, slot1] queued and slot7 failing, slot1 is
			// sent and removed while slot7 and slot3 remain.
			for(int i = picArray.Count-1; i >= 0; i--)
			{
				PicInfo info = (PicInfo)picArray[i];
				GetPicDescription(info);
				code = RemoteData.UploadFile(clientID, info.nIndex, info.picName, info.picDes);
				if(code.Code != (int)ErrorCodeType.SUCCESS)
				{
					string msg = "上传图片失败，原因是:" + code.Msg;
					MessageBox.Show(msg, "上传图片");
					break;
				}
				picArray.RemoveAt(i);
			}
			// The success message appears only when the whole queue has been sent.
			if(picArray.Count == 0)
			{
				MessageBox.Show("上传图片全部成功！", "上传图片");
			}
		}

		/// <summary>
		/// Asks the server about each of the ten slots in turn. An empty returned name means that
		/// slot has no stored picture.
		/// </summary>
		private void btnViewPicture_Click(object sender, System.EventArgs e)
		{
			if(!LocalValidate())
				return;
			if(txtClientID.Text.Trim().Length == 0)
				return;
			// Disables the button during the ten remote calls.
			this.btnViewPicture.Enabled = false;
			int clientID = int.Parse(txtClientID.Text);
			for(int i = 1; i <= 10; i++)
			{
				string description = string.Empty;
				string picName = string.Empty;
				RemoteData.GetPictureInfo(clientID, i, out picName, out description);
				if(picName.Length != 0)
				{
					// A stored picture that is missing or unreadable leaves its slot empty.
					try
					{
						SetPicture(i, picName, description);
					}
					catch(Exception)
					{
					}
				}
			}
			this.btnViewPicture.Enabled = true;
		}

        /// <summary>
        /// Does nothing unless a description box has been focused and its slot holds an image. The
        /// server delete runs first, and only when it succeeds are the local image and its queued
        /// entry removed.
        /// </summary>
        private void btnDeletePic_Click(object sender, System.EventArgs e)
        {
            if (this.deletePic != null)
            {
                if (this.deletePic.Image != null)
                {
                    if (!LocalValidate())
                        return;
                    if (txtClientID.Text.Trim().Length == 0)
                        return;
                    int clientID = int.Parse(txtClientID.Text);

                    ErrorCode code = RemoteData.DeletePictureInfo(clientID, deleteIndex);
                    if (code.Code != (int)ErrorCodeType.SUCCESS)
                    {
                        RemoteData.ShowResult(code);
                        return;
                    }
                    Image image = this.deletePic.Image;
                    this.deletePic.Image = null;
                    // If the enlarged view shows this same image, it is hidden before the image is
                    // disposed, so picMain never keeps a disposed image.
                    if (this.picMain.Image == image)
                        picMain_Click(null, null);
                    image.Dispose();
                    for (int i = picArray.Count - 1; i >= 0; i--)
                    {
                        PicInfo picInfo = (PicInfo)picArray[i];
                        if (picInfo.nIndex == deleteIndex)
                        {
                            picArray.RemoveAt(i);
                            break;
                        }
                    }
                    if (this.deletePic != null)
                    {
                        this.deleteTxt.Text = string.Empty;
                        this.deletePic = null;
                    }
                }
                
            }
        }

        /// <summary>
        /// Maps the focused description box to its slot number and picture box for the delete
        /// button.
        /// </summary>
        private void txtDes_Enter(object sender, System.EventArgs e)
        {
            deleteTxt = (TextBox)sender;

            if(deleteTxt == txtDes1)
            {
                deleteIndex = 1;
                this.deletePic = Pic1;
            }
            else if(deleteTxt == txtDes2)
            {
                deleteIndex = 2;
                this.deletePic = Pic2;
            }
            else if(deleteTxt == txtDes3)
            {
                deleteIndex = 3;
                this.deletePic = Pic3;
            }
            else if(deleteTxt == txtDes4)
            {
                deleteIndex = 4;
                this.deletePic = Pic4;
            }
            else if(deleteTxt == txtDes5)
            {
                deleteIndex = 5;
                this.deletePic = Pic5;
            }
            else if(deleteTxt == txtDes6)
            {
                deleteIndex = 6;
                this.deletePic = Pic6;
            }
            else if(deleteTxt == txtDes7)
            {
                deleteIndex = 7;
                this.deletePic = Pic7;
            }
            else if(deleteTxt == txtDes8)
            {
                deleteIndex = 8;
                this.deletePic = Pic8;
            }
            else if(deleteTxt == txtDes9)
            {
                deleteIndex = 9;
                this.deletePic = Pic9;
            }
            else if(deleteTxt == txtDes10)
            {
                deleteIndex = 10;
                this.deletePic = Pic10;
            }
        }

        /// <summary>
        /// Shared by all ten description boxes.
        /// </summary>
        private void txtDes_TextChanged(object sender, System.EventArgs e)
        {
            desChangedFlag = true;
        }
	}

}
