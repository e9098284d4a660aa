/*
 * Manages a panel lock for one operator by keeping a lock row in the database and a Windows Forms
 * timer that polls for requests to release it. LockPanel checks whether the panel is already
 * locked. If it is free, or once an override succeeds, LockTmpFile inserts this operator's lock
 * row and starts the timer. While the lock is held, each tick runs PollForCnlFile. It reads and
 * deletes any pending unlock request for the panel and asks the Viper object to release the panel.
 * If that succeeds or throws, ReleasePanel deletes the lock row and stops the timer. The panel and
 * operator ids that LockPanel stores are shared by every later poll and release.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Collections;
using ViperTLB;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.RAMVControls;
using System.Threading;

using RAMV.GlobalSettings;
using RAMV.ExceptionHandler;
using RAMV.UTIL;

namespace RAMV
{
	/// <summary>
	/// Summary description for CLock_UnLock.
	/// </summary>
	public class CLock_UnLock
	{
		#region Private Variables
		/// <summary>
		/// Created in the constructor but left disabled until LockTmpFile sets its interval and
		/// starts it.
		/// </summary>
		private System.Windows.Forms.Timer m_oTimer = null;
		private FileStream m_oFileStream = null; 
		/// <summary>
		/// The Viper objects are assigned only through the write-only properties below.
		/// PollForCnlFile uses the net one for EasySeries panels and this one for any other
		/// configuration.
		/// </summary>
		private ViperTLB._IMainInterface m_oViperLegacy = null;
		private ViperTLB._IMainInterface m_oNetViperLegacy = null;

		private string m_sLockFileName   = String.Empty;
		private string m_sUnLockFileName = String.Empty;
		/// <summary>
		/// Static, so the flag is shared by every instance and one running poll blocks ticks of all
		/// of them.
		/// </summary>
		private static bool m_bPollRunning = false;

		private CResourceManger m_oResourceManager = null;
		/// <summary>
		/// Set by LockPanel and read by PollForCnlFile and ReleasePanel to find the lock and unlock
		/// rows for this panel.
		/// </summary>
		private string m_sPanelGUID = String.Empty;
		private string m_sOperatorGUID = String.Empty;
		private PanelConfiguration m_oPanelConfiguration;
		#endregion //Private Variables

		#region Constructor
		public CLock_UnLock()
		{
			m_oTimer = new System.Windows.Forms.Timer();
			// A Forms timer raises Tick on the thread that runs the message loop, so polls run on
			// that thread.
			m_oTimer.Tick += new EventHandler(m_oTimer_Tick);
		}
		#endregion //Constructor

		#region Public Methods

		/// <summary>
		/// Method which locks the panel and returns a boolean value
		/// </summary>
		/// <param name="sPanelId">string</param>
		/// <param name="oLoggedInOperatorData">COperatorData</param>
		/// <returns>bool value</returns>
		public bool LockPanel(string sPanelId, COperatorData oLoggedInOperatorData)
		{
			this.m_oResourceManager = CResourceManger.GetInstance();
			bool lReturn = false;
			int iAuthLevel = oLoggedInOperatorData.AuthorityLevel;
			try
			{
				this.m_sPanelGUID = sPanelId;
				this.m_sOperatorGUID = oLoggedInOperatorData.GUID;

				// A true result sends the call into the contention path. A false result goes
				// straight to LockTmpFile.
				if(CUtility.IsPanelLocked(sPanelId, oLoggedInOperatorData.GUID,Environment.MachineName) == true)
				{
					CLockPanel oLockPanel = CLockPanel.Create();
					oLockPanel.PanelGUID = sPanelId;
					object oTmp = CDatabaseManager.GetInstance().GetRecord(DataType.LockPanel, oLockPanel);
					string sOperatorGuid = ((CLockPanel)oTmp).OperatorGUID;
					// Only ids of these two lengths lose their first character; any other length
					// is used as stored.
					if((sOperatorGuid.Length == 39) || (sOperatorGuid.Length == 37))
					{
						//remove the {}
						sOperatorGuid = sOperatorGuid.Substring(1);
					}
					
					COperatorData oTmpOperatorData =null;
					string sLockedOperatorName = String.Empty;
					try
					{
						oTmpOperatorData = (COperatorData)CDatabaseManager.GetInstance().GetRecord(DataType.Operator, sOperatorGuid.ToString());
						sLockedOperatorName = oTmpOperatorData.UserName;
					}
					catch(NoRecordException) //operator record not found
					{
						sLockedOperatorName = this.m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_FUNCTION_NAME_UNKNOWN).Trim();
					}

					// Only a system administrator may ask the holder to give up the lock. Any
					// other level gets an information box and false.
					if(iAuthLevel == (int)EAuthorityLevel.SystemAdminstrator)
					{
						DialogResult drAnswer = CMessageBox.Show(this.m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE).Trim()
							+CConstants.NEW_LINE+sLockedOperatorName+"."
							+this.m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,20+CConstants.SUFFIX_DB).Trim()
							+CConstants.NEW_LINE+sLockedOperatorName+"."
							+this.m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE3).Trim()
							+CConstants.NEW_LINE+sLockedOperatorName+"."
							+this.m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE4).Trim(),
							this.m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_CAPTION_RAMV).Trim(),
							MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

						// Cancel returns without a request. Yes and No both go on, and the chosen
						// answer is stored as the request's Response.
						if(drAnswer == DialogResult.Cancel)
						{
							return false;
						}

						//check something wrong or the lock is no longer held by that operator
						if((oTmpOperatorData == null) || 
							(CUtility.IsPanelLocked(sPanelId, oTmpOperatorData.GUID,Environment.MachineName) == false))
						{
							//panel still been locked
							CUnlockPanel oUnlockPanel = CUnlockPanel.Create();
							// The Response is "Yes" or "No" from DialogResult.ToString.
							// PollForCnlFile compares it with DialogResult.Yes.ToString() to
							// decide what to pass to the Viper release call.
							oUnlockPanel.PanelGUID = sPanelId;
							oUnlockPanel.OperatorGUID = oLoggedInOperatorData.GUID;
							oUnlockPanel.Response = drAnswer.ToString();
							CDatabaseManager.GetInstance().InsertRecord(DataType.UnlockPanel, oUnlockPanel);
							
							CProgress oProgress = new CProgress();
							oProgress.Text = m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB
								,CConstants.RESRC_DB_STRING_PROGRESS_MESSAGE);
							oProgress.ProgressText = m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB
								,CConstants.RESRC_DB_STRING_UNLOCK_MESSAGE);
							oProgress.ProgressValue = 0;
							// With a maximum of 60 and a one-second sleep per pass, the loop below
							// waits at most about 60 seconds.
							oProgress.ProgressMax = 60;
							oProgress.Show();

							bool lCanLock = false;
							do
							{
								//Let the user do something
								Thread.Sleep(1000);
								
								// Trace: the value starts at 0 and rises by 1 per pass. When it
								// reaches 59, 59+1>=60 breaks the loop, so the lock is rechecked
								// at most 59 times. If the lock clears earlier, the value is set
								// to the maximum and the loop ends.
								if(((oProgress.ProgressValue + 1) >= oProgress.ProgressMax))
								{
									break;
								}

								oProgress.Refresh();
								oProgress.ProgressValue = oProgress.ProgressValue + 1;
								if(
									CUtility.IsPanelLocked(sPanelId, oLoggedInOperatorData.GUID,Environment.MachineName) == false)
								{
									oProgress.ProgressValue = oProgress.ProgressMax;
									oProgress.Refresh();
									lCanLock = true;
								}
							
							}while(lCanLock==false);

							oProgress.Close();

							//unlock fails
							if(lCanLock == false)
							{
								//remove lock panel table
								ArrayList alParams =new ArrayList();
								// On timeout, the pending request and the network-down lock row
								// for this panel are deleted by panel id alone, so no stale
								// request is left for the holder to act on.
								alParams.Add(sPanelId);
								CDatabaseManager.GetInstance().DeleteRecord(DataType.UnlockPanel, alParams);
								ArrayList alParams1 =new ArrayList();
								alParams1.Add(sPanelId);
								CDatabaseManager.GetInstance().DeleteRecord(DataType.LockPanelInNetworkDown, alParams1);

							}
							//Check if unlock work
							if( CUtility.IsPanelLocked(sPanelId, oLoggedInOperatorData.GUID,Environment.MachineName) == false)
							{
								// The lock is rechecked even after a timeout, because the holder
								// may have released it just after the last pass.
								lReturn = LockTmpFile(sPanelId, oLoggedInOperatorData.GUID);
								return lReturn;
							}
							else//unable to unlock
							{
								CMessageBox.Show(m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,
									CConstants.RESOURCE_DB_STRING_A_CONFIG_MSG_0013),
									m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_STRING_ERROR));
								lReturn = false;
								return lReturn;
							}
							
						}
						else
						{
							//ok unlock failed, then check shd we activate ReleasePanel?
							if(CUtility.IsUnlockFalse(sPanelId) == true)
							{
								//remove lock and unlock table
								ArrayList alParams =new ArrayList();
								// Here the locking operator's record was found and the panel is no
								// longer locked under that operator. If IsUnlockFalse also holds,
								// both tables are cleared for the panel and the lock is taken
								// directly.
								alParams.Add(sPanelId);
								CDatabaseManager.GetInstance().DeleteRecord(DataType.UnlockPanel, alParams);
								ArrayList alParams1 =new ArrayList();
								alParams1.Add(sPanelId);
								CDatabaseManager.GetInstance().DeleteRecord(DataType.LockPanelInNetworkDown, alParams1);
								
								
								lReturn = LockTmpFile(sPanelId, oLoggedInOperatorData.GUID);
								return lReturn;
							}
							else
							{
								CMessageBox.Show(m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE6));
								lReturn = false;
								return lReturn;
							}						

						}
					}
					else
					{
						CMessageBox.Show( m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE5).Trim()
							+CConstants.NEW_LINE+sLockedOperatorName+CConstants.DOT
							+this.m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_STRING_OVERRIDE_LOCK_MESSAGE5_2).Trim()
							,m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_CAPTION_RAMV)
							,MessageBoxButtons.OK,MessageBoxIcon.Information);
						lReturn = false;
					}

				}
				else 
				{
					lReturn =  LockTmpFile(sPanelId, oLoggedInOperatorData.GUID);
				}

			}
			catch(Exception ex)
			{
				throw ex;
			}
			return lReturn;
		}

		

		#endregion

		#region Private Methods

		/// <summary>
		/// Skips the tick while a poll is still running, so a slow poll or an open message box does
		/// not start a second overlapping poll.
		/// </summary>
		private void m_oTimer_Tick(object sender, System.EventArgs e)
		{
			if(m_bPollRunning == false)
				PollForCnlFile();
		}

		/// <summary>
		/// Method to check whether an unlock of the locked panel has been requested
		/// </summary>
		/// <returns></returns>
		private void PollForCnlFile()
		{
			try
			{
				//set the flag to say that it is running
				m_bPollRunning = true;

				// Returning inside try still runs the finally, so the running flag is reset on
				// every exit path.
				if(CUtility.IsPanelLocked(this.m_sPanelGUID, this.m_sOperatorGUID,Environment.MachineName) == false)
				{
					return;
				}

				//Get the unlock request
				CUnlockPanel oUnlockPanel = CUnlockPanel.Create();
				oUnlockPanel.PanelGUID = m_sPanelGUID;
				CUnlockPanel oTmpUnlockPanel = (CUnlockPanel)CDatabaseManager.GetInstance().GetRecord(DataType.UnlockPanel, oUnlockPanel);
				//remove it from unlock panel table
				ArrayList alParams =new ArrayList();
				alParams.Add(this.m_sPanelGUID);
				// The request is deleted as soon as it is read, before any other step. Each
				// request is therefore handled at most once, even if a later step fails.
				CDatabaseManager.GetInstance().DeleteRecord(DataType.UnlockPanel, alParams);

				string sCnlCreatorOperatorGUID = oTmpUnlockPanel.OperatorGUID;
				String sResponse = oTmpUnlockPanel.Response;
				bool lAnswer = false;
				string sAnswer = String.Empty;
				if(sResponse == DialogResult.Yes.ToString())
				{
					sAnswer = m_oResourceManager.GetResourceString(
						CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB
						,CConstants.RESOURCE_DB_STRING_UNLOCK_MESSAGE2);
					lAnswer = true;
				}
				else
				{
					
					sAnswer = m_oResourceManager.GetResourceString(
						CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB
						,CConstants.RESOURCE_DB_STRING_UNLOCK_MESSAGE3);
				}

				COperatorData oTmpOperatorData = null;
				try
				{
					// If the requesting operator is unknown, the poll ends without releasing. The
					// request is already deleted, so the lock stays until another request arrives.
					oTmpOperatorData = (COperatorData)CDatabaseManager.GetInstance().GetRecord(DataType.Operator, sCnlCreatorOperatorGUID.ToString());
				}
				catch(NoRecordException)
				{
					return;
				}
				
				//Release the panel in Viper
				bool isRemoveInProgress = false;
				try
				{
					if(m_oPanelConfiguration == PanelConfiguration.EasySeries)
					{
						// The returned value decides whether the lock row is removed. A false
						// result leaves the lock and the timer running.
						isRemoveInProgress = m_oNetViperLegacy.ReleasePanel((int)ENotifyMode.MODE_LOCK, lAnswer);
					}
					else
					{
						isRemoveInProgress = m_oViperLegacy.ReleasePanel((int)ENotifyMode.MODE_LOCK, lAnswer);
					}
				}
				catch //Viper has been unload 
				{
					// Any exception from the Viper call, including one raised because the matching
					// Viper property was never set, is treated as a release. The lock row is
					// removed and the timer is stopped without a message.
					ReleasePanel();
					return;
				}

				//panel unlock successfully!
				if(isRemoveInProgress == true)
				{
					//Remove lock panel table
					ReleasePanel();

					//show to user panel is unlocked!!
					CMessageBox.Show(INIT_CONSTANTS.NEW_LINE
						+oTmpOperatorData.UserName+INIT_CONSTANTS.SPACE
						+m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB
						,CConstants.RESOURCE_DB_STRING_UNLOCK_MESSAGE)
						+CConstants.NEW_LINE+sAnswer,
						m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB
						,CConstants.RESOURCE_DB_FUNCTION_NAME_UNLOCK_PANEL),
						MessageBoxButtons.OK,
						MessageBoxIcon.Information,
						MessageBoxDefaultButton.Button1,
						MessageBoxOptions.DefaultDesktopOnly
						);

				} //end if(isRemoveInProgress == true)

				return;
			}
			catch(System.Data.SqlClient.SqlException sqlFileException )
			{
				//if it is timeout exception
				if( sqlFileException.Number == 1231)
				{
					// Database errors are reported in a message box and not rethrown, so the timer
					// keeps polling on later ticks.
					CMessageBox.Show(
						m_oResourceManager.GetResourceString(CConstants.RESOURCE_DB_FILE_PATH_SUFFIX_DB,CConstants.RESOURCE_DB_STRING_TIMEOUT_MESSAGE),
						CConstants.RESRC_DB_CAPTION_ERROR,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				else //other error messages
				{
					CMessageBox.Show(sqlFileException.Message,
						CConstants.RESRC_DB_CAPTION_ERROR,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}

				return;
			}
			catch(System.Exception other)
			{
				CMessageBox.Show(other.Message,
					CConstants.RESRC_DB_CAPTION_ERROR,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}
			finally
			{
				//reset flag
				m_bPollRunning = false;
			}

		}
		
		/// <summary>
		/// Method to create a lock panel record and start polling
		/// </summary>
		/// <returns></returns>
		private bool LockTmpFile(string sPanelGuid, string sOperatorGuid)
		{
			try
			{
				//create a new LockPanel record 
				CLockPanel oNewLockPanel = CLockPanel.Create();
				oNewLockPanel.PanelGUID = sPanelGuid;
				oNewLockPanel.OperatorGUID = sOperatorGuid;

				// If rows already exist for this panel and operator, pending unlock requests for
				// the panel are deleted first, so an earlier request cannot release the new lock.
				if(CDatabaseManager.GetInstance().GetRowCount(TableType.Lock,oNewLockPanel) > 0)
				{
					//remove all records with same panelGuid if any one is already using waiting for unlock
					ArrayList alLockedParams = new ArrayList();
					alLockedParams.Add(sPanelGuid);
					CDatabaseManager.GetInstance().DeleteRecord(DataType.UnlockPanel,alLockedParams);
					
				}

				// The row inserted here is the one that ReleasePanel later deletes by panel and
				// operator id.
				CDatabaseManager.GetInstance().InsertRecord(DataType.LockPanel,oNewLockPanel);

				//Start timer to shoot at 10secs intervals
				this.m_oTimer.Interval = 10000;
				// Each tick calls m_oTimer_Tick, which runs PollForCnlFile while the lock is held.
				this.m_oTimer.Enabled = true;
				this.m_oTimer.Start();

				//everything sounds ok.
				return true;

			}
			catch(System.Exception createfileException)
			{
				// Any database failure goes to the caller, and LockPanel passes it on without
				// showing a message.
				throw createfileException;   
			}
		}
		
		#endregion

		/// <summary>
		/// Write-only. It must be set before a poll reaches the release step on a non-EasySeries
		/// panel.
		/// </summary>
		public ViperTLB._IMainInterface ViperLegacyObject
		{
			set{this.m_oViperLegacy = value;}
		}

		public ViperTLB._IMainInterface NetViperLegacyObject
		{
			set{this.m_oNetViperLegacy = value;}
		}

		/// <summary>
		/// Chooses which Viper object PollForCnlFile calls. Only EasySeries selects the net object.
		/// </summary>
		public PanelConfiguration PanelConfigurationObject
		{
			set{this.m_oPanelConfiguration = value;}
		}
		
		/// <summary>
		/// Deletes the lock row using the panel and operator ids stored by the last LockPanel call,
		/// then stops polling. Exceptions are passed on to the caller.
		/// </summary>
		public void ReleasePanel()
		{
			try
			{
				ArrayList alParams =new ArrayList();
				alParams.Add(this.m_sPanelGUID);
				alParams.Add(this.m_sOperatorGUID);
				CDatabaseManager.GetInstance().DeleteRecord(DataType.LockPanel, alParams);

				//Stop timer.
				this.m_oTimer.Enabled = false;
				this.m_oTimer.Stop();
				
			}
			catch(System.Exception releasePvtMtd)
			{
				throw releasePvtMtd; 
			}
		}
		
	}

}
