/*
 * Lets the user choose, across three tabbed lists, what a new panel account starts from.
 * DisplayDialog binds the lists to the PanelType, PanelAccount and TemplateAccount tables and
 * shows the form modally. btnOk_Click reads the selected row of the current tab, sets the public
 * properties and closes the form with OK, while Cancel closes it with Cancel. DismissDialog
 * disposes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using RAMV.DataBaseManager;

namespace RAMV
{
    /// <summary>
    /// What a new account starts from: a panel type (New), or an existing panel (Existing) or
    /// template (Template) whose settings it copies. The panel and template views read the choice
    /// after DisplayDialog returns.
    /// </summary>
    public class CPanelTypeList : Form
    {
        private TabControl tbList;
        private TabPage tpNew;
        private TabPage tpExisting;
        private TabPage tpTemplate;
        private ListBox lstPanelTypes;
        private ListBox lstExisting;
        private ListBox lstTemplates;
        private Button btnOk;
        private Button btnCancel;
        /// <summary>
        /// Kept from DisplayDialog so that btnOk_Click can look up the chosen type's name and
        /// source.
        /// </summary>
        private DataTable m_oPanelTypes;

        public CPanelTypeList()
        {
            InitializeComponent();
        }

        public eAccountHeader AccountHeader { get; set; }

        public TabList SelectedTabList { get; private set; }

        /// <summary>The GUID of the account to copy (Existing and Template).</summary>
        public string SelectedPanel { get; private set; }

        public short PanelType { get; private set; }

        public short PanelSource { get; private set; }

        /// <summary>The panel type's name.</summary>
        public string Type { get; private set; }

        public void DisplayDialog()
        {
            CDatabaseManager oManager = CDatabaseManager.GetInstance();
            m_oPanelTypes = oManager.GetDataTable(TableType.PanelType);
            FillList(lstPanelTypes, m_oPanelTypes, "PanelTypeName", "PanelTypeID");
            FillList(lstExisting, oManager.GetDataTable(TableType.PanelAccount), "Name", "KeyValue");
            FillList(lstTemplates, oManager.GetDataTable(TableType.TemplateAccount), "Name", "KeyValue");
            ShowDialog();
        }

        public void DismissDialog()
        {
            Dispose();
        }

        private static void FillList(ListBox oList, DataTable oTable, string sDisplay, string sValue)
        {
            oList.DisplayMember = sDisplay;
            oList.ValueMember = sValue;
            oList.DataSource = oTable;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DataRowView oRow;
            short nPanelType;
            if (tbList.SelectedTab == tpNew)
            {
                SelectedTabList = TabList.New;
                SelectedPanel = string.Empty;
                oRow = (DataRowView)lstPanelTypes.SelectedItem;
                // With nothing selected the dialog stays open, though SelectedTabList and
                // SelectedPanel may already have been written.
                if (oRow == null)
                {
                    return;
                }
                nPanelType = Convert.ToInt16(oRow["PanelTypeID"]);
            }
            else
            {
                SelectedTabList = tbList.SelectedTab == tpExisting ? TabList.Existing : TabList.Template;
                oRow = (DataRowView)(tbList.SelectedTab == tpExisting ? lstExisting : lstTemplates).SelectedItem;
                if (oRow == null)
                {
                    return;
                }
                // The Existing and Template rows must carry a PanelTypeID column for the copy's
                // type.
                SelectedPanel = oRow["KeyValue"].ToString();
                nPanelType = Convert.ToInt16(oRow["PanelTypeID"]);
            }
            // The copy keeps its own panel type; the type's name and source come from PanelTypes.
            DataRow[] oType = m_oPanelTypes.Select("PanelTypeID = " + nPanelType);
            PanelType = nPanelType;
            // A type id missing from PanelTypes gives an empty name and source 0; a null source
            // also gives 0.
            Type = oType.Length > 0 ? oType[0]["PanelTypeName"].ToString() : string.Empty;
            PanelSource = oType.Length > 0 && oType[0]["PanelSource"] != DBNull.Value ? Convert.ToInt16(oType[0]["PanelSource"]) : (short)0;
            // Setting DialogResult closes the modal form and makes ShowDialog return OK; Cancel
            // closes through btnCancel's DialogResult with no handler.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.tbList = new TabControl();
            this.tpNew = new TabPage();
            this.tpExisting = new TabPage();
            this.tpTemplate = new TabPage();
            this.lstPanelTypes = new ListBox();
            this.lstExisting = new ListBox();
            this.lstTemplates = new ListBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.tbList.SuspendLayout();
            this.SuspendLayout();
            this.lstPanelTypes.Dock = DockStyle.Fill;
            this.lstPanelTypes.Name = "lstPanelTypes";
            this.lstExisting.Dock = DockStyle.Fill;
            this.lstExisting.Name = "lstExisting";
            this.lstTemplates.Dock = DockStyle.Fill;
            this.lstTemplates.Name = "lstTemplates";
            this.tpNew.Controls.Add(this.lstPanelTypes);
            this.tpNew.Name = "tpNew";
            this.tpNew.Text = "tpNew";
            this.tpExisting.Controls.Add(this.lstExisting);
            this.tpExisting.Name = "tpExisting";
            this.tpExisting.Text = "tpExisting";
            this.tpTemplate.Controls.Add(this.lstTemplates);
            this.tpTemplate.Name = "tpTemplate";
            this.tpTemplate.Text = "tpTemplate";
            this.tbList.Controls.Add(this.tpNew);
            this.tbList.Controls.Add(this.tpExisting);
            this.tbList.Controls.Add(this.tpTemplate);
            this.tbList.Location = new System.Drawing.Point(8, 8);
            this.tbList.Name = "tbList";
            this.tbList.Size = new System.Drawing.Size(376, 280);
            this.btnOk.Location = new System.Drawing.Point(228, 296);
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(309, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "btnCancel";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 328);
            this.Controls.Add(this.tbList);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CPanelTypeList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "CPanelTypeList";
            this.tbList.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
