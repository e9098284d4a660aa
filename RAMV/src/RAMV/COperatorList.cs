/*
 * Shows operator records as a list screen. A single instance is created lazily; it describes which
 * columns exist and which ones show in the grid, in locate and in print, decides which toolbar
 * operations are enabled, and carries out select, add, edit and delete through the database
 * manager. Initialize fills m_oListDetails once, and KeyName, TableStyle and TableData all index
 * into that ordered list, so its order is the contract between them. TableData reads the operator
 * table, turns the numeric level text into localized labels and leaves out one built-in row before
 * the grid binds it. New, Update and Delete each write to the database first and only then add an
 * activity-log entry naming the operator.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.DataBaseManager;
using RAMV.RAMVControls;
using RAMV.ConfigurationSettings;
using RAMV.GlobalSettings;
using RAMV.UTIL;

namespace RAMV
{
  /// <summary>
  /// Members such as m_oListOperationSecurity, m_oMatchConditions, m_sRegKey,
  /// m_oLoggedInOperatorData and CreateDataTable are not declared here and come from CBaseList;
  /// this class overrides its list hooks for the operator table.
  /// </summary>
  public class COperatorList : CBaseList
  {
    # region CTOR

    /// <summary>
    /// Private, so GetInstance is the only caller. It sets the table name and the operation flags
    /// before Initialize fills the column list.
    /// </summary>
    private COperatorList()
    {
      sTableName = OPERATOR_TABLE;

      // All eight slots are cleared first. Only the four named by eToolBarItems (indexes 0 to 3)
      // are then switched on, so slots 4 to 7 stay false.
      m_bOperationsSupport = new bool[8];
      for (int nCount = 0; nCount < m_bOperationsSupport.Length; nCount++)
      {
        m_bOperationsSupport[nCount] = false;
      }
      m_bOperationsSupport[(int)eToolBarItems.NEW] = true;
      m_bOperationsSupport[(int)eToolBarItems.VIEW] = true;
      m_bOperationsSupport[(int)eToolBarItems.EDIT] = true;
      m_bOperationsSupport[(int)eToolBarItems.DELETE] = true;

      // Must exist before Initialize runs, because Initialize appends every column entry to it.
      m_oListDetails = new System.Collections.ArrayList();

      Initialize();
    }
    #endregion

    # region Methods

    #region GetInstance

    /// <summary>
    /// Creates the instance on the first call and returns the same one afterwards. The static
    /// resource manager is reassigned on every call, not only when the instance is built.
    /// </summary>
    public static COperatorList GetInstance()
    {
      if (sm_oOperatorList == null)
      {
        sm_oOperatorList = new COperatorList();
      }
      m_oResourceManger = CResourceManger.GetInstance();
      return sm_oOperatorList;
    }
    #endregion GetInstance

    #region Initialize

    /// <summary>
    /// Appends twelve column entries in a fixed order: 0 key, 1 user name, 2 first name, 3 middle
    /// initial, 4 last name, 5 level, 6 access level, 7 status, 8 level type, 9 last logout, 10
    /// level text, 11 last login. KeyName reads entry 0, TableStyle maps grid columns to entries 0
    /// to 6, and TableData walks all twelve, so inserting or reordering entries shifts what those
    /// columns show.
    /// </summary>
    void Initialize()
    {
      m_oResourceManger = CResourceManger.GetInstance();

      SListDetails structTemp;

      structTemp = new SListDetails();
      structTemp.DatabaseFieldName = UID;
      structTemp.DisplayFieldName = STRING_UID;
      // The key can be searched by Locate but is never printed.
      structTemp.PrintStatusFlag = false;
      structTemp.LocateDisplay = true;
      structTemp.PrintDisplay = false;

      m_oListDetails.Add(structTemp);
      structTemp.DatabaseFieldName = USER_NAME;
      structTemp.DisplayFieldName = STRING_USER_NAME;
      structTemp.PrintStatusFlag = true;
      structTemp.LocateDisplay = true;
      structTemp.PrintDisplay = true;
      m_oListDetails.Add(structTemp);
      structTemp.DatabaseFieldName = FIRST_NAME;
      structTemp.DisplayFieldName = STRING_FIRST_NAME;

      structTemp.PrintStatusFlag = true;
      structTemp.LocateDisplay = true;
      structTemp.PrintDisplay = true;
      m_oListDetails.Add(structTemp);
      structTemp.DatabaseFieldName = MIDDLE_INITIAL;
      structTemp.DisplayFieldName = STRING_MIDDLE_INITIAL;

      structTemp.PrintStatusFlag = true;
      structTemp.LocateDisplay = true;
      structTemp.PrintDisplay = true;
      m_oListDetails.Add(structTemp);
      structTemp.DatabaseFieldName = LAST_NAME;
      structTemp.DisplayFieldName = STRING_LAST_NAME;

      structTemp.PrintStatusFlag = true;
      structTemp.LocateDisplay = true;
      structTemp.PrintDisplay = true;
      m_oListDetails.Add(structTemp);
      structTemp.DatabaseFieldName = LEVEL;
      structTemp.DisplayFieldName = STRING_USER_LEVEL;

      structTemp.PrintStatusFlag = true;
      structTemp.LocateDisplay = true;
      structTemp.PrintDisplay = true;
      m_oListDetails.Add(structTemp);
      structTemp.DatabaseFieldName = ACCESS_LEVEL;
      // Shares the user-level caption with entry 5, but is hidden from both locate and printing.
      structTemp.DisplayFieldName = STRING_USER_LEVEL;

      structTemp.PrintStatusFlag = false;
      structTemp.LocateDisplay = false;
      structTemp.PrintDisplay = false;
      m_oListDetails.Add(structTemp);

      structTemp.DatabaseFieldName = USER_STATUS;
      structTemp.DisplayFieldName = STRING_USER_STATUS;

      structTemp.PrintStatusFlag = false;
      structTemp.LocateDisplay = false;
      structTemp.PrintDisplay = true;
      m_oListDetails.Add(structTemp);
      structTemp.DatabaseFieldName = USER_LEVEL_TYPE;
      structTemp.DisplayFieldName = COperatorData.sm_sUSER_LEVEL_TYPE;

      structTemp.PrintStatusFlag = false;
      structTemp.LocateDisplay = false;
      structTemp.PrintDisplay = true;
      m_oListDetails.Add(structTemp);
      structTemp.DatabaseFieldName = LAST_LOGOUT;
      structTemp.DisplayFieldName = COperatorData.sm_sLAST_LOGOUT;

      structTemp.PrintStatusFlag = false;
      structTemp.LocateDisplay = false;
      structTemp.PrintDisplay = true;
      m_oListDetails.Add(structTemp);
      structTemp.DatabaseFieldName = USER_LEVEL;
      structTemp.DisplayFieldName = STRING_ACCESS_LEVEL;

      structTemp.PrintStatusFlag = false;
      structTemp.LocateDisplay = false;
      structTemp.PrintDisplay = true;
      m_oListDetails.Add(structTemp);
      structTemp.DatabaseFieldName = LAST_LOGIN;
      structTemp.DisplayFieldName = STRING_LAST_LOGIN;

      structTemp.PrintStatusFlag = false;
      structTemp.LocateDisplay = false;
      structTemp.PrintDisplay = false;
      m_oListDetails.Add(structTemp);

      // Runs last, once all twelve entries are in place. WritePrintStatusToRegistry saves under
      // the same key and value names.
      ReadPrintStatusFromRegistry(GSREGROOT_REGISTRY_KEY, OPERATOR_LIST_REG_VALUE);
    }

    #endregion Initialize

    #region GetListOperations

    /// <summary>
    /// Recomputes every toolbar flag from the selection and the current security settings on each
    /// call. It returns the m_oListOperationSecurity table itself, so a caller holding an earlier
    /// result sees it change. For example, with two items selected, Delete, View and Locate are
    /// off, while New and Edit depend only on permissions.
    /// </summary>
    public override Hashtable GetListOperations(ItemsSelected oItemsSelected)
    {
      CSecuritySettings oSecuritySettings = CSecuritySettings.GetInstance();

      m_oListOperationSecurity[ToolBarItems.Compare] = false;
      m_oListOperationSecurity[ToolBarItems.AccountNoteReport] = false;

      // Delete and View need exactly one selected item plus the matching permission; Locate needs
      // only the single selection.
      m_oListOperationSecurity[ToolBarItems.Delete] = ((oItemsSelected == ItemsSelected.OneItemSelected) &&
                                                        oSecuritySettings.OperationAllowed(SecuredOperations.DELETE_OPERATOR));

      m_oListOperationSecurity[ToolBarItems.DeleteView] = false;
      m_oListOperationSecurity[ToolBarItems.Filter] = false;
      m_oListOperationSecurity[ToolBarItems.Locate] = (oItemsSelected == ItemsSelected.OneItemSelected);
      // The two add permissions are combined into one flag value before OperationAllowed checks
      // it.
      m_oListOperationSecurity[ToolBarItems.New] = oSecuritySettings.OperationAllowed(SecuredOperations.ADD_AUTHORIZED_USER
                                                              | SecuredOperations.ADD_USER);
      m_oListOperationSecurity[ToolBarItems.Open] = false;
      m_oListOperationSecurity[ToolBarItems.AccountAssistant] = false;
      m_oListOperationSecurity[ToolBarItems.SaveTemplate] = false;
      m_oListOperationSecurity[ToolBarItems.PanelNoteReport] = false;
      m_oListOperationSecurity[ToolBarItems.HistoryExport] = false;
      m_oListOperationSecurity[ToolBarItems.View] = ((oItemsSelected == ItemsSelected.OneItemSelected) &&
                                                      oSecuritySettings.OperationAllowed(SecuredOperations.VIEW_OPERATOR));

      // Edit ignores the selection count and depends only on permission.
      m_oListOperationSecurity[ToolBarItems.Edit] = oSecuritySettings.OperationAllowed(SecuredOperations.EDIT_AUTHORIZED_USER
                                              | SecuredOperations.EDIT_USER);
      m_oListOperationSecurity[ToolBarItems.RAPBuilder] = false;
      m_oListOperationSecurity[ToolBarItems.SaveTemplate] = false;
      m_oListOperationSecurity[ToolBarItems.ManageBoschSecurityManager] = false;
      return m_oListOperationSecurity;
    }
    #endregion

    #region Select

    /// <summary>
    /// Looks up one operator by key. The key must be a string, or the cast throws
    /// InvalidCastException before the database is reached. A missing record is rethrown as
    /// NoRecordException carrying the localized select-error text, with the original kept as the
    /// inner exception.
    /// </summary>
    public override object Select(object oKey)
    {
      try
      {
        return CDatabaseManager.GetInstance().GetRecord(DataType.Operator, (string)oKey);
      }
      catch (NoRecordException oNoRecordException)
      {
        throw new NoRecordException(m_oResourceManger.GetResourceString(STRING_OPERATOR_RECORD_SELECT_ERROR, STRING_OPERATOR_RECORD_SELECT_ERROR_DEFAULT), oNoRecordException);
      }
    }
    #endregion Select

    #region New

    /// <summary>
    /// oObjectData must be a COperatorData, or the cast throws. The record is stamped with a fresh
    /// GUID and the current time as its password-modify date before InsertRecord, so the stored row
    /// carries both. The log entry is written only after InsertRecord returns, so a failed insert
    /// leaves no entry. Returns the new GUID as a string.
    /// </summary>
    public override string New(object oObjectData)
    {
      ((COperatorData)oObjectData).GUID = CUtility.GetGUID();
      ((COperatorData)oObjectData).PasswordModifyDate = DateTime.Now;


      CDatabaseManager.GetInstance().InsertRecord(DataType.Operator, oObjectData);

      // Write the New event to activity log
      string sNew = m_oResourceManger.GetResourceString(STRING_OPERATIONS_SNEW, STRING_OPERATIONS_SNEW_DEFAULT) +
      STRING_RECORD_FOR_USER +
      ((COperatorData)oObjectData).UserName + GSSINGLE_QUOTES;


      // The entry is attributed to the logged-in operator, while the message names the operator
      // that was added. STRING_RECORD_FOR_USER is appended as its own id text, not looked up.
      CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.RECORD_ADDED, m_oLoggedInOperatorData.UserName, sNew)
             ;

      return ((COperatorData)oObjectData).GUID.ToString();
    }

    #endregion New

    #region Update
    /// <summary>
    /// Writes the edited record first, then logs it under RECORD_EDITED; if SetRecord throws, no
    /// entry is written.
    /// </summary>
    public override void Update(object oObjectData)
    {
      CDatabaseManager.GetInstance().SetRecord(DataType.Operator, oObjectData);

      // Write the Edit event to activity log
      string sEdit = m_oResourceManger.GetResourceString(STRING_ACTIVITY_LOG_EDIT, STRING_ACTIVITY_LOG_EDIT_DEFAULT) +
        STRING_RECORD_FOR_USER +
        ((COperatorData)oObjectData).UserName + GSSINGLE_QUOTES;


      CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.RECORD_EDITED, m_oLoggedInOperatorData.UserName, sEdit)
             ;
    }

    #endregion Update

    #region Delete
    /// <summary>
    /// Asks for confirmation, then deletes. Only oKeys[0] is loaded: its Builtin flag decides
    /// between a warning and the deletion, and its user name goes into the log, while each
    /// DeleteRecord call is handed the whole key list. An empty list makes oKeys[0] throw
    /// ArgumentOutOfRangeException inside the try, and the finally still restores the cursor.
    /// </summary>
    public override void Delete(ArrayList oKeys)
    {
      string sTempMessageBoxHeader = m_oResourceManger.GetResourceString(STRING_DELETE_USERS_MESSAGE_BOX_HEADER, STRING_DELETE_USERS_MESSAGE_BOX_HEADER_DEFAULT);

      // The prompt joins two localized lines with CR LF and makes Yes the default button. Any
      // answer other than Yes returns without touching the database.
      if (CMessageBox.Show(m_oResourceManger.GetResourceString(STRING_DELETE_USER_RECORD_MESSAGE_BOX, STRING_DELETE_USER_RECORD_MESSAGE_BOX_DEFAULT) + GSNEWLINE_STRING
                           + m_oResourceManger.GetResourceString(STRING_DELETE_RECORD_MESSAGE_BOX, STRING_DELETE_RECORD_MESSAGE_BOX_DEFAULT), sTempMessageBoxHeader,
                           MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                           MessageBoxDefaultButton.Button1,
                           MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)
      {
        try
        {
          // Set inside the try so the finally below resets it on every path, including a throw
          // from Select or DeleteRecord.
          Cursor.Current = Cursors.WaitCursor;

          COperatorData oOperatorData = COperatorData.Create();
          oOperatorData = (COperatorData)Select(oKeys[0].ToString());

          // A built-in operator is never deleted: the user only sees a warning, and nothing is
          // logged.
          if (oOperatorData.Builtin == true)
          {
            //Inform the user the consequences of this action.
            CMessageBox.Show(m_oResourceManger.GetResourceString(STRING_DELETE_OPERATOR, STRING_DELETE_OPERATOR_DEFAULT), m_oResourceManger.GetResourceString(STRING_DELETE_OPERATOR_MESSAGE_BOX_HEADER, STRING_DELETE_OPERATOR_MESSAGE_BOX_HEADER_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly)
                ;
          }
          else
          {
            // Five separate calls run in this order: panel lock data, panel unlock data, the
            // operator record, then proxy and WS credentials. If one throws, the later ones do not
            // run and the log entry is skipped, but earlier deletions are not undone here.
            CDatabaseManager.GetInstance().DeleteRecord(DataType.DeletePanellockDataForOperator, oKeys);
            CDatabaseManager.GetInstance().DeleteRecord(DataType.DeletePanelUnlockDataForOperator, oKeys);
            CDatabaseManager.GetInstance().DeleteRecord(DataType.Operator, oKeys);
            CDatabaseManager.GetInstance().DeleteRecord(DataType.ProxyCredentials, oKeys);
            CDatabaseManager.GetInstance().DeleteRecord(DataType.WSCredentials, oKeys);

            //Audit action
            string newDesc = m_oResourceManger.GetResourceString(STRING_ACTIVITY_LOG_DELETE_OPERATOR, STRING_ACTIVITY_LOG_DELETE_OPERATOR_DEFAULT) + STRING_RECORD_FOR_USER + oOperatorData.UserName + GSSINGLE_QUOTES;


            // Logged under RECORD_DELETED only after all five delete calls have returned.
            CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.RECORD_DELETED, m_oLoggedInOperatorData.UserName, newDesc)
                   ;
          }
        }
        catch (Exception oException)
        {
          throw oException;
        }
        finally
        {
          Cursor.Current = Cursors.Default;
        }
      }
    }
    #endregion Delete
    #endregion Methods

    #region Properties

    #region TitleText

    /// <summary>
    /// Returns the resource id constant itself rather than a looked-up text.
    /// </summary>
    public override String TitleText
    {
      get
      {
        return STRING_LIST_TITILE_USERS;
      }
    }

    #endregion TitleText

    #region Table name
    public override String TableName
    {
      get
      {
        return sTableName;
      }
    }
    #endregion
    #region Get key
    /// <summary>
    /// Whatever entry 0 holds is the key; Initialize puts the UID field there.
    /// </summary>
    public override String KeyName
    {
      get
      {
        return ((SListDetails)(m_oListDetails[0])).DatabaseFieldName;
      }
    }
    #endregion

    #region TableStyle
    /// <summary>
    /// Builds a new style on every read. Grid columns map in order to list entries 0 to 6, and each
    /// header uses the resource id of the entry it shows. So LastNameCol shows entry 3 (middle
    /// initial), AccessLevelCol shows entry 4 (last name), levelCol shows entry 5 and statusCol
    /// shows entry 6.
    /// </summary>
    public override DataGridTableStyle TableStyle
    {
      get
      {
        DataGridTableStyle tableStyle = new DataGridTableStyle();
        tableStyle.MappingName = sTableName;
        RAMVDataGridActiveCellColumn UIDCol = new RAMVDataGridActiveCellColumn();
        RAMVDataGridActiveCellColumn UserNameCol = new RAMVDataGridActiveCellColumn();
        RAMVDataGridActiveCellColumn FirstNameCol = new RAMVDataGridActiveCellColumn();
        RAMVDataGridActiveCellColumn LastNameCol = new RAMVDataGridActiveCellColumn();
        RAMVDataGridActiveCellColumn AccessLevelCol = new RAMVDataGridActiveCellColumn();
        RAMVDataGridActiveCellColumn levelCol = new RAMVDataGridActiveCellColumn();
        RAMVDataGridActiveCellColumn statusCol = new RAMVDataGridActiveCellColumn();

        UIDCol.HeaderText = GSEMPTY_STRING;
        UserNameCol.HeaderText = m_oResourceManger.GetResourceString(STRING_USER_NAME, STRING_USER_NAME_DEFAULT);
        FirstNameCol.HeaderText = m_oResourceManger.GetResourceString(STRING_FIRST_NAME, STRING_FIRST_NAME_DEFAULT);
        LastNameCol.HeaderText = m_oResourceManger.GetResourceString(STRING_MIDDLE_INITIAL, MIDDLE_INITIAL);
        AccessLevelCol.HeaderText = m_oResourceManger.GetResourceString(STRING_LAST_NAME, STRING_LAST_NAME_DEFAULT);
        levelCol.HeaderText = m_oResourceManger.GetResourceString(STRING_USER_LEVEL, STRING_USER_LEVEL_DEFAULT);
        // The seventh column reuses the user-level header that levelCol has.
        statusCol.HeaderText = m_oResourceManger.GetResourceString(STRING_USER_LEVEL, STRING_USER_LEVEL_DEFAULT);

        //To get one hidden column
        UIDCol.Width = 0;
        // The visible text columns get 100 added to their default width. levelCol is set to zero
        // like the UID column, so its field stays bound but not shown, and statusCol gets a fixed
        // width of 100.
        UserNameCol.Width += 100;
        FirstNameCol.Width += 100;
        LastNameCol.Width += 100;
        AccessLevelCol.Width += 100;
        levelCol.Width = 0;
        statusCol.Width = 100;

        // Entries 0 to 6 in the order Initialize added them; reordering m_oListDetails changes the
        // field each column shows.
        UIDCol.MappingName = ((SListDetails)(m_oListDetails[0])).DatabaseFieldName;
        UserNameCol.MappingName = ((SListDetails)(m_oListDetails[1])).DatabaseFieldName;
        FirstNameCol.MappingName = ((SListDetails)(m_oListDetails[2])).DatabaseFieldName;
        LastNameCol.MappingName = ((SListDetails)(m_oListDetails[3])).DatabaseFieldName;
        AccessLevelCol.MappingName = ((SListDetails)(m_oListDetails[4])).DatabaseFieldName;
        levelCol.MappingName = ((SListDetails)(m_oListDetails[5])).DatabaseFieldName;
        statusCol.MappingName = ((SListDetails)(m_oListDetails[6])).DatabaseFieldName;

        tableStyle.GridColumnStyles.Add(UIDCol);
        tableStyle.GridColumnStyles.Add(UserNameCol);
        tableStyle.GridColumnStyles.Add(FirstNameCol);
        tableStyle.GridColumnStyles.Add(LastNameCol);
        tableStyle.GridColumnStyles.Add(AccessLevelCol);
        tableStyle.GridColumnStyles.Add(levelCol);
        tableStyle.GridColumnStyles.Add(statusCol);

        // With AllowSorting off, clicking a header does not reorder the grid.
        tableStyle.RowHeadersVisible = false;
        tableStyle.AllowSorting = false;

        return tableStyle;
      }
    }
    #endregion

    #region TableData

    /// <summary>
    /// Rebuilds the bound table from a fresh read on every access. Every DatabaseFieldName in
    /// m_oListDetails must be a column of both the source table and CreateDataTable's result,
    /// because each is indexed by name and a missing column throws ArgumentException.
    /// </summary>
    public override DataTable TableData
    {
      get
      {
        CDatabaseManager oDBManager = CDatabaseManager.GetInstance();

        DataTable oTableToBind = CreateDataTable();
        DataTable oDataTable = oDBManager.GetDataTable(TableType.Operator);
        oDataTable.TableName = OPERATOR_TABLE;
        oTableToBind.Rows.Clear();
        DataRow row;
        foreach (DataRow dataRow in oDataTable.Rows)
        {
          // Reset for each source row; set when the UID check below matches.
          bool bHideRecord = false;
          row = oTableToBind.NewRow();

          for (int nListLoop = 0; nListLoop < (int)m_oListDetails.Count; nListLoop++)
          {
            string sField = ((SListDetails)m_oListDetails[nListLoop]).DatabaseFieldName;

            // The level text field is turned into a label. A DBNull becomes the normal-level text
            // with '&' trimmed from its ends, and a number from 0 to 15 picks one label with every
            // '&' removed. For example, '1' gives the admin label, while 16 matches no case and
            // the field keeps whatever the new row starts with. Each branch continues, so this
            // field never reaches the generic copy or the UID check.
            if (sField == USER_LEVEL)
            {
              if (dataRow[sField] == DBNull.Value)
              {
                row[sField] = m_oResourceManger.GetResourceString(STRING_NORMAL, STRING_NORMAL_DEFAULT).Trim('&');
                continue;
              }

              // int.Parse throws FormatException on text that is not a number, such as '1a', and
              // that ends the whole read.
              switch (int.Parse(dataRow[sField].ToString()))
              {
                // user normal level
                case 0:
                  // Replace removes every '&', so 'N&ormal' becomes 'Normal'. The Trim used above
                  // for DBNull only strips '&' from the ends.
                  row[sField] = m_oResourceManger.GetResourceString(STRING_NORMAL, STRING_NORMAL_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // user admin level
                case 1:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_ADMIN, STRING_ADMIN_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // software installer level
                case 2:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_SWINSTALL, STRING_SWINSTALL_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Customer Service Representative
                case 3:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_CSR, STRING_CSR_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Hidden Operators Level
                case 4:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_HIDDEN, STRING_HIDDEN_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Advanced Operator Level
                case 5:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_ADVANCED_OPERATOR, STRING_ADVANCED_OPERATOR_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Operator with Associate permissions
                case 6:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_ASSOCIATE, STRING_ASSOCIATE_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                case 7:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_ASSOCIATE_OPERATOR, STRING_ASSOCIATE_OPERATOR_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Operator with Authorized User permissions
                case 8:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_AUTHORIZED_USER, STRING_AUTHORIZED_USER_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Installer under Authorized User
                case 9:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_INSTALLER, STRING_INSTALLER_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Administrator under Authorized User
                case 10:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_ADMINISTRATOR, STRING_ADMINISTRATOR_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Installer with associate priviledges
                case 11:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_INSTALLER_ASSOCIATE, STRING_INSTALLER_ASSOCIATE_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Administrator with associate priviledges
                case 12:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_ADMINISTRATOR_ASSOCIATE, STRING_ADMINISTRATOR_ASSOCIATE_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Level Operator who can accept records from other Associate
                case 13:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_CAN_ACCEPT_RECORDS_LEVEL, STRING_CAN_ACCEPT_RECORDS_LEVEL_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Level Operator who cannot accept records from other Associate
                case 14:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_CANNOT_ACCEPT_RECORDS_LEVEL, STRING_CANNOT_ACCEPT_RECORDS_LEVEL_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;

                // Limited access level
                case 15:
                  row[sField] = m_oResourceManger.GetResourceString(STRING_LIMITED_ACCESS, STRING_LIMITED_ACCESS_DEFAULT).Replace(GSTIMES_STRING, GSEMPTY_STRING);
                  continue;
              }

              // Reached only for numbers outside 0 to 15; it skips the generic copy below, so the
              // raw number is not shown.
              continue;
            }
            if (sField == LEVEL)
            {

              // Parsed and stored as an int. A DBNull here turns into an empty string through
              // ToString, and int.Parse then throws FormatException.
              row[sField] = int.Parse(dataRow[sField].ToString());
            }

            else if (dataRow[sField] != DBNull.Value)
            {
              // Every other field is copied as it is, and DBNull becomes an empty string.
              row[sField] = dataRow[sField];
            }
            else
            {
              row[sField] = GSEMPTY_STRING;
            }
            // Compares the source UID rather than the copied value. A row matching
            // CATCUDB_OPERATOR_UID is still built but is never added.
            if (sField == UID && dataRow[sField].ToString() == CATCUDB_OPERATOR_UID)
            {
              bHideRecord = true;
            }
          }
          if (!bHideRecord)
          {
            oTableToBind.Rows.Add(row);
          }
        }
        return oTableToBind;
      }
    }
    #endregion TableData

    #region match conditions

    /// <summary>
    /// Copies the base m_oMatchConditions into a string array. Type.GetType resolves
    /// CATSYSTEM_STRING to System.String, and ToArray throws InvalidCastException if any entry is
    /// not a string.
    /// </summary>
    public override string[] LocateMatchConditions
    {
      get
      {
        return (string[])m_oMatchConditions.ToArray(Type.GetType(CATSYSTEM_STRING));
      }
    }
    #endregion match conditions

    #region SortField

    /// <summary>
    /// The getter sets m_sRegKey to SORT_OPERATOR_REG_VALUE before the base getter runs; the setter
    /// leaves m_sRegKey as it is.
    /// </summary>
    public override int SortField
    {
      get
      {
        m_sRegKey = SORT_OPERATOR_REG_VALUE;

        return base.SortField;
      }

      set
      {
        // Index 5 is redirected: setting 5 stores 6, while 4 stays 4. Column 5 is the zero-width
        // level column in TableStyle.
        if (value == 5)
        {
          value = 6;
        }
        base.SortField = value;
      }
    }
    #endregion

    #region SortBy

    public override string SortBy
    {
      get
      {
        return base.SortBy;
      }
    }

    #endregion SortBy

    #region DeleteHelpString

    public override string DeleteHelpString
    {
      get
      {
        return m_oResourceManger.GetResourceString(STRING_OPERATORS_LIST_DELETE_HELP, GSEMPTY_STRING);
      }
    }
    #endregion DeleteHelpString

    #region WritePrintStatusToRegistr
    /// <summary>
    /// Serializes the current print settings with the base helper and saves them under the same key
    /// and value that Initialize reads.
    /// </summary>
    public override void WritePrintStatusToRegistry()
    {
      string sPrintStatus = GetStringToWriteInRegistry();
      CGlobalSettings.WriteUserConfigRegKey(GSREGROOT_REGISTRY_KEY, OPERATOR_LIST_REG_VALUE, sPrintStatus);
    }
    #endregion WritePrintStatusToRegistry

    #region ListReportDialogString
    public override String ListReportDialogString
    {
      get
      {
        return m_oResourceManger.GetResourceString(STRING_OPERATORS_LIST_REPORT_DIALOG, GSEMPTY_STRING);
      }
    }
    #endregion

    #endregion Properties

    #region Attirbutes
    /// <summary>
    /// Indexed by eToolBarItems and filled only in the constructor.
    /// </summary>
    bool[] m_bOperationsSupport;
    /// <summary>
    /// Static, so every instance shares it. GetInstance and Initialize assign it, and every text
    /// lookup in this class goes through it.
    /// </summary>
    static CResourceManger m_oResourceManger = null;
    /// <summary>
    /// The single instance handed out by GetInstance; null until the first call.
    /// </summary>
    static COperatorList sm_oOperatorList = null;

    const int LOCATE_MAX_FIELDS = 4;

    // Indexes of m_bOperationsSupport.
    enum eToolBarItems { NEW, VIEW, EDIT, DELETE }

    // The operator table and the columns of its rows as the database manager reads them
    // (TableType.Operator). That row holds no middle initial, last name, access level, status,
    // level type or logout and login times: those entries show the row's other columns.
    const string OPERATOR_TABLE = "Operator";
    const string UID = "KeyValue";
    const string USER_NAME = "UserName";
    const string FIRST_NAME = "Name";
    const string LEVEL = "AuthorityLevel";
    /// <summary>
    /// Read as text and parsed to a number in TableData, then replaced by a label.
    /// </summary>
    const string USER_LEVEL = "AuthorityLevelString";
    const string MIDDLE_INITIAL = "Description";
    const string LAST_NAME = "Phone";
    const string ACCESS_LEVEL = "Address";
    const string USER_STATUS = "EnableCloudRefresh";
    const string USER_LEVEL_TYPE = "DefaultPanelViewerID";
    const string LAST_LOGOUT = "LastModified";
    const string LAST_LOGIN = "CreateDate";
    // The built-in operator whose row the list never shows.
    const string CATCUDB_OPERATOR_UID = "";
    /// <summary>
    /// The type name handed to Type.GetType in LocateMatchConditions.
    /// </summary>
    const string CATSYSTEM_STRING = "System.String";

    // Where the list keeps its print columns and sort settings.
    const string GSREGROOT_REGISTRY_KEY = "ctOperator";
    /// <summary>
    /// Used by both Initialize and WritePrintStatusToRegistry.
    /// </summary>
    const string OPERATOR_LIST_REG_VALUE = "OperatorListColumns";
    const string SORT_OPERATOR_REG_VALUE = "OperatorsView";

    const string GSEMPTY_STRING = "";
    /// <summary>
    /// Removed from the level labels in TableData.
    /// </summary>
    const string GSTIMES_STRING = "&";
    const string GSSINGLE_QUOTES = "'";
    /// <summary>
    /// Joins the two lines of the delete prompt.
    /// </summary>
    const string GSNEWLINE_STRING = "\r\n";

    // Resource ids; their texts are missing, so each default is the id itself.
    const string STRING_UID = "STRING_UID";
    const string STRING_USER_NAME = "STRING_USER_NAME";
    const string STRING_USER_NAME_DEFAULT = STRING_USER_NAME;
    const string STRING_FIRST_NAME = "STRING_FIRST_NAME";
    const string STRING_FIRST_NAME_DEFAULT = STRING_FIRST_NAME;
    const string STRING_MIDDLE_INITIAL = "STRING_MIDDLE_INITIAL";
    const string STRING_LAST_NAME = "STRING_LAST_NAME";
    const string STRING_LAST_NAME_DEFAULT = STRING_LAST_NAME;
    const string STRING_USER_LEVEL = "STRING_USER_LEVEL";
    const string STRING_USER_LEVEL_DEFAULT = STRING_USER_LEVEL;
    const string STRING_USER_STATUS = "STRING_USER_STATUS";
    const string STRING_ACCESS_LEVEL = "STRING_ACCESS_LEVEL";
    const string STRING_LAST_LOGIN = "STRING_LAST_LOGIN";
    const string STRING_LIST_TITILE_USERS = "STRING_LIST_TITILE_USERS";
    const string STRING_RECORD_FOR_USER = "STRING_RECORD_FOR_USER";
    const string STRING_OPERATOR_RECORD_SELECT_ERROR = "STRING_OPERATOR_RECORD_SELECT_ERROR";
    const string STRING_OPERATOR_RECORD_SELECT_ERROR_DEFAULT = STRING_OPERATOR_RECORD_SELECT_ERROR;
    const string STRING_OPERATIONS_SNEW = "STRING_OPERATIONS_SNEW";
    const string STRING_OPERATIONS_SNEW_DEFAULT = STRING_OPERATIONS_SNEW;
    const string STRING_ACTIVITY_LOG_EDIT = "STRING_ACTIVITY_LOG_EDIT";
    const string STRING_ACTIVITY_LOG_EDIT_DEFAULT = STRING_ACTIVITY_LOG_EDIT;
    const string STRING_ACTIVITY_LOG_DELETE_OPERATOR = "STRING_ACTIVITY_LOG_DELETE_OPERATOR";
    const string STRING_ACTIVITY_LOG_DELETE_OPERATOR_DEFAULT = STRING_ACTIVITY_LOG_DELETE_OPERATOR;
    const string STRING_DELETE_USERS_MESSAGE_BOX_HEADER = "STRING_DELETE_USERS_MESSAGE_BOX_HEADER";
    const string STRING_DELETE_USERS_MESSAGE_BOX_HEADER_DEFAULT = STRING_DELETE_USERS_MESSAGE_BOX_HEADER;
    const string STRING_DELETE_USER_RECORD_MESSAGE_BOX = "STRING_DELETE_USER_RECORD_MESSAGE_BOX";
    const string STRING_DELETE_USER_RECORD_MESSAGE_BOX_DEFAULT = STRING_DELETE_USER_RECORD_MESSAGE_BOX;
    const string STRING_DELETE_RECORD_MESSAGE_BOX = "STRING_DELETE_RECORD_MESSAGE_BOX";
    const string STRING_DELETE_RECORD_MESSAGE_BOX_DEFAULT = STRING_DELETE_RECORD_MESSAGE_BOX;
    const string STRING_DELETE_OPERATOR = "STRING_DELETE_OPERATOR";
    const string STRING_DELETE_OPERATOR_DEFAULT = STRING_DELETE_OPERATOR;
    const string STRING_DELETE_OPERATOR_MESSAGE_BOX_HEADER = "STRING_DELETE_OPERATOR_MESSAGE_BOX_HEADER";
    const string STRING_DELETE_OPERATOR_MESSAGE_BOX_HEADER_DEFAULT = STRING_DELETE_OPERATOR_MESSAGE_BOX_HEADER;
    const string STRING_OPERATORS_LIST_DELETE_HELP = "STRING_OPERATORS_LIST_DELETE_HELP";
    const string STRING_OPERATORS_LIST_REPORT_DIALOG = "STRING_OPERATORS_LIST_REPORT_DIALOG";
    const string STRING_NORMAL = "STRING_NORMAL";
    const string STRING_NORMAL_DEFAULT = STRING_NORMAL;
    const string STRING_ADMIN = "STRING_ADMIN";
    const string STRING_ADMIN_DEFAULT = STRING_ADMIN;
    const string STRING_SWINSTALL = "STRING_SWINSTALL";
    const string STRING_SWINSTALL_DEFAULT = STRING_SWINSTALL;
    const string STRING_CSR = "STRING_CSR";
    const string STRING_CSR_DEFAULT = STRING_CSR;
    const string STRING_HIDDEN = "STRING_HIDDEN";
    const string STRING_HIDDEN_DEFAULT = STRING_HIDDEN;
    const string STRING_ADVANCED_OPERATOR = "STRING_ADVANCED_OPERATOR";
    const string STRING_ADVANCED_OPERATOR_DEFAULT = STRING_ADVANCED_OPERATOR;
    const string STRING_ASSOCIATE = "STRING_ASSOCIATE";
    const string STRING_ASSOCIATE_DEFAULT = STRING_ASSOCIATE;
    const string STRING_ASSOCIATE_OPERATOR = "STRING_ASSOCIATE_OPERATOR";
    const string STRING_ASSOCIATE_OPERATOR_DEFAULT = STRING_ASSOCIATE_OPERATOR;
    const string STRING_AUTHORIZED_USER = "STRING_AUTHORIZED_USER";
    const string STRING_AUTHORIZED_USER_DEFAULT = STRING_AUTHORIZED_USER;
    const string STRING_INSTALLER = "STRING_INSTALLER";
    const string STRING_INSTALLER_DEFAULT = STRING_INSTALLER;
    const string STRING_ADMINISTRATOR = "STRING_ADMINISTRATOR";
    const string STRING_ADMINISTRATOR_DEFAULT = STRING_ADMINISTRATOR;
    const string STRING_INSTALLER_ASSOCIATE = "STRING_INSTALLER_ASSOCIATE";
    const string STRING_INSTALLER_ASSOCIATE_DEFAULT = STRING_INSTALLER_ASSOCIATE;
    const string STRING_ADMINISTRATOR_ASSOCIATE = "STRING_ADMINISTRATOR_ASSOCIATE";
    const string STRING_ADMINISTRATOR_ASSOCIATE_DEFAULT = STRING_ADMINISTRATOR_ASSOCIATE;
    const string STRING_CAN_ACCEPT_RECORDS_LEVEL = "STRING_CAN_ACCEPT_RECORDS_LEVEL";
    const string STRING_CAN_ACCEPT_RECORDS_LEVEL_DEFAULT = STRING_CAN_ACCEPT_RECORDS_LEVEL;
    const string STRING_CANNOT_ACCEPT_RECORDS_LEVEL = "STRING_CANNOT_ACCEPT_RECORDS_LEVEL";
    const string STRING_CANNOT_ACCEPT_RECORDS_LEVEL_DEFAULT = STRING_CANNOT_ACCEPT_RECORDS_LEVEL;
    const string STRING_LIMITED_ACCESS = "STRING_LIMITED_ACCESS";
    const string STRING_LIMITED_ACCESS_DEFAULT = STRING_LIMITED_ACCESS;
    #endregion Attributes
  }
}
