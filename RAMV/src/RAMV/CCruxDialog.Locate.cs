/*
 * Runs the list form's Locate search and moves the grid selection by row index or key value.
 * Locate loops over a locate dialog: for the cellular communicator table and certain fields it
 * runs dedicated searches (database lookups through FindAccountOrPhone and FindCellularMEID,
 * splitting of a packed parameter column, status groups, a task-name lookup), and for every other
 * case it hands the search to the current list's own Locate. Non-empty results go to a read-only
 * search-items dialog whose Open, Report and View choices act on the selected key. The searches
 * share oCurrentList, the DataView bound to dgList and m_oResourceManger, and each full-data
 * search sets GetAllData before it reads TableData.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Text.RegularExpressions;
using System.Data.SqlTypes;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.UTIL;
using RAMV.RAMVTypeLib;
using RAMV.DataStorage;
using RAMV.RAMVControls;
using RAMV.GlobalSettings;
using NET_ViperLegacy;
using Ixdalin.RpsSystemData.Interfaces;
using Ixdalin.AccountAssistant.Model;
using Ixdalin.AccountAssistant;
using Ixdalin.CertMakerComponent.Api;

namespace RAMV
{
	public partial class CCruxDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Repeats until the search-items dialog returns Open, or until the locate dialog closes
		/// without OK and without asking to be shown again. The busy status set inside the loop is
		/// cleared once, after the loop ends.
		/// </summary>
		private void Locate()
		{
			AdvanceLocate oAdvanceLocate = new AdvanceLocate();

			// A single dialog instance serves every pass, so its flags (advance clicked, advanced
			// search, show locate) carry over from one pass to the next.
			CLocateDialog oLocateDialog = new 	CLocateDialog();
			CSearchItemsDialog oSearchItemsDialog;
			DialogResult iReturn = DialogResult.Cancel;
			SearchItemsDialogResult eDialogResult = SearchItemsDialogResult.Cancel;

			// Localizing Match Conditions
			string[] sArrMatchCondition	= oCurrentList.LocateMatchConditions;
			// Each match-condition key is replaced in the same array slot by its localized text,
			// so the dialog shows display text in the same order as the keys.
			int iCount = 0;
			foreach( string temp in sArrMatchCondition )
			{
				sArrMatchCondition[iCount] = m_oResourceManger.GetResourceString( temp, Constants.BIND_CONTROL_TEXT );
				iCount++;
			}

			// GridData and Locate_GridData get the DataTable behind the grid's view, not the view
			// itself, so rows that the view's filter hides are still in it.
			oLocateDialog.MatchConditions							= sArrMatchCondition;
			oLocateDialog.GridData									=((DataView)(dgList.DataSource)).Table;
			oLocateDialog.TableName 								= oCurrentList.TableName;
			oLocateDialog.FieldLists 								= oCurrentList.LocateFields;
			oLocateDialog.LocateActualFields						= oCurrentList.m_oListDetails;
			// A SearchCriteria of 0 makes the searches below work on the grid's table; any other
			// value makes them read the list's full data.
			oLocateDialog.SearchCriteria							= 0;
			oLocateDialog.Locate_GridData							= ((DataView)(dgList.DataSource)).Table;

			do
			{
				// The Advance button is re-evaluated on every pass and is shown only while the
				// grid holds the cellular communicator table.
				oLocateDialog.cmdAdvance.Visible						= false;
				if(((DataView)(dgList.DataSource)).Table.TableName == Constants.CELLULAR_COMMUNICATOR)
				{
					oLocateDialog.cmdAdvance.Visible						= true;
				}
				// Cleared before each pass; the dialog may set it to ask for another pass even
				// when it closes without OK (see the exit test at the end of the loop).
				oLocateDialog.m_bShowLocate								= false;

				// After an advanced search that clicked Advance again, the dialog is not shown:
				// the flag is cleared and the pass counts as Cancel, so control drops into the
				// advanced-search branch if m_bAdvancedSearch is still set.
				if(!oLocateDialog.m_bLocateOfAdvceCliked)
				{
					iReturn													= oLocateDialog.DisplayDialog();
				}
				else
				{
					oLocateDialog.m_bLocateOfAdvceCliked					= false;
					iReturn													= DialogResult.Cancel;
				}

				if( iReturn	== DialogResult.OK )
				{
					// The busy status stays on across all later passes and is reset only by
					// SetNormalStatus after the loop.
					SetBusyStatus();
					// Setting the AdvancedLocate property of the currentlist
					oCurrentList.AdvancedLocate = false;
					DataTable oLocateResult;

					// Fields in this list get dedicated searches when the cellular table is shown.
					// COL_MODULE qualifies only with a nonzero SearchCriteria and, matching none
					// of the branches below, ends in the phone-number search of the final else.
					if( ((DataView)(dgList.DataSource)).Table.TableName == Constants.CELLULAR_COMMUNICATOR
						&& ( oLocateDialog.FieldName == Constants.COL_ACCOUNT 
						|| ( oLocateDialog.FieldName == Constants.COL_MODULE && oLocateDialog.SearchCriteria != 0 )
						|| oLocateDialog.FieldName == Constants.COL_MODULE_ID
						|| oLocateDialog.FieldName == Constants.COL_ANNUNCIATOR_MEID
						|| oLocateDialog.FieldName == Constants.COL_ENDUSERWEB_MEID
						|| oLocateDialog.FieldName == Constants.COL_NEW_MEID
						|| oLocateDialog.FieldName == Constants.COL_REQUEST_USER
						|| oLocateDialog.FieldName == Constants.COL_CONNECTION_TYPE
						|| oLocateDialog.FieldName == Constants.COL_MACHINE_NAME
						|| oLocateDialog.FieldName == Constants.COL_MACHINE_IP
						|| oLocateDialog.FieldName == Constants.COL_MODULE_IP
						|| oLocateDialog.FieldName == Constants.COL_MODULE_PORT
						|| oLocateDialog.FieldName == Constants.COL_MACHINE_STATUS
						|| oLocateDialog.FieldName == Constants.COL_TASK_NAME
						|| oLocateDialog.FieldName == Constants.COL_ADVANCEDDCS_MEID ) )
					{
						// CreateDataTable gives an empty table with the list's columns; the
						// helpers below fill it, and if a branch adds nothing it stays empty and
						// the no-device message follows.
						oLocateResult								= oCurrentList.CreateDataTable();

						// A null table tells the helpers to take every database hit; a non-null
						// one limits the hits to accounts found in the grid's table.
						DataTable oViewedDataTable					= null;
						if(oLocateDialog.SearchCriteria == 0)
						{
							oViewedDataTable						= ((DataView)(dgList.DataSource)).Table;
						}

						if ( oLocateDialog.FieldName == Constants.COL_ACCOUNT )
						{
							// Each "*" typed by the user becomes "%", the LIKE wildcard the
							// helpers wrap further. Only the phone-number path puts the prefixed
							// field name in front of the pattern.
							FindAccountOrPhone(TableType.PnlActs, oLocateResult, oViewedDataTable, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace("*", "%"),Constants.ContextPrefix+oLocateDialog.FieldName);
						}
						else if ( oLocateDialog.FieldName == Constants.COL_MODULE_ID)
						{
							FindAccountOrPhone(TableType.Locate, oLocateResult, oViewedDataTable, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace("*", "%"),Constants.ContextPrefix+oLocateDialog.FieldName);
						}
						else if ( oLocateDialog.FieldName == Constants.COL_ANNUNCIATOR_MEID)
						{
							// These MEID-style fields pass the grid's table even when
							// SearchCriteria is nonzero, so their hits are always limited to rows
							// of that table. Each field selects its own table type: cellular MEID,
							// cell number, IP address and port.
							FindCellularMEID(TableType.CellularMEID, oLocateResult, ((DataView)(dgList.DataSource)).Table , oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace("*", "%"),Constants.ContextPrefix+oLocateDialog.FieldName);
						}
						else if ( oLocateDialog.FieldName == Constants.COL_ENDUSERWEB_MEID)
						{
							FindCellularMEID(TableType.CellularCellNumber, oLocateResult, ((DataView)(dgList.DataSource)).Table , oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace("*", "%"),Constants.ContextPrefix+oLocateDialog.FieldName);
						}
						else if ( oLocateDialog.FieldName == Constants.COL_NEW_MEID)
						{
							FindCellularMEID(TableType.CellularIPAddress, oLocateResult, ((DataView)(dgList.DataSource)).Table , oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace("*", "%"),Constants.ContextPrefix+oLocateDialog.FieldName);
						}
						else if ( oLocateDialog.FieldName == Constants.COL_ADVANCEDDCS_MEID)
						{
							FindCellularMEID(TableType.CellularPort, oLocateResult, ((DataView)(dgList.DataSource)).Table , oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace("*", "%"),Constants.ContextPrefix+oLocateDialog.FieldName);
						}
						else if ( oLocateDialog.FieldName == Constants.COL_REQUEST_USER)
						{
							// GetAllData is set before TableData is read so the list returns its
							// full data. The user-name search wraps the pattern in single quotes,
							// e.g. "ab*" becomes "'ab%'".
							oCurrentList.GetAllData							= true;
							DataTable oFlatTable = oCurrentList.TableData;
							oLocateResult									= oCurrentList.Locate( oFlatTable, Constants.COL_USER_NAME, oLocateDialog.MatchConditionNumber, "'" + oLocateDialog.LocateString.Replace("*", "%") + "'");
						}
						else if ( oLocateDialog.FieldName == Constants.COL_CONNECTION_TYPE)
						{
							oCurrentList.GetAllData							= true;
							DataTable oFlatTable = oCurrentList.TableData;
							// Only the text before DISPLAY_SEPARATOR is searched, trimmed; e.g.
							// "Text", the separator, then "more" searches for "Text". Text without
							// the separator is used as typed, and empty text searches for "1".
							if(oLocateDialog.LocateString != Constants.NULL_STRING && oLocateDialog.LocateString.Contains(Constants.DISPLAY_SEPARATOR))
							{
								oLocateResult								= oCurrentList.Locate(oFlatTable, oLocateDialog.FieldName, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Substring(0, oLocateDialog.LocateString.IndexOf(Constants.DISPLAY_SEPARATOR)).Trim());
							}
							else if(oLocateDialog.LocateString != Constants.NULL_STRING)
							{
								oLocateResult								= oCurrentList.Locate(oFlatTable, oLocateDialog.FieldName, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString);
							}
							else
							{
								oLocateResult								= oCurrentList.Locate(oFlatTable, oLocateDialog.FieldName, oLocateDialog.MatchConditionNumber, "1");
							}
						}
						else if ( oLocateDialog.FieldName == Constants.COL_MACHINE_NAME
							|| oLocateDialog.FieldName == Constants.COL_MACHINE_IP
							|| oLocateDialog.FieldName == Constants.COL_MODULE_IP
							|| oLocateDialog.FieldName == Constants.COL_MODULE_PORT
							)
						{
							oCurrentList.GetAllData							= true;
							DataTable oFlatTable = oCurrentList.TableData;
							// The four fields below share one stored parameter column. Each branch
							// first narrows rows with the list's Locate on that column, then
							// splits each row's text and compares one part: part 0 for machine
							// name, 1 for machine IP, 2 for module IP, 3 for module port.
							if(oLocateDialog.FieldName == Constants.COL_MACHINE_NAME)
							{
								DataTable oLocateResult1					= new DataTable();
								// With condition 1 the pre-filter runs with condition 0 instead,
								// and the exact comparison is made afterwards on the split part.
								if(oLocateDialog.MatchConditionNumber == 1 )
								{
									oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_PARAMETER_NAMES, 0, oLocateDialog.LocateString.Replace("*", "%"));

								}
								else
								{
									oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_PARAMETER_NAMES, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace("*", "%"));
								}

								if(oLocateResult1 != null && oLocateResult1.Rows.Count != 0)
								{
									foreach(DataRow tempParam in oLocateResult1.Rows)
									{
										// Splits on '½' or newline into at most four parts, so any
										// extra separators stay in the last part: "a½b½c½d½e"
										// gives "a", "b", "c" and "d½e". Split always returns at
										// least one element, so part 0 always exists.
										string[] temparam			= tempParam[Constants.COL_PARAMETER_NAMES].ToString().Trim().Split( new char[]{'½','\n'},4);
										// Condition 1 needs the trimmed part to equal the typed
										// text. Other conditions need an empty part when the text
										// is empty, and otherwise any part containing the text.
										// The typed text is compared raw, with no "*" replacement.
										if(oLocateDialog.MatchConditionNumber == 1)
										{
											if(oLocateDialog.LocateString == temparam[0].Trim())
											{
												// ImportRow copies the row into the result table,
												// which must share the parameter column and the
												// other columns to be useful.
												oLocateResult.ImportRow(tempParam);
											}
										}
										else
										{
											if(oLocateDialog.LocateString == Constants.NULL_STRING)
											{
												if(oLocateDialog.LocateString == temparam[0].Trim())
												{
													oLocateResult.ImportRow(tempParam);
												}
											}
											else
											{
												if(temparam[0].Trim().Contains(oLocateDialog.LocateString))
												{
													oLocateResult.ImportRow(tempParam);
												}
											}
										}
									}
								}
							}
							else if(oLocateDialog.FieldName == Constants.COL_MACHINE_IP)
							{
								DataTable oLocateResult1					= new DataTable();
								if(oLocateDialog.MatchConditionNumber == 1 )
								{
									// Both branches pre-filter with condition 0; the chosen match
									// condition is applied only in the comparison loop below.
									oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_PARAMETER_NAMES, 0, oLocateDialog.LocateString.Replace("*", "%"));

								}
								else
								{
									oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_PARAMETER_NAMES, 0, oLocateDialog.LocateString.Replace("*", "%"));
								}

								if(oLocateResult1 != null && oLocateResult1.Rows.Count != 0)
								{
									foreach(DataRow tempParam in oLocateResult1.Rows)
									{
										string[] temparam			= tempParam[Constants.COL_PARAMETER_NAMES].ToString().Trim().Split( new char[]{'½','\n'},4);
										// Rows whose text splits into fewer than two parts have no
										// machine IP part and are skipped.
										if(temparam.Length < 2)
										{
											continue;
										}
										if(oLocateDialog.MatchConditionNumber == 1)
										{
											if(oLocateDialog.LocateString == temparam[1].Trim())
											{
												oLocateResult.ImportRow(tempParam);
											}
										}
										else
										{
											if(oLocateDialog.LocateString == Constants.NULL_STRING)
											{
												if(oLocateDialog.LocateString == temparam[1].Trim())
												{
													oLocateResult.ImportRow(tempParam);
												}
											}
											else
											{
												if(temparam[1].Trim().Contains(oLocateDialog.LocateString))
												{
													oLocateResult.ImportRow(tempParam);
												}
											}
										}
									}
								}
							}
							else if(oLocateDialog.FieldName == Constants.COL_MODULE_IP)
							{
								DataTable oLocateResult1					= new DataTable();
								if(oLocateDialog.MatchConditionNumber == 1 )
								{
									oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_PARAMETER_NAMES, 0, oLocateDialog.LocateString.Replace("*", "%"));

								}
								else
								{
									oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_PARAMETER_NAMES, 0, oLocateDialog.LocateString.Replace("*", "%"));
								}

								if(oLocateResult1 != null && oLocateResult1.Rows.Count != 0)
								{
									foreach(DataRow tempParam in oLocateResult1.Rows)
									{
										string[] temparam			= tempParam[Constants.COL_PARAMETER_NAMES].ToString().Trim().Split( new char[]{'½','\n'},4);
										// Rows with fewer than three parts have no module IP part
										// and are skipped.
										if(temparam.Length < 3)
										{
											continue;
										}
										if(oLocateDialog.MatchConditionNumber == 1)
										{
											if(oLocateDialog.LocateString == temparam[2].Trim())
											{
												oLocateResult.ImportRow(tempParam);
											}
										}
										else
										{
											if(oLocateDialog.LocateString == Constants.NULL_STRING)
											{
												if(oLocateDialog.LocateString == temparam[2].Trim())
												{
													oLocateResult.ImportRow(tempParam);
												}
											}
											else
											{
												if(temparam[2].Trim().Contains(oLocateDialog.LocateString))
												{
													oLocateResult.ImportRow(tempParam);
												}
											}
										}
									}
								}
							}
							else
							{
								DataTable oLocateResult1					= new DataTable();
								if(oLocateDialog.MatchConditionNumber == 1 )
								{
									oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_PARAMETER_NAMES, 0, oLocateDialog.LocateString.Replace("*", "%"));

								}
								else
								{
									oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_PARAMETER_NAMES, 0, oLocateDialog.LocateString.Replace("*", "%"));
								}

								if(oLocateResult1 != null && oLocateResult1.Rows.Count != 0)
								{
									foreach(DataRow tempParam in oLocateResult1.Rows)
									{
										string[] temparam			= tempParam[Constants.COL_PARAMETER_NAMES].ToString().Trim().Split( new char[]{'½','\n'},4);
										// Only rows that split into all four parts carry a module
										// port and are kept for the comparison.
										if(temparam.Length < 4)
										{
											continue;
										}
										if(oLocateDialog.MatchConditionNumber == 1)
										{
											if(oLocateDialog.LocateString == temparam[3].Trim())
											{
												oLocateResult.ImportRow(tempParam);
											}
										}
										else
										{
											if(oLocateDialog.LocateString == Constants.NULL_STRING)
											{
												if(oLocateDialog.LocateString == temparam[3].Trim())
												{
													oLocateResult.ImportRow(tempParam);
												}
											}
											else
											{
												if(temparam[3].Trim().Contains(oLocateDialog.LocateString))
												{
													oLocateResult.ImportRow(tempParam);
												}
											}
										}
									}
								}
							}
						}
						else if ( oLocateDialog.FieldName == Constants.COL_MACHINE_STATUS)
						{
							// Each displayed status stands for a group of two or three stored
							// action-result values. Each value is located separately, the tables
							// are merged, and ToTable(true) keeps only distinct rows. If the typed
							// text matches none of the four statuses, the result stays the empty
							// table from CreateDataTable.
							oCurrentList.GetAllData							= true;
							DataTable oFlatTable = oCurrentList.TableData;
							DataTable oLocateResult1					= new DataTable();

							string sCondition= Constants.NULL_STRING;
							if(oLocateDialog.LocateString == Constants.TXT_MACHINE_STATUS_SUCCESS)
							{
								sCondition = Constants.COL_MACHINE_STATUS_SUCCESS;
								oLocateResult							= oCurrentList.Locate(oFlatTable, Constants.COL_ACTION_RESULT, oLocateDialog.MatchConditionNumber, sCondition);

								sCondition = Constants.COL_MACHINE_STATUS_WARNING;
								oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_ACTION_RESULT, oLocateDialog.MatchConditionNumber, sCondition);

								oLocateResult.Merge(oLocateResult1);
								// Merge can repeat rows that appear in both partial results;
								// taking the default view's distinct rows drops those repeats.
								oLocateResult							= oLocateResult.DefaultView.ToTable(true);
							}
							else if(oLocateDialog.LocateString == Constants.TXT_MACHINE_STATUS_FAILURE)
							{
								sCondition = Constants.COL_MACHINE_STATUS_FAILURE;
								oLocateResult							= oCurrentList.Locate(oFlatTable, Constants.COL_ACTION_RESULT, oLocateDialog.MatchConditionNumber, sCondition);

								sCondition = Constants.COL_MACHINE_STATUS_NOT_SUPPORTED;
								oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_ACTION_RESULT, oLocateDialog.MatchConditionNumber, sCondition);

								oLocateResult.Merge(oLocateResult1);
								oLocateResult							= oLocateResult.DefaultView.ToTable(true);
							}
							else if(oLocateDialog.LocateString == Constants.TXT_MACHINE_STATUS_PROGRESS)
							{
								sCondition = Constants.COL_MACHINE_STATUS_IN_PROGRESS;
								oLocateResult							= oCurrentList.Locate(oFlatTable, Constants.COL_ACTION_RESULT, oLocateDialog.MatchConditionNumber, sCondition);

								sCondition = Constants.COL_MACHINE_IN_QUEUE;
								// The in-progress group has three stored values, merged one after
								// another before the distinct pass.
								oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_ACTION_RESULT, oLocateDialog.MatchConditionNumber, sCondition);
								oLocateResult.Merge(oLocateResult1);

								sCondition = Constants.COL_MACHINE_CONNECTION_IN_PROGRESS;
								oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_ACTION_RESULT, oLocateDialog.MatchConditionNumber, sCondition);
								oLocateResult.Merge(oLocateResult1);
								oLocateResult							= oLocateResult.DefaultView.ToTable(true);
							}
							else if(oLocateDialog.LocateString == Constants.TXT_MACHINE_STATUS_STOPPED)
							{
								sCondition = Constants.COL_MACHINE_STATUS_STOPPED;
								oLocateResult							= oCurrentList.Locate(oFlatTable, Constants.COL_ACTION_RESULT, oLocateDialog.MatchConditionNumber, sCondition);

								sCondition = Constants.COL_MACHINE_STATUS_CANCELLED;
								oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_ACTION_RESULT, oLocateDialog.MatchConditionNumber, sCondition);
								oLocateResult.Merge(oLocateResult1);

								sCondition = Constants.COL_MACHINE_STATUS_ABORTED;
								oLocateResult1							= oCurrentList.Locate(oFlatTable, Constants.COL_ACTION_RESULT, oLocateDialog.MatchConditionNumber, sCondition);
								oLocateResult.Merge(oLocateResult1);
								oLocateResult							= oLocateResult.DefaultView.ToTable(true);
							}
						}
						else if ( oLocateDialog.FieldName == Constants.COL_TASK_NAME)
						{
							oCurrentList.GetAllData							= true;
							DataTable oFlatTable = oCurrentList.TableData;
							string sTaskId = Constants.NULL_STRING;
							// Task names live in the time-window table, so the typed name is
							// turned into a task id first and the list is then searched by that
							// id.
							DataTable oTaskTable = CDatabaseManager.GetInstance().GetDataTable(TableType.TimeWindow);
							if(oLocateDialog.LocateString != Constants.NULL_STRING && oTaskTable != null && oTaskTable.Rows.Count != 0)
							{
								// Single quotes are doubled for the DataTable.Select filter, e.g.
								// "a'b" becomes "a''b".
								string sTaskName = oLocateDialog.LocateString.Replace("'", "''");
								DataRow[] drTasks;
								// Condition 1 selects an equal name; every other condition becomes
								// a LIKE with "%" on both sides, so it matches anywhere in the
								// name.
								if(oLocateDialog.MatchConditionNumber == 1)
								{
									drTasks								= oTaskTable.Select(Constants.TASK_NAME_EQUALS + sTaskName + Constants.CLOSE_QUOTES);
								}
								else
								{
									string sTaskPattern = "%" + sTaskName + "%";
									drTasks								= oTaskTable.Select(Constants.TASK_NAME_LIKE + sTaskPattern + Constants.CLOSE_QUOTES);
								}

								// Only the first matching task's id is used, and it is located
								// with condition 1. With no matching task, empty text or an empty
								// task table, the result stays empty.
								if(drTasks.Length != 0)
								{
									sTaskId = drTasks[0][Constants.COL_ID].ToString();
									oLocateResult						= oCurrentList.Locate(oFlatTable, Constants.COL_TASK_ID, 1, sTaskId);
								}
							}
						}
						else
						{
							// Reached by COL_MODULE with a nonzero SearchCriteria; the
							// phone-number search gets the field name, with ContextPrefix, in
							// front of its pattern.
							FindAccountOrPhone(TableType.PhoneNumbers, oLocateResult, oViewedDataTable, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace("*", "%"),Constants.ContextPrefix+oLocateDialog.FieldName);
						}
					}
					else
					{
						// The list's key, its first locate field (hidden in the grid), stands for
						// all its locate fields: the list's Locate searches those from entry 1 on.
						string sFieldName							= oLocateDialog.FieldName == oCurrentList.KeyName ? RAMV.Resources.LocateDisplayFieldStrings.ALL : oLocateDialog.FieldName;
						// With criteria 0 the grid's own table is searched; otherwise the list's
						// full data is read, and the finally block clears GetAllData even when
						// Locate throws.
						if(oLocateDialog.SearchCriteria == 0)
						{
							oLocateResult								= oCurrentList.Locate(((DataView)(dgList.DataSource)).Table, sFieldName, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace("*", "%"));
						}
						else
						{
							try
							{
								oCurrentList.GetAllData						= true;
								DataTable oFlatTable = oCurrentList.TableData;
								oLocateResult								= oCurrentList.Locate(oFlatTable, sFieldName, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace("*", "%"));
							}
							finally
							{
								oCurrentList.GetAllData						= false;
							}
						}
					}

					// With no hits the message is shown, and because iReturn is OK while
					// eDialogResult is not Open, the outer loop shows the locate dialog again.
					if(oLocateResult.Rows.Count != 0)
					{
						oSearchItemsDialog						= new CSearchItemsDialog();
						oSearchItemsDialog.TableStyle			= oCurrentList.TableStyle;

						// The results view allows no adding, editing or deleting, so the dialog
						// only browses and picks rows.
						DataView oLocateDataView				= new DataView(oLocateResult);
						oLocateDataView.AllowNew				= false;
						oLocateDataView.AllowEdit				= false;
						oLocateDataView.AllowDelete				= false;
						oSearchItemsDialog.SetGridDataBinding(oLocateDataView);

						// Report and View bring the user back to the same results; Open or any
						// other result leaves this inner loop, and only Open ends the outer loop
						// too.
						do
						{
							oSearchItemsDialog.SetOperations(oListOperationSecurity);
							oSearchItemsDialog.CurrentList			= m_eLists;

							eDialogResult							= oSearchItemsDialog.DisplayDialog();
							// The selected key is stored whatever the dialog returned, including
							// Cancel.
							SelectedKey								= oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName);

							switch( eDialogResult )
							{
								case SearchItemsDialogResult.Open:
									// For panel accounts the panel type and the logged-in
									// operator's communication access permission decide whether
									// the account assistant opens before the account itself.
									if(m_eLists == Lists.PanelAccountList)
									{
										// Cleared first so a true left from an earlier open does
										// not carry over; only the Registration exit sets it
										// again.
										Globals.SetNavigateToConnectRegistory(false);
										int paneltypegui;
										paneltypegui = ((CAccountData)oCurrentList.Select(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName))).PanelType;

										DataTable oOperatorDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.OperatorDetails);
										oOperatorDataTable.TableName = Constants.OPERATOR_TABLE;
										// Takes the first row of the operator details for the
										// logged-in operator's GUID, so that operator must have a
										// row there, or indexing throws.
										string communicationAccessMask = oOperatorDataTable.Select(Constants.GUID_EQUALS + m_oLoggedOperator.GUID + Constants.CLOSE_QUOTES)[0][Constants.COMMUNICATION_ACCESS_PERMISSION].ToString();
										// The assistant path needs all three: permission text "1",
										// a panel type found in list, and iAppType 0; anything
										// else opens the account directly.
										if(communicationAccessMask == "1" && list.Contains(paneltypegui) && iAppType == 0)
										{
											CSecuritySettings m_oScheduledCallSecurity = CSecuritySettings.GetInstance();
											if(m_oScheduledCallSecurity.OperationAllowed(SecuredOperations.COMM_QUEUE_AUTOUPDATE))
											{
												// The list is refreshed after the assistant closes.
												// FieldConnect then opens the account, Registration
												// opens it with the navigation flag set, and any
												// other exit action opens nothing.
												ExitActions action = OpenAccountAssistant(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName));
												RefreshList();
												if (action == ExitActions.FieldConnect)
												{
													Open(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName), Constants.NULL_STRING);
												}
												if (action == ExitActions.Registration)
												{
													Globals.SetNavigateToConnectRegistory(true);
													Open(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName), Constants.NULL_STRING);
												}
											}
											else
											{
												// Shown when the operator lacks the auto-update
												// operation; the account is not opened, but the
												// search-items loop still ends because the result
												// was Open.
												CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.USER_HAS_NO, Constants.MESSAGE_TEXT) +
													System.Environment.NewLine +
													System.Environment.NewLine +
													m_oResourceManger.GetResourceString(Constants.CONTACT_WITH_ADMIN_ACCESS, Constants.MESSAGE_TEXT),
													m_oResourceManger.GetResourceString(Constants.OPERATORSECURITYTEXT, Constants.CAPTION_TEXT),
													MessageBoxButtons.OK,
													MessageBoxIcon.Exclamation);
											}
										}
										else
										{
											Open(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName), Constants.NULL_STRING);
										}
									}
									else
									{
										Open(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName), Constants.NULL_STRING);
									}
									break;
								case SearchItemsDialogResult.Report:
									PanelReportClick(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName));
									break;
								case SearchItemsDialogResult.View:
									View(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName));
									break;
							}
						}
						while( (eDialogResult == SearchItemsDialogResult.Report) || (eDialogResult == SearchItemsDialogResult.View) ) ;
					}
					else
					{
						CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.NO_DEVICE, Constants.MESSAGE_TEXT), m_oResourceManger.GetResourceString(Constants.CAPTION_NOTE, Constants.CAPTION_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else if(oLocateDialog.m_bAdvancedSearch)
				{
					SetBusyStatus();
					if(((DataView)(dgList.DataSource)).Table.TableName == Constants.CELLULAR_COMMUNICATOR)
					{
						DataTable oLocateResult;
						DataTable oViewedDataTable			= null;
						oLocateResult						= oCurrentList.CreateDataTable();

						// The source chosen in the advanced options is compared to the localized
						// list name; only that choice limits hits to the grid's table.
						if(oLocateDialog.m_sAdvanceOptions.A_SearchFrom == m_oResourceManger.GetResourceString(Constants.CELL_COMM_LIST, Constants.TREE_NODE_TEXT))
						{
							oViewedDataTable				= ((DataView)(dgList.DataSource)).Table;
						}

						// On success the pass counts as OK and Advance is clicked again in code.
						// Whether the dialog set its clicked flag decides if the next pass skips
						// the dialog and reruns this advanced search. A false return leaves the
						// outer loop at once.
						if(FindPegParameters(oLocateResult, oViewedDataTable, oLocateDialog.m_sAdvanceOptions))
						{
							iReturn = DialogResult.OK;
							oLocateDialog.cmdAdvance_Click(oLocateDialog.cmdAdvance,new System.EventArgs());
							if(oLocateDialog.m_bLocateOfAdvceCliked)
							{
								oLocateDialog.m_bAdvancedSearch		= true;
							}
							else
							{
								oLocateDialog.m_bAdvancedSearch		= false;
							}
						}
						else
						{
							break;
						}
					}
				}
				// Leaves when the dialog was not confirmed and did not ask to be shown again; an
				// OK pass with no Open choice loops back to the dialog.
				if( iReturn != DialogResult.OK && !oLocateDialog.m_bShowLocate)
				{
					break;
				}
			}
			while( eDialogResult !=  SearchItemsDialogResult.Open );


			SetNormalStatus();
		}

		/// <summary>
		/// Searches a cellular detail table by a key pattern and imports into oDataTable the grid
		/// rows of the matching accounts, once per account. Every match condition yields "%" + text
		/// + "%", e.g. "123" becomes "%123%"; MATCHES first runs the text through
		/// CUtility.ReplaceCharacters with the characters '[', '*', '%' and ']'.
		/// </summary>
		private void FindCellularMEID(TableType oTableType, DataTable oDataTable, DataTable oViewedDataTable, int LocateMatchConditionNumber, string sLocateString, string sFieldName)
		{
			try
			{
				string strTemp					= sLocateString;
				switch ( LocateMatchConditionNumber )
				{
					case (int)MatchConditions.MATCHES:
						string strLocate		=  CUtility.ReplaceCharacters(new char[] {'[', '*', '%',']'},sLocateString);
						if(strLocate != Constants.NULL_STRING)
						{
							strTemp					= "%" + strLocate + "%" ;
						}
						else
						{
							strTemp					= "%" + strLocate + "%" ;
						}
						break;
					case (int)MatchConditions.EQUALS:
						strTemp						= "%" + sLocateString + "%";
						break;
					case (int)MatchConditions.BEGINS_WITH:
						strTemp						= "%" + sLocateString + "%";
						break;
					case (int)MatchConditions.ENDS_WITH:
						strTemp						= "%" + sLocateString + "%";
						break;
					case (int)MatchConditions.CONTAINS:
						strTemp						= "%" + sLocateString + "%";
						break;
					case (int)MatchConditions.DOES_NOT_CONTAIN:
						strTemp						= "%" + sLocateString + "%";
						break;
					default:
						strTemp						= "%" + sLocateString + "%";
						break;
				}

				DataTable locateCriteria;
				// CellularMEID, CellularIPAddress and CellularPort query their own table; every
				// other type, cell number included, queries the cell-number table.
				if(oTableType == TableType.CellularMEID)
				{
					locateCriteria				= CDatabaseManager.GetInstance().GetDataTable(TableType.CellularMEID, ConditionType.Key, strTemp);
				}
				else if (oTableType == TableType.CellularIPAddress)
				{
					locateCriteria				= CDatabaseManager.GetInstance().GetDataTable(TableType.CellularIPAddress, ConditionType.Key, strTemp);
				}
				else if(oTableType == TableType.CellularPort)
				{
					locateCriteria				= CDatabaseManager.GetInstance().GetDataTable(TableType.CellularPort, ConditionType.Key, strTemp);
				}
				else
				{
					locateCriteria				= CDatabaseManager.GetInstance().GetDataTable(TableType.CellularCellNumber, ConditionType.Key, strTemp);
				}

				// Holds the account ids already handled, so an account with several matching
				// detail rows is added only once.
				ArrayList oAccounts = new ArrayList();
				foreach(DataRow cs in locateCriteria.Rows)
				{
					if(!oAccounts.Contains(cs[Constants.COL_ACCOUNT_ID]))
					{
						// With no viewed table only the id is recorded and no row is added;
						// callers in this file always pass the grid's table, so rows come from it.
						if(oViewedDataTable == null)
						{
							oAccounts.Add(cs[Constants.COL_ACCOUNT_ID]);
						}
						else
						{
							// Finds the grid row whose key column equals the account id; the first
							// such row is imported, and ids without a grid row are skipped.
							string strFilter		=  Constants.COL_KEY_NAME+Constants.EQUALS+cs[Constants.COL_ACCOUNT_ID].ToString()+Constants.CLOSE_QUOTES;
							DataRow[] drFilterData  = oViewedDataTable.Select(strFilter);
							if(drFilterData != null && drFilterData.Length != 0)
							{
								oAccounts.Add(drFilterData[0][Constants.COL_ACCOUNT_ID]);
								oDataTable.ImportRow(drFilterData[0]);
							}
						}
					}
				}

			}
			catch( Exception ex )
			{
				// Any failure is reported through the error log; rows imported before it stay in
				// oDataTable.
				CErrorLog.GetInstance().ShowMessage(ex);
			}
		}

		/// <summary>
		/// Queries account or phone data by a LIKE pattern and adds one display row per distinct
		/// account to oDataTable. With a viewed table, accounts missing from it are skipped. Each
		/// row copies the first eight columns by position, turns the line-driver code into text and
		/// keeps the account text before the first comma.
		/// </summary>
		private void FindAccountOrPhone(TableType oTableType, DataTable oDataTable, DataTable oViewedDataTable, int LocateMatchConditionNumber, string sLocateString, string sFieldName)
		{
			try
			{
				string strTemp					= sLocateString;
				switch ( LocateMatchConditionNumber )
				{
					// MATCHES runs the text through CUtility.ReplaceCharacters with '[', '*', '%'
					// and ']'; a non-empty result becomes "%x%", and an empty one becomes "_",
					// which matches any single character under LIKE.
					case (int)MatchConditions.MATCHES:
						string strLocate		=  CUtility.ReplaceCharacters(new char[] {'[', '*', '%',']'},sLocateString);
						if(strLocate != Constants.NULL_STRING)
						{
							strTemp					= "%" + strLocate + "%";
						}
						else
						{
							strTemp					= "_" + strLocate;
						}
						break;
					// EQUALS and BEGINS_WITH both give "x%", ENDS_WITH gives "%x" (e.g. "55"
					// becomes "%55"), and every other condition gives "%x%".
					case (int)MatchConditions.EQUALS:
						strTemp						= sLocateString + "%";
						break;
					case (int)MatchConditions.BEGINS_WITH:
						strTemp						= sLocateString + "%";
						break;
					case (int)MatchConditions.ENDS_WITH:
						strTemp						= "%" + sLocateString;
						break;
					case (int)MatchConditions.CONTAINS:
						strTemp						= "%" + sLocateString + "%";
						break;
					case (int)MatchConditions.DOES_NOT_CONTAIN:
						strTemp						= "%" + sLocateString + "%";
						break;
					default:
						strTemp						= "%" + sLocateString + "%";
						break;
				}

				DataTable locateCriteria;
				if(oTableType == TableType.PnlActs)
				{
					locateCriteria				= CDatabaseManager.GetInstance().GetDataTable(TableType.PnlActs, ConditionType.Key, strTemp);
				}
				else if(oTableType == TableType.Locate)
				{
					locateCriteria				= CDatabaseManager.GetInstance().GetDataTable(TableType.Locate, ConditionType.Key, strTemp);
				}
				else
				{
					// Only types other than PnlActs and Locate put the field name in front of the
					// pattern; the two named types get the bare pattern.
					locateCriteria				= CDatabaseManager.GetInstance().GetDataTable(oTableType, ConditionType.Key, sFieldName + strTemp);
				}

				ArrayList oAccounts = new ArrayList();
				foreach(DataRow cs in locateCriteria.Rows)
				{
					if(!oAccounts.Contains(cs[Constants.COL_ACCOUNT_ID]))
					{
						if(oViewedDataTable == null)
						{
							oAccounts.Add(cs[Constants.COL_ACCOUNT_ID]);
						}
						else
						{
							string strFilter		=  Constants.COL_KEY_NAME+Constants.EQUALS+cs[Constants.COL_ACCOUNT_ID].ToString()+Constants.CLOSE_QUOTES;
							DataRow[] drFilterData  = oViewedDataTable.Select(strFilter);
							// Ids found in the viewed table are recorded and get a row; ids not
							// found are skipped without being recorded.
							if(drFilterData != null && drFilterData.Length != 0)
							{
								oAccounts.Add(cs[Constants.COL_ACCOUNT_ID]);
							}
							else
							{
								continue;
							}
						}

						DataRow drTemp				= oDataTable.NewRow();
						// Copies the first eight columns by position, so the query result and
						// oDataTable must share those eight columns in the same order; DBNull
						// becomes NULL_STRING.
						for(int i = 0; i < 8; i++)
						{
							if(cs[i] == System.DBNull.Value)
							{
								drTemp[i]			= Constants.NULL_STRING;
							}
							else
							{
								drTemp[i]			= cs[i];
							}
						}
						// Codes 1, 3, 4, 5 and 6 show the digital text, 2 shows the analog text,
						// and any other number shows empty. short.Parse throws on non-numeric
						// text, which jumps to the catch and stops the remaining rows.
						if(cs[Constants.COL_LINE_DRIVER] != System.DBNull.Value)
						{
							if((short.Parse(cs[Constants.COL_LINE_DRIVER].ToString()) == 1)
								||(short.Parse(cs[Constants.COL_LINE_DRIVER].ToString()) == 3)
								||(short.Parse(cs[Constants.COL_LINE_DRIVER].ToString()) == 4)
								||(short.Parse(cs[Constants.COL_LINE_DRIVER].ToString()) == 5)
								||(short.Parse(cs[Constants.COL_LINE_DRIVER].ToString()) == 6))
							{
								drTemp[Constants.COL_LINE_DRIVER]	= m_oResourceManger.GetResourceString(Constants.TXT_DIGITAL, Constants.GRID_DATA);
							}
							else if((short.Parse(cs[Constants.COL_LINE_DRIVER].ToString()) == 2))
							{
								drTemp[Constants.COL_LINE_DRIVER]	= m_oResourceManger.GetResourceString(Constants.TXT_ANALOG, Constants.BIND_CONTROL_TEXT);
							}
							else
							{
								drTemp[Constants.COL_LINE_DRIVER]	= Constants.NULL_STRING;
							}
						}

						if(cs[Constants.COL_ACCOUNT] != System.DBNull.Value)
						{
							// Keeps the text before the first comma: "A1,B2" becomes "A1". Split
							// always returns at least one element, so index 0 exists.
							string[] str=drTemp[Constants.COL_ACCOUNT].ToString().Split(',');
							drTemp[Constants.COL_ACCOUNT]=str[0];
						}
						oDataTable.Rows.Add(drTemp);
					}
				}

			}
			catch( Exception ex )
			{
				CErrorLog.GetInstance().ShowMessage(ex);
			}
		}

		/// <summary>
		/// Selects the row in the grid as per the row passed in the iCurrentRow parameter
		/// </summary>
		/// <param name="iCurrentRow"></param>
		private void SelectRow (int iCurrentRow)
		{
			try
			{
				// Nothing is selected when the grid's table has no rows.
				if(((DataView)(dgList.DataSource)).Table.Rows.Count>0)
				{
					// Bounds are taken from the table's row count. With 5 rows, -1 or 7 becomes 0,
					// 5 becomes 4, and 3 stays 3.
					if(iCurrentRow == -1 || iCurrentRow > ((DataView)(dgList.DataSource)).Table.Rows.Count)
					{
						iCurrentRow = 0;
					}
					else
					{
						if(iCurrentRow == ((DataView)(dgList.DataSource)).Table.Rows.Count )
						{
							iCurrentRow--;
						}
					}
					// Selecting the row highlights it; setting CurrentRowIndex also moves the
					// grid's current position there.
					dgList.Select(iCurrentRow);
					dgList.CurrentRowIndex = iCurrentRow;
				}
			}

			catch( Exception ex )
			{
				CErrorLog.GetInstance().ShowMessage(ex);
			}
		}

		/// <summary>
		/// Selects the row in the grid as per the supplied Key value
		/// </summary>
		/// <param name="sKeyValue"></param>
		private void SelectRowByValue (string sKeyValue)
		{
			try
			{
				DataView dvGridData = (DataView)(dgList.DataSource);
				DataTable oDataTable= dvGridData.Table;
				int index = 0;

				// The old selection is cleared first so only the matched row stays highlighted;
				// with no match nothing is selected.
				if(dgList.CurrentRowIndex != -1)
				{
					dgList.UnSelect(dgList.CurrentRowIndex);
				}

				// The loop is bounded by the view's row count and reads rows through the view by
				// position.
				for(int i =0; i < dvGridData.Count; i++)
				{
					// Keys are compared as strings, and the first view row whose key column text
					// equals sKeyValue is selected.
					if(dvGridData[i].Row[oCurrentList.KeyName].ToString() == sKeyValue)
					{
						dgList.Select(index);
						dgList.CurrentRowIndex = index;
						break;
					}
					// index always equals i here, since it grows once for each row that does not
					// match.
					index++;
				}
			}

			catch( Exception ex )
			{
				// Failures, such as a data source that is not a DataView, are reported through the
				// error log and leave the selection as it is.
				CErrorLog.GetInstance().ShowMessage(ex);
			}
		}
	}
}
