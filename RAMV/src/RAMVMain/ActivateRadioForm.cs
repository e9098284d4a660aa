/*
 * Activates a plan for a radio through a dialog built in code. The caller sets the properties
 * before showing it, because the Load handler reads them only once: it fills the texts from the
 * given resource manager, or the shared instance, shows account and MEID on one line, and binds
 * PlanDataTable to the grid. Activate reads the current row's plan ID from the column the resource
 * string "sDataPlanPlanIDColumn" names. It then asks CellService to configure that plan for the
 * MEID. On success it closes with OK; on failure it warns and stays open.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RAMV.UTIL;

namespace RAMVMain
{
    /// <summary>
    /// Activates a panel's cellular radio: the account and the radio's MEID, the plans offered
    /// (PlanDataTable as the panel view builds it, the "no plan" row first) and Activate, which has
    /// the cellular service configure the chosen plan for the MEID.
    /// </summary>
    public class ActivateRadioForm : Form
    {
        private readonly Label lblAccount;
        private readonly DataGridView dgvPlans;
        private readonly Button btnActivate;

        public RAMV.CResourceManger ResourceManager { get; set; }
        public RPSCellular.CellularService CellService { get; set; }
        public string MEID { get; set; }
        public DataTable PlanDataTable { get; set; }
        public string AccountName { get; set; }
        public string AccountNumber { get; set; }

        public ActivateRadioForm()
        {
            Icon = RAMV.GlobalSettings.CGlobalSettings.GetProjectIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(520, 300);
            lblAccount = new Label { Location = new Point(12, 12), Size = new Size(496, 20) };
            dgvPlans = new DataGridView { Location = new Point(12, 40), Size = new Size(496, 210), ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            btnActivate = new Button { Location = new Point(332, 262), Size = new Size(85, 25) };
            // Being the CancelButton, this button and Escape both close the dialog with Cancel.
            Button btnClose = new Button { DialogResult = DialogResult.Cancel, Location = new Point(423, 262), Size = new Size(85, 25) };
            btnActivate.Click += btnActivate_Click;
            Controls.Add(lblAccount);
            Controls.Add(dgvPlans);
            Controls.Add(btnActivate);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            // Texts are fetched at Load, not in the constructor, so a ResourceManager assigned
            // after construction is still used.
            Load += (sender, e) =>
            {
                RAMV.CResourceManger oResource = ResourceManager ?? RAMV.CResourceManger.GetInstance();
                Text = oResource.GetResourceString("IDS_ACTIVATE_RADIO_TITLE");
                btnActivate.Text = oResource.GetResourceString("IDS_ACTIVATE");
                btnClose.Text = oResource.GetResourceString("IDS_CLOSE");
                lblAccount.Text = AccountNumber + " " + AccountName + " " + MEID;
                dgvPlans.DataSource = PlanDataTable;
            };
        }

        private void btnActivate_Click(object sender, System.EventArgs e)
        {
            // Does nothing without a service, a table or a current row, as when the table has no
            // rows.
            if (CellService == null || PlanDataTable == null || dgvPlans.CurrentRow == null)
                return;
            RAMV.CResourceManger oResource = ResourceManager ?? RAMV.CResourceManger.GetInstance();
            int iPlanID;
            // The parse result is not checked: a value that is not a number leaves iPlanID at 0,
            // and 0 is the ID sent.
            int.TryParse(((DataRowView)dgvPlans.CurrentRow.DataBoundItem)[oResource.GetString("sDataPlanPlanIDColumn")].ToString(), out iPlanID);
            if (CellService.ConfigurePlan(MEID, iPlanID))
            {
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
            }
            else
            {
                CMessageBox.Show(oResource.GetResourceString("IDS_ACTIVATE_RADIO_FAILED"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
