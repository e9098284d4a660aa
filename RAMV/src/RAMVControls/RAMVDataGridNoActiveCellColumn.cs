using System.Drawing;
using System.Windows.Forms;

namespace RAMV.RAMVControls
{
	/// <summary>
	/// A text column of RAMVDataGrid that only shows its values: a click selects the row and opens
	/// no editing cell.
	/// </summary>
	public class RAMVDataGridNoActiveCellColumn : DataGridTextBoxColumn
	{
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
		}
	}
}
