/*
 * Presents the rows a locate matched in a read-only grid and reports back which action the user
 * chose. A caller sets the table style, the current list and the operations map, then calls
 * DisplayDialogwithProgressBar, or DisplayDialog once the grid is bound. That call copies the
 * found rows into a clone of the source table, binds the copy, enables the buttons from the map
 * and shows the form modally. A button handler stores an action in m_eResult and closes the form,
 * after which GetSelectedKey reads the chosen row.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace RAMV
{
    /// <summary>
    /// Shows the items a locate found in a grid laid out like the list's own, and tells the
    /// caller which item was picked and whether to open, view or report it.
    /// </summary>
    public class CSearchItemsDialog : Form
    {
        private DataGrid dgItems;
        private ProgressBar pbFill;
        private Button btnOpen;
        private Button btnView;
        private Button btnReport;
        private Button btnCancel;
        /// <summary>
        /// Starts as Cancel and is reset to Cancel on every DisplayDialog. Closing with Cancel, Esc
        /// or the title bar therefore returns Cancel; only the Open, View and Report handlers
        /// change it.
        /// </summary>
        private SearchItemsDialogResult m_eResult = SearchItemsDialogResult.Cancel;
        private Lists m_eCurrentList = Lists.NoList;
        /// <summary>
        /// Until SetOperations is called the map is empty, so Allowed is false for every item and
        /// Open, View and Report all start disabled.
        /// </summary>
        private Hashtable m_oOperations = new Hashtable();
        private string m_sOperatorGUID = "";

        public CSearchItemsDialog()
        {
            dgItems = new DataGrid();
            pbFill = new ProgressBar();
            btnOpen = new Button();
            btnView = new Button();
            btnReport = new Button();
            btnCancel = new Button();

            dgItems.Location = new System.Drawing.Point(12, 12);
            dgItems.Size = new System.Drawing.Size(560, 260);
            dgItems.ReadOnly = true;
            dgItems.CaptionVisible = false;
            // A double-click on the grid goes through the Open handler, which checks
            // btnOpen.Enabled itself, because the grid raises this event even while Open is
            // disabled.
            dgItems.DoubleClick += new System.EventHandler(this.btnOpen_Click);
            pbFill.Location = new System.Drawing.Point(12, 280);
            pbFill.Size = new System.Drawing.Size(560, 12);
            pbFill.Visible = false;
            btnOpen.Location = new System.Drawing.Point(254, 300);
            btnOpen.Text = "Open";
            btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            btnView.Location = new System.Drawing.Point(335, 300);
            btnView.Text = "View";
            btnView.Click += new System.EventHandler(this.btnView_Click);
            btnReport.Location = new System.Drawing.Point(416, 300);
            btnReport.Text = "Report";
            btnReport.Click += new System.EventHandler(this.btnReport_Click);
            btnCancel.Location = new System.Drawing.Point(497, 300);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 335);
            this.Controls.Add(dgItems);
            this.Controls.Add(pbFill);
            this.Controls.Add(btnOpen);
            this.Controls.Add(btnView);
            this.Controls.Add(btnReport);
            this.Controls.Add(btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Locate";
        }

        public DataGridTableStyle TableStyle
        {
            set
            {
                dgItems.TableStyles.Clear();
                dgItems.TableStyles.Add(value);
            }
        }

        public Lists CurrentList
        {
            set { m_eCurrentList = value; }
        }

        public string OperatorGUID
        {
            get { return m_sOperatorGUID; }
            set { m_sOperatorGUID = value; }
        }

        public void SetGridDataBinding(DataView oDataView)
        {
            dgItems.SetDataBinding(oDataView, "");
        }

        /// <summary>
        /// Takes the main window's toolbar operations: Open, View and the report of a panel
        /// are offered only where the list allows them.
        /// </summary>
        public void SetOperations(Hashtable oOperations)
        {
            m_oOperations = oOperations;
        }

        private bool Allowed(ToolBarItems eItem)
        {
            // An item missing from the map counts as not allowed. An item that is present must
            // hold a boxed bool, since the cast throws on any other value.
            return m_oOperations.Contains(eItem) && (bool)m_oOperations[eItem];
        }

        public SearchItemsDialogResult DisplayDialog()
        {
            btnOpen.Enabled = Allowed(ToolBarItems.Open);
            btnView.Enabled = Allowed(ToolBarItems.View);
            // Report is offered only on the panel account list. For example, with PanelNoteReport
            // true but the current list NoList, the button stays disabled.
            btnReport.Enabled = (m_eCurrentList == Lists.PanelAccountList) && Allowed(ToolBarItems.PanelNoteReport);
            m_eResult = SearchItemsDialogResult.Cancel;
            this.ShowDialog();
            return m_eResult;
        }

        /// <summary>
        /// Fills the grid with the rows found (in the layout of the table shown in the list),
        /// showing the progress while it copies them, then shows the dialog. The grid is filled
        /// the first time and again when bRefresh is set.
        /// </summary>
        public SearchItemsDialogResult DisplayDialogwithProgressBar(DataRow[] oFoundRows, DataTable oDataTable, DataTable oViewedDataTable,
            string sLocateWhat, bool bRefresh, bool bReselect, short iMatchIfIndex, short iLocateWhatLength)
        {
            // The grid is rebuilt only when asked or when it was never bound. Otherwise the rows
            // bound on an earlier call are shown again and oFoundRows is not read.
            if (bRefresh || dgItems.DataSource == null)
            {
                // Clone copies the columns but no rows, so the grid takes the viewed table's
                // layout when there is one, else the source table's.
                DataTable oItems = (oViewedDataTable != null) ? oViewedDataTable.Clone() : oDataTable.Clone();
                pbFill.Minimum = 0;
                // The bar's maximum is the row count, so with 3 found rows the value steps 0, 1,
                // 2, 3. With none, the loop is skipped and the bar is shown and hidden empty.
                pbFill.Maximum = oFoundRows.Length;
                pbFill.Value = 0;
                pbFill.Visible = true;
                foreach (DataRow oRow in oFoundRows)
                {
                    oItems.ImportRow(oRow);
                    pbFill.Value++;
                }
                pbFill.Visible = false;
                DataView oView = new DataView(oItems);
                oView.AllowNew = false;
                oView.AllowEdit = false;
                oView.AllowDelete = false;
                SetGridDataBinding(oView);
            }
            return DisplayDialog();
        }

        /// <summary>
        /// The key field of the item the grid points at; empty when the grid holds none.
        /// </summary>
        public string GetSelectedKey(string sKeyName)
        {
            DataView oView = dgItems.DataSource as DataView;
            // Returns empty instead of indexing out of range when nothing is bound, the view has
            // no rows or the grid has no current row.
            if (oView == null || oView.Count == 0 || dgItems.CurrentRowIndex < 0)
            {
                return "";
            }
            // CurrentRowIndex is a position in the view, so the key comes from that row in the
            // view's order. A missing sKeyName column throws here.
            return oView[dgItems.CurrentRowIndex][sKeyName].ToString();
        }

        private void Close(SearchItemsDialogResult eResult)
        {
            m_eResult = eResult;
            // Setting DialogResult on a modal form closes it, so ShowDialog returns and
            // DisplayDialog hands back the result stored just before.
            this.DialogResult = DialogResult.OK;
        }

        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            if (btnOpen.Enabled)
            {
                Close(SearchItemsDialogResult.Open);
            }
        }

        private void btnView_Click(object sender, System.EventArgs e)
        {
            Close(SearchItemsDialogResult.View);
        }

        private void btnReport_Click(object sender, System.EventArgs e)
        {
            Close(SearchItemsDialogResult.Report);
        }
    }
}
