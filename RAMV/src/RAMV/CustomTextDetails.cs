/*
 * Edits the three custom report text strings stored as the CustomText record. The constructor
 * localizes the labels and sets the action button to "&Update". OnLoad reads the existing record
 * into the boxes; if no record exists, it relabels the button with the localized Submit text.
 * OnUpdateClick reads the button label to choose between inserting a new record and updating the
 * existing one, so that label doubles as the mode flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RAMV.ExceptionHandler;
using DataManagementAgent = RAMV.DataBaseManager.CDatabaseManager;
using ErrorLogHandler = RAMV.DataBaseManager.CErrorLog;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV
{
    public partial class CustomTextDetails : Form
    {
        CResourceManger m_oResourceManger;
        public CustomTextDetails()
        {
            InitializeComponent();
            m_oResourceManger = CResourceManger.GetInstance();
            InitilizeControls();
        }
        /// <summary>
        /// Handles the button click event of cancel button
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the click event of update button
        /// </summary>
        private void OnUpdateClick(object sender, EventArgs e)
        {
            try
            {
                // The list order, fields 1 to 3, matches the indexes that OnLoad reads back.
                List<string> customText = new List<string>();
                customText.Add(txtCustomText1.Text);
                customText.Add(txtCustomText2.Text);
                customText.Add(txtCustomText3.Text);
                // Matches only after OnLoad has caught NoRecordException. Otherwise the button
                // still reads "&Update" and the existing record is overwritten.
                if (btnUpdate.Text.Equals(m_oResourceManger.GetResourceString("RAMV::10320", "&Submit")))
                {
                    DataManagementAgent.GetInstance().InsertRecord(DataType.CustomText, customText);
                }
                else
                {
                    DataManagementAgent.GetInstance().SetRecord(DataType.CustomText, customText);
                }
                // Reached only when the save succeeds; on an exception the message is shown and
                // the form stays open.
                Close();
            }
            catch (Exception ex)
            {
                ErrorLogHandler.GetInstance().ShowMessage(ex);
            }
        }

        /// <summary>
        /// Handles the load event on load of the form
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                //Fetch the Custom Text
                ReportsCustomText customText = (ReportsCustomText)DataManagementAgent.GetInstance().GetRecord(DataType.CustomText, string.Empty);
                // A non-empty list is read at indexes 0 to 2, so it must hold at least three
                // entries.
                if (customText.LstCustomText.Count > 0)
                {
                    txtCustomText1.Text = customText.LstCustomText[0];
                    txtCustomText2.Text = customText.LstCustomText[1];
                    txtCustomText3.Text = customText.LstCustomText[2];
                }
            }
            catch (NoRecordException)
            {
                // Switches the form to insert mode, because there is no record yet to update.
                btnUpdate.Text = m_oResourceManger.GetResourceString("RAMV::10320", "&Submit");
            }
            catch (Exception ex)
            {
                ErrorLogHandler.GetInstance().ShowMessage(ex);
            }

        }

        /// <summary>
        /// Intializes the controls on the window
        /// </summary>
        private void InitilizeControls()
        {
            try
            {
                lblCustomText1.Text = m_oResourceManger.GetResourceString("RAMV::10322", "Custom Text 1");
                lblCustomText2.Text = m_oResourceManger.GetResourceString("RAMV::10323", "Custom Text 2");
                lblCustomText3.Text = m_oResourceManger.GetResourceString("RAMV::10324", "Custom Text 3");
                lblCustomTextDetails.Text = m_oResourceManger.GetResourceString("RAMV::10325", "Custom Text Details");
                // A fixed literal rather than a resource string, which keeps it different from the
                // Submit label that OnUpdateClick checks.
                btnUpdate.Text = "&Update";
                btnCancel.Text = m_oResourceManger.GetResourceString("COMMON::10002", "Ca&ncel");
                Text = m_oResourceManger.GetResourceString("RAMV::10325", "Custom Text Details");
            }
            catch (Exception ex)
            {
                ErrorLogHandler.GetInstance().ShowMessage(ex);
            }
        }


    }
}
