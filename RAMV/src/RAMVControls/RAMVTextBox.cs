using System.Windows.Forms;

namespace RAMV.RAMVControls
{
	/// <summary>A text box that refuses the characters NotAllowedCharecters lists as they are typed.</summary>
	public class RAMVTextBox : TextBox
	{
		public string NotAllowedCharecters { get; set; }

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar) && !string.IsNullOrEmpty(NotAllowedCharecters) && NotAllowedCharecters.IndexOf(e.KeyChar) >= 0)
				e.Handled = true;
			base.OnKeyPress(e);
		}
	}
}
