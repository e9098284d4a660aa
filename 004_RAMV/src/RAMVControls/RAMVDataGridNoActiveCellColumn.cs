using System.Drawing;
using System.Windows.Forms;

namespace RAMV.RAMVControls
{
    /// <summary>
    /// A text column of the history and activity lists whose cells never open a text box: a click
    /// selects the row and leaves the text as it is shown.
    /// </summary>
    public class RAMVDataGridNoActiveCellColumn : DataGridTextBoxColumn
    {
        protected override void Edit(CurrencyManager oSource, int nRowNum, Rectangle oBounds, bool bReadOnly, string sDisplayText, bool bCellIsVisible)
        {
        }
    }
}
