/*
 * Handles the register button by checking that a subscription is active, validating the product ID
 * field and the VPN selection, testing the cloud proxy, and sending the panel data to the cloud.
 * When the send connects, it saves the panel record and closes the data view. On the
 * retrieved-panel tab, it also rebuilds the RADE counts from the shared static cloud events data
 * and saves them. Cloud REST failures are mapped to a status and passed to HandleError, other
 * exceptions are rethrown, and the cursor is reset in all cases.
 */
using System;
using System.Windows.Forms;
using RAMV.UTIL;
using ExceptionHandler;
using System.Management;
using RalsaRa;
using RPSCloud.Exceptions;
using RPSCloud.JSONObjects;
using RPSCloud;
using RPSCloud.Enums;
using System.Net.Http;
using static System.Collections.Specialized.BitVector32;
using RAMV.ControlLib;
using RAMV.ControlLib.Core;
using CertMakerComponent.Api;
using Bosch.CertMakerComponent.Api;
using RQA.GlobalSettings;
using System.Runtime.InteropServices.ComTypes;
using System.Dynamic;
using RAMV.DataBaseManager;
using static RAMV.UTIL.CMessageBox;
using System.Security.AccessControl;
using System.Globalization;
using CefSharp.DevTools.CacheStorage;
using CefSharp.DevTools.Security;
using RAMV.DataStorage;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        #region Panel Validate Button

        #endregion

        /// <summary>
        /// Because this handler is async void, exceptions rethrown from its catch block are raised
        /// on the UI context instead of being returned to a caller.
        /// </summary>
        private async void btnRegister_Click(object sender, EventArgs e)
        {
            // If the subscription check does not return true, the handler exits without any
            // message.
            if (await CheckIfSubscriptionActivated() == true)
            {
                RPSCloud.CloudRestfulService cloudservice = null;
                // Only null or empty text is rejected, so a product ID made only of spaces passes
                // this check.
                if (string.IsNullOrEmpty(txtPanelProductID.Text))
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_EMPTY_CLOUD_ID"),
                                     m_oResourceManger.GetResourceString("IDS_CLOUD_ID"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Warning);
                    return;
                }

                // Selection index 1 stops registration with a warning before any cloud call is
                // made; every other index continues.
                if (cmbVPN.SelectedIndex == 1)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_FVID_EMPTY"),
                                 m_oResourceManger.GetResourceString("IDS_FVID_ID"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                    return;
                }

                // The wait cursor is set just before the try block, so the finally block restores
                // it on every path from here on.
                Cursor = Cursors.WaitCursor;

                try
                {
                    cloudservice = new RPSCloud.CloudRestfulService();
                    // Initialize is called before the proxy test and the send, which both use this
                    // service instance.
                    cloudservice.Initialize();
                    RPSCloud.CloudRestfulService.CloudConnectionStatus connectionStatus = CloudRestfulService.CloudConnectionStatus.UnknownError;
                    RPSCloud.WebProxyTest.ProxyConnectionStatus proxyConnStatus = RPSCloud.WebProxyTest.ProxyConnectionStatus.UnknownError;
                    //Test Proxy
                    proxyConnStatus = cloudservice.TestCloudProxy();

                    // Panel data is sent only when the proxy test reports Success; any other
                    // result is converted and shown instead.
                    if (proxyConnStatus == RPSCloud.WebProxyTest.ProxyConnectionStatus.Success)
                    {
                        // The shared scheduled-log dictionary is replaced with an empty one before
                        // each send, so entries from an earlier attempt are discarded.
                        RAMV.CPanelRegistration.Constants.oScheduledradelogs = new ConcurrentDictionary<string, RADELogs>();
                        // The view data is cast with 'as', so data that is not a CPanelData
                        // reaches the send as null.
                        connectionStatus = await cloudservice.SendPanelDataAsync(m_oDataView.GetData() as CPanelData);
                        if (connectionStatus == CloudRestfulService.CloudConnectionStatus.ConnectOk)
                        {
                            DataTable dt = CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.PanelTable);
                            //If the panel type is Conettix and updatable status is true, then it indicates the record has been modified and updation in the DB is required.
                            if (m_oPanelData != null && m_oPanelData.Type == (int)PanelConstants.PanelType.Conettix && m_oPanelData.IsUpdatable)
                            {
                                CDatabaseManager.GetInstance().SetRecord(DataType.PanelData, m_oPanelData);
                            }
                            if (m_oDataView.SelectedTab == AddEditPanelTabs.RetrievedPanel)
                            {
                                // On this tab the panel record is saved unconditionally, so an
                                // updatable Conettix panel is written twice.
                                CDatabaseManager.GetInstance().SetRecord(DataType.PanelData, m_oPanelData);
                                CCloudPanelData objUpdatedPanelData = new CCloudPanelData();
                                if (objUpdatedPanelData != null)
                                {
                                    // The static cloud events data is read without a null check,
                                    // so it must already be populated when this tab path runs.
                                    objUpdatedPanelData.PanelData = RAMV.CPanelRegistration.Constants.objCloudPanelEventsData.PanelData;
                                    objUpdatedPanelData.Events = RAMV.CPanelRegistration.Constants.objCloudPanelEventsData.Events;
                                    objUpdatedPanelData.AreasInfo = CToAccountDatabase.GetInstance().GetAreasToDownload(RAMV.CPanelRegistration.Constants.objCloudPanelEventsData);
                                    objUpdatedPanelData.PointDataList = CToAccountDatabase.GetInstance().GetPointsToDownload(RAMV.CPanelRegistration.Constants.objCloudPanelEventsData);
                                    CRadeCalculation objRadeCalculation = new CRadeCalculation();
                                    // The counts are calculated before the account save below,
                                    // which stores the warning and critical totals.
                                    objRadeCalculation.CalculateRADECountsForAccount(objUpdatedPanelData);
                                    //Saving Warning and Critical counts
                                    CDatabaseManager.GetInstance().SetRecord(DataType.AccountData, RAMV.CPanelRegistration.Constants.objCloudPanelEventsData.PanelData.AccountInfo);
                                    //Saving Last SYSINFO counts
                                    objRadeCalculation.SaveSystemInfoData(RAMV.CPanelRegistration.Constants.objCloudPanelEventsData);
                                    objRadeCalculation = null;
                                    objUpdatedPanelData = null;
                                }
                            }

                            // The view closes only on ConnectOk; every failure path leaves it open
                            // so the user can try again.
                            m_oDataView.Close();
                            // These calls force a collection and wait for pending finalizers
                            // before the handler returns.
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                        }
                        else
                        {
                            // For any connection status other than ConnectOk, the status is shown
                            // to the user.
                            DisplayPanelCloudStatus(connectionStatus);
                        }
                    }
                    else
                    {
                        DisplayProxyStatus(ConvertProxystatustoCBSStatus(proxyConnStatus));
                    }
                }
                catch (CBSRestException ex)
                {
                    // This one-second pause runs on the UI thread before the exception's
                    // connection status is mapped and reported.
                    Thread.Sleep(1000);
                    status = ConvertConnectionStatustoCBSStatus(ex.ConnectionStatus);
                    HandleError(status);
                }
                catch (Exception)
                {
                    // A bare throw rethrows the original exception with its stack trace intact.
                    throw;
                }
                finally
                {
                    Cursor = Cursors.Default;
                    cloudservice = null;
                }
            }
        }
    }
}
