using System.Windows.Forms;

namespace RAMV.RAMVControls
{
	/// <summary>A text column of RAMVDataGrid whose cell opens for editing when clicked.</summary>
	public class RAMVDataGridActiveCellColumn : DataGridTextBoxColumn
	{
	}
}
