using System.Windows.Forms;

namespace RAMV.RAMVControls
{
    /// <summary>
    /// A text column of the main window's list grids and the configuration dialog's grids: the
    /// cell the operator clicks shows its text box, as a DataGridTextBoxColumn does.
    /// </summary>
    public class RAMVDataGridActiveCellColumn : DataGridTextBoxColumn
    {
    }
}
