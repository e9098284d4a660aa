using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using dbObj;


namespace NET_PegLocate
{
    /// <summary>
    /// Shared constants and globals for database access. Open-type values and option flags go in
    /// separate arguments, so overlapping values are expected: ssdbDenyRead equals ssdbOpenDynaset
    /// and ssdbReadOnly equals ssdbOpenSnapshot. Only the option flags may be ORed together.
    /// </summary>
    internal static class modDbObj
    {
#pragma warning disable 219
        /// <summary>
        /// Module name for error reporting; keep it equal to the class name so messages point to
        /// the right place.
        /// </summary>
        private const string mcMODULE_NAME = "modDbObj";

        /// <summary>
        /// Zero means success for short status returns in this module.
        /// </summary>
        private const short SUCCESS = 0;

        public const string DB_STRING_1 = "YOUR_DB_USER";
        public const string DB_STRING_2 = "YOUR_DB_PASSWORD";
        private static string DB_USER_NAME;
        private static string DB_USER_PWD;
        private static string mDListLocal;
        private static string mDListNet;
        public static string DB_STRING;

        // open types
        //Indicates that the Recordset object is opened as a table.
        //You can use this to open a single table directly.
        public const short ssdbOpenTable = 1; // 0x1
        //Specifies that the Recordset object is opened as a dynaset.
        public const short ssdbOpenDynaset = 2; // 0x2 
        //Specifies that the Recordset object is opened as a snapshot.
        public const short ssdbOpenSnapshot = 4; // 0x4

        // options types (can mix together)

        //Specifies the Recordset object.  Indicates that the recordset is opened as a read-write object. This option is valid for all Recordset objects.
        public const short ssdbReadWrite = 0x0; // 0x0
        //Specifies the Recordset Object. Indicates that data can only be appended to the recordset. This option is valid for all types of Recordset objects except Dynaset-type Recordset objects.
        public const short ssdbAppendOnly = 8; // 0x8
        //For Database objects only. Indicates that the recordset is opened so that Jet allows only consistent updates while the data is being locked by the workspace.  This option is valid for all types of Recordset objects except Dynaset-type Recordset objects.
        public const short ssdbConsistent = 0x20; // 0x20
        //Specifies the Recordset object.  Indicates that other users cannot open Dynaset- or Snapshot-type Recordset objects in Jet workspaces with the Options, dbDenyWrite, dbDenyRead, or dbReadOnly arguments.  See the Remarks section for more information.
        public const short ssdbDenyRead = 0x2; // 0x2
        //Specifies the Recordset object.  Indicates that other users cannot edit records in the recordset.
        public const short ssdbDenyWrite = 0x1; // 0x1
        //Specifies the Recordset object.  Indicates that no records should be returned.  For Recordset objects of type dbOpenSnapshot, improves performance of turnaround queries — queries that execute a statement without processing any rows.
        public const short ssdbExecDirect = 0x800; // 0x800
        //Specifies the Recordset object.  Sets the effect of error-generation if an error occurs while attempting to save a change. If this option is set, Jet will roll back changes made to all fields in the record with an error, discard the update, and generate a trappable run-time error.  If this option is not set, Jet will save as many fields as possible, regardless of any error that might have occurred, and no error will be generated.
        public const short ssdbFailOnError = 0x80; // 0x80
        //Specifies the Recordset object.  Indicates a forward-only-type Recordset object.  This option is valid only for a snapshot to improve performance.
        public const short ssdbForwardOnly = 0x100; // 0x100
        //Specifies the Recordset object.  Indicates that records are viewed and updated inconsistently. A Recordset object of type dbOpenDynaset where the changes won’t affect the integrity of the recordset.  Usually, this option is used when the recordset understands and is prepared to deal with concurrent updating. For example, it can check and respond to locks on a record or field, or trap and handle error messages.
        public const short ssdbInconsistent = 0x10; // 0x10
        //Specifies the Recordset object.  Indicates that the Recordset can only have read-only access to records.  You can use the dbReadOnly option in conjunction with the table type (dbOpenTable) option to cause Jet to read compiled version 1 type databases.
        public const short ssdbReadOnly = 0x4; // 0x4
        //Specifies the Recordset object.  Indicates that the query (in a Jet workspace) or the stored procedure (in an ODBCDirect workspace) is run asynchronously.  You can also use this option applied to a query to prevent Jet from returning a Duplicate index key  error when you attempt to run that query.
        public const short ssdbRunAsync = 0x400; // 0x400
        //Specifies the Recordset object.  Indicates that pending data in another user’s edit in process would be visible to the current user.
        public const short ssdbSeeChanges = 0x200; // 0x200
        //Specifies the Recordset object in an ODBCDirect workspace.  Indicates that Jet should send the query to the ODBC data source for processing.  
        public const short ssdbSQLPassThrough = 0x40; // 0x40


        // Error return types
        public const short NO_ACTION = 0;
        /// <summary>
        /// NO_ACTION and RETRY_CANCEL are error return types, compared as plain shorts. Keep their
        /// values stable if callers store or switch on them.
        /// </summary>
        public const short RETRY_CANCEL = 2;

        /// <summary>
        /// Typed as object so callers can hold any late-bound value here; every read needs a cast
        /// or conversion.
        /// </summary>
        public static object gString;
        public static object gErrObj;

        /// <summary>
        /// Process-wide setting shared by every caller, with no locking. Set it before worker
        /// threads read it.
        /// </summary>
        public static int gWarningLevel;

        // Table names
        public const string TBL_HISTORY = "History";
        /// <summary>
        /// Table names are built into SQL text, so each must match the schema exactly. Most names
        /// carry no prefix, some use "tbl" or "t", and they cannot be made uniform without renaming
        /// the tables.
        /// </summary>
        public const string TBL_LOTTERY = "tblLottery";
        public const string TBL_MANUFACTURER = "Manufacturers";
        public const string TBL_OPERATOR = "Operator";
        public const string TBL_PANEL = "Panel";
        public const string TBL_PANELNOTES = "PanelNotes";
        public const string TBL_PNOTETYPES = "PNoteTypes";
        public const string TBL_PANELHELP = "PanelHelp";
        public const string TBL_PANELTYPES = "PanelTypes";
        public const string TBL_TEMPLATE = "Template";
        public const string TBL_DATALOCK = "tblDataLock";
        public const string TBL_IMP_PANEL = "impPanel";
        public const string TBL_SECURITY = "tblAuthority";
        /// <summary>
        /// The constant name and the table name differ here; queries use the string value.
        /// </summary>
        public const string TBL_PANELACCOUNTS = "tPnlActs";
        public const string TBL_MODEMPROPS = "ModemProps";
        public const string TBL_ACTIVITY = "Activity";
        public const string TBL_ACTIVITYTYPES = "ActivityTypes";
        public const string TBL_OPERATORLINKS = "OperatorLinks";
        public const string TBL_MODEMSEARCH = "ModemSearch";
        public const string TBL_MODEMSTRINGS = "ModemStrings";
        public const string TBL_HISTORYEVENTGROUPS = "HistoryEventGroups";
        public const string TBL_HISTORYGROUPEVENTS = "tblHistoryGroupEvents";
        public const string TBL_DETECTSTRING = "DetectString";
        public const string TBL_SECURITYLIST = "tSecurity";
        public const string TBL_COMMONSTRINGS = "CommonStrings";
        public const string TBL_TIMEWINDOWS = "TimeWindows";
        public const string TBL_WORKLISTALERT = "WorkListAlert";
        public const string TBL_WORKLIST = "WorkList";
        public const string TBL_WORKACTIONTYPES = "WorkActionTypes";
        public const string TBL_WORKACTIONS = "WorkActions";
        /// <summary>
        /// TBL_SYSTEMINFO maps to the Multilang table, not a table named after the constant.
        /// </summary>
        public const string TBL_SYSTEMINFO = "Multilang";
        public const string TBL_COMPARE = "tblCompare";
        public const string TBL_PRSCHECK = "tblPRSCheck";
        public const string TBL_MASTERREPORTINFO = "Master_Report";
        public const string TBL_LOGOINDEX = "LogoIndex";
        public const string TBL_SUBREPORTINFO = "Sub_Report";
        public const string TBL_REPORTS = "Reports";
        public const string TBL_PANELTYPEID = "Panel_Type_ID";
        public const string TBL_ENCRYPTIONKEY = "tblEncryptionKey";
        public const string TBL_UOM_PnlSettings = "UOM_PnlSettings";
        public const string TBL_VERSION = "tblVersion";
        public const string TBL_ACTIVITYLOGSIZE = "tblActivityLogSize";
        public const string TBL_PHONENUMBERS = "PhoneNumbers";

        // Misc. error numbers
        public const int ERR_DBTABLEOPEN = unchecked((int)0x80040A28);
        /// <summary>
        /// The HRESULT-style codes have the high bit set, so they exceed int.MaxValue as hex
        /// literals. unchecked reinterprets them as negative ints, and without it the cast does not
        /// compile. The 0x80040Axx block covers database failures.
        /// </summary>
        public const int ERR_DBEXECUTE = unchecked((int)0x80040A29);
        public const int ERR_DBRSCREATE = unchecked((int)0x80040A2A);
        public const int ERR_DBRSUPDATE = unchecked((int)0x80040A2B);
        public const int ERR_INVALID_PASSWORD = unchecked((int)0x80040A2C);

        /// <summary>
        /// The 0x800403xx block covers operator and login validation. Values run consecutively from
        /// 0x800403E8, so append new codes at 0x800403F6 to avoid collisions.
        /// </summary>
        public const int ERR_OPNAMEMISSING = unchecked((int)0x800403E8);
        public const int ERR_PWDMISSING = unchecked((int)0x800403E9);
        public const int ERR_CONFIRMMISSING = unchecked((int)0x800403EA);
        public const int ERR_BUILTINUSER = unchecked((int)0x800403EB);
        public const int ERR_INVALIDOPERATOR = unchecked((int)0x800403EC);
        public const int ERR_UNAUTHORIZEDLOGIN = unchecked((int)0x800403ED);
        public const int ERR_RECORDDOESNOTEXIST = unchecked((int)0x800403EE);
        public const int ERR_AUTHORITYMISSING = unchecked((int)0x800403EF);
        public const int ERR_NOUSERFOUND = unchecked((int)0x800403F0);
        public const int ERR_LOGINFORMDISPLAY = unchecked((int)0x800403F1);
        public const int ERR_OPERATORDISPLAY = unchecked((int)0x800403F2);
        public const int ERR_INVALIDOPERATORDATA = unchecked((int)0x800403F3);
        public const int ERR_REQUIREDFIELDCHK = unchecked((int)0x800403F4);
        public const int ERR_CONFIRMPASSCODE = unchecked((int)0x800403F5);

        /// <summary>
        /// Set at runtime and empty until then; code that builds paths from them must run after
        /// they are assigned.
        /// </summary>
        public static string gPIFDataDir;
        public static string gAppPath;
        public static string gLanguageID;
        /// <summary>
        /// The service and report server names are used for lookup by name, so changing them breaks
        /// the binding.
        /// </summary>
        public const string APP_NAME = "RPS";
        /// <summary>
        /// Lock files are created under this subdirectory; see LOCK_EXT and UNLOCK_EXT in clsPanel.
        /// </summary>
        public const string LOCK_DIR = "temp";
        public const string SERVICE_NAME = "RPSService";
        public const string REPORT_SERVER = "RPSReport.clsReporter";
        /// <summary>
        /// The control character U+0010 separates fields because it cannot appear in typed text. A
        /// field that contains it would split wrongly.
        /// </summary>
        public const string DELIMITER = "\u0010";

        /// <summary>
        /// Compared as text against export versions; keep the dotted three-part form.
        /// </summary>
        public const string OLD_EXPORT_FORMAT_VERSION = "3.2.23";
        public const string DEFAULT_ENCRYPTION_KEY = "YOUR_DEFAULT_ENCRYPTION_KEY";
#pragma warning restore 219
    }
}
