/*
 * The combo box fills its list from a DataTable. Setting SourceDataTable clears the items and adds
 * one MultiColumnItem per row, which shows one column and carries another. SourceDataString must
 * be set first and hold at least two column names of that table.
 */
using System.Data;
using System.Windows.Forms;

namespace RAMV.RAMVControls
{
    /// <summary>
    /// Combo box whose items are the rows of SourceDataTable: each item shows the column
    /// SourceDataString[0] names (Col1) and carries the one SourceDataString[1] names (Col2).
    /// </summary>
    public class MultiColumnComboBox : ComboBox
    {
        private DataTable m_oSourceDataTable;

        public string[] SourceDataString { get; set; }

        public DataTable SourceDataTable
        {
            get { return m_oSourceDataTable; }
            set
            {
                m_oSourceDataTable = value;
                Items.Clear();
                // A null table throws here, after the field has been set and the old items have
                // been cleared.
                foreach (DataRow oRow in value.Rows)
                {
                    Items.Add(new MultiColumnItem(oRow[SourceDataString[0]].ToString(), oRow[SourceDataString[1]].ToString()));
                }
            }
        }

        public new MultiColumnItem SelectedItem
        {
            // Any item that is not a MultiColumnItem makes this cast throw; no selection gives
            // null.
            get { return (MultiColumnItem)base.SelectedItem; }
            set { base.SelectedItem = value; }
        }
    }

    public class MultiColumnItem
    {
        public MultiColumnItem(string col1, string col2)
        {
            Col1 = col1;
            Col2 = col2;
        }

        public string Col1 { get; private set; }

        public string Col2 { get; private set; }

        public override string ToString()
        {
            return Col1;
        }
    }
}
