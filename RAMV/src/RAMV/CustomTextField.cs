/*
 * Lets the user pick one of three custom text fields and returns its 0-based index, or -1.
 * DisplayDialog resets the index to -1, shows the form modally and returns whatever index the
 * button handlers leave. OK stores the combo selection, while Cancel or closing the window leaves
 * -1.
 */
using System;
using System.Windows.Forms;

namespace RAMV
{
    public partial class CustomTextField : Form
    {
        CResourceManger m_oResourceManger;
        int m_selectedIndex;
        private string[] m_UTF8_Languages = { "ja", "ko", "zh" };
        string m_selectedLanguage;

        public CustomTextField()
        {
            m_selectedLanguage = "en";
            
            // Required to designer support
            InitializeComponent();
            m_oResourceManger = CResourceManger.GetInstance();
            InitilizeControls();
        }

        public CustomTextField(string language)
        {
            m_selectedLanguage = language;

            // Required to designer support
            InitializeComponent();
            m_oResourceManger = CResourceManger.GetInstance();
            InitilizeControls();
        }
        /// <summary>
        /// Handles the button click event of OK button
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            // The index follows the order the items are added in InitilizeControls: 0, 1 or 2.
            m_selectedIndex = cmbCustomTextFields.SelectedIndex;
            Close();
        }
        /// <summary>
        /// Handles the button click event of cancel button
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            m_selectedIndex = -1;
            Close();
        }

        public int DisplayDialog()
        {
            // Resetting first means closing by the title bar returns -1, even if an earlier
            // showing stored an index.
            m_selectedIndex = -1;
            ShowDialog();
            return m_selectedIndex;
        }
        /// <summary>
        /// Initializes the control with their respective string from resource file
        /// </summary>
        public void InitilizeControls()
        {

            cmbCustomTextFields.Items.Add(m_oResourceManger.GetResourceString("RAMV::10315", "Custom Text 1"));
            cmbCustomTextFields.Items.Add(m_oResourceManger.GetResourceString("RAMV::10316", "Custom Text 2"));
            cmbCustomTextFields.Items.Add(m_oResourceManger.GetResourceString("RAMV::10317", "Custom Text 3"));
            // Preselects the first field, so OK gives 0 unless the user picks another; the
            // drop-down list style offers no empty choice.
            cmbCustomTextFields.SelectedIndex = 0;
            lblHeader.Text = m_oResourceManger.GetResourceString("RAMV::10318", "Drag and drop the custom text field to the report");
            lblCustomText.Text = m_oResourceManger.GetResourceString("RAMV::10314", "Custom Text Field");
            btnOk.Text = m_oResourceManger.GetResourceString("COMMON::10001", "&OK");
            btnCancel.Text = m_oResourceManger.GetResourceString("COMMON::10002", "&Cancel");
            Text = m_oResourceManger.GetResourceString("RAMV::10319", "Custom Text Fields");
        }
        

    }
}
