namespace RAMV.DataBaseManager
{
    /// <summary>
    /// Tables and columns as the locate dialog (CLocateDialog) names them. Where the database has the
    /// table the dialog reads (TableType.UserGroup, Enterprise, PanelAccounts, Schedule, Holiday,
    /// PanelPort), the name is that table's column. The area, group and verification lists, and the
    /// fields of other tables the dialog offers on the area list, are not in this program: those
    /// names hold their own names, which no list's table or field takes.
    /// </summary>
    public static partial class CDataBaseConstants
    {
        public const string ACCOUNTINFO_TABLE_FLD_PANELNAME = "ACCOUNTINFO_TABLE_FLD_PANELNAME";
        public const string AREA_LIST_TABLE_NAME = "AREA_LIST_TABLE_NAME";
        public const string AREA_TABLE_FLD_AREANNAME = "AREA_TABLE_FLD_AREANNAME";
        public const string CALENDARSCHEDULE_FLD_PANELNAME = "CALENDARSCHEDULE_FLD_PANELNAME";
        public const string CLOSINGSCHEDULE_FLD_PANELNAME = "CLOSINGSCHEDULE_FLD_PANELNAME";
        public const string COMMUNICATION_FLD_PANELNAME = "COMMUNICATION_FLD_PANELNAME";
        public const string GROUP_LIST_TABLE_NAME = "GROUP_LIST_TABLE_NAME";
        public const string HOLIDAYSCHEDULE_FLD_HOLIDAYNAME = "HOLIDAYSCHEDULE_FLD_HOLIDAYNAME";
        public const string LDGROUP_TABLE_FLD_LDGROUP = "LDGROUP_TABLE_FLD_LDGROUP";
        public const string LDGROUP_TABLE_FLD_LDGROUPNAME = "LDGROUP_TABLE_FLD_LDGROUPNAME";
        public const string PANELGROUP_TABLE_FLD_AREANAME = "PANELGROUP_TABLE_FLD_AREANAME";
        public const string PANELGROUP_TABLE_FLD_GROUPNAME = "PANELGROUP_TABLE_FLD_GROUPNAME";
        public const string PANELGROUP_TABLE_FLD_LDGROUPNAME = "PANELGROUP_TABLE_FLD_LDGROUPNAME";
        public const string PROTOCOL_FLD_LINENAME = "PROTOCOL_FLD_LINENAME";
        public const string REMOTEACCT_TABLE_FLD_PANELNAME = "REMOTEACCT_TABLE_FLD_PANELNAME";
        public const string TRIGGERIP_FLD_PANELNAME = "TRIGGERIP_FLD_PANELNAME";
        public const string VERIFICATION_TABLE_FLD_CAPACCTNAME = "VERIFICATION_TABLE_FLD_CAPACCTNAME";
        public const string VERIFICATION_TABLE_NAME = "VERIFICATION_TABLE_NAME";

        // Columns of the tables the dialog reads suggestions from
        public const string ACCOUNTINFO_TABLE_FLD_ACCOUNTNAME = "AccountID";
        public const string CLOSINGSCHEDULE_FLD_REMARKS = "Description";
        public const string COMMUNICATION_FLD_MODULENAME = "PanelPort";
        public const string GROUP_TABLE_FLD_GROUPNAME = "Name";
        public const string PANELGROUP_TABLE_FLD_PANELGROUPNAME = "Name";
        public const string SCHEDULE_NAME = "Name";
    }
}
