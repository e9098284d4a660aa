namespace RAMV.DataBaseManager
{
    /// <summary>
    /// Panel type IDs (PanelTypes.PanelTypeID) of the panels whose accounts the import converts
    /// from older exports: types 63 to 76, of which 69 to 76 take the routine of the export's
    /// version.
    /// </summary>
    public enum PanelTypes
    {
        GV3V1 = 63,
        Advanced6 = 64,
        GV3V2 = 66,
        Advanced9_XL = 67,
        TPLUS4V1 = 69,
        Integrator3232 = 70,
        Integrator3232TwoDoor = 71,
        TPLUS4V2 = 72,
        ADVANCED8_XL = 73,
        US1B_520 = 74,
        US1B_581 = 75,
        US1B_582 = 76,

        // The panel families the account list gives their own account-ID defaults, UOM settings and
        // family data (CAccountList). Their PanelTypes IDs are not in the program's files or in the
        // database it creates: each holds a number no PanelTypeID takes, so no panel is taken for one.
        ePanelIQ8_Alarm = -1,
        ePanelIQ8_Alarm_NA = -2,
        ePaneliq4_Alarm = -3,
        ePaneliq4_Alarm_NA = -4,
        ePaneliq4e_Alarm = -5,
        ePanelIQ8_SLC = -6,
        ePanelIQ8_SLC_NA = -7,
        ePanelIQ2_SLC = -8,
        ePanelIQ4_SLC = -9,
        ePanelIQ4_SLC_NA = -10,
        ePanelIQ8_CP = -11,
        ePanelIQ8_CP_NA = -12,
        ePanelBG4020 = -13,
        ePanelBG4020_NA = -14,
        ePanelBG9020 = -15,
        ePanelBG9020_NA = -16,
        ePanelFPD = -17,
        ePanelMAP4200_UP = -18,
        ePanelMAP5200_UP = -19,
        ePanelMAP5200_3000 = -20,
        ePanelMAP5200_6000 = -21,
        ePanelMAP8200 = -22,
        ePanelMAP8200M = -23,
        ePanelMAP9200 = -24
    }
}
