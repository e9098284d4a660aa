/*
 * Shows exceptions in one shared modal dialog and then records each error shown in the audit log.
 * GetInstance creates the single form on first use. ShowMessage localizes the texts, builds the
 * details from the exception's inner chain, picks the main message and shows the dialog; after the
 * dialog closes, it writes an audit record with any comment the user entered. The Details button
 * expands or collapses the details box, and the Comments button opens a CComment dialog whose text
 * is read when ShowMessage resumes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using BRATEZA.GlobalSettings;
using System.Data.SqlClient;

namespace BRATEZA.DataBaseManager
{
	/// <summary>
	/// Summary description for CErrorLog.
	/// </summary>
	public class CErrorLog : System.Windows.Forms.Form 
	{
		#region vars
		private System.Windows.Forms.Label lblErrorMessage;
		private System.Windows.Forms.Button btnDetails;
		private System.Windows.Forms.Button btnComments;
		private System.Windows.Forms.Button btnOK;
	    /// <summary>
	    /// Container
	    /// </summary>
	    private System.ComponentModel.Container components;
        private System.Windows.Forms.GroupBox gbDetails;
        private System.Windows.Forms.TextBox txtDetails;
		/// <summary>
		/// Stored in the audit record as the user name; it stays empty until it is set through
		/// UserName.
		/// </summary>
		private string m_sUserName="";
		private System.Collections.ArrayList m_oLogDataCollection;
		/// <summary>
		/// Holds the single form returned by GetInstance.
		/// </summary>
		private static CErrorLog sm_oErrorLog;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Created on the first Comments click and reset to null by each ShowMessage, so a comment
		/// from an earlier error is not logged again.
		/// </summary>
		private CComment m_oComment;
		private CResourceManger m_oResourceManger;
		#endregion
		
		#region Constructors
		/// <summary>
		/// construcor
		/// </summary>
		private CErrorLog()
		{
			m_oLogDataCollection=new ArrayList();
			//
			// Required for Win Form Designer support
			//
			InitializeComponent();
			
			m_oResourceManger=CResourceManger.GetInstance();
		}

		/// <summary>
		/// check whether to dispose of the resource
		/// </summary>
		/// <param name="disposing">flag to signal the disposing status</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CErrorLog));
			this.lblErrorMessage = new System.Windows.Forms.Label();
			this.btnDetails = new System.Windows.Forms.Button();
			this.btnComments = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.gbDetails = new System.Windows.Forms.GroupBox();
			this.txtDetails = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.gbDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblErrorMessage
			// 
			this.lblErrorMessage.Location = new System.Drawing.Point(72, 24);
			this.lblErrorMessage.Name = "lblErrorMessage";
			this.lblErrorMessage.Size = new System.Drawing.Size(280, 120);
			this.lblErrorMessage.TabIndex = 7;
			this.lblErrorMessage.Text = "Error Message";
			// 
			// btnDetails
			// 
			this.btnDetails.Location = new System.Drawing.Point(24, 168);
			this.btnDetails.Name = "btnDetails";
			this.btnDetails.Size = new System.Drawing.Size(104, 23);
			this.btnDetails.TabIndex = 6;
			this.btnDetails.Text = "Details >>";
			this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
			// 
			// btnComments
			// 
			this.btnComments.Location = new System.Drawing.Point(248, 168);
			this.btnComments.Name = "btnComments";
			this.btnComments.Size = new System.Drawing.Size(104, 23);
			this.btnComments.TabIndex = 5;
			this.btnComments.Text = "Comments";
			this.btnComments.Click += new System.EventHandler(this.btnComments_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(136, 168);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(104, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "Ok";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// gbDetails
			// 
			this.gbDetails.Controls.Add(this.txtDetails);
			this.gbDetails.Location = new System.Drawing.Point(8, 208);
			this.gbDetails.Name = "gbDetails";
			this.gbDetails.Size = new System.Drawing.Size(352, 128);
			this.gbDetails.TabIndex = 8;
			this.gbDetails.TabStop = false;
			this.gbDetails.Text = "Details";
			this.gbDetails.Visible = false;
			// 
			// txtDetails
			// 
			this.txtDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDetails.Location = new System.Drawing.Point(3, 16);
			this.txtDetails.Multiline = true;
			this.txtDetails.Name = "txtDetails";
			this.txtDetails.ReadOnly = true;
			this.txtDetails.Size = new System.Drawing.Size(346, 109);
			this.txtDetails.TabIndex = 0;
			this.txtDetails.Text = "";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(24, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 32);
			this.pictureBox1.TabIndex = 9;
			this.pictureBox1.TabStop = false;
			// 
			// CErrorLog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(370, 343);
			this.ControlBox = false;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.gbDetails);
			this.Controls.Add(this.lblErrorMessage);
			this.Controls.Add(this.btnDetails);
			this.Controls.Add(this.btnComments);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CErrorLog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Error";
			this.TopMost = true;
			this.gbDetails.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Initializing Screen Text
		/// </summary>
		public void InitializeScreenText()
		{
			this.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_1","Error");
			lblErrorMessage.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_2","Error Message");
			btnOK.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_3","Ok");
			btnDetails.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_4","Details");
			btnComments.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_5","Comments");
			// The group box reuses the resource key of the Details button.
			gbDetails.Text = m_oResourceManger.GetResourceString("R5M_ERRORLOG_4","Details");
		}
		#endregion

		#region Methods
		/// <summary>
		/// clear exceptions.
		/// </summary>
		public void ClearExceptions()
		{
			m_oLogDataCollection.Clear();
		}
		/// <summary>
		/// Display
		/// </summary>
		public void Display()
		{

		}
		#endregion

		#region static methods
		/// <summary>
		/// Get the instance.
		/// </summary>
		public static CErrorLog GetInstance()
		{
			try
			{
				// After the form is created, every call returns the same form, so fields such as
				// UserName carry over from one error to the next.
				if(sm_oErrorLog==null)
				{
					sm_oErrorLog=new CErrorLog();
				}
			}
			catch(Exception oException)
			{
				// A failed construction leaves no half-built instance, so the next call tries
				// again; the exception is passed on to the caller.
				sm_oErrorLog=null;
				throw oException;
			}
			return sm_oErrorLog;
		}
		#endregion
		#region evts
		/// <summary>
		/// Close the screen.
		/// </summary>
		private void btnOK_Click(object oSender,System.EventArgs oEventArgs)
		{
			this.Close();
		}
		/// <summary>
		/// Displays the details.
		/// </summary>
		private void btnDetails_Click(object oSender,System.EventArgs oEventArgs)
		{
			// Toggles between the collapsed height of 232 and the expanded height of 376, which
			// makes room for the details box placed at y 208.
			if(gbDetails.Visible)
			{
				gbDetails.Visible=false;
				this.Height=232;
				btnDetails.Text="Details>>";
			}
			else
			{
				gbDetails.Visible=true;
				this.Height=376;
				btnDetails.Text="Details<<";
			}
		}
		/// <summary>
		/// show comments
		/// </summary>
		private void btnComments_Click(object oSender,System.EventArgs oEventArgs)
		{
			// The comment dialog is kept across clicks until ShowMessage resets it, so a second
			// click reopens the same comment.
			if(m_oComment==null)
			{
				m_oComment=new CComment();
			}
			m_oComment.DisplayDialog();
			
		}
		#endregion evts

		#region Properties
		/// <summary>
		/// username
		/// </summary>
		public string UserName
		{
			get{return m_sUserName;}
			set{m_sUserName=value;}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Display the exception message.
		/// </summary>
		public void ShowMessage(System.Exception oException)
		{
			// Resources and fonts are applied on each call, so the texts follow the current
			// resource set even though the form is reused.
			m_oResourceManger=CResourceManger.GetInstance();
			BRATEZA.GlobalSettings.CUtility.SetUniCodeFont(this.Controls);
			InitializeScreenText();
			string sDetailedDescription="";
			string sFullMessage="";
			m_oComment=null;
			System.Exception oTempException;
			oTempException=oException;
			// The outer exception's own message is left out of the details; only its inner
			// exceptions are listed.
			if(oTempException!=null)
			{
				oTempException=oTempException.InnerException;
			}

			while(oTempException!=null)
			{
				// Each message goes in front of the text gathered so far, so the deepest exception
				// comes first: for A wrapping B wrapping C, the details read C, then B.
				sFullMessage=oTempException.Message +  "\r\n" + sFullMessage;

				oTempException=oTempException.InnerException;
			}
			if(sFullMessage=="")
			{
				sFullMessage=m_oResourceManger.GetResourceString("R5M_ERRORLOG_6","No additional details available");
			}

			// Only the outer exception's stack trace is kept, and it goes to the audit record, not
			// to the details box.
			sDetailedDescription=oException.StackTrace;
			gbDetails.Visible=false;
			try
			{
				// The cast throws InvalidCastException when the inner exception is not a
				// SqlException, and the catch below then shows the plain message; a null inner
				// exception casts to null and takes the else branch.
				if ((SqlException)oException.InnerException != null)
				{
					// For these three SQL error numbers, the label adds the listed possible
					// reasons after the message.
					if (((SqlException)oException.InnerException).Number == 1225 || ((SqlException)oException.InnerException).Number == 10054 || ((SqlException)oException.InnerException).Number == 258)
					{
						lblErrorMessage.Text = oException.Message + Environment.NewLine + Environment.NewLine + "Possible reasons could be: " + Environment.NewLine + "1. SQL service is stopped." + Environment.NewLine + "2. RPS application and database is using different encryption versions(TLS/SSL).";
					}
					else
					{
						lblErrorMessage.Text = oException.Message;
					}
				}
				else
				{
					lblErrorMessage.Text = oException.Message;
				}
			}
			catch
			{
				lblErrorMessage.Text= oException.Message;
			}
			txtDetails.Text =sFullMessage;
			// The dialog always opens collapsed, with the details box hidden.
			this.Height=232;
			// ShowDialog blocks until the form closes, so the comment read below is whatever the
			// user entered while the form was open.
			ShowDialog();
			
			//Update the Audit Log
			string sComments="";
			if(m_oComment!=null)
			{
				sComments=m_oComment.Comment;
			}
			// The audit record is written only when GetDatabaseObject returns an object; the
			// severity marks the record as an error-log entry.
			if(CDatabaseManager.GetDatabaseObject()!=null)
			{
				{
					//Add record to AuditLog
					BRATEZA.DataStorage.CAuditLogData oAuditLogData=BRATEZA.DataStorage.CAuditLogData.Create();
					oAuditLogData.Severity=(int)BRATEZA.DataStorage.CAuditLogData.ERecordSeverity.eErrorLog;
					oAuditLogData.DatailedDescription=sDetailedDescription;
					oAuditLogData.UserComment=sComments;
					oAuditLogData.UserDescription=oException.Message;
					oAuditLogData.UserName=m_sUserName;
					oAuditLogData.WorkStation=System.Windows.Forms.SystemInformation.ComputerName;
					oAuditLogData.ApplicationName=m_oResourceManger.GetResourceString("R5M_SPLASH_8","RPS");
					oAuditLogData.Version=CGlobalSettings.GetFolderValue(FolderType.AppVersionFolder);
					CDatabaseManager.GetInstance().InsertRecord(DataType.AuditLog,oAuditLogData);
				}
			}


		}
		#endregion
	}
}
