/*
 * Upgrades stored panel data (PIF) records in a SQL database and fetches cloud credentials for the
 * configuration dialog. UpdatePIFDetails runs only for versions from 6.0 up to, but not including,
 * 6.11.500. It reads the rows that need an upgrade, writes each row to a temp .dat file and
 * upgrades that file on a worker task. Upgraded data is written back and its backup is cleared.
 * The fields m_iSuccessCount, m_iFailedCount and m_iTotalPifUpgradeRequiredCount carry progress to
 * the summary label, the registry, the database and the install log, and the finally block turns
 * them into m_iPifUpgradeResult. FetchCloudCredentials asks a credential service for the
 * customer's credentials and stores the ids it needs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using CefSharp;
using Newtonsoft.Json.Linq;
using RAMV.ActivityLog;
using RAMV.ConfigurationSettings;
using RAMV.DatabaseManager;
using RAMV.DatFileIntegration;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.rps;
using RAMV.RPSCellular;
using RAMV.RPSConfigurationServices;
using RAMV.RPSLicensing;
using RAMV.RalsaRa;
using RAMV.UTIL;
using RAMV.ViperFontManager;
using RAMVTypeLib;

namespace RAMV
{
	public partial class CConfigurationDialog : System.Windows.Forms.Form
	{
		private async Task UpdatePIFDetails(string connectionString, Version ver)
		{
			// The gate needs Major == 6. For example, 6.10.x and 6.11.499 run, while 6.11.500, any
			// 5.x or 7.x version, and a null version skip the method entirely and leave the
			// counters untouched.
			if (ver != null && ((ver.Major == 6 && ver.Minor < 11) || (ver.Major == 6 && ver.Minor == 11 && ver.Build < 500)))
			{
				// These counters are shared fields, so they are reset here. The finally block
				// below reads them to decide pass or fail and the final failed count.
				m_iFailedCount = 0;
				m_iSuccessCount = 0;
				m_iTotalPifUpgradeRequiredCount = 0;
				int iCompletedPercentage = 0;
				// Set only when the select fails. It forces a Fail result even though 0 successes
				// would then equal a total of 0.
				bool bPifDataReadFailed = false;
				try
				{
					int panelType = 0;
					string filename = string.Empty;
					string sPanelPifDataFile = string.Empty;
					DatFileOperations oPifDataOperations = new DatFileOperations();
					Convert.US1B_V2_To_US1B_V3Class oUpgradetoLatestPif = new Convert.US1B_V2_To_US1B_V3Class();
					string sPIFVersion = string.Empty;
					string sPifId = string.Empty;
					DataSet UpgradeData = new DataSet();
					using (SqlConnection oConnection = new SqlConnection(connectionString))
					{
						try
						{
							SqlCommand oCommand = new SqlCommand(csParamNames.CS_PARAM_PN_SID + System.Convert.ToString(82) + csParamNames.CS_PARAM_REGION + System.Convert.ToString(79) + csParamNames.CS_PARAM_REGION + System.Convert.ToString(80) + csParamNames.CS_PARAM_REGION + System.Convert.ToString(81) + csParamNames.CS_PARAM_REGION + System.Convert.ToString(78) + csParamNames.CS_PARAM_REGION + System.Convert.ToString(77) + csParamNames.CS_SELECT_QUERY, oConnection);
							oCommand.CommandTimeout = DBCommandTimeout;
							oCommand.CommandType = CommandType.Text;
							oConnection.Open();
							SqlDataAdapter sda = new SqlDataAdapter();
							sda.SelectCommand = oCommand;
							// If the fill throws, the catch below logs it and UpgradeData keeps no
							// tables. Tables[0] then throws at the next check, and the outer catch
							// logs that.
							sda.Fill(UpgradeData);
							oConnection.Close();
							sda.Dispose();
						}
						catch (Exception ex)
						{
							bPifDataReadFailed = true;
							CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, strInstallLogHeader, csInstallLogBody.CS_INSTALL_LOG_BODY_FAILED_TO_GET_PIF_UPGRADE_DATA);
						}
					}
					if (UpgradeData != null && UpgradeData.Tables != null && UpgradeData.Tables[0] != null && UpgradeData.Tables[0].Rows != null && UpgradeData.Tables[0].Rows.Count > 0)
					{
						DataTable dtUpgradeData = new DataTable();
						dtUpgradeData = UpgradeData.Tables[0];
						// The total is set before any row is processed. The finally block compares
						// the success count with this total and also subtracts from it.
						m_iTotalPifUpgradeRequiredCount = dtUpgradeData.Rows.Count;
						using (SqlConnection oConnection = new SqlConnection(connectionString))
						{
							try
							{
								// This update is built with the target version text and runs once,
								// before the per-row loop. If it fails, the error is only logged
								// and the loop still runs.
								SqlCommand clear_query_Pif = new SqlCommand(csParamNames.CS_UPDATE_PIF_DATA + ver.ToString() + csParamNames.CS_UPDATE_PIF_DATA_Upgraded_PIF_VERSION + System.Convert.ToString(82) + csParamNames.CS_PARAM_REGION + System.Convert.ToString(79) + csParamNames.CS_PARAM_REGION + System.Convert.ToString(80) + csParamNames.CS_PARAM_REGION + System.Convert.ToString(81) + csParamNames.CS_PARAM_REGION + System.Convert.ToString(78) + csParamNames.CS_PARAM_REGION + System.Convert.ToString(77) + csParamNames.CS_SELECT_QUERY, oConnection);
								oConnection.Open();
								clear_query_Pif.CommandTimeout = DBCommandTimeout;
								clear_query_Pif.ExecuteNonQuery();
								oConnection.Close();
							}
							catch (Exception ex3)
							{
								CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex3, strInstallLogHeader, csInstallLogBody.CS_INSTALL_LOG_BODY_FAILED_TO_UPDATE_PIF_UPGRADE_DATA);
							}
						}
						// The total is persisted first, so the success count stored per row can be
						// read against it.
						UpdateLastOperationDetailsToDB(connectionString, ColumnName.PIF_Upgrade_Total_Count, m_iTotalPifUpgradeRequiredCount.ToString());
						if (m_upgradeMode == UpgradeMode.UpgradeProductInstallation)
						{
							CreateOrUpdateRegistery(csCommonInstallerRegistryKey.CS_UPGRADE_PROCESS_INITIAL_INSTALLED, csCommonInstallerRegistryKey.CS_TRUE);
						}
						for (int PifEntryCount = 0; PifEntryCount < dtUpgradeData.Rows.Count; PifEntryCount++)
						{
							// The integer division happens before Math.Round, so the value is
							// truncated. With 3 rows this gives 33, 66 and then 100, and the last
							// row always gives 100.
							iCompletedPercentage = (int)Math.Round((double)((PifEntryCount + 1) * 100 / dtUpgradeData.Rows.Count));
							if (m_upgradeMode == UpgradeMode.UpgradeProductInstallation)
							{
								CreateOrUpdateRegistery(csCommonInstallerRegistryKey.CS_UPGRADE_PROCESS_PIF_SUCCESS_PERCENTAGE, iCompletedPercentage.ToString());
							}
							panelType = System.Convert.ToInt32(dtUpgradeData.Rows[PifEntryCount][csQueryColumns.CS_QUERY_COLUMN_PANEL_TYPE]);
							filename = System.Convert.ToString(dtUpgradeData.Rows[PifEntryCount][csQueryColumns.CS_QUERY_COLUMN_PIF_DATA_FILE]);
							sPifId = System.Convert.ToString(dtUpgradeData.Rows[PifEntryCount][csQueryColumns.CS_QUERY_COLUMN_PIF_ID]);
							oPifDataOperations = new DatFileOperations();
							// sPIFVersion holds a unique temp file name (a GUID plus the temp
							// extension), not a version. It is passed to the write-back and delete
							// calls below, so all three calls use the same file.
							sPIFVersion = Guid.NewGuid().ToString() + csExtensionNames.CS_TEMP_DAT_FILE_EXTENSION;
							try
							{
								// CreateTempDat returns the path of the temp file that the upgrade
								// task reads and rewrites.
								sPanelPifDataFile = oPifDataOperations.CreateTempDat(filename, sPIFVersion, connectionString);
								oUpgradetoLatestPif = new Convert.US1B_V2_To_US1B_V3Class();
								if (ver.Major == 6 && ver.Minor <= 5)
								{
									await Task.Run(delegate
									{
									});
								}
								Task<bool> upgradePanelPif = Task.Run<bool>(() => oUpgradetoLatestPif.UpgradePanelPif(sPanelPifDataFile, panelType, ver));
								await upgradePanelPif;
								if (upgradePanelPif.Exception != null)
								{
									CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(upgradePanelPif.Exception, strInstallLogHeader, csInstallLogBody.CS_INSTALL_LOG_BODY_FAILED_TO_GET_PIF_UPGRADE_DATA);
								}
								if (upgradePanelPif.IsCompleted)
								{
									if (upgradePanelPif.Result)
									{
										// The count is raised after the database write. If
										// UpdateDATFileInDatabase throws, this row is not
										// counted as a success.
										oPifDataOperations.UpdateDATFileInDatabase(filename, sPIFVersion, connectionString);
										m_iSuccessCount++;
										using (SqlConnection pif_id = new SqlConnection(connectionString))
										{
											try
											{
												// Single quotes in the file name are doubled before
												// it is formatted into the SQL text, so a'b.dat
												// becomes a''b.dat. A failure here is only logged
												// and does not undo the success already counted.
												SqlCommand clear_query_pif = new SqlCommand(string.Format(csQueryName.CS_CLEAR_PIF_BACKUP_DATA, filename?.Replace("'", "''")), pif_id);
												clear_query_pif.CommandTimeout = DBCommandTimeout;
												pif_id.Open();
												clear_query_pif.ExecuteNonQuery();
												pif_id.Close();
											}
											catch (Exception ex)
											{
												CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, strInstallLogHeader, csInstallLogBody.CS_INSTALL_LOG_BODY_FAILED_TO_CLEAR_PIF_BACKUP_DATA);
											}
										}
										// The success count is written after every successful row,
										// so the database reflects progress even if a later row
										// stops the loop.
										UpdateLastOperationDetailsToDB(connectionString, ColumnName.PIF_Upgrade_Success_Count, m_iSuccessCount.ToString());
									}
									else
									{
										// A false result from the upgrade is a soft failure. It is
										// logged with the PIF id, and the running failed count is
										// raised and mirrored to the registry during product
										// upgrades.
										CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(csInstallLogBody.CS_INSTALL_LOG_BODY_FAILED_TO_UPDATE_PIF, sPifUpgrade_ProgressText, sPifId));
										m_iFailedCount++;
										if (m_upgradeMode == UpgradeMode.UpgradeProductInstallation)
										{
											CreateOrUpdateRegistery(csCommonInstallerRegistryKey.CS_UPGRADE_PROCESS_PIF_FAILED_COUNT, m_iFailedCount.ToString());
										}
									}
								}
								// The progress line shows the percentage for this row and the
								// running failed count.
								UpdateSummaryLabelText(m_iOperation, UpgradeStage.UpdatePif, string.Format(csInstallationProgress.CS_POST_EXECUTION_DB_MSG_PROGRESS, sPifUpgrade_ProgressText, iCompletedPercentage, m_iFailedCount));
								oPifDataOperations.DeleteTempDatFile(sPIFVersion);
								upgradePanelPif = null;
							}
							catch (Exception ex2)
							{
								// Errors for one row are logged and the loop moves on to the next
								// row.
								CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex2, strInstallLogHeader, csInstallLogBody.CS_INSTALL_LOG_BODY_FAILED_TO_UPGRADE_PIF_VERSION);
							}
						}
						dtUpgradeData = null;
					}
					else
					{
						try
						{
							using (SqlConnection oConnection2 = new SqlConnection(connectionString))
							{
								oConnection2.Open();
								SqlCommand updatePIF = new SqlCommand(csQueryName.CS_UPDATE_PIF_STATUS, oConnection2);
								updatePIF.CommandTimeout = DBCommandTimeout;
								updatePIF.ExecuteNonQuery();
								updatePIF.Dispose();
								oConnection2.Close();
							}
						}
						catch (UnauthorizedAccessException ex4)
						{
							throw new Exception(csException.cs_Creditial_Inavlid_DB_Exception, ex4);
						}
						catch (SqlException ex5)
						{
							throw new Exception(csException.cs_DB_Access_Inavlid_SQL_Exception, ex5);
						}
						catch (InvalidOperationException ex6)
						{
							throw ex6;
						}
						catch (Exception ex7)
						{
							throw ex7;
						}
					}
					filename = null;
					oPifDataOperations = null;
					sPIFVersion = null;
					sPifId = null;
				}
				catch (Exception ex8)
				{
					CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex8, strInstallLogHeader, csInstallLogBody.CS_INSTALL_LOG_BODY_FAILED_TO_GET_PIF_UPGRADE_DATA);
				}
				finally
				{
					// This is a Pass when every counted row succeeded and the select did not fail.
					// An empty result with a successful read also passes, because 0 equals 0.
					if (m_iSuccessCount == m_iTotalPifUpgradeRequiredCount && !bPifDataReadFailed)
					{
						UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Pass, csSummaryLabelStatus.CS_SUMMARY_LABEL_SUCCESS);
					}
					else
					{
						UpdateSummaryLabelTextAndImage(m_iOperation, UpgradeStage.UpdatePif, UpgradeProgressImage.Fail, csSummaryLabelStatus.CS_SUMMARY_LABEL_SUCCESS);
					}
					// The final failed count is recomputed from the total, so it includes rows
					// whose upgrade threw and was not counted. For example, a total of 5 with 3
					// successes gives 2, even if only one row returned false.
					m_iFailedCount = m_iTotalPifUpgradeRequiredCount - m_iSuccessCount;
					UpdateSummaryLabelText(m_iOperation, CConfigurationDialog.UpgradeStage.UpdatePif, string.Format(csInstallationProgress.CS_INSTALLATION_PROGRESS_FAILED_PIF, sPifUpgrade_ProgressText, m_iFailedCount.ToString()));
					CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(csInstallLogBody.CS_INSTALL_LOG_BODY_PIF_SUCCESS_COUNT, sPifUpgrade_ProgressText, System.Convert.ToString(m_iSuccessCount)));
					CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(string.Format(csInstallLogBody.CS_INSTALL_LOG_BODY_PIF_FAILED_COUNT, sPifUpgrade_ProgressText, System.Convert.ToString(m_iFailedCount)));
					// m_iPifUpgradeResult is 0 only when no row failed and the read succeeded, and
					// 1 otherwise.
					if (m_iFailedCount == 0 && !bPifDataReadFailed)
					{
						m_iPifUpgradeResult = 0;
					}
					else
					{
						m_iPifUpgradeResult = 1;
					}
				}
			}
		}

		/// <summary>
		/// Although marked async, this method contains no await, so it runs to completion on the
		/// caller's thread. It returns true only when the service answers, the response is
		/// non-empty, the status matches the success value, and a company id, client id and client
		/// secret are all present. Every other path shows a message box and returns false.
		/// </summary>
		private async Task<bool> FetchCloudCredentials()
		{
			try
			{
				global::RalsaRa.CredentialServiceHandler oCredentialService = new global::RalsaRa.CredentialServiceHandler();
				if (oCredentialService.PingCredentialSVC())
				{
					logInfo.WriteLog(csLogInfo.CS_LOG_MODULE_CONFIGURATION_DIALOG, csLogInfo.CS_LOG_METHOD_FETCH_CLOUD_CREDENTIALS, csLogInfo.CS_LOG_CREDENTIAL_SERVICE_AVAILABLE);
					// The lookup key is the text of the customer id box, sent as entered.
					string sCredentials = oCredentialService.GetCredentials(txt_customer_id.Text.ToString());
					if (sCredentials != string.Empty)
					{
						JObject oCredentials = JObject.Parse(sCredentials);
						try
						{
							// The status is lowercased before it is compared. A missing status key
							// yields null, and ToLower then throws. That exception is rethrown to
							// the outer catch, which shows the generic credential error.
							if (((string)oCredentials[csCredentialKeys.CS_KEY_STATUS]).ToLower() == csCredentialKeys.CS_VALUE_SUCCESS)
							{
								try
								{
									// Each step of the nested data, credentials and company-id
									// lookup must exist. A missing level throws and ends in the
									// outer catch rather than the empty check below.
									m_SapCompanyID = (string)oCredentials[csCredentialKeys.CS_KEY_DATA][csCredentialKeys.CS_KEY_CREDENTIALS][csCredentialKeys.CS_KEY_SAP_COMPANY_ID];
								}
								catch (Exception ex2)
								{
									throw ex2;
								}
								if (string.IsNullOrEmpty(m_SapCompanyID))
								{
									logInfo.WriteLog(csLogInfo.CS_LOG_MODULE_CONFIGURATION_DIALOG, csLogInfo.CS_LOG_METHOD_FETCH_CLOUD_CREDENTIALS, csLogInfo.CS_LOG_SAP_COMPANY_ID_MISSING);
									CMessageBox.Show(m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_CREDENTIALS_ERROR, csResourceKeys.CS_RES_CREDENTIALS_ERROR_DEFAULT) + Environment.NewLine + m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_CONTACT_SUPPORT, csResourceKeys.CS_RES_CONTACT_SUPPORT_DEFAULT), m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_ERROR_CAPTION, csResourceKeys.CS_RES_ERROR_CAPTION_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Hand);
									return false;
								}
								try
								{
									string sClientId = (string)oCredentials[csCredentialKeys.CS_KEY_DATA][csCredentialKeys.CS_KEY_CREDENTIALS][csCredentialKeys.CS_KEY_CLIENT_ID];
									string sClientSecret = (string)oCredentials[csCredentialKeys.CS_KEY_DATA][csCredentialKeys.CS_KEY_CREDENTIALS][csCredentialKeys.CS_KEY_CLIENT_SECRET];
									// Both values must be non-empty before either is stored, so a
									// partial pair never overwrites the stored values.
									if (!string.IsNullOrEmpty(sClientId) && !string.IsNullOrEmpty(sClientSecret))
									{
										// These are static fields of the handler class, not of the
										// local instance, so the values remain after this method
										// returns.
										global::RalsaRa.CredentialServiceHandler.dynamic_client_id = sClientId;
										global::RalsaRa.CredentialServiceHandler.dynamic_client_secret = sClientSecret;
									}
									else
									{
										logInfo.WriteLog(csLogInfo.CS_LOG_MODULE_CONFIGURATION_DIALOG, csLogInfo.CS_LOG_METHOD_FETCH_CLOUD_CREDENTIALS, csLogInfo.CS_LOG_CLIENT_CREDENTIALS_MISSING);
										CMessageBox.Show(m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_CREDENTIALS_ERROR, csResourceKeys.CS_RES_CREDENTIALS_ERROR_DEFAULT) + Environment.NewLine + m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_CONTACT_SUPPORT, csResourceKeys.CS_RES_CONTACT_SUPPORT_DEFAULT), m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_ERROR_CAPTION, csResourceKeys.CS_RES_ERROR_CAPTION_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										return false;
									}
								}
								catch (Exception ex3)
								{
									throw ex3;
								}
							}
							else
							{
								global::RalsaRa.CLogFileManager.GetInstance().WriteLog(csLogInfo.CS_LOG_MODULE_CONFIGURATION_DIALOG, csLogInfo.CS_LOG_METHOD_FETCH_CLOUD_CREDENTIALS, csLogInfo.CS_LOG_CREDENTIALS_STATUS_FAILED);
								CMessageBox.Show(m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_CREDENTIALS_ERROR, csResourceKeys.CS_RES_CREDENTIALS_ERROR_DEFAULT) + Environment.NewLine + m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_CONTACT_SUPPORT, csResourceKeys.CS_RES_CONTACT_SUPPORT_DEFAULT), m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_ERROR_CAPTION, csResourceKeys.CS_RES_ERROR_CAPTION_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return false;
							}
						}
						catch (Exception ex4)
						{
							throw ex4;
						}
					}
					else
					{
						global::RalsaRa.CLogFileManager.GetInstance().WriteLog(csLogInfo.CS_LOG_MODULE_CONFIGURATION_DIALOG, csLogInfo.CS_LOG_METHOD_FETCH_CLOUD_CREDENTIALS, csLogInfo.CS_LOG_CREDENTIALS_EMPTY);
						CMessageBox.Show(m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_CREDENTIALS_ERROR, csResourceKeys.CS_RES_CREDENTIALS_ERROR_DEFAULT) + Environment.NewLine + m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_CONTACT_SUPPORT, csResourceKeys.CS_RES_CONTACT_SUPPORT_DEFAULT), m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_ERROR_CAPTION, csResourceKeys.CS_RES_ERROR_CAPTION_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}
				}
				else
				{
					global::RalsaRa.CLogFileManager.GetInstance().WriteLog(csLogInfo.CS_LOG_MODULE_CONFIGURATION_DIALOG, csLogInfo.CS_LOG_METHOD_FETCH_CLOUD_CREDENTIALS, csLogInfo.CS_LOG_CREDENTIAL_SERVICE_UNAVAILABLE);
					// When the service does not answer, a different message and caption are shown,
					// without the error icon used on the other failure paths.
					CMessageBox.Show(m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_SERVICE_UNAVAILABLE, csResourceKeys.CS_RES_SERVICE_UNAVAILABLE_DEFAULT), csMessageCaptions.CS_CAPTION_SERVICE_UNAVAILABLE);
					return false;
				}
			}
			catch (Exception ex)
			{
				// Any exception from parsing or lookup is logged and shown as the generic
				// credential error, with the original exception as its inner exception, and the
				// method reports false.
				logInfo.WriteExceptionLog(ex, csLogInfo.CS_LOG_MODULE_CONFIGURATION_DIALOG, csLogInfo.CS_LOG_METHOD_FETCH_CLOUD_CREDENTIALS);
				DataBaseManager.CErrorLog.GetInstance().ShowMessage(new Exception(m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_CREDENTIALS_ERROR, csResourceKeys.CS_RES_CREDENTIALS_ERROR_DEFAULT) + Environment.NewLine + m_oResourceManger.GetResourceString(csResourceKeys.CS_RES_CONTACT_SUPPORT, csResourceKeys.CS_RES_CONTACT_SUPPORT_DEFAULT), ex));
				return false;
			}
			// This is reached only when the client id and secret have been stored.
			return true;
		}
	}
}
