/*
 * Runs the interactive locate workflow for the form's current list and keeps the grid selection in
 * step with search results. Locate loops around the locate dialog. Each pass either runs a simple
 * search or an advanced search. A simple search is chosen per field and runs over the grid table,
 * the full TableData or a database query. Any hits appear in a search-items dialog, whose Open,
 * Report and View choices act on the selected key. FindAccountOrPhone and FindCellularMEID build a
 * LIKE expression from the match condition, query the database and fill a caller-supplied table in
 * place, optionally keeping only ids that also appear in the grid. SelectRow and SelectRowByValue
 * move the grid's highlighted row by index or by RC_ID value, and busy status is set before each
 * search and restored once the locate loop ends.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using WinRAMV;
using RAMV.UTIL;
using RAMV.DataBaseManager;
using RAMV.ConfigurationSettings;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using System.Windows;
using RAMV.CellularLicense;
using RAMV.RAMVTypeLib;
using System.Windows.Controls;
using Ixdalin.AccountAssistant.Model;
using Ixdalin.AccountAssistant.Service;
using RAMV.CellularProgramming.Resources;

namespace RAMV
{
    public partial class CCruxDialog : Form
    {
        /// <summary>
        /// Repeats locate passes until the user opens a found item, the locate dialog closes
        /// without OK and without m_bShowLocate set, or FindPegParameters returns false.
        /// eDialogResult and eExitStatus carry each pass's outcome into the tests at the bottom of
        /// the loop, and eExitStatus keeps its last value from one pass to the next.
        /// </summary>
        private void Locate()
        {
            AdvanceLocate advLocate = new AdvanceLocate();

            // One dialog instance is reused for every pass, so the properties set here and the
            // flags it sets survive between passes.
            CLocateDialog oLocateDialog = new CLocateDialog();
            CSearchItemsDialog oSearchItemsDialog = null;
            DialogResult eDialogResult = DialogResult.Cancel;
            SearchItemsDialogResult eExitStatus = SearchItemsDialogResult.Cancel;


            // Each match-condition key is replaced by its resource string from the resource
            // manager before the dialog receives the list.
            string[] astrMatchConditions = oCurrentList.LocateMatchConditions;
            for (int i = 0; i < astrMatchConditions.Length; i++)
            {
                astrMatchConditions[i] = m_oResourceManger.GetResourceString(astrMatchConditions[i], ResourceConstants.SID_INFORMATION);
            }
            oLocateDialog.MatchConditions = astrMatchConditions;
            // GridData and Locate_GridData both receive the table currently bound to the grid
            // through its DataView.
            oLocateDialog.GridData = ((DataView)dgList.DataSource).Table;
            oLocateDialog.TableName = oCurrentList.TableName;
            oLocateDialog.FieldLists = oCurrentList.LocateFields;
            oLocateDialog.LocateActualFields = oCurrentList.m_oListDetails;
            // Current-list search is the starting criterion. The dialog's SearchCriteria is read
            // back after it closes and chooses between grid-only and all-data searches below.
            oLocateDialog.SearchCriteria = (int)CEnumerations.eAdvanceSearchDialog.ADV_CURRENT_LIST_SEARCH;
            oLocateDialog.Locate_GridData = ((DataView)dgList.DataSource).Table;
            // The bottom test decides whether the loop goes on. A non-OK result without
            // m_bShowLocate breaks out, and an Open from the results dialog ends the loop.
            // Anything else shows the locate dialog again, for example after the results dialog is
            // cancelled or no match is found.
            do
            {
                // The Advance button is hidden on every pass and shown again only while the bound
                // table is named Literal.PEGLOCATE.
                oLocateDialog.cmdAdvance.Visible = false;
                if (((DataView)dgList.DataSource).Table.TableName == Literal.PEGLOCATE)
                {
                    oLocateDialog.cmdAdvance.Visible = true;
                }
                // m_bShowLocate is cleared before the dialog runs. The bottom test therefore keeps
                // the loop going after a non-OK result only when something during this pass sets
                // it again.
                oLocateDialog.m_bShowLocate = false;


                // When m_bLocateOfAdvceCliked is already set on entry to a pass, the dialog is not
                // shown. The flag is consumed and the result forced to Cancel, so control drops to
                // the advanced-search branch if m_bAdvancedSearch is set.
                if (!oLocateDialog.m_bLocateOfAdvceCliked)
                {
                    eDialogResult = oLocateDialog.DisplayDialog();
                }
                else
                {
                    oLocateDialog.m_bLocateOfAdvceCliked = false;
                    eDialogResult = DialogResult.Cancel;
                }
                if (eDialogResult == DialogResult.OK)
                {
                    // On the simple-search path, AdvancedLocate is cleared and one of the branches
                    // below fills oFilteredData, which is then tested for rows.
                    SetBusyStatus();
                    this.oCurrentList.AdvancedLocate = false;
                    DataTable oFilteredData;
                    // Field-specific searching applies only to the PEGLOCATE table.
                    // PERGLOCATEMODEL qualifies only when the criterion is not current-list
                    // search. It matches none of the inner field tests, so it reaches the final
                    // else and queries PEG_RADIO_CONTROLLER with the field name as a WHERE prefix.
                    if (((DataView)dgList.DataSource).Table.TableName == Literal.PEGLOCATE &&
                        (oLocateDialog.FieldName == Literal.PEGACCOUNTNUMBER ||
                        (oLocateDialog.FieldName == Literal.PERGLOCATEMODEL && oLocateDialog.SearchCriteria != (int)CEnumerations.eAdvanceSearchDialog.ADV_CURRENT_LIST_SEARCH) ||
                        oLocateDialog.FieldName == Literal.PERGLOCATEACCOUNTNUMBER ||
                        oLocateDialog.FieldName == Literal.PERGLOCATEPHONE ||
                        oLocateDialog.FieldName == Literal.PERGLOCATEPHONE2 ||
                        oLocateDialog.FieldName == Literal.PERGLOCATESMS ||
                        oLocateDialog.FieldName == Literal.PERGLOCATECELLULARPROVIDER ||
                        oLocateDialog.FieldName == Literal.PERGLOCATEUNITID ||
                        oLocateDialog.FieldName == Literal.PERGLOCATERESIDENTORBOTH ||
                        oLocateDialog.FieldName == Literal.PERGLOCATECOUNTRY ||
                        oLocateDialog.FieldName == Literal.PERGLOCATESTATEPROVINCE ||
                        oLocateDialog.FieldName == Literal.PERGLOCATEZIPCODE ||
                        oLocateDialog.FieldName == Literal.SID_AT_TIME_OF_ACTIVATION ||
                        oLocateDialog.FieldName == Literal.PERGLOCATEPROTOCOL ||
                        oLocateDialog.FieldName == Literal.PERGLOCATESMS2)) // for locate from all accounts
                    {
                        DataTable oFiltered_Data, oFiltered_Data2;
                        DataTable oDataTable = null;
                        // oFilteredData starts as an empty table with the list's columns.
                        // FindAccountOrPhone and FindCellularMEID add rows to it in place, while
                        // the other branches replace it. A branch that finds nothing leaves it
                        // empty, which leads to the no-match message.
                        oFilteredData = oCurrentList.CreateDataTable();
                        // oDataTable stays null for all-data searches, so FindAccountOrPhone then
                        // keeps every database hit. For a current-list search it is the grid
                        // table, which limits hits to ids that match a grid row's USERNAME.
                        if (oLocateDialog.SearchCriteria == (int)CEnumerations.eAdvanceSearchDialog.ADV_CURRENT_LIST_SEARCH)
                        {
                            oDataTable = ((DataView)dgList.DataSource).Table;
                        }

                        // Account numbers are searched through PEG_ACCOUNT. The field name with
                        // Literal.WHERE is passed along, but FindAccountOrPhone uses it only for
                        // table types other than the two account tables.
                        if (oLocateDialog.FieldName == Literal.PEGACCOUNTNUMBER)
                        {
                            FindAccountOrPhone(TableType.PEG_ACCOUNT, oFilteredData, oDataTable, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE), Literal.WHERE + oLocateDialog.FieldName);
                        }
                        else if (oLocateDialog.FieldName == Literal.PERGLOCATEACCOUNTNUMBER)
                        {
                            FindAccountOrPhone(TableType.PEG_LOCATE_ACCOUNT, oFilteredData, oDataTable, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE), Literal.WHERE + oLocateDialog.FieldName);
                        }

                        else if (oLocateDialog.FieldName == Literal.PERGLOCATEPHONE)
                        {
                            // The phone and SMS lookups always pass the grid table, not
                            // oDataTable, so their hits are limited to rows present in the grid
                            // whatever search criterion was chosen.
                            FindCellularMEID(TableType.PEG_ALERT_PRIMARY_PHONE, oFilteredData, ((DataView)dgList.DataSource).Table, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE), Literal.WHERE + oLocateDialog.FieldName);
                        }
                        else if (oLocateDialog.FieldName == Literal.PERGLOCATEPHONE2)
                        {
                            FindCellularMEID(TableType.PEG_ALERT_SECONDARY_PHONE, oFilteredData, ((DataView)dgList.DataSource).Table, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE), Literal.WHERE + oLocateDialog.FieldName);
                        }
                        else if (oLocateDialog.FieldName == Literal.PERGLOCATESMS)
                        {
                            FindCellularMEID(TableType.PEG_SMS_PING_PHONE_NUMBER, oFilteredData, ((DataView)dgList.DataSource).Table, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE), Literal.WHERE + oLocateDialog.FieldName);
                        }
                        else if (oLocateDialog.FieldName == Literal.PERGLOCATESMS2)
                        {
                            FindCellularMEID(TableType.PEG_SMS_PING_PHONE_NUMBER_TWO, oFilteredData, ((DataView)dgList.DataSource).Table, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE), Literal.WHERE + oLocateDialog.FieldName);
                        }
                        else if (oLocateDialog.FieldName == Literal.PERGLOCATECELLULARPROVIDER)
                        {
                            // The provider search reads TableData with GetAllData set. It matches
                            // the Literal.CELLULAR_PROVIDER column rather than FieldName, with the
                            // text wrapped in Literal.PERCENT_SIGN on both sides.
                            this.oCurrentList.GetAllData = true;
                            DataTable oTableData = this.oCurrentList.TableData;
                            oFilteredData = this.oCurrentList.Locate(oTableData, Literal.CELLULAR_PROVIDER, oLocateDialog.MatchConditionNumber, (Literal.PERCENT_SIGN + oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE) + Literal.PERCENT_SIGN));
                        }
                        else if (oLocateDialog.FieldName == Literal.PERGLOCATEUNITID)
                        {
                            this.oCurrentList.GetAllData = true;
                            DataTable oTableData = this.oCurrentList.TableData;
                            // A unit-id string containing Literal.SELECT_COMMAND_SEPERATOR is cut
                            // to the trimmed text before the separator's first occurrence. Other
                            // strings that differ from Literal.INFORMATION are searched as typed,
                            // and a string equal to Literal.INFORMATION is replaced by
                            // Literal.ONE.
                            if ((oLocateDialog.LocateString != Literal.INFORMATION) && (oLocateDialog.LocateString.Contains(Literal.SELECT_COMMAND_SEPERATOR)))
                            {
                                oFilteredData = this.oCurrentList.Locate(oTableData, oLocateDialog.FieldName, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Substring(0, oLocateDialog.LocateString.IndexOf(Literal.SELECT_COMMAND_SEPERATOR)).Trim());
                            }
                            else if (oLocateDialog.LocateString != Literal.INFORMATION)
                            {
                                oFilteredData = this.oCurrentList.Locate(oTableData, oLocateDialog.FieldName, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString);
                            }
                            else
                            {
                                oFilteredData = this.oCurrentList.Locate(oTableData, oLocateDialog.FieldName, oLocateDialog.MatchConditionNumber, Literal.ONE);
                            }
                        }
                        else if (oLocateDialog.FieldName == Literal.PERGLOCATERESIDENTORBOTH ||
                                 oLocateDialog.FieldName == Literal.PERGLOCATECOUNTRY ||
                                 oLocateDialog.FieldName == Literal.PERGLOCATESTATEPROVINCE ||
                                 oLocateDialog.FieldName == Literal.PERGLOCATEZIPCODE)
                        {
                            // The four address fields share one pattern: a coarse Locate over
                            // Literal.ADDRESS_COMBINED, then a row loop that splits each combined
                            // address and compares one segment. The segment is index 0 for
                            // resident-or-both, 1 for country, 2 for state or province and 3 for
                            // zip.
                            this.oCurrentList.GetAllData = true;
                            DataTable oTableData = this.oCurrentList.TableData;
                            if (oLocateDialog.FieldName == Literal.PERGLOCATERESIDENTORBOTH)
                            {
                                DataTable oTable = new DataTable();
                                // For match condition 1 the coarse Locate uses condition 0 and the
                                // exact test happens in the loop, while any other condition is
                                // passed straight through.
                                if (oLocateDialog.MatchConditionNumber == 1)
                                {
                                    oTable = this.oCurrentList.Locate(oTableData, Literal.ADDRESS_COMBINED, 0, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE));
                                }
                                else
                                {
                                    oTable = this.oCurrentList.Locate(oTableData, Literal.ADDRESS_COMBINED, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE));
                                }
                                // A null or empty coarse result adds nothing, so oFilteredData
                                // stays empty.
                                if (oTable != null && oTable.Rows.Count != 0)
                                {
                                    foreach (DataRow oRow in oTable.Rows)
                                    {
                                        // The address is split on '½' and newline into at most
                                        // four parts, with the last part keeping any remainder.
                                        // For example, "a½b\nc½d½e" gives "a", "b", "c" and "d½e".
                                        // Index 0 always exists, so this branch needs no length
                                        // check.
                                        string[] s = oRow[Literal.ADDRESS_COMBINED].ToString().Trim().Split(new char[] { '½', '\n' }, 4);
                                        // Condition 1, and a search string equal to
                                        // Literal.INFORMATION, both require the trimmed segment to
                                        // equal the search string exactly. Any other case accepts
                                        // a segment that contains it.
                                        if (oLocateDialog.MatchConditionNumber == 1)
                                        {
                                            if (oLocateDialog.LocateString == s[0].Trim())
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                        else if (oLocateDialog.LocateString == Literal.INFORMATION)
                                        {
                                            if (oLocateDialog.LocateString == s[0].Trim())
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                        else
                                        {
                                            if (s[0].Trim().Contains(oLocateDialog.LocateString))
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (oLocateDialog.FieldName == Literal.PERGLOCATECOUNTRY)
                            {
                                // Both calls pass condition 0, so the coarse search is the same
                                // whatever condition was chosen. The condition only changes the
                                // segment test below.
                                DataTable oTable = new DataTable();
                                if (oLocateDialog.MatchConditionNumber == 1)
                                {
                                    oTable = this.oCurrentList.Locate(oTableData, Literal.ADDRESS_COMBINED, 0, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE));
                                }
                                else
                                {
                                    oTable = this.oCurrentList.Locate(oTableData, Literal.ADDRESS_COMBINED, 0, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE));
                                }
                                if (oTable != null && oTable.Rows.Count != 0)
                                {
                                    foreach (DataRow oRow in oTable.Rows)
                                    {
                                        string[] s = oRow[Literal.ADDRESS_COMBINED].ToString().Trim().Split(new char[] { '½', '\n' }, 4);
                                        // Rows whose combined address splits into fewer than two
                                        // parts have no country segment and are skipped. With
                                        // "a½b" the compared segment is "b".
                                        if (s.Length < 2)
                                        {
                                            continue;
                                        }
                                        if (oLocateDialog.MatchConditionNumber == 1)
                                        {
                                            if (oLocateDialog.LocateString == s[1].Trim())
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                        else if (oLocateDialog.LocateString == Literal.INFORMATION)
                                        {
                                            if (oLocateDialog.LocateString == s[1].Trim())
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                        else
                                        {
                                            if (s[1].Trim().Contains(oLocateDialog.LocateString))
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (oLocateDialog.FieldName == Literal.PERGLOCATESTATEPROVINCE)
                            {
                                DataTable oTable = new DataTable();
                                if (oLocateDialog.MatchConditionNumber == 1)
                                {
                                    oTable = this.oCurrentList.Locate(oTableData, Literal.ADDRESS_COMBINED, 0, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE));
                                }
                                else
                                {
                                    oTable = this.oCurrentList.Locate(oTableData, Literal.ADDRESS_COMBINED, 0, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE));
                                }
                                if (oTable != null && oTable.Rows.Count != 0)
                                {
                                    foreach (DataRow oRow in oTable.Rows)
                                    {
                                        string[] s = oRow[Literal.ADDRESS_COMBINED].ToString().Trim().Split(new char[] { '½', '\n' }, 4);
                                        // At least three parts are needed for the state or
                                        // province segment; "a½b\nc" gives "c".
                                        if (s.Length < 3)
                                        {
                                            continue;
                                        }
                                        if (oLocateDialog.MatchConditionNumber == 1)
                                        {
                                            if (oLocateDialog.LocateString == s[2].Trim())
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                        else if (oLocateDialog.LocateString == Literal.INFORMATION)
                                        {
                                            if (oLocateDialog.LocateString == s[2].Trim())
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                        else
                                        {
                                            if (s[2].Trim().Contains(oLocateDialog.LocateString))
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // This else handles PERGLOCATEZIPCODE, the only address field left
                                // after the three tests above.
                                DataTable oTable = new DataTable();
                                if (oLocateDialog.MatchConditionNumber == 1)
                                {
                                    oTable = this.oCurrentList.Locate(oTableData, Literal.ADDRESS_COMBINED, 0, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE));
                                }
                                else
                                {
                                    oTable = this.oCurrentList.Locate(oTableData, Literal.ADDRESS_COMBINED, 0, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE));
                                }
                                if (oTable != null && oTable.Rows.Count != 0)
                                {
                                    foreach (DataRow oRow in oTable.Rows)
                                    {
                                        string[] s = oRow[Literal.ADDRESS_COMBINED].ToString().Trim().Split(new char[] { '½', '\n' }, 4);
                                        // The zip segment is the fourth part. After the four-part
                                        // split it may still contain later separators, e.g. "d½e"
                                        // from "a½b\nc½d½e".
                                        if (s.Length < 4)
                                        {
                                            continue;
                                        }
                                        if (oLocateDialog.MatchConditionNumber == 1)
                                        {
                                            if (oLocateDialog.LocateString == s[3].Trim())
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                        else if (oLocateDialog.LocateString == Literal.INFORMATION)
                                        {
                                            if (oLocateDialog.LocateString == s[3].Trim())
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                        else
                                        {
                                            if (s[3].Trim().Contains(oLocateDialog.LocateString))
                                            {
                                                oFilteredData.ImportRow(oRow);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (oLocateDialog.FieldName == Literal.SID_AT_TIME_OF_ACTIVATION)
                        {
                            // Activation status is matched against Literal.STATUS_DATETIME with
                            // two or three fixed patterns, chosen by the search string. A string
                            // equal to none of the four SID values leaves oFilteredData empty.
                            this.oCurrentList.GetAllData = true;
                            DataTable oTableData = this.oCurrentList.TableData;
                            string strPattern = Literal.INFORMATION;
                            if (oLocateDialog.LocateString == Literal.SID_ISSUED)
                            {
                                strPattern = Literal.SID_ISSUED_HEADER;
                                // Issued rows are the union of the header-pattern and
                                // date-time-pattern results.
                                oFilteredData = this.oCurrentList.Locate(oTableData, Literal.STATUS_DATETIME, oLocateDialog.MatchConditionNumber, strPattern);

                                strPattern = Literal.SID_ISSUED_DATE_TIME;
                                oFiltered_Data = this.oCurrentList.Locate(oTableData, Literal.STATUS_DATETIME, oLocateDialog.MatchConditionNumber, strPattern);
                                oFilteredData.Merge(oFiltered_Data);
                                // ToTable(true) keeps only distinct rows, so a row found by both
                                // patterns is listed once.
                                oFilteredData = oFilteredData.DefaultView.ToTable(true);
                            }
                            else if (oLocateDialog.LocateString == Literal.SID_CANCELLED)
                            {
                                strPattern = Literal.SID_CANCELLED_HEADER;
                                oFilteredData = this.oCurrentList.Locate(oTableData, Literal.STATUS_DATETIME, oLocateDialog.MatchConditionNumber, strPattern);

                                strPattern = Literal.SID_CANCELLED_DATE_TIME;
                                oFiltered_Data = this.oCurrentList.Locate(oTableData, Literal.STATUS_DATETIME, oLocateDialog.MatchConditionNumber, strPattern);

                                oFilteredData.Merge(oFiltered_Data);
                                oFilteredData = oFilteredData.DefaultView.ToTable(true);
                            }
                            else if (oLocateDialog.LocateString == Literal.SID_PENDING)
                            {
                                // Pending adds a third, date-only pattern, merged before the
                                // distinct pass; deactivated below does the same.
                                strPattern = Literal.SID_PENDING_HEADER;
                                oFilteredData = this.oCurrentList.Locate(oTableData, Literal.STATUS_DATETIME, oLocateDialog.MatchConditionNumber, strPattern);

                                strPattern = Literal.SID_PENDING_DATE_TIME;
                                oFiltered_Data = this.oCurrentList.Locate(oTableData, Literal.STATUS_DATETIME, oLocateDialog.MatchConditionNumber, strPattern);

                                oFilteredData.Merge(oFiltered_Data);

                                strPattern = Literal.SID_PENDING_DATE;
                                oFiltered_Data2 = this.oCurrentList.Locate(oTableData, Literal.STATUS_DATETIME, oLocateDialog.MatchConditionNumber, strPattern);

                                oFilteredData.Merge(oFiltered_Data2);
                                oFilteredData = oFilteredData.DefaultView.ToTable(true);
                            }
                            else if (oLocateDialog.LocateString == Literal.SID_DEACTIVATED)
                            {
                                strPattern = Literal.SID_DEACTIVATED_HEADER;
                                oFilteredData = this.oCurrentList.Locate(oTableData, Literal.STATUS_DATETIME, oLocateDialog.MatchConditionNumber, strPattern);

                                strPattern = Literal.SID_DEACTIVATED_DATE_TIME;
                                oFiltered_Data = this.oCurrentList.Locate(oTableData, Literal.STATUS_DATETIME, oLocateDialog.MatchConditionNumber, strPattern);

                                oFilteredData.Merge(oFiltered_Data);

                                strPattern = Literal.SID_DEACTIVATED_DATE;
                                oFiltered_Data2 = this.oCurrentList.Locate(oTableData, Literal.STATUS_DATETIME, oLocateDialog.MatchConditionNumber, strPattern);

                                oFilteredData.Merge(oFiltered_Data2);
                                oFilteredData = oFilteredData.DefaultView.ToTable(true);
                            }
                        }
                        else if (oLocateDialog.FieldName == Literal.PERGLOCATEPROTOCOL)
                        {
                            // The protocol name is first resolved to a GUID through
                            // PEG_PROTOCOL_LIST, and TableData is then searched on
                            // Literal.MFGPROTOCOL_GUID with the chosen match condition.
                            this.oCurrentList.GetAllData = true;
                            DataTable oTableData = this.oCurrentList.TableData;

                            DataTable dtProtocol;
                            string GUID = Literal.INFORMATION;
                            dtProtocol = CDatabaseManager.GetInstance().GetDataTable(TableType.PEG_PROTOCOL_LIST);
                            // Nothing is searched when the text equals Literal.INFORMATION or the
                            // protocol list is null or empty, so oFilteredData stays empty.
                            if (oLocateDialog.LocateString != Literal.INFORMATION && dtProtocol != null && dtProtocol.Rows.Count > 0)
                            {
                                DataRow[] FoundRow;
                                // Condition 1 selects protocols whose CIPHER_NAME equals the text;
                                // other conditions select by LIKE, with the text between
                                // LOCATEPERCENTAGE and PERCENTAGE. Only the first matching
                                // protocol's GUID is searched, and no match leaves oFilteredData
                                // empty.
                                if (oLocateDialog.MatchConditionNumber == 1)
                                {
                                    FoundRow = dtProtocol.Select(Literal.CIPHER_NAME + "='" + oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE) + Literal.SINGLEQUOTE);
                                    if (FoundRow.Length != 0)
                                    {
                                        GUID = FoundRow[0][Literal.GUID].ToString();
                                        oFilteredData = this.oCurrentList.Locate(oTableData, Literal.MFGPROTOCOL_GUID, oLocateDialog.MatchConditionNumber, GUID);
                                    }
                                }
                                else
                                {
                                    string oLocateString = Literal.LOCATEPERCENTAGE + oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE) + Literal.PERCENTAGE;
                                    FoundRow = dtProtocol.Select(Literal.CIPHER_NAME + " Like " + oLocateString);
                                    if (FoundRow.Length != 0)
                                    {
                                        GUID = FoundRow[0][Literal.GUID].ToString();
                                        oFilteredData = this.oCurrentList.Locate(oTableData, Literal.MFGPROTOCOL_GUID, oLocateDialog.MatchConditionNumber, GUID);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any other listed field, including PERGLOCATEMODEL, is queried in
                            // PEG_RADIO_CONTROLLER, with Literal.WHERE plus the field name
                            // prefixed to the expression.
                            FindAccountOrPhone(TableType.PEG_RADIO_CONTROLLER, oFilteredData, oDataTable, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE), Literal.WHERE + oLocateDialog.FieldName);
                        }
                    }
                    else if (oLocateDialog.SearchCriteria == (int)CEnumerations.eAdvanceSearchDialog.ADV_CURRENT_LIST_SEARCH)
                    {
                        // The plain current-list search runs Locate over the grid table only.
                        oFilteredData = oCurrentList.Locate(((DataView)dgList.DataSource).Table, oLocateDialog.FieldName, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE));
                    }
                    else
                    {
                        // For the all-data search, GetAllData is set so that TableData supplies
                        // the full data. The finally block clears it even if Locate throws.
                        try
                        {
                            this.oCurrentList.GetAllData = true;
                            DataTable oTableData = this.oCurrentList.TableData;
                            oFilteredData = this.oCurrentList.Locate(oTableData, oLocateDialog.FieldName, oLocateDialog.MatchConditionNumber, oLocateDialog.LocateString.Replace(Literal.SINGLEQUOTE, Literal.DOUBLEQUOTE));
                        }
                        finally
                        {
                            this.oCurrentList.GetAllData = false;
                        }
                    }

                    // Results are shown only when at least one row matched.
                    if (oFilteredData.Rows.Count != 0)
                    {
                        // A new results dialog is created for each search and takes the list's
                        // TableStyle.
                        oSearchItemsDialog = new CSearchItemsDialog();
                        oSearchItemsDialog.TableStyle = oCurrentList.TableStyle;
                        // The results view is read-only, so the dialog cannot add, edit or delete
                        // rows in oFilteredData.
                        DataView oDataView = new DataView(oFilteredData);
                        oDataView.AllowNew = false;
                        oDataView.AllowEdit = false;
                        oDataView.AllowDelete = false;
                        oSearchItemsDialog.SetGridDataBinding(oDataView);
                        // The results dialog reappears after Report or View. Open, or any other
                        // exit, leaves this loop, and Open also ends the outer loop.
                        do
                        {
                            // Operations and the current list type are applied again before every
                            // display of the results dialog.
                            oSearchItemsDialog.SetOperations(oListOperationSecurity);
                            oSearchItemsDialog.CurrentList = m_eLists;
                            eExitStatus = oSearchItemsDialog.DisplayDialog();
                            // The form's SelectedKey is updated on every exit, whichever button
                            // closed the dialog.
                            SelectedKey = oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName);

                            switch (eExitStatus)
                            {
                                case SearchItemsDialogResult.Open:
                                    // Account lists may go through the account assistant before
                                    // opening. Three conditions must all hold: the operator's
                                    // GLOBAL_SETTINGS row has ALLOW_AUTO_CLOUD equal to
                                    // Literal.ONE, the account's PanelType is in list, and
                                    // iAppType is 0. Otherwise the account opens directly.
                                    if (m_eLists == Lists.Accounts)
                                    {
                                        // The navigate flag is cleared first, so only a
                                        // NavigateToConnectRegistary result from the assistant
                                        // sets it for the Open call.
                                        Globals.SetNavigateToConnectRegistory(false);
                                        int panelType = ((CAccountData)oCurrentList.Select(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName))).PanelType;
                                        DataTable oSettings = CDatabaseManager.GetInstance().GetDataTable(TableType.GLOBAL_SETTINGS);
                                        oSettings.TableName = Literal.GLOBALSETTINGS;
                                        // The settings select takes the first row whose USERNAME
                                        // matches the operator GUID, so such a row must exist for
                                        // this test to be evaluated.
                                        if (oSettings.Select(Literal.USERNAME + " Like '" + m_oLoggedOperator.GUID + Literal.SINGLEQUOTE)[0][Literal.ALLOW_AUTO_CLOUD].ToString() == Literal.ONE
                                        && list.Contains(panelType) && iAppType == 0)
                                        {
                                            // Without PEG_ACCOUNT_MANAGER_ACCESS the user gets a
                                            // warning and nothing opens. eExitStatus is still
                                            // Open, so the locate loop ends.
                                            if (CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.PEG_ACCOUNT_MANAGER_ACCESS))
                                            {
                                                ExitActions exitAction = OpenAccountAssistant(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName));
                                                // The list is refreshed after the assistant closes,
                                                // whatever it returns. Exit actions other than
                                                // Proceed and NavigateToConnectRegistary open
                                                // nothing.
                                                RefreshList();
                                                if (exitAction == ExitActions.Proceed)
                                                {
                                                    Open(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName), Literal.INFORMATION);
                                                }
                                                else if (exitAction == ExitActions.NavigateToConnectRegistary)
                                                {
                                                    Globals.SetNavigateToConnectRegistory(true);
                                                    Open(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName),Literal.INFORMATION);
                                                }
                                            }
                                            else
                                            {
                                                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.SID_LOCATE_CLOUD_CRIDENTIALS) + System.Environment.NewLine + System.Environment.NewLine + m_oResourceManger.GetResourceString(ResourceConstants.SID_CONTACT_ADMIN), m_oResourceManger.GetResourceString(ResourceConstants.SID_MESSAGEBOX_NOTE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                        else
                                        {
                                            Open(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName), Literal.INFORMATION);
                                        }
                                    }
                                    else
                                    {
                                        Open(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName), Literal.INFORMATION);
                                    }
                                    break;
                                case SearchItemsDialogResult.Report:
                                    // Report and View act on the selected key and then return to
                                    // the results dialog.
                                    PanelReportClick(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName));
                                    break;
                                case SearchItemsDialogResult.View:
                                    View(oSearchItemsDialog.GetSelectedKey(oCurrentList.KeyName));
                                    break;
                            }
                        } while (eExitStatus == SearchItemsDialogResult.Report || eExitStatus == SearchItemsDialogResult.View);
                    }
                    else
                    {
                        // With no match the message is shown, and since eDialogResult is OK, the
                        // locate dialog is displayed again on the next pass.
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.SID_NO_MATCH_FOUND), m_oResourceManger.GetResourceString(ResourceConstants.SID_INFORMATION_FORM_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (oLocateDialog.m_bAdvancedSearch)
                {
                    // Advanced search runs only on the PEGLOCATE table. On any other table the
                    // pass does nothing, and because eDialogResult is not OK the loop ends unless
                    // m_bShowLocate was set.
                    SetBusyStatus();
                    if (((DataView)dgList.DataSource).Table.TableName == Literal.PEGLOCATE)
                    {
                        DataTable oDataTable;
                        DataTable oViewedDataTable = null;
                        oDataTable = oCurrentList.CreateDataTable();
                        // When the advanced options' search source equals the current-list
                        // resource string, hits are restricted to the grid table; otherwise
                        // oViewedDataTable stays null.
                        if (oLocateDialog.m_sAdvanceOptions.A_SearchFrom == m_oResourceManger.GetResourceString(ResourceConstants.SID_ADV_SEARCH_CURRENTLIST))
                        {
                            oViewedDataTable = ((DataView)dgList.DataSource).Table;
                        }
                        // A false result from FindPegParameters ends the whole locate loop, and
                        // SetNormalStatus still runs after it.
                        if (!FindPegParameters(oDataTable, oViewedDataTable, oLocateDialog.m_sAdvanceOptions))
                        {
                            break;
                        }
                        // eDialogResult is forced to OK so that the bottom test does not break,
                        // and the dialog's advance handler is invoked directly. Whether the
                        // handler leaves m_bLocateOfAdvceCliked set decides whether the next pass
                        // skips the locate dialog and repeats the advanced search.
                        eDialogResult = DialogResult.OK;
                        oLocateDialog.cmdAdvance_Click(oLocateDialog.cmdAdvance, new System.EventArgs());
                        if (oLocateDialog.m_bLocateOfAdvceCliked)
                        {
                            oLocateDialog.m_bAdvancedSearch = true;
                        }
                        else
                        {
                            oLocateDialog.m_bAdvancedSearch = false;
                        }
                    }
                }
                // Breaking here is the usual exit when the locate dialog closes without OK.
                if (eDialogResult != DialogResult.OK && oLocateDialog.m_bShowLocate == false)
                {
                    break;
                }
            } while (eExitStatus != SearchItemsDialogResult.Open);
            // Normal status is restored however the loop was left, whether by a break or by an
            // Open.
            SetNormalStatus();
        }

        /// <summary>
        /// Queries one phone or SMS table with a LIKE expression built from the match condition.
        /// For each distinct RC_ID found, it imports into oDataTable the grid row whose USERNAME
        /// matches that id.
        /// </summary>
        private void FindCellularMEID(TableType oTableType, DataTable oDataTable, DataTable oViewedDataTable, int LocateMatchConditionNumber, string sLocateString, string sFieldName)
        {
            try
            {
                string sExpression = sLocateString;
                DataTable oTable;
                ArrayList oKeys;

                // The expression is the search text between fixed Literal prefixes and suffixes
                // chosen by the match condition. Only CONTAINS first passes the text through
                // CUtility.ReplaceCharacters with the bracket, asterisk and percent delimiters. An
                // unrecognised condition falls back to the LOCATEPERCENTAGE form without that
                // step.
                switch (LocateMatchConditionNumber)
                {
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_CONTAINS:
                        {
                            string sRepString = CUtility.ReplaceCharacters(new char[] { Literal.OPENSQUAREBRACKETDELIMITER, Literal.ASTERIKDELIMITER, Literal.PERCENTAGEDELIMITER, Literal.CLOSESQUAREBRACKETDELIMITER }, sLocateString);

                            // When the replaced text equals Literal.INFORMATION, the exact-start
                            // form is used instead of the percent-wrapped form.
                            if (sRepString != Literal.INFORMATION)
                                sExpression = Literal.LOCATEPERCENTAGE + sRepString + Literal.PERCENTAGE;
                            else
                                sExpression = Literal.LIKE_SEARCH_START_EXACT + sRepString + Literal.SINGLEQUOTE;
                            break;
                        }
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_STARTSWITH:
                        {
                            sExpression = Literal.LIKE_SEARCH_START_TRIM + sLocateString + Literal.SINGLEQUOTE;
                            break;
                        }
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_ENDSWITH:
                        {
                            sExpression = Literal.LIKE_SEARCH_START_TRIMMED_ENDS + sLocateString + Literal.SINGLEQUOTE;
                            break;
                        }
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_CONTAINS_TWO:
                        {
                            sExpression = Literal.LIKE_SEARCH_START_CONTAINS_TWO + sLocateString + Literal.SINGLEQUOTE;
                            break;
                        }
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_STARTSWITH_TWO:
                        {
                            sExpression = Literal.LIKE_SEARCH_START_STARTSWITH_TWO + sLocateString + Literal.SINGLEQUOTE;
                            break;
                        }
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_ENDSWITH_TWO:
                        {
                            sExpression = Literal.LIKE_SEARCH_START_ENDSWITH_TWO + sLocateString + Literal.SINGLEQUOTE;
                            break;
                        }
                    default:
                        {
                            sExpression = Literal.LOCATEPERCENTAGE + sLocateString + Literal.PERCENTAGE;
                            break;
                        }
                }
                // Any table type other than the primary phone and the two SMS types is queried as
                // PEG_ALERT_SECONDARY_PHONE. The expression is passed without a field name.
                if (oTableType == TableType.PEG_ALERT_PRIMARY_PHONE)
                {
                    oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PEG_ALERT_PRIMARY_PHONE, ConditionType.WHERE_CLAUSE, sExpression);
                }
                else if (oTableType == TableType.PEG_SMS_PING_PHONE_NUMBER)
                {
                    oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PEG_SMS_PING_PHONE_NUMBER, ConditionType.WHERE_CLAUSE, sExpression);
                }
                else if (oTableType == TableType.PEG_SMS_PING_PHONE_NUMBER_TWO)
                {
                    oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PEG_SMS_PING_PHONE_NUMBER_TWO, ConditionType.WHERE_CLAUSE, sExpression);
                }
                else
                {
                    oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PEG_ALERT_SECONDARY_PHONE, ConditionType.WHERE_CLAUSE, sExpression);
                }
                // oKeys holds the RC_ID values already handled, so each id contributes at most one
                // row even when the query returns it several times.
                oKeys = new ArrayList();

                foreach (DataRow oRow in oTable.Rows)
                {
                    if (!oKeys.Contains(oRow[Literal.RC_ID]))
                    {
                        // Locate always passes the grid table here, so its calls reach the lookup
                        // branch.
                        if (oViewedDataTable == null)
                        {
                            oKeys.Add(oRow[Literal.RC_ID]);
                        }
                        else
                        {
                            // No wildcards are added to the LIKE filter, so it matches grid rows
                            // whose USERNAME equals the RC_ID text. Ids not present in the grid
                            // are skipped.
                            string Filter = Literal.USERNAME + " Like '" + oRow[Literal.RC_ID].ToString() + Literal.SINGLEQUOTE;
                            DataRow[] Row = oViewedDataTable.Select(Filter);
                            if (Row == null || Row.Length == 0)
                            {
                                continue;
                            }
                            // Only the first matching grid row is imported, and that row's own
                            // RC_ID is recorded as the key.
                            oKeys.Add(Row[0][Literal.RC_ID]);
                            oDataTable.ImportRow(Row[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported through the error log, and rows imported before it
                // stay in oDataTable.
                CErrorLog.GetInstance().ShowMessage(ex);
            }
        }

        /// <summary>
        /// Queries an account or radio-controller table and appends to oDataTable one new row per
        /// distinct RC_ID. Each new row is built from the query row's first eight columns with
        /// display conversions. When oViewedDataTable is set, ids that no USERNAME in it matches
        /// are skipped.
        /// </summary>
        private void FindAccountOrPhone(TableType oTableType, DataTable oDataTable, DataTable oViewedDataTable, int LocateMatchConditionNumber, string sLocateString, string sFieldName)
        {
            try
            {
                string sExpression = sLocateString;
                DataTable oTable;
                ArrayList oKeys;

                switch (LocateMatchConditionNumber)
                {
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_CONTAINS:
                        {
                            string sRepString = CUtility.ReplaceCharacters(new char[] { Literal.OPENSQUAREBRACKETDELIMITER, Literal.ASTERIKDELIMITER, Literal.PERCENTAGEDELIMITER, Literal.CLOSESQUAREBRACKETDELIMITER }, sLocateString);

                            if (sRepString != Literal.INFORMATION)
                                sExpression = Literal.LOCATEPERCENTAGE + sRepString + Literal.PERCENTAGE;
                            else
                                sExpression = Literal.LIKE_SEARCH_START_EXACT + sRepString + Literal.SINGLEQUOTE;
                            break;
                        }
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_STARTSWITH:
                        {
                            sExpression = Literal.LIKE_SEARCH_START_TRIM + sLocateString + Literal.SINGLEQUOTE;
                            break;
                        }
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_ENDSWITH:
                        {
                            sExpression = Literal.LIKE_SEARCH_START_TRIMMED_ENDS + sLocateString + Literal.SINGLEQUOTE;
                            break;
                        }
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_CONTAINS_TWO:
                        {
                            sExpression = Literal.LIKE_SEARCH_START_CONTAINS_TWO + sLocateString + Literal.SINGLEQUOTE;
                            break;
                        }
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_STARTSWITH_TWO:
                        {
                            sExpression = Literal.LIKE_SEARCH_START_STARTSWITH_TWO + sLocateString + Literal.SINGLEQUOTE;
                            break;
                        }
                    case (int)CBaseList.MatchConditions.MATCH_CONDITION_ENDSWITH_TWO:
                        {
                            sExpression = Literal.LIKE_SEARCH_START_ENDSWITH_TWO + sLocateString + Literal.SINGLEQUOTE;
                            break;
                        }
                    default:
                        {
                            sExpression = Literal.LOCATEPERCENTAGE + sLocateString + Literal.PERCENTAGE;
                            break;
                        }
                }
                // The two account tables get the expression alone; any other type, such as
                // PEG_RADIO_CONTROLLER, gets sFieldName prefixed to it.
                if (oTableType == TableType.PEG_ACCOUNT)
                {
                    oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PEG_ACCOUNT, ConditionType.WHERE_CLAUSE, sExpression);
                }
                else if (oTableType == TableType.PEG_LOCATE_ACCOUNT)
                {
                    oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PEG_LOCATE_ACCOUNT, ConditionType.WHERE_CLAUSE, sExpression);
                }
                else
                {
                    oTable = CDatabaseManager.GetInstance().GetDataTable(oTableType, ConditionType.WHERE_CLAUSE, sFieldName + sExpression);
                }
                oKeys = new ArrayList();

                foreach (DataRow oRow in oTable.Rows)
                {
                    if (!oKeys.Contains(oRow[Literal.RC_ID]))
                    {
                        // With no viewed table every new id is kept. Otherwise the id must match a
                        // USERNAME in the viewed table, but the row added below is still built
                        // from the database row.
                        if (oViewedDataTable == null)
                        {
                            oKeys.Add(oRow[Literal.RC_ID]);
                        }
                        else
                        {
                            string Filter = Literal.USERNAME + " Like '" + oRow[Literal.RC_ID].ToString() + Literal.SINGLEQUOTE;
                            DataRow[] Row = oViewedDataTable.Select(Filter);
                            if (Row == null || Row.Length == 0)
                            {
                                continue;
                            }
                            oKeys.Add(oRow[Literal.RC_ID]);
                        }

                        DataRow oNewRow = oDataTable.NewRow();
                        // The first eight columns are copied by position, so oDataTable and the
                        // query result must each have at least eight columns in matching order. A
                        // DBNull becomes Literal.INFORMATION.
                        for (int i = 0; i < 8; i++)
                        {
                            if (oRow[i] == DBNull.Value)
                            {
                                oNewRow[i] = Literal.INFORMATION;
                            }
                            else
                            {
                                oNewRow[i] = oRow[i];
                            }
                        }
                        // LOCATEMODEL values 1, 3 and 4 show the SID_PEGLOCATE resource string, 2
                        // shows SID_PEGLOCATEAB, and any other number shows Literal.INFORMATION. A
                        // value that does not parse as a 16-bit integer makes Int16.Parse throw,
                        // which ends the whole loop through the catch.
                        if (oRow[Literal.LOCATEMODEL] != DBNull.Value)
                        {
                            if (Int16.Parse(oRow[Literal.LOCATEMODEL].ToString()) == 1 || Int16.Parse(oRow[Literal.LOCATEMODEL].ToString()) == 3 || Int16.Parse(oRow[Literal.LOCATEMODEL].ToString()) == 4)
                            {
                                oNewRow[Literal.LOCATEMODEL] = m_oResourceManger.GetResourceString(ResourceConstants.SID_PEGLOCATE);
                            }
                            else if (Int16.Parse(oRow[Literal.LOCATEMODEL].ToString()) == 2)
                            {
                                oNewRow[Literal.LOCATEMODEL] = m_oResourceManger.GetResourceString(ResourceConstants.SID_PEGLOCATEAB);
                            }
                            else
                            {
                                oNewRow[Literal.LOCATEMODEL] = Literal.INFORMATION;
                            }
                        }

                        // Only the part before the first comma of the copied account number is
                        // kept, e.g. "1001,1002" becomes "1001". A value without a comma is
                        // unchanged.
                        if (oRow[Literal.ACCOUNTNUMBER] != DBNull.Value)
                        {
                            string[] sseg = oNewRow[Literal.ACCOUNTNUMBER].ToString().Split(new char[] { ',' });
                            oNewRow[Literal.ACCOUNTNUMBER] = sseg[0];
                        }
                        oDataTable.Rows.Add(oNewRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown rather than rethrown, so Locate continues with whatever rows
                // were added.
                CErrorLog.GetInstance().ShowMessage(ex);

            }
        }

        /// <summary>
        /// Highlights a row index clamped to the bound table's row count and makes it current; an
        /// empty table leaves the grid untouched. With 5 rows, -1 or 6 become 0, 5 becomes 4, and 3
        /// stays 3.
        /// </summary>
        private void SelectRow(int iCurrentRow)
        {
            try
            {
                if (((DataView)dgList.DataSource).Table.Rows.Count > 0)
                {
                    // An index equal to the count is one past the last row, so it steps back to
                    // the final row rather than jumping to the top.
                    if (iCurrentRow == -1 || iCurrentRow > ((DataView)dgList.DataSource).Table.Rows.Count)
                    {
                        iCurrentRow = 0;
                    }
                    else if (iCurrentRow == ((DataView)dgList.DataSource).Table.Rows.Count)
                    {
                        iCurrentRow--;
                    }
                    dgList.Select(iCurrentRow);
                    dgList.CurrentRowIndex = iCurrentRow;
                }
            }
            catch (Exception e)
            {
                // Selection errors are logged and shown, not rethrown.
                CErrorLog.GetInstance().ShowMessage(e);
            }
        }

        /// <summary>
        /// Unselects the current row, then selects the first view row whose RC_ID text equals
        /// sKeyValue. i and j advance together, so the grid index used is the row's position in the
        /// view. If nothing matches, no row is left selected.
        /// </summary>
        private void SelectRowByValue(string sKeyValue)
        {
            try
            {
                DataView oDataView = (DataView)(dgList.DataSource);
                DataTable oTable = oDataView.Table;
                int i = 0;

                // CurrentRowIndex is -1 when there is no current row, in which case UnSelect is
                // skipped.
                if (dgList.CurrentRowIndex != -1)
                {
                    dgList.UnSelect(dgList.CurrentRowIndex);
                }

                for (int j = 0; j < oDataView.Count; )
                {
                    if (oDataView[j].Row[Literal.RC_ID].ToString() == sKeyValue)
                    {
                        dgList.Select(i);
                        dgList.CurrentRowIndex = i;
                        break;
                    }
                    i++;
                    j++;
                }
            }
            catch (Exception e)
            {
                // Errors while searching or selecting are logged and shown, and the grid keeps
                // whatever selection state it had reached.
                CErrorLog.GetInstance().ShowMessage(e);
            }
        }        
    }
}
