/*
 * Runs the program's main window. After a login dialog succeeds, it shows three tabs that query
 * clients, consumption records and operators through RemoteData, one page at a time. Each tab has
 * a PageControl whose first, previous, query, next and last buttons move a current-page field,
 * remember the page before it, and call the tab's query method. That method asks RemoteData for
 * the page, fills a ListView and keeps the page number that SetPageInfo hands back. Row buttons
 * rebuild an info object from the selected row by column position, then open a dialog or call
 * RemoteData. Dialogs that create or change records receive this form, whose IUpdate Add and
 * Update methods add rows to or rewrite rows in the ListViews.
 */
namespace BELVEVEX
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Windows.Forms;
	using BELVEVEX.MRYServer;
	using BELVEVEX.Data;

	/// <summary>
	/// Main window; as IUpdate it lets rows be added to or rewritten in the three lists, with
	/// Update matching rows on each list's first column.
	/// </summary>
	public class Form1 :BaseForm,IUpdate
	{
		private System.Windows.Forms.ColumnHeader columnHeader24;
		private System.Windows.Forms.ColumnHeader columnHeader26;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private System.Windows.Forms.TabPage userRecord;
		private System.Windows.Forms.TabPage Server;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.TabPage User;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TextBox txtLoginID;
		private System.Windows.Forms.Button btnCreateUser;
		private System.Windows.Forms.Button btnModifyUser;
		private System.Windows.Forms.Button btnDeleteUser;
		private System.Windows.Forms.ListView lviewUser;
		private System.Windows.Forms.ColumnHeader columnHeader50;
		private System.Windows.Forms.ListView lviewClient;
		private System.Windows.Forms.Button btnCreateClient;
		private System.Windows.Forms.Button btnModifyClient;
		private System.Windows.Forms.ColumnHeader colClientID;
		private System.Windows.Forms.ColumnHeader colClientName;
		private System.Windows.Forms.ColumnHeader colSex;
		private System.Windows.Forms.ColumnHeader colMobile;
		private System.Windows.Forms.ColumnHeader colAge;
		private System.Windows.Forms.ColumnHeader colHeigh;
		private System.Windows.Forms.ColumnHeader colWeight;
		private System.Windows.Forms.ColumnHeader colCircum;
		private System.Windows.Forms.ColumnHeader colWaist;
		private System.Windows.Forms.ColumnHeader colHip;
		private System.Windows.Forms.ColumnHeader colProvince;
		private System.Windows.Forms.ColumnHeader colAddress;
		private System.Windows.Forms.ColumnHeader colIDCard;
		private System.Windows.Forms.Button btnCreateConsume;
		private System.Windows.Forms.Button btnModifyConsume;
		private System.Windows.Forms.Button btnGetFingle;
		private System.Windows.Forms.ListView lviewConsume;
		private System.Windows.Forms.TextBox txtCltName;
		private System.Windows.Forms.ColumnHeader colID;
		private System.Windows.Forms.ColumnHeader colClientID2;
		private System.Windows.Forms.ColumnHeader colServer;
		private System.Windows.Forms.ColumnHeader colDoctor;
		private System.Windows.Forms.ColumnHeader colAssist;
		private System.Windows.Forms.ColumnHeader colMRYName2;
		private System.Windows.Forms.ColumnHeader colConsume1;
		private System.Windows.Forms.ColumnHeader colConsume2;
		private System.Windows.Forms.ColumnHeader colConsume3;
		private System.Windows.Forms.ColumnHeader colConsume4;
		private System.Windows.Forms.ColumnHeader colConsume5;
		private System.Windows.Forms.ColumnHeader colClientName2;
		private System.Windows.Forms.ColumnHeader colTotal;
		private System.Windows.Forms.ColumnHeader colDiscount;
		private System.Windows.Forms.ColumnHeader colPay;
		private System.Windows.Forms.Button btnDeleteConsume;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.ColumnHeader colIDCard2;
		private System.Windows.Forms.Button btnAddFinger;
		private System.Windows.Forms.Button btnExportMobile;
		private System.Windows.Forms.Button btnDeleteClient;
		private NumText txtIDCard;
		private NumText txtClientID;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.TextBox txtClientName;
		private NumText txtIdentityID;
		private System.Windows.Forms.ComboBox cbProvince;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Button MnuExit;
		private System.Windows.Forms.Button MnuClient;
		private System.Windows.Forms.Button MnuConsume;
		private System.Windows.Forms.Button MnuUser;
		private System.Windows.Forms.Button btnGetFinger;
		private System.Windows.Forms.ColumnHeader colMRYName;
		private System.Windows.Forms.Label label1;
		private NumText txtMobile;
		/// <summary>
		/// Hidden box, initially "-1", that holds the client ID found by a fingerprint lookup;
		/// QueryClient reads it only when called with a null sender.
		/// </summary>
		private NumText txtCltID;
		/// <summary>
		/// Left status panel; SetOperationInfo writes the outcome of the last query or fingerprint
		/// lookup here.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel stBPanel;
		/// <summary>
		/// Operator panel, filled by SetOperatorInfo from Form1_Load.
		/// </summary>
		private System.Windows.Forms.StatusBarPanel stBOperator;
		private System.Windows.Forms.Button btnDownFinger;
		private System.Windows.Forms.Button btnClientDetail;

		/// <summary>
		/// Paging state for the client tab: currentClientPage is the page to ask for, oldClientPage
		/// the page to return to when a query fails. Both start at 1.
		/// </summary>
		private PageControl pageControlClient;
		private int currentClientPage = 1;
		private int oldClientPage = 1;	

		/// <summary>
		/// Same pair of paging fields for the operator tab.
		/// </summary>
		private PageControl pageControlUser;
		private int currentUserPage = 1;
		private int oldUserPage = 1;	

		/// <summary>
		/// Same pair of paging fields for the consumption tab.
		/// </summary>
		private PageControl pageControlConsume;
		private int currentConsumePage = 1;
		private int oldConsumePage = 1;	

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public Form1()
		{
			// Must run before the wiring below, because it creates the three PageControl instances
			// whose buttons are hooked up here.
			InitializeComponent();

			// Each PageControl's five buttons map to one tab's handlers; QueryPage reruns the
			// query on the current page, with the button as a non-null sender.
			this.pageControlClient.FirstPage.Click += new System.EventHandler(this.QueryClientFirst);
			this.pageControlClient.PrePage.Click += new System.EventHandler(this.QueryClientPre);
			this.pageControlClient.QueryPage.Click += new System.EventHandler(this.QueryClient);
			this.pageControlClient.NextPage.Click += new System.EventHandler(this.QueryClientNext);
			this.pageControlClient.LastPage.Click += new System.EventHandler(this.QueryClientLast);

			this.pageControlUser.FirstPage.Click += new System.EventHandler(this.QueryUserFirst);
			this.pageControlUser.PrePage.Click += new System.EventHandler(this.QueryUserPre);
			this.pageControlUser.QueryPage.Click += new System.EventHandler(this.QueryUser);
			this.pageControlUser.NextPage.Click += new System.EventHandler(this.QueryUserNext);
			this.pageControlUser.LastPage.Click += new System.EventHandler(this.QueryUserLast);

			this.pageControlConsume.FirstPage.Click += new System.EventHandler(this.QueryConsumeFirst);
			this.pageControlConsume.PrePage.Click += new System.EventHandler(this.QueryConsumePre);
			this.pageControlConsume.QueryPage.Click += new System.EventHandler(this.QueryConsume);
			this.pageControlConsume.NextPage.Click += new System.EventHandler(this.QueryConsumeNext);
			this.pageControlConsume.LastPage.Click += new System.EventHandler(this.QueryConsumeLast);
		}
		
		#region Client 查询相关
		/// <summary>
		/// Every navigation handler saves the current page into oldClientPage before changing it,
		/// so QueryClient can restore it if the server returns an error.
		/// </summary>
		private void QueryClientFirst(object sender, System.EventArgs e)
		{
			oldClientPage = currentClientPage;
			currentClientPage = 1;
			QueryClient(sender,e);
		}
		private void QueryClientPre(object sender, System.EventArgs e)
		{
			oldClientPage = currentClientPage;
			// From page 1 this gives 0, which QueryClient clamps back to 1, so Previous on the
			// first page just reloads page 1.
			currentClientPage--;
			QueryClient(sender,e);
		}
		private void QueryClientNext(object sender, System.EventArgs e)
		{
			oldClientPage = currentClientPage;
			currentClientPage++;
			QueryClient(sender,e);
		}
		
		private void QueryClientLast(object sender, System.EventArgs e)
		{
			oldClientPage = currentClientPage;
			// Asks for page int.MaxValue to mean "last page". The value passed is int.MaxValue,
			// and SetPageInfo receives the same value and answers the last page, which QueryClient keeps.
			currentClientPage = int.MaxValue;
			QueryClient(sender,e);
		}
		/// <summary>
		/// Runs the client query for currentClientPage with the filters in the search boxes and
		/// refills lviewClient.
		/// </summary>
		private void QueryClient(object sender, System.EventArgs e)
		{
			// Only the lower bound is checked here; the page finally kept comes from SetPageInfo
			// after the server answers.
			if(this.currentClientPage <1)
			{
				this.currentClientPage = 1;
			}
			// The list is cleared before the call, so on failure it stays empty while the page
			// number returns to the old one.
			this.lviewClient.Items.Clear();

			ClientInfo info = new ClientInfo();

			// In this form a null sender comes only from btnGetFinger_Click, which has put a
			// fingerprint match into txtCltID. Page-button clicks send -1 instead, so the hidden
			// ID is ignored and the visible boxes alone filter.
			if(sender==null)
			{
				info.ClientID = int.Parse(this.txtCltID.Text);
			}
			else
			{
				info.ClientID = -1;
			}

			// Text filters are trimmed; empty strings are passed on as they are.
			info.Mobile = this.txtMobile.Text.Trim();
			info.ClientName = this.txtClientName.Text.Trim();
			info.IdentityCard = txtIdentityID.Text.Trim();
			info.Province = this.cbProvince.Text.Trim();

			MRYServer.ClientInfo[] ClientInfos;
			int pageCount = 0;
			// The out pageCount is handed to SetPageInfo together with the page that was
			// requested.
			ErrorCode error = RemoteData.QueryClient(info,currentClientPage,out ClientInfos,out pageCount);
			if(error.Code != (int)ErrorCodeType.SUCCESS)//error
			{
				// Rolls back the navigation step; e.g. Next from page 3 moved the field to 4, and
				// a failed query sets it back to 3.
				currentClientPage = oldClientPage;
				this.SetOperationInfo(error.Msg);
				RemoteData.ShowResult(error);
				return;
			}
			// The page kept is SetPageInfo's return value, not necessarily the one requested.
			currentClientPage = this.pageControlClient.SetPageInfo(pageCount,currentClientPage);
			this.SetOperationInfo("查询客户信息成功!");
			int len = ClientInfos.Length;
			for(int i=0;i<len;i++)
			{
				// Column order comes from GetItemFromClientInfo, and GetClientInfo later reads
				// rows back by those indexes.
				ListViewItem itm = GetItemFromClientInfo(ClientInfos[i]);
				this.lviewClient.Items.Add(itm);
			}
		}
		#endregion

		#region User 查询相关
		/// <summary>
		/// Same navigation pattern as the client tab, on currentUserPage and oldUserPage.
		/// </summary>
		private void QueryUserFirst(object sender, System.EventArgs e)
		{
			oldUserPage = currentUserPage;
			currentUserPage = 1;
			QueryUser(sender,e);
		}
		private void QueryUserPre(object sender, System.EventArgs e)
		{
			oldUserPage = currentUserPage;
			currentUserPage--;
			QueryUser(sender,e);
		}
		private void QueryUserNext(object sender, System.EventArgs e)
		{
			oldUserPage = currentUserPage;
			currentUserPage++;
			QueryUser(sender,e);
		}
		
		private void QueryUserLast(object sender, System.EventArgs e)
		{
			oldUserPage = currentUserPage;
			// int.MaxValue is what RemoteData.QueryUser receives as the page; afterwards
			// currentUserPage holds whatever SetPageInfo returns.
			currentUserPage = int.MaxValue;
			QueryUser(sender,e);
		}
		/// <summary>
		/// Filters operators by the trimmed login name only; unlike QueryClient, the sender plays
		/// no part.
		/// </summary>
		private void QueryUser(object sender, System.EventArgs e)
		{
			if(this.currentUserPage <1)
			{
				this.currentUserPage = 1;
			}
			this.lviewUser.Items.Clear();
			LoginInfo info = new LoginInfo();
			info.LoginID = this.txtLoginID.Text.Trim();

			LoginInfo[] LoginInfos;
			int pageCount = 0;
			ErrorCode error = RemoteData.QueryUser(info,currentUserPage,out LoginInfos,out pageCount);
			if(error.Code != (int)ErrorCodeType.SUCCESS)//error
			{
				// Restores the page from before the navigation step; the cleared list stays empty.
				currentUserPage = oldUserPage;
				this.SetOperationInfo(error.Msg);
				RemoteData.ShowResult(error);
				return;
			}
			// Keeps SetPageInfo's page so the next Previous or Next steps from it.
			currentUserPage = this.pageControlUser.SetPageInfo(pageCount,currentUserPage);
			this.SetOperationInfo("查询操作员信息成功!");
			int len = LoginInfos.Length;
			for(int i=0;i<len;i++)
			{
				ListViewItem itm = GetItemFromLoginInfo(LoginInfos[i]);
				this.lviewUser.Items.Add(itm);
			}
		}
		#endregion

		#region Consume 查询相关
		/// <summary>
		/// Same navigation pattern as the client tab, on currentConsumePage and oldConsumePage.
		/// </summary>
		private void QueryConsumeFirst(object sender, System.EventArgs e)
		{
			oldConsumePage = currentConsumePage;
			currentConsumePage = 1;
			QueryConsume(sender,e);
		}
		private void QueryConsumePre(object sender, System.EventArgs e)
		{
			oldConsumePage = currentConsumePage;
			currentConsumePage--;
			QueryConsume(sender,e);
		}
		private void QueryConsumeNext(object sender, System.EventArgs e)
		{
			oldConsumePage = currentConsumePage;
			currentConsumePage++;
			QueryConsume(sender,e);
		}
		
		private void QueryConsumeLast(object sender, System.EventArgs e)
		{
			oldConsumePage = currentConsumePage;
			currentConsumePage = int.MaxValue;
			QueryConsume(sender,e);
		}
		/// <summary>
		/// Queries consumption records. The sender is never read, so the fingerprint path and the
		/// page buttons both filter on whatever txtClientID holds.
		/// </summary>
		private void QueryConsume(object sender, System.EventArgs e)
		{
			if(this.currentConsumePage <1)
			{
				this.currentConsumePage = 1;
			}
			// Cleared before validation, so a rejected client ID also leaves the list empty.
			this.lviewConsume.Items.Clear();
			ConsumInfo info = new ConsumInfo();
			if(this.txtClientID.Text.Trim().Length == 0)
			{
				// An empty box means no client ID filter. The box is a NumText, so any text left
				// after trimming is digits; a number too large for an int names no client.
				info.ClientID = -1;
			}
			else if(!int.TryParse(this.txtClientID.Text.Trim(), out info.ClientID))
			{
				// Rolls the page back and returns before any server call.
				currentConsumePage = oldConsumePage;
				MessageBox.Show("客户编号无效!","查询消费信息");
				return;
			}
			info.ClientName = this.txtCltName.Text.Trim();
			info.IDCard = this.txtIDCard.Text.Trim();

			ConsumInfo [] ConsumInfos;
			int pageCount = 0;
			ErrorCode error = RemoteData.QueryConsume(info,currentConsumePage,out ConsumInfos,out pageCount);
			if(error.Code != (int)ErrorCodeType.SUCCESS)//error
			{
				// Server failure: same rollback and reporting as the other two tabs.
				currentConsumePage = oldConsumePage;
				this.SetOperationInfo(error.Msg);
				RemoteData.ShowResult(error);
				return;
			}
			// Keeps SetPageInfo's page so later navigation steps from it.
			currentConsumePage = this.pageControlConsume.SetPageInfo(pageCount,currentConsumePage);
			this.SetOperationInfo("查询消费信息成功!");
			int len = ConsumInfos.Length;
			for(int i=0;i<len;i++)
			{
				ListViewItem itm = GetItemFromConsumeInfo(ConsumInfos[i]);
				this.lviewConsume.Items.Add(itm);
			}
		}
		#endregion

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal; the base class is
			// disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.tabMain = new System.Windows.Forms.TabControl();
			this.User = new System.Windows.Forms.TabPage();
			this.txtIdentityID = new BELVEVEX.NumText();
			this.cbProvince = new System.Windows.Forms.ComboBox();
			this.label45 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.txtClientName = new System.Windows.Forms.TextBox();
			this.btnCreateClient = new System.Windows.Forms.Button();
			this.lviewClient = new System.Windows.Forms.ListView();
			this.colClientID = new System.Windows.Forms.ColumnHeader();
			this.colClientName = new System.Windows.Forms.ColumnHeader();
			this.colMRYName = new System.Windows.Forms.ColumnHeader();
			this.colIDCard = new System.Windows.Forms.ColumnHeader();
			this.colSex = new System.Windows.Forms.ColumnHeader();
			this.colMobile = new System.Windows.Forms.ColumnHeader();
			this.colAge = new System.Windows.Forms.ColumnHeader();
			this.colHeigh = new System.Windows.Forms.ColumnHeader();
			this.colWeight = new System.Windows.Forms.ColumnHeader();
			this.colCircum = new System.Windows.Forms.ColumnHeader();
			this.colWaist = new System.Windows.Forms.ColumnHeader();
			this.colHip = new System.Windows.Forms.ColumnHeader();
			this.colProvince = new System.Windows.Forms.ColumnHeader();
			this.colAddress = new System.Windows.Forms.ColumnHeader();
			this.btnModifyClient = new System.Windows.Forms.Button();
			this.btnDeleteClient = new System.Windows.Forms.Button();
			this.btnExportMobile = new System.Windows.Forms.Button();
			this.btnClientDetail = new System.Windows.Forms.Button();
			this.btnAddFinger = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pageControlClient = new BELVEVEX.PageControl();
			this.txtCltID = new BELVEVEX.NumText();
			this.txtMobile = new BELVEVEX.NumText();
			this.label1 = new System.Windows.Forms.Label();
			this.btnGetFinger = new System.Windows.Forms.Button();
			this.userRecord = new System.Windows.Forms.TabPage();
			this.btnCreateConsume = new System.Windows.Forms.Button();
			this.btnModifyConsume = new System.Windows.Forms.Button();
			this.btnDeleteConsume = new System.Windows.Forms.Button();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txtIDCard = new BELVEVEX.NumText();
			this.label40 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.txtCltName = new System.Windows.Forms.TextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.btnGetFingle = new System.Windows.Forms.Button();
			this.txtClientID = new BELVEVEX.NumText();
			this.lviewConsume = new System.Windows.Forms.ListView();
			this.colID = new System.Windows.Forms.ColumnHeader();
			this.colClientID2 = new System.Windows.Forms.ColumnHeader();
			this.colClientName2 = new System.Windows.Forms.ColumnHeader();
			this.colIDCard2 = new System.Windows.Forms.ColumnHeader();
			this.colServer = new System.Windows.Forms.ColumnHeader();
			this.colDoctor = new System.Windows.Forms.ColumnHeader();
			this.colAssist = new System.Windows.Forms.ColumnHeader();
			this.colMRYName2 = new System.Windows.Forms.ColumnHeader();
			this.colConsume1 = new System.Windows.Forms.ColumnHeader();
			this.colConsume2 = new System.Windows.Forms.ColumnHeader();
			this.colConsume3 = new System.Windows.Forms.ColumnHeader();
			this.colConsume4 = new System.Windows.Forms.ColumnHeader();
			this.colConsume5 = new System.Windows.Forms.ColumnHeader();
			this.colTotal = new System.Windows.Forms.ColumnHeader();
			this.colDiscount = new System.Windows.Forms.ColumnHeader();
			this.colPay = new System.Windows.Forms.ColumnHeader();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.Server = new System.Windows.Forms.TabPage();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.pageControlUser = new BELVEVEX.PageControl();
			this.btnDownFinger = new System.Windows.Forms.Button();
			this.txtLoginID = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.btnCreateUser = new System.Windows.Forms.Button();
			this.btnModifyUser = new System.Windows.Forms.Button();
			this.btnDeleteUser = new System.Windows.Forms.Button();
			this.lviewUser = new System.Windows.Forms.ListView();
			this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader50 = new System.Windows.Forms.ColumnHeader();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.stBPanel = new System.Windows.Forms.StatusBarPanel();
			this.stBOperator = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.MnuExit = new System.Windows.Forms.Button();
			this.MnuClient = new System.Windows.Forms.Button();
			this.MnuConsume = new System.Windows.Forms.Button();
			this.MnuUser = new System.Windows.Forms.Button();
			this.pageControlConsume = new BELVEVEX.PageControl();
			this.tabMain.SuspendLayout();
			this.User.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.userRecord.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.Server.SuspendLayout();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stBPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stBOperator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
			this.SuspendLayout();
			// 
			// tabMain
			// 
			this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.tabMain.Controls.Add(this.User);
			this.tabMain.Controls.Add(this.userRecord);
			this.tabMain.Controls.Add(this.Server);
			this.tabMain.ItemSize = new System.Drawing.Size(30, 1);
			this.tabMain.Location = new System.Drawing.Point(0, 56);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(804, 448);
			this.tabMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabMain.TabIndex = 2;
			this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
			// 
			// User
			// 
			this.User.BackColor = System.Drawing.Color.BlanchedAlmond;
			this.User.Controls.Add(this.txtIdentityID);
			this.User.Controls.Add(this.label45);
			this.User.Controls.Add(this.label44);
			this.User.Controls.Add(this.txtClientName);
			this.User.Controls.Add(this.btnCreateClient);
			this.User.Controls.Add(this.lviewClient);
			this.User.Controls.Add(this.btnModifyClient);
			this.User.Controls.Add(this.btnDeleteClient);
			this.User.Controls.Add(this.btnExportMobile);
			this.User.Controls.Add(this.btnClientDetail);
			this.User.Controls.Add(this.btnAddFinger);
			this.User.Controls.Add(this.pictureBox1);
			this.User.Controls.Add(this.groupBox1);
			this.User.Location = new System.Drawing.Point(4, 5);
			this.User.Name = "User";
			this.User.Size = new System.Drawing.Size(796, 439);
			this.User.TabIndex = 0;
			// 
			// txtIdentityID
			// 
			this.txtIdentityID.Location = new System.Drawing.Point(272, 24);
			this.txtIdentityID.MaxLength = 18;
			this.txtIdentityID.Name = "txtIdentityID";
			this.txtIdentityID.Size = new System.Drawing.Size(120, 22);
			this.txtIdentityID.TabIndex = 4;
			this.txtIdentityID.Text = "";
			// 
			// cbProvince
			// 
			this.cbProvince.Location = new System.Drawing.Point(264, 64);
			this.cbProvince.MaxLength = 20;
			this.cbProvince.Name = "cbProvince";
			this.cbProvince.Size = new System.Drawing.Size(120, 21);
			this.cbProvince.TabIndex = 8;
			// 
			// label45
			// 
			this.label45.Location = new System.Drawing.Point(208, 27);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(58, 16);
			this.label45.TabIndex = 3;
			this.label45.Text = "身份证：";
			this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(216, 64);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(48, 16);
			this.label12.TabIndex = 7;
			this.label12.Text = "省份：";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(32, 26);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(45, 16);
			this.label44.TabIndex = 1;
			this.label44.Text = "姓名：";
			this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtClientName
			// 
			this.txtClientName.Location = new System.Drawing.Point(80, 24);
			this.txtClientName.MaxLength = 20;
			this.txtClientName.Name = "txtClientName";
			this.txtClientName.Size = new System.Drawing.Size(120, 22);
			this.txtClientName.TabIndex = 2;
			this.txtClientName.Text = "";
			// 
			// btnCreateClient
			// 
			this.btnCreateClient.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCreateClient.Location = new System.Drawing.Point(24, 112);
			this.btnCreateClient.Name = "btnCreateClient";
			this.btnCreateClient.Size = new System.Drawing.Size(80, 24);
			this.btnCreateClient.TabIndex = 8;
			this.btnCreateClient.Text = "添加客户";
			this.btnCreateClient.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnCreateClient.Click += new System.EventHandler(this.btnCreateClient_Click);
			// 
			// lviewClient
			// 
			this.lviewClient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lviewClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lviewClient.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.colClientID,
																						  this.colClientName,
																						  this.colMRYName,
																						  this.colIDCard,
																						  this.colSex,
																						  this.colMobile,
																						  this.colAge,
																						  this.colHeigh,
																						  this.colWeight,
																						  this.colCircum,
																						  this.colWaist,
																						  this.colHip,
																						  this.colProvince,
																						  this.colAddress});
			this.lviewClient.Cursor = System.Windows.Forms.Cursors.AppStarting;
			this.lviewClient.FullRowSelect = true;
			this.lviewClient.GridLines = true;
			this.lviewClient.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lviewClient.HideSelection = false;
			this.lviewClient.Location = new System.Drawing.Point(0, 144);
			this.lviewClient.MultiSelect = false;
			this.lviewClient.Name = "lviewClient";
			this.lviewClient.Size = new System.Drawing.Size(792, 288);
			this.lviewClient.TabIndex = 0;
			this.lviewClient.View = System.Windows.Forms.View.Details;
			this.lviewClient.DoubleClick += new System.EventHandler(this.lviewClient_DoubleClick);
			// 
			// colClientID
			// 
			this.colClientID.Text = "客户编号";
			this.colClientID.Width = 70;
			// 
			// colClientName
			// 
			this.colClientName.Text = "客户名称";
			this.colClientName.Width = 70;
			// 
			// colMRYName
			// 
			this.colMRYName.Text = "美容院";
			this.colMRYName.Width = 80;
			// 
			// colIDCard
			// 
			this.colIDCard.Text = "身份证";
			this.colIDCard.Width = 140;
			// 
			// colSex
			// 
			this.colSex.Text = "性别";
			this.colSex.Width = 40;
			// 
			// colMobile
			// 
			this.colMobile.Text = "手机";
			this.colMobile.Width = 100;
			// 
			// colAge
			// 
			this.colAge.Text = "年龄";
			this.colAge.Width = 40;
			// 
			// colHeigh
			// 
			this.colHeigh.Text = "身高";
			this.colHeigh.Width = 40;
			// 
			// colWeight
			// 
			this.colWeight.Text = "体重";
			this.colWeight.Width = 40;
			// 
			// colCircum
			// 
			this.colCircum.Text = "胸围";
			this.colCircum.Width = 40;
			// 
			// colWaist
			// 
			this.colWaist.Text = "腰围";
			this.colWaist.Width = 40;
			// 
			// colHip
			// 
			this.colHip.Text = "臀围";
			this.colHip.Width = 40;
			// 
			// colProvince
			// 
			this.colProvince.Text = "省份";
			this.colProvince.Width = 0;
			// 
			// colAddress
			// 
			this.colAddress.Text = "地址";
			this.colAddress.Width = 180;
			// 
			// btnModifyClient
			// 
			this.btnModifyClient.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnModifyClient.Location = new System.Drawing.Point(136, 112);
			this.btnModifyClient.Name = "btnModifyClient";
			this.btnModifyClient.Size = new System.Drawing.Size(80, 24);
			this.btnModifyClient.TabIndex = 9;
			this.btnModifyClient.Text = "修改信息";
			this.btnModifyClient.Click += new System.EventHandler(this.btnModifyClient_Click);
			// 
			// btnDeleteClient
			// 
			this.btnDeleteClient.BackColor = System.Drawing.Color.BlanchedAlmond;
			this.btnDeleteClient.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDeleteClient.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.btnDeleteClient.Location = new System.Drawing.Point(240, 112);
			this.btnDeleteClient.Name = "btnDeleteClient";
			this.btnDeleteClient.Size = new System.Drawing.Size(80, 24);
			this.btnDeleteClient.TabIndex = 10;
			this.btnDeleteClient.Text = "删除客户";
			this.btnDeleteClient.Click += new System.EventHandler(this.btnDeleteClient_Click);
			// 
			// btnExportMobile
			// 
			this.btnExportMobile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnExportMobile.Location = new System.Drawing.Point(632, 112);
			this.btnExportMobile.Name = "btnExportMobile";
			this.btnExportMobile.Size = new System.Drawing.Size(112, 24);
			this.btnExportMobile.TabIndex = 13;
			this.btnExportMobile.Text = "导出手机号码";
			this.btnExportMobile.Click += new System.EventHandler(this.btnExportMobile_Click);
			// 
			// btnClientDetail
			// 
			this.btnClientDetail.BackColor = System.Drawing.Color.BlanchedAlmond;
			this.btnClientDetail.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnClientDetail.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.btnClientDetail.Location = new System.Drawing.Point(488, 112);
			this.btnClientDetail.Name = "btnClientDetail";
			this.btnClientDetail.Size = new System.Drawing.Size(112, 24);
			this.btnClientDetail.TabIndex = 12;
			this.btnClientDetail.Text = "查看详细信息";
			this.btnClientDetail.Click += new System.EventHandler(this.btnClientDetail_Click);
			// 
			// btnAddFinger
			// 
			this.btnAddFinger.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAddFinger.Location = new System.Drawing.Point(352, 112);
			this.btnAddFinger.Name = "btnAddFinger";
			this.btnAddFinger.Size = new System.Drawing.Size(112, 24);
			this.btnAddFinger.TabIndex = 11;
			this.btnAddFinger.Text = "添加指纹信息";
			this.btnAddFinger.Click += new System.EventHandler(this.btnAddFinger_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.pictureBox1.Location = new System.Drawing.Point(0, 104);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(800, 40);
			this.pictureBox1.TabIndex = 38;
			this.pictureBox1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.btnGetFinger);
			this.groupBox1.Controls.Add(this.pageControlClient);
			this.groupBox1.Controls.Add(this.txtCltID);
			this.groupBox1.Controls.Add(this.txtMobile);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.cbProvince);
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(784, 96);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "查询客户信息";
			// 
			// pageControlClient
			// 
			this.pageControlClient.Location = new System.Drawing.Point(544, 24);
			this.pageControlClient.Name = "pageControlClient";
			this.pageControlClient.Size = new System.Drawing.Size(224, 32);
			this.pageControlClient.TabIndex = 13;
			// 
			// txtCltID
			// 
			this.txtCltID.Location = new System.Drawing.Point(72, 24);
			this.txtCltID.Name = "txtCltID";
			this.txtCltID.Size = new System.Drawing.Size(32, 22);
			this.txtCltID.TabIndex = 11;
			this.txtCltID.Text = "-1";
			this.txtCltID.Visible = false;
			// 
			// txtMobile
			// 
			this.txtMobile.Location = new System.Drawing.Point(72, 64);
			this.txtMobile.MaxLength = 11;
			this.txtMobile.Name = "txtMobile";
			this.txtMobile.Size = new System.Drawing.Size(120, 22);
			this.txtMobile.TabIndex = 6;
			this.txtMobile.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 65);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "手机号：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnGetFinger
			// 
			this.btnGetFinger.Location = new System.Drawing.Point(424, 24);
			this.btnGetFinger.Name = "btnGetFinger";
			this.btnGetFinger.Size = new System.Drawing.Size(104, 32);
			this.btnGetFinger.TabIndex = 10;
			this.btnGetFinger.Text = "指纹查询(&I)";
			this.btnGetFinger.Click += new System.EventHandler(this.btnGetFinger_Click);
			// 
			// userRecord
			// 
			this.userRecord.BackColor = System.Drawing.Color.BlanchedAlmond;
			this.userRecord.Controls.Add(this.btnCreateConsume);
			this.userRecord.Controls.Add(this.btnModifyConsume);
			this.userRecord.Controls.Add(this.btnDeleteConsume);
			this.userRecord.Controls.Add(this.groupBox6);
			this.userRecord.Controls.Add(this.lviewConsume);
			this.userRecord.Controls.Add(this.pictureBox2);
			this.userRecord.Location = new System.Drawing.Point(4, 5);
			this.userRecord.Name = "userRecord";
			this.userRecord.Size = new System.Drawing.Size(796, 439);
			this.userRecord.TabIndex = 5;
			this.userRecord.ToolTipText = "查询客户的具体消费";
			// 
			// btnCreateConsume
			// 
			this.btnCreateConsume.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCreateConsume.Location = new System.Drawing.Point(40, 112);
			this.btnCreateConsume.Name = "btnCreateConsume";
			this.btnCreateConsume.Size = new System.Drawing.Size(96, 24);
			this.btnCreateConsume.TabIndex = 33;
			this.btnCreateConsume.Text = "增加记录(&C)";
			this.btnCreateConsume.Click += new System.EventHandler(this.btnCreateConsume_Click);
			// 
			// btnModifyConsume
			// 
			this.btnModifyConsume.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnModifyConsume.Location = new System.Drawing.Point(160, 112);
			this.btnModifyConsume.Name = "btnModifyConsume";
			this.btnModifyConsume.Size = new System.Drawing.Size(96, 24);
			this.btnModifyConsume.TabIndex = 32;
			this.btnModifyConsume.Text = "修改记录(&M)";
			this.btnModifyConsume.Click += new System.EventHandler(this.btnModifyConsume_Click);
			// 
			// btnDeleteConsume
			// 
			this.btnDeleteConsume.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDeleteConsume.Location = new System.Drawing.Point(280, 112);
			this.btnDeleteConsume.Name = "btnDeleteConsume";
			this.btnDeleteConsume.Size = new System.Drawing.Size(96, 24);
			this.btnDeleteConsume.TabIndex = 31;
			this.btnDeleteConsume.Text = "删除记录(&D)";
			this.btnDeleteConsume.Click += new System.EventHandler(this.btnDeleteConsume_Click);
			// 
			// groupBox6
			// 
			this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox6.Controls.Add(this.pageControlConsume);
			this.groupBox6.Controls.Add(this.txtIDCard);
			this.groupBox6.Controls.Add(this.label40);
			this.groupBox6.Controls.Add(this.label41);
			this.groupBox6.Controls.Add(this.txtCltName);
			this.groupBox6.Controls.Add(this.label42);
			this.groupBox6.Controls.Add(this.btnGetFingle);
			this.groupBox6.Controls.Add(this.txtClientID);
			this.groupBox6.Location = new System.Drawing.Point(8, 0);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(776, 96);
			this.groupBox6.TabIndex = 2;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "查询消费信息";
			// 
			// txtIDCard
			// 
			this.txtIDCard.Location = new System.Drawing.Point(80, 64);
			this.txtIDCard.MaxLength = 18;
			this.txtIDCard.Name = "txtIDCard";
			this.txtIDCard.Size = new System.Drawing.Size(120, 22);
			this.txtIDCard.TabIndex = 10;
			this.txtIDCard.Text = "";
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(8, 24);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(72, 18);
			this.label40.TabIndex = 5;
			this.label40.Text = "客户编号：";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(224, 24);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(45, 18);
			this.label41.TabIndex = 7;
			this.label41.Text = "姓名：";
			this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCltName
			// 
			this.txtCltName.Location = new System.Drawing.Point(272, 24);
			this.txtCltName.MaxLength = 20;
			this.txtCltName.Name = "txtCltName";
			this.txtCltName.Size = new System.Drawing.Size(120, 22);
			this.txtCltName.TabIndex = 8;
			this.txtCltName.Text = "";
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(16, 64);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(58, 18);
			this.label42.TabIndex = 7;
			this.label42.Text = "身份证：";
			this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnGetFingle
			// 
			this.btnGetFingle.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnGetFingle.Location = new System.Drawing.Point(424, 24);
			this.btnGetFingle.Name = "btnGetFingle";
			this.btnGetFingle.Size = new System.Drawing.Size(104, 32);
			this.btnGetFingle.TabIndex = 9;
			this.btnGetFingle.Text = "输入指纹(&I)";
			this.btnGetFingle.Click += new System.EventHandler(this.btnGetFingle_Click);
			// 
			// txtClientID
			// 
			this.txtClientID.Location = new System.Drawing.Point(80, 24);
			this.txtClientID.MaxLength = 20;
			this.txtClientID.Name = "txtClientID";
			this.txtClientID.Size = new System.Drawing.Size(120, 22);
			this.txtClientID.TabIndex = 10;
			this.txtClientID.Text = "";
			// 
			// lviewConsume
			// 
			this.lviewConsume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lviewConsume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lviewConsume.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.colID,
																						   this.colClientID2,
																						   this.colClientName2,
																						   this.colIDCard2,
																						   this.colServer,
																						   this.colDoctor,
																						   this.colAssist,
																						   this.colMRYName2,
																						   this.colConsume1,
																						   this.colConsume2,
																						   this.colConsume3,
																						   this.colConsume4,
																						   this.colConsume5,
																						   this.colTotal,
																						   this.colDiscount,
																						   this.colPay});
			this.lviewConsume.FullRowSelect = true;
			this.lviewConsume.GridLines = true;
			this.lviewConsume.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lviewConsume.Location = new System.Drawing.Point(0, 144);
			this.lviewConsume.MultiSelect = false;
			this.lviewConsume.Name = "lviewConsume";
			this.lviewConsume.Size = new System.Drawing.Size(792, 325);
			this.lviewConsume.TabIndex = 1;
			this.lviewConsume.View = System.Windows.Forms.View.Details;
			// 
			// colID
			// 
			this.colID.Text = "记录编号";
			this.colID.Width = 65;
			// 
			// colClientID2
			// 
			this.colClientID2.Text = "客户编号";
			this.colClientID2.Width = 65;
			// 
			// colClientName2
			// 
			this.colClientName2.Text = "客户名称";
			this.colClientName2.Width = 65;
			// 
			// colIDCard2
			// 
			this.colIDCard2.Text = "身份证";
			// 
			// colServer
			// 
			this.colServer.Text = "服务内容";
			this.colServer.Width = 90;
			// 
			// colDoctor
			// 
			this.colDoctor.Text = "服务医生";
			this.colDoctor.Width = 65;
			// 
			// colAssist
			// 
			this.colAssist.Text = "助手";
			// 
			// colMRYName2
			// 
			this.colMRYName2.Text = "美容院";
			this.colMRYName2.Width = 125;
			// 
			// colConsume1
			// 
			this.colConsume1.Text = "消费1";
			this.colConsume1.Width = 50;
			// 
			// colConsume2
			// 
			this.colConsume2.Text = "消费2";
			this.colConsume2.Width = 50;
			// 
			// colConsume3
			// 
			this.colConsume3.Text = "消费3";
			this.colConsume3.Width = 50;
			// 
			// colConsume4
			// 
			this.colConsume4.Text = "消费4";
			this.colConsume4.Width = 50;
			// 
			// colConsume5
			// 
			this.colConsume5.Text = "消费5";
			this.colConsume5.Width = 50;
			// 
			// colTotal
			// 
			this.colTotal.Text = "消费总额";
			this.colTotal.Width = 70;
			// 
			// colDiscount
			// 
			this.colDiscount.Text = "折扣";
			this.colDiscount.Width = 40;
			// 
			// colPay
			// 
			this.colPay.Text = "实收";
			this.colPay.Width = 70;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.pictureBox2.Location = new System.Drawing.Point(0, 104);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(800, 40);
			this.pictureBox2.TabIndex = 34;
			this.pictureBox2.TabStop = false;
			// 
			// Server
			// 
			this.Server.BackColor = System.Drawing.Color.BlanchedAlmond;
			this.Server.Controls.Add(this.groupBox9);
			this.Server.Controls.Add(this.btnCreateUser);
			this.Server.Controls.Add(this.btnModifyUser);
			this.Server.Controls.Add(this.btnDeleteUser);
			this.Server.Controls.Add(this.lviewUser);
			this.Server.Controls.Add(this.pictureBox3);
			this.Server.Location = new System.Drawing.Point(4, 5);
			this.Server.Name = "Server";
			this.Server.Size = new System.Drawing.Size(796, 439);
			this.Server.TabIndex = 3;
			// 
			// groupBox9
			// 
			this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox9.BackColor = System.Drawing.Color.BlanchedAlmond;
			this.groupBox9.Controls.Add(this.pageControlUser);
			this.groupBox9.Controls.Add(this.btnDownFinger);
			this.groupBox9.Controls.Add(this.txtLoginID);
			this.groupBox9.Controls.Add(this.label9);
			this.groupBox9.Location = new System.Drawing.Point(8, 0);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(776, 64);
			this.groupBox9.TabIndex = 8;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "查询操作员";
			// 
			// pageControlUser
			// 
			this.pageControlUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pageControlUser.Location = new System.Drawing.Point(536, 16);
			this.pageControlUser.Name = "pageControlUser";
			this.pageControlUser.Size = new System.Drawing.Size(224, 32);
			this.pageControlUser.TabIndex = 20;
			// 
			// btnDownFinger
			// 
			this.btnDownFinger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDownFinger.Location = new System.Drawing.Point(392, 16);
			this.btnDownFinger.Name = "btnDownFinger";
			this.btnDownFinger.Size = new System.Drawing.Size(120, 32);
			this.btnDownFinger.TabIndex = 19;
			this.btnDownFinger.Text = "下载客户指纹(&D)";
			this.btnDownFinger.Click += new System.EventHandler(this.btnDownFinger_Click);
			// 
			// txtLoginID
			// 
			this.txtLoginID.Location = new System.Drawing.Point(112, 24);
			this.txtLoginID.MaxLength = 20;
			this.txtLoginID.Name = "txtLoginID";
			this.txtLoginID.Size = new System.Drawing.Size(136, 22);
			this.txtLoginID.TabIndex = 18;
			this.txtLoginID.Text = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 21);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(104, 28);
			this.label9.TabIndex = 16;
			this.label9.Text = "用户登录名称：";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCreateUser
			// 
			this.btnCreateUser.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCreateUser.Location = new System.Drawing.Point(40, 80);
			this.btnCreateUser.Name = "btnCreateUser";
			this.btnCreateUser.Size = new System.Drawing.Size(75, 24);
			this.btnCreateUser.TabIndex = 7;
			this.btnCreateUser.Text = "创建(&C)";
			this.btnCreateUser.Click += new System.EventHandler(this.btnCreateUser_Click);
			// 
			// btnModifyUser
			// 
			this.btnModifyUser.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnModifyUser.Location = new System.Drawing.Point(136, 80);
			this.btnModifyUser.Name = "btnModifyUser";
			this.btnModifyUser.Size = new System.Drawing.Size(88, 24);
			this.btnModifyUser.TabIndex = 6;
			this.btnModifyUser.Text = "修改密码(&M)";
			this.btnModifyUser.Click += new System.EventHandler(this.btnModifyUser_Click);
			// 
			// btnDeleteUser
			// 
			this.btnDeleteUser.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDeleteUser.Location = new System.Drawing.Point(240, 80);
			this.btnDeleteUser.Name = "btnDeleteUser";
			this.btnDeleteUser.Size = new System.Drawing.Size(75, 24);
			this.btnDeleteUser.TabIndex = 5;
			this.btnDeleteUser.Text = "删除(&D)";
			this.btnDeleteUser.Click += new System.EventHandler(this.btnDeleteUser_Click);
			// 
			// lviewUser
			// 
			this.lviewUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lviewUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lviewUser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader24,
																						this.columnHeader26,
																						this.columnHeader50});
			this.lviewUser.FullRowSelect = true;
			this.lviewUser.GridLines = true;
			this.lviewUser.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lviewUser.HideSelection = false;
			this.lviewUser.Location = new System.Drawing.Point(0, 112);
			this.lviewUser.MultiSelect = false;
			this.lviewUser.Name = "lviewUser";
			this.lviewUser.Size = new System.Drawing.Size(792, 323);
			this.lviewUser.TabIndex = 0;
			this.lviewUser.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader24
			// 
			this.columnHeader24.Text = "登录名称";
			this.columnHeader24.Width = 100;
			// 
			// columnHeader26
			// 
			this.columnHeader26.Text = "用户类型";
			this.columnHeader26.Width = 85;
			// 
			// columnHeader50
			// 
			this.columnHeader50.Text = "创建时间";
			this.columnHeader50.Width = 150;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.pictureBox3.Location = new System.Drawing.Point(-2, 72);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(800, 40);
			this.pictureBox3.TabIndex = 35;
			this.pictureBox3.TabStop = false;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 500);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.stBPanel,
																						  this.stBOperator,
																						  this.statusBarPanel3});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(804, 33);
			this.statusBar1.TabIndex = 27;
			// 
			// stBPanel
			// 
			this.stBPanel.Width = 500;
			// 
			// stBOperator
			// 
			this.stBOperator.Text = "操作员:王经理";
			this.stBOperator.Width = 200;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point(0, 496);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(804, 4);
			this.splitter2.TabIndex = 28;
			this.splitter2.TabStop = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox6.BackgroundImage")));
			this.pictureBox6.Location = new System.Drawing.Point(0, 0);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(804, 60);
			this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox6.TabIndex = 30;
			this.pictureBox6.TabStop = false;
			// 
			// MnuExit
			// 
			this.MnuExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.MnuExit.Location = new System.Drawing.Point(592, 8);
			this.MnuExit.Name = "MnuExit";
			this.MnuExit.Size = new System.Drawing.Size(64, 40);
			this.MnuExit.TabIndex = 31;
			this.MnuExit.Text = "退出";
			this.MnuExit.Click += new System.EventHandler(this.MnuExit_Click);
			// 
			// MnuClient
			// 
			this.MnuClient.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.MnuClient.Location = new System.Drawing.Point(104, 8);
			this.MnuClient.Name = "MnuClient";
			this.MnuClient.Size = new System.Drawing.Size(80, 40);
			this.MnuClient.TabIndex = 31;
			this.MnuClient.Text = "客户查询";
			this.MnuClient.Click += new System.EventHandler(this.MnuClient_Click);
			// 
			// MnuConsume
			// 
			this.MnuConsume.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.MnuConsume.Location = new System.Drawing.Point(200, 8);
			this.MnuConsume.Name = "MnuConsume";
			this.MnuConsume.Size = new System.Drawing.Size(80, 40);
			this.MnuConsume.TabIndex = 31;
			this.MnuConsume.Text = "消费查询";
			this.MnuConsume.Click += new System.EventHandler(this.MnuConsume_Click);
			// 
			// MnuUser
			// 
			this.MnuUser.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.MnuUser.Location = new System.Drawing.Point(296, 8);
			this.MnuUser.Name = "MnuUser";
			this.MnuUser.Size = new System.Drawing.Size(80, 40);
			this.MnuUser.TabIndex = 32;
			this.MnuUser.Text = "人员管理";
			this.MnuUser.Click += new System.EventHandler(this.MnuUser_Click);
			// 
			// pageControlConsume
			// 
			this.pageControlConsume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pageControlConsume.Location = new System.Drawing.Point(544, 24);
			this.pageControlConsume.Name = "pageControlConsume";
			this.pageControlConsume.Size = new System.Drawing.Size(224, 32);
			this.pageControlConsume.TabIndex = 11;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.ClientSize = new System.Drawing.Size(804, 533);
			this.Controls.Add(this.MnuUser);
			this.Controls.Add(this.MnuConsume);
			this.Controls.Add(this.MnuClient);
			this.Controls.Add(this.MnuExit);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.pictureBox6);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "美容院管理系统";
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.tabMain.ResumeLayout(false);
			this.User.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.userRecord.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.Server.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stBPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stBOperator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The login dialog runs and is disposed before the main window exists; any result
			// other than OK ends the program without creating Form1.
			Form login=new FrmLogin();
			DialogResult dr=login.ShowDialog();
			login.Dispose();
			if(dr != DialogResult.OK)
			{
				return;
			}
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Operator panel text comes from RemoteData.ActorInfo.LoginID.
			string info = string.Format("操作员："+RemoteData.ActorInfo.LoginID);
			this.SetOperatorInfo(info);
			// Enter on the first tab clicks the client QueryPage button;
			// tabMain_SelectedIndexChanged moves this target when the tab changes.
			this.AcceptButton = this.pageControlClient.QueryPage;
			// Fills the province filter from RemoteData.Provinces; the combo also accepts typed
			// text, read through its Text property.
			this.cbProvince.Items.AddRange(RemoteData.Provinces);
		}

		/// <summary>
		/// Logout is called on every Closing event; the event is never cancelled here.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//发送签退信息
			RemoteData.Logout();
		}
		#region User查询相关
		/// <summary>
		/// Builds a three-column row: login ID, the type name from GetUserType, and the creation
		/// date. Update(LoginInfo) matches rows on the login ID column.
		/// </summary>
		private ListViewItem GetItemFromLoginInfo(LoginInfo info)
		{
			string[] items= {info.LoginID,
							 GetUserType(info.UserType),
							 info.CreateDate.ToString()};
			return new ListViewItem(items);
		}

		/// <summary>
		/// Maps user type 0, 1 or 2 to its display name; any other value gives an empty string, so
		/// the column shows blank.
		/// </summary>
		private string GetUserType(int userType)
		{
			string rt = string.Empty;
			switch(userType)
			{
				case 0://管理员
					rt = "系统管理员";
					break;
				case 1://美容院经理
					rt = "美容院管理员";
					break;
				case 2://美容院员工
					rt = "美容院员工";
					break;
				default:
					break;
			}
			return rt;
		}

		private void btnCreateUser_Click(object sender, System.EventArgs e)
		{
			// The dialog is given this form, which implements IUpdate, and is disposed as soon as
			// ShowDialog returns.
			Form frmCUser = new frmCreateUser(this);
			frmCUser.ShowDialog(this);
			frmCUser.Dispose();
		}

		private void btnModifyUser_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so SelectedItems holds at most one row; only its login ID is
			// copied.
			if(lviewUser.SelectedItems.Count>0)
			{
				ListViewItem itm = lviewUser.SelectedItems[0];
				LoginInfo info = new LoginInfo();
				info.LoginID = itm.SubItems[0].Text;
				Form frmM;	
				// The operator's own account opens frmModifyPwd and any other account opens
				// frmModifyOtherPwd; the test is an exact, case-sensitive string comparison.
				if(info.LoginID == RemoteData.ActorInfo.LoginID)//修改自己密码
				{
					frmM = new frmModifyPwd(info);
				}
				else//修改别人密码
				{
					frmM = new frmModifyOtherPwd(info);
				}
				frmM.ShowDialog(this);
				frmM.Dispose();
			}
			else
			{
				MessageBox.Show("请从列表中选择用户！");
			}
		}

		private void mnuModifyPwd_Click(object sender, System.EventArgs e)
		{
			Form frmM = new frmModifyPwd(RemoteData.ActorInfo);
			frmM.ShowDialog(this);
			frmM.Dispose();
		}

		private void btnDeleteUser_Click(object sender, System.EventArgs e)
		{
			if(lviewUser.SelectedItems.Count>0)
			{
				ListViewItem itm = lviewUser.SelectedItems[0];
				LoginInfo info = new LoginInfo();
				info.LoginID = itm.SubItems[0].Text;
				string str="你确定要删除用户["+info.LoginID+"]吗？";
				// ShowResult reports the outcome either way, and the row leaves the list only on
				// SUCCESS, so a failed delete keeps it visible.
				DialogResult dr=MessageBox.Show(str,"删除用户",MessageBoxButtons.YesNo);
				if(dr==DialogResult.Yes) 
				{
					ErrorCode error = RemoteData.DeleteUser(info);
					RemoteData.ShowResult(error);
					if(error.Code == (int)ErrorCodeType.SUCCESS)
					{
						lviewUser.Items.Remove(itm);
					}
				}
			}
			else
			{
				MessageBox.Show("请从列表中选择用户！");
			}
		}

		#endregion

		#region Client查询相关
		private ListViewItem GetItemFromClientInfo(ClientInfo info)
		{
			// This order fixes the indexes used by GetClientInfo and btnExportMobile: 1 is the
			// name, 5 the mobile number, and 12 the province in a zero-width column.
			string[] items= {info.ClientID.ToString(),
							 info.ClientName,
							 info.MRYName,
							 info.IdentityCard,
							 info.Gender,
							 info.Mobile,
							 info.Age,
							 info.Height,
							 info.Weight,
							 info.Circumference,
							 info.Waistline,
							 info.HipLine,
							 info.Province,
							 info.Address
							};
			return new ListViewItem(items);
		}
		/// <summary>
		/// Rebuilds a ClientInfo from a row by position. int.Parse on column 0 relies on it holding
		/// the ClientID.ToString() text written by GetItemFromClientInfo.
		/// </summary>
		private ClientInfo GetClientInfo(ListViewItem itm)
		{
			ClientInfo info = new ClientInfo();
			info.ClientID = int.Parse(itm.SubItems[0].Text);
			info.ClientName = itm.SubItems[1].Text;
			info.MRYName = itm.SubItems[2].Text;
			info.IdentityCard = itm.SubItems[3].Text;
			info.Gender = itm.SubItems[4].Text;
			info.Mobile = itm.SubItems[5].Text;
			info.Age = itm.SubItems[6].Text;
			info.Height = itm.SubItems[7].Text;
			info.Weight = itm.SubItems[8].Text;
			info.Circumference = itm.SubItems[9].Text;
			info.Waistline = itm.SubItems[10].Text;
			info.HipLine = itm.SubItems[11].Text;
			info.Province = itm.SubItems[12].Text;
			info.Address = itm.SubItems[13].Text;
			return info;
		}
		private void btnCreateClient_Click(object sender, System.EventArgs e)
		{
			// frmClient is opened here with no client and mode 2; modify passes the selected
			// client with 1, and the detail button passes it with 3.
			Form frm = new frmClient(null,2,this);
			frm.ShowDialog();
			frm.Dispose();
		}

		private void btnModifyClient_Click(object sender, System.EventArgs e)
		{
			if(lviewClient.SelectedItems.Count>0)
			{
				ListViewItem itm = lviewClient.SelectedItems[0];
				ClientInfo info = GetClientInfo(itm);
				Form frm = new frmClient(info,1,this);
				frm.ShowDialog();
				frm.Dispose();
			}
			else
			{
				MessageBox.Show("请从列表中选择客户！");
			}
		}

		private void btnDeleteClient_Click(object sender, System.EventArgs e)
		{
			if(lviewClient.SelectedItems.Count>0)
			{
				ListViewItem itm = lviewClient.SelectedItems[0];
				ClientInfo info = new ClientInfo();
				// Only ID and name are filled: the ID goes to DeleteClient and the name into the
				// confirmation prompt.
				info.ClientID = int.Parse(itm.SubItems[0].Text);
				info.ClientName = itm.SubItems[1].Text;
				string str="你确定要删除客户["+info.ClientName+"]吗？";
				DialogResult dr=MessageBox.Show(str,"删除客户",MessageBoxButtons.YesNo);
				if(dr==DialogResult.Yes) 
				{
					ErrorCode error = RemoteData.DeleteClient(info);
					RemoteData.ShowResult(error);
					if(error.Code == (int)ErrorCodeType.SUCCESS)
					{
						lviewClient.Items.Remove(itm);
					}
				}
			}
			else
			{
				MessageBox.Show("请从列表中选择客户！");
			}
		}

		private void btnClientDetail_Click(object sender, System.EventArgs e)
		{
			if(lviewClient.SelectedItems.Count>0)
			{
				ListViewItem itm = lviewClient.SelectedItems[0];
				ClientInfo info = GetClientInfo(itm);
				Form frm = new frmClient(info,3,this);
				frm.ShowDialog();
				frm.Dispose();
			}
			else
			{
				MessageBox.Show("请从列表中选择客户！");
			}		
		}

		private void lviewClient_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a row does the same as the detail button, including its warning when
			// nothing is selected.
			btnClientDetail_Click(sender,e);
		}

		private void btnExportMobile_Click(object sender, System.EventArgs e)
		{
			string clientname;
			string mobile;
			// Exports only the rows now in lviewClient, which is the current page of the last
			// query, not every matching client.
			int rows = this.lviewClient.Items.Count;
			if(rows == 0)
			{
				MessageBox.Show("没有客户信息可以导出，请先查询客户！","导出手机号");
				return;
			}
			SaveFileDialog saveFile = new SaveFileDialog();
			saveFile.OverwritePrompt = true;
			saveFile.Filter="文本文件(.txt)|*.txt";
			saveFile.FilterIndex = 0;
			// Cancelling the save dialog returns before any file is touched.
			if(saveFile.ShowDialog()!=DialogResult.OK)
			{
				return;
			}
			StreamWriter sw = null;
			try
			{
				string fileName = saveFile.FileName;
				sw = new StreamWriter(fileName);
				// A header line, then one line per row: column 1 (name), two tabs, column 5
				// (mobile).
				sw.WriteLine("名字\t\t手机号");
				for(int i=0;i<rows;i++)
				{
					ListViewItem itm = this.lviewClient.Items[i];
					clientname = itm.SubItems[1].Text;
					mobile = itm.SubItems[5].Text;
					sw.WriteLine("{0}\t\t{1}",clientname,mobile);
				}
				MessageBox.Show("导出手机号码成功！","导出手机号");
			}
			catch(Exception ex)
			{
				string msg = "导出手机号码失败，原因是：" + ex.Message;
				MessageBox.Show(msg,"导出手机号");
			}
			finally
			{
				// The writer is closed whether the loop finished or threw, so the file is released
				// after a failed write too.
				if(sw!=null)
				{
					sw.Close();
				}
			}
		}


		#endregion

		#region Consume查询相关
		private ListViewItem GetItemFromConsumeInfo(ConsumInfo info)
		{
			// Total, Discount and Pay are written with ToString and read back by GetConsumFromItem
			// with int.Parse and float.Parse; e.g. a discount of 0.8 becomes "0.8" and parses back
			// to 0.8.
			string[] items= {info.ID.ToString(),
							 info.ClientID.ToString(),
							 info.ClientName,
							 info.IDCard,
							 info.Server,
							 info.Doctor,
							 info.Assist,
							 info.MRYName,
							 info.Consume1,
							 info.Consume2,
							 info.Consume3,
							 info.Consume4,
							 info.Consume5,
							 info.Total.ToString(),
							 info.Discount.ToString(),
							 info.Pay.ToString()
						   };
			return new ListViewItem(items);
		}
		/// <summary>
		/// Reverses GetItemFromConsumeInfo by index; columns 0, 1, 13 and 15 must hold int text and
		/// 14 float text, or Parse throws.
		/// </summary>
		private ConsumInfo GetConsumFromItem(ListViewItem itm)
		{
			ConsumInfo info = new ConsumInfo();
			info.ID = int.Parse(itm.SubItems[0].Text);
			info.ClientID = int.Parse(itm.SubItems[1].Text);
			info.ClientName = itm.SubItems[2].Text;
			info.IDCard = itm.SubItems[3].Text;
			info.Server = itm.SubItems[4].Text;
			info.Doctor = itm.SubItems[5].Text;
			info.Assist = itm.SubItems[6].Text;
			info.MRYName = itm.SubItems[7].Text;
			info.Consume1 = itm.SubItems[8].Text;
			info.Consume2 = itm.SubItems[9].Text;
			info.Consume3 = itm.SubItems[10].Text;
			info.Consume4 = itm.SubItems[11].Text;
			info.Consume5 = itm.SubItems[12].Text;
			info.Total = int.Parse(itm.SubItems[13].Text);
			info.Discount = float.Parse(itm.SubItems[14].Text);
			info.Pay = int.Parse(itm.SubItems[15].Text);
			return info;
		}
		private void btnCreateConsume_Click(object sender, System.EventArgs e)
		{
			// null and false open the dialog for a new record; the modify button passes the
			// selected record and true.
			Form frm = new frmCreateConsume(null,false,this);
			frm.ShowDialog();
			frm.Dispose();
		}

		private void btnModifyConsume_Click(object sender, System.EventArgs e)
		{
			ConsumInfo info = null;
			if(lviewConsume.SelectedItems.Count>0)
			{
				ListViewItem itm = lviewConsume.SelectedItems[0];
				info = GetConsumFromItem(itm);
				Form frm = new frmCreateConsume(info,true,this);
				frm.ShowDialog();
				frm.Dispose();
			}
			else
			{
				MessageBox.Show("请选择列表中的消费记录!","修改记录");

			}
		}

		private void btnDeleteConsume_Click(object sender, System.EventArgs e)
		{
			if(lviewConsume.SelectedItems.Count>0)
			{
				ListViewItem itm = lviewConsume.SelectedItems[0];
				// The whole record is rebuilt from the row and passed to DeleteConsume; the prompt
				// names its client.
				ConsumInfo info = GetConsumFromItem(itm);
				string str="你确定要删除客户["+info.ClientName+"]的这条消费记录吗？";
				DialogResult dr=MessageBox.Show(str,"删除消费记录",MessageBoxButtons.YesNo);
				if(dr==DialogResult.Yes) 
				{
					ErrorCode error = RemoteData.DeleteConsume(info);
					RemoteData.ShowResult(error);
					if(error.Code == (int)ErrorCodeType.SUCCESS)
					{
						lviewConsume.Items.Remove(itm);
					}
				}
			}
			else
			{
				MessageBox.Show("请选择列表中的消费记录!","修改记录");
			}
		}

		private void btnGetFinger_Click(object sender, System.EventArgs e)
		{
			// Opens the fingerprint dialog; on OK the match is read from RemoteData.sbClientID,
			// where 0 or less means no client was found.
			Form frmFinger = new frmFinger(true);
			DialogResult dr = frmFinger.ShowDialog();
			frmFinger.Dispose();
			if(dr == DialogResult.OK)
			{
				int clientID = RemoteData.sbClientID;
				if(clientID>0)
				{
					// The ID goes into the hidden box and the visible filters are cleared, so the
					// null-sender query selects that client alone. currentClientPage is not reset,
					// so the page requested is the one last used on this tab.
					this.txtCltID.Text = clientID.ToString();
					this.txtClientName.Text = string.Empty;
					this.txtIdentityID.Text = string.Empty;
					this.txtMobile.Text = string.Empty;
					this.cbProvince.Text = string.Empty;
					QueryClient(null,null);
				}
				else
				{
					string msg = "未找到指定指纹的用户";
					this.SetOperationInfo(msg);
					MessageBox.Show(msg,"查询客户信息",MessageBoxButtons.OK);
				}
			}
		}

		private void btnGetFingle_Click(object sender, System.EventArgs e)
		{
			Form frmFinger = new frmFinger(true);
			DialogResult dr = frmFinger.ShowDialog();
			frmFinger.Dispose();
			if(dr== DialogResult.OK)
			{
				int clientID = RemoteData.sbClientID;
				if(clientID>0)
				{
					// Writes the match into the visible client ID box and clears name and ID card,
					// so QueryConsume parses it like typed input; the page is not reset.
					this.txtClientID.Text=clientID.ToString();
					this.txtCltName.Text = string.Empty;
					this.txtIDCard.Text = string.Empty;
					QueryConsume(null,null);
				}
				else
				{
					MessageBox.Show("未找到指定指纹的用户","查询消费信息");
				}
			}
		}

		private void btnAddFinger_Click(object sender, System.EventArgs e)
		{
			if(lviewClient.SelectedItems.Count>0)
			{
				ListViewItem itm = lviewClient.SelectedItems[0];
				// The full selected client, rebuilt by GetClientInfo, is passed to frmAddFinger.
				ClientInfo cltInfo = GetClientInfo(itm);
				Form frm = new frmAddFinger(cltInfo);
				frm.ShowDialog();
				frm.Dispose();
			}
			else
			{
				MessageBox.Show("请从列表中选择客户！");
			}		
		}
		#endregion

		private void MnuExit_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, so confirming here also triggers the logout in Form1_Closing.
			DialogResult dr = MessageBox.Show("您真的要退出系统吗？","退出系统",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(dr==DialogResult.Yes)
				this.Close();
		}

		private void MnuClient_Click(object sender, System.EventArgs e)
		{
			// Setting SelectedIndex raises tabMain_SelectedIndexChanged when the tab actually
			// changes, which moves AcceptButton.
			this.tabMain.SelectedIndex=0;		
		}

		private void MnuConsume_Click(object sender, System.EventArgs e)
		{
			this.tabMain.SelectedIndex=1;		
		}

		private void MnuUser_Click(object sender, System.EventArgs e)
		{
			this.tabMain.SelectedIndex=2;		
		}

		private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Keeps Enter bound to the query button of the visible tab: 0 clients, 1 consumption,
			// 2 operators.
			int index = this.tabMain.SelectedIndex;
			switch(index)
			{
				case 0://查询客户信息
					this.AcceptButton = this.pageControlClient.QueryPage;
					break;
				case 1://查询客户是否消费
					this.AcceptButton = this.pageControlConsume.QueryPage;
					break;
				case 2://查询操作员
					this.AcceptButton = this.pageControlUser.QueryPage;
					break;
				default:
					break;
			}
		}

		public void SetOperationInfo(string info)
		{
			this.stBPanel.Text = info;
		}
		public void SetOperatorInfo(string info)
		{
			this.stBOperator.Text = info;
		}
		private void btnDownFinger_Click(object sender, System.EventArgs e)
		{
			// Calls RemoteData.GetFinger and shows its result; the lists and status panel are left
			// unchanged.
			ErrorCode error = RemoteData.GetFinger();
			RemoteData.ShowResult(error);
		}

		#region IUpDate 成员

		/// <summary>
		/// Appends without checking for an existing row with the same login ID, and returns true.
		/// </summary>
		public bool Add(LoginInfo info)
		{
			ListViewItem itm=GetItemFromLoginInfo(info);
			this.lviewUser.Items.Add(itm);
			return true;
		}

		/// <summary>
		/// Finds the first row whose first column equals the new row's login ID and copies each
		/// subitem into it; with no match nothing changes. Returns false in both cases.
		/// </summary>
		public bool Update(LoginInfo info)
		{
			ListViewItem itm=GetItemFromLoginInfo(info);
			for(int i=0;i<lviewUser.Items.Count;i++)
			{
				ListViewItem viewItm = lviewUser.Items[i];
				if(viewItm.Text == itm.Text)
				{
					// Both rows come from GetItemFromLoginInfo, so they have the same subitem
					// count and index j stays in range for itm.
					for(int j=0;j<viewItm.SubItems.Count;j++)
					{
						viewItm.SubItems[j]=itm.SubItems[j];
					}
					break;
				}
			}
			return false;
		}

		/// <summary>
		/// Same replace-in-place as Update(LoginInfo), keyed on the record ID text in column 0;
		/// returns false whether or not a row matched.
		/// </summary>
		public bool Update(ConsumInfo info)
		{
			ListViewItem itm=GetItemFromConsumeInfo(info);
			for(int i=0;i<lviewConsume.Items.Count;i++)
			{
				ListViewItem viewItm = lviewConsume.Items[i];
				if(viewItm.Text == itm.Text)
				{
					for(int j=0;j<viewItm.SubItems.Count;j++)
					{
						lviewConsume.Items[i].SubItems[j]=itm.SubItems[j];
					}
					break;
				}
			}
			return false;
		}

		/// <summary>
		/// Appends the record row without a duplicate check and returns true.
		/// </summary>
		public bool Add(ConsumInfo info)
		{
			ListViewItem itm=GetItemFromConsumeInfo(info);
			this.lviewConsume.Items.Add(itm);
			return true;
		}

		/// <summary>
		/// Same replace-in-place, keyed on the ClientID text in column 0; returns false whether or
		/// not a row matched.
		/// </summary>
		public bool Update(ClientInfo info)
		{
			ListViewItem itm=GetItemFromClientInfo(info);
			for(int i=0;i<lviewClient.Items.Count;i++)
			{
				ListViewItem viewItm = lviewClient.Items[i];
				if(viewItm.Text == itm.Text)
				{
					for(int j=0;j<viewItm.SubItems.Count;j++)
					{
						lviewClient.Items[i].SubItems[j]=itm.SubItems[j];
					}
					break;
				}
			}
			return false;
		}

		/// <summary>
		/// Appends the client row without a duplicate check; unlike the other two Add methods it
		/// returns false.
		/// </summary>
		public bool Add(ClientInfo info)
		{
			ListViewItem itm=GetItemFromClientInfo(info);
			this.lviewClient.Items.Add(itm);
			return false;
		}

		#endregion
	}
}
