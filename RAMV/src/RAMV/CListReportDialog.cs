/*
 * Shows a modal check list for choosing which columns of a list report get printed. The caller
 * sets ColumnHeadings, and optionally HelpString, then calls DisplayDialog and reads
 * UpdatedPrintStatus. ColumnHeadings rebuilds the check list together with an index map from list
 * rows to heading positions. UpdatedPrintStatus walks that map to copy each checkbox state back
 * into the matching heading's PrintStatusFlag.
 */
using System.Collections;
using System.Windows.Forms;

namespace RAMV
{
    /// <summary>
    /// Lets the operator choose which columns of a list are printed: every column that may be
    /// printed (PrintDisplay) is listed, checked when its PrintStatusFlag is set.
    /// </summary>
    public class CListReportDialog : Form
    {
        private Label lblHelp;
        private CheckedListBox lstColumns;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Holds SListDetails entries; every element must cast to SListDetails or both properties
        /// throw.
        /// </summary>
        private ArrayList m_oColumnHeadings = new ArrayList();
        // Index in m_oColumnHeadings of each entry of lstColumns.
        private ArrayList m_oListIndexes = new ArrayList();

        /// <summary>
        /// Builds the form in code with fixed pixel positions, so resizing any control means moving
        /// the others by hand.
        /// </summary>
        public CListReportDialog()
        {
            lblHelp = new Label();
            lstColumns = new CheckedListBox();
            btnOK = new Button();
            btnCancel = new Button();

            lblHelp.Location = new System.Drawing.Point(12, 9);
            lblHelp.Size = new System.Drawing.Size(300, 32);
            lstColumns.Location = new System.Drawing.Point(12, 44);
            lstColumns.Size = new System.Drawing.Size(300, 214);
            // One click toggles a checkbox, instead of a first click that only selects the row.
            lstColumns.CheckOnClick = true;
            btnOK.Location = new System.Drawing.Point(156, 268);
            btnOK.Text = "OK";
            // Setting DialogResult on the buttons closes the modal form and makes ShowDialog
            // return OK or Cancel without any click handlers.
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.Location = new System.Drawing.Point(237, 268);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 303);
            this.Controls.Add(lblHelp);
            this.Controls.Add(lstColumns);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Rebuilds everything on each set, so setting it twice does not stack rows. Example:
        /// headings A (shown), B (not shown), C (shown) give list rows A and C and the map [0, 2].
        /// </summary>
        public ArrayList ColumnHeadings
        {
            set
            {
                m_oColumnHeadings = new ArrayList(value);
                lstColumns.Items.Clear();
                m_oListIndexes.Clear();
                for (int i = 0; i < m_oColumnHeadings.Count; i++)
                {
                    SListDetails oDetails = (SListDetails)m_oColumnHeadings[i];
                    if (oDetails.PrintDisplay)
                    {
                        // The row's text is the SListDetails object's ToString, because the list
                        // has no DisplayMember.
                        lstColumns.Items.Add(oDetails, oDetails.PrintStatusFlag);
                        m_oListIndexes.Add(i);
                    }
                }
            }
        }

        public string HelpString
        {
            set { lblHelp.Text = value; }
        }

        /// <summary>
        /// Returns OK or Cancel. UpdatedPrintStatus reads the checkboxes whatever the result, so
        /// the caller must check the result itself.
        /// </summary>
        public DialogResult DisplayDialog()
        {
            return this.ShowDialog();
        }

        /// <summary>
        /// The columns with the print flags as checked in the dialog.
        /// </summary>
        public ArrayList UpdatedPrintStatus
        {
            get
            {
                ArrayList oResult = new ArrayList(m_oColumnHeadings);
                for (int i = 0; i < m_oListIndexes.Count; i++)
                {
                    // Continuing the example, row 1 maps to heading 2 (C). B is not in the map, so
                    // it keeps its old flag.
                    int iIndex = (int)m_oListIndexes[i];
                    SListDetails oDetails = (SListDetails)oResult[iIndex];
                    oDetails.PrintStatusFlag = lstColumns.GetItemChecked(i);
                    // Stores oDetails back into its slot so the new flag is in oResult.
                    oResult[iIndex] = oDetails;
                }
                return oResult;
            }
        }
    }
}
