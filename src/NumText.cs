using System.Windows.Forms;

namespace BELVEVEX
{
	/// <summary>
	/// A TextBox that takes digits only; control keys such as backspace still work.
	/// </summary>
	public class NumText : System.Windows.Forms.TextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if(!char.IsControl(e.KeyChar) && (e.KeyChar < '0' || e.KeyChar > '9'))
			{
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}
	}
}
