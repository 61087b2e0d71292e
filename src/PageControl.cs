using System;
using System.Windows.Forms;

namespace BELVEVEX
{
	/// <summary>
	/// Paging bar of Form1's lists: the owner handles the button clicks and reports each page it
	/// shows through SetPageInfo.
	/// </summary>
	public class PageControl : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.Button FirstPage;
		public System.Windows.Forms.Button PrePage;
		public System.Windows.Forms.Button QueryPage;
		public System.Windows.Forms.Button NextPage;
		public System.Windows.Forms.Button LastPage;
		private System.Windows.Forms.Label lblPage;

		public PageControl()
		{
			InitializeComponent();
			SetPageInfo(1, 1);
		}

		/// <summary>
		/// Shows the page and the page count and enables the buttons that can move. A page past
		/// the end, such as int.MaxValue for "last", is the last page. Answers the page shown.
		/// </summary>
		public int SetPageInfo(int pageCount, int currentPage)
		{
			int page = Math.Min(currentPage, pageCount);
			this.lblPage.Text = page + "/" + pageCount;
			this.FirstPage.Enabled = page > 1;
			this.PrePage.Enabled = page > 1;
			this.NextPage.Enabled = page < pageCount;
			this.LastPage.Enabled = page < pageCount;
			return page;
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.FirstPage = new System.Windows.Forms.Button();
			this.PrePage = new System.Windows.Forms.Button();
			this.QueryPage = new System.Windows.Forms.Button();
			this.NextPage = new System.Windows.Forms.Button();
			this.LastPage = new System.Windows.Forms.Button();
			this.lblPage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// FirstPage
			// 
			this.FirstPage.Location = new System.Drawing.Point(0, 4);
			this.FirstPage.Name = "FirstPage";
			this.FirstPage.Size = new System.Drawing.Size(36, 24);
			this.FirstPage.TabIndex = 0;
			this.FirstPage.Text = "首页";
			// 
			// PrePage
			// 
			this.PrePage.Location = new System.Drawing.Point(36, 4);
			this.PrePage.Name = "PrePage";
			this.PrePage.Size = new System.Drawing.Size(36, 24);
			this.PrePage.TabIndex = 1;
			this.PrePage.Text = "上页";
			// 
			// QueryPage
			// 
			this.QueryPage.Location = new System.Drawing.Point(72, 4);
			this.QueryPage.Name = "QueryPage";
			this.QueryPage.Size = new System.Drawing.Size(36, 24);
			this.QueryPage.TabIndex = 2;
			this.QueryPage.Text = "查询";
			// 
			// NextPage
			// 
			this.NextPage.Location = new System.Drawing.Point(108, 4);
			this.NextPage.Name = "NextPage";
			this.NextPage.Size = new System.Drawing.Size(36, 24);
			this.NextPage.TabIndex = 3;
			this.NextPage.Text = "下页";
			// 
			// LastPage
			// 
			this.LastPage.Location = new System.Drawing.Point(144, 4);
			this.LastPage.Name = "LastPage";
			this.LastPage.Size = new System.Drawing.Size(36, 24);
			this.LastPage.TabIndex = 4;
			this.LastPage.Text = "末页";
			// 
			// lblPage
			// 
			this.lblPage.Location = new System.Drawing.Point(180, 4);
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size(44, 24);
			this.lblPage.TabIndex = 5;
			this.lblPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PageControl
			// 
			this.Controls.Add(this.FirstPage);
			this.Controls.Add(this.PrePage);
			this.Controls.Add(this.QueryPage);
			this.Controls.Add(this.NextPage);
			this.Controls.Add(this.LastPage);
			this.Controls.Add(this.lblPage);
			this.Name = "PageControl";
			this.Size = new System.Drawing.Size(224, 32);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
