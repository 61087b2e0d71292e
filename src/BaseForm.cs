/*
 * A base window that other forms can inherit to get the same light background, the same font and a
 * maximized start, and that disposes its component container along with the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace BELVEVEX
{
	public class BaseForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		public BaseForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases the container; the finalizer path skips
			// managed components.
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 15);
			this.BackColor = System.Drawing.Color.BlanchedAlmond;
			this.ClientSize = new System.Drawing.Size(352, 222);
			this.Font=new System.Drawing.Font("宋体",9.75F, System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(134)));
			this.Name = "BaseForm";
			this.Text = "BaseForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		}
#endregion
	}//end of class
}//end of namespace
