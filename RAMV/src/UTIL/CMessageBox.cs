/*
 * Wraps MessageBox.Show in overloads with matching parameters; each passes its caption through
 * Caption first and returns the DialogResult of the button the user chose.
 */
using System.Windows.Forms;

namespace RAMV.UTIL
{
	/// <summary>
	/// The program's message box: a standard message box that carries the program's name as its
	/// caption when the caller gives none.
	/// </summary>
	public static class CMessageBox
	{
		/// <summary>
		/// A null or empty caption becomes Application.ProductName, the product name Windows Forms
		/// reports for the running program; "Save" stays "Save", and a caption of a single space is
		/// kept as it is.
		/// </summary>
		private static string Caption(string sCaption)
		{
			return string.IsNullOrEmpty(sCaption) ? Application.ProductName : sCaption;
		}

		/// <summary>
		/// Passes null, so this box always carries the product name.
		/// </summary>
		public static DialogResult Show(string sText)
		{
			return MessageBox.Show(sText, Caption(null));
		}

		public static DialogResult Show(string sText, string sCaption)
		{
			return MessageBox.Show(sText, Caption(sCaption));
		}

		public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons)
		{
			return MessageBox.Show(sText, Caption(sCaption), eButtons);
		}

		public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon)
		{
			return MessageBox.Show(sText, Caption(sCaption), eButtons, eIcon);
		}

		public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefaultButton)
		{
			return MessageBox.Show(sText, Caption(sCaption), eButtons, eIcon, eDefaultButton);
		}

		public static DialogResult Show(string sText, string sCaption, MessageBoxButtons eButtons, MessageBoxIcon eIcon, MessageBoxDefaultButton eDefaultButton, MessageBoxOptions eOptions)
		{
			return MessageBox.Show(sText, Caption(sCaption), eButtons, eIcon, eDefaultButton, eOptions);
		}
	}
}
