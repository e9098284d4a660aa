namespace RAMV.DataBaseManager
{
    /// <summary>
    /// Panel type IDs (PanelTypes.PanelTypeID). The IDs are the program's own choice, one set for this enum and
    /// RAMV.GlobalSettings.PanelType: 63 to 83 are the types the code compares by number (the import converts 63 to 76
    /// from older exports, 69 to 76 by the routine of the export's version; 77 to 82 take remote users and firmware
    /// updates; 83 has its own cloud firmware limit), and the database ships their rows. The other types the code
    /// names follow from 84 on; no row ships for them.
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
        B5Series = 77,
        B9Series = 82,
        B6512 = 83,
        IPP4505 = 84,
        CFP04 = 85,
        CFP08 = 86,
        CFP08DM = 87,
        CFP32 = 88,
        CFP32DM = 89,
        CFPA48SA = 90,
        CFPA64M = 91,
        CFPT16DM = 92,
        ePanelBG4020 = 93,
        ePanelBG4020_NA = 94,
        ePanelBG9020 = 95,
        ePanelBG9020_NA = 96,
        ePanelFPD = 97,
        ePanelIQ2_SLC = 98,
        ePanelIQ4_SLC = 99,
        ePanelIQ4_SLC_NA = 100,
        ePanelIQ8_Alarm = 101,
        ePanelIQ8_Alarm_NA = 102,
        ePanelIQ8_CP = 103,
        ePanelIQ8_CP_NA = 104,
        ePanelIQ8_SLC = 105,
        ePanelIQ8_SLC_NA = 106,
        ePanelMAP4200_UP = 107,
        ePanelMAP5200_3000 = 108,
        ePanelMAP5200_6000 = 109,
        ePanelMAP5200_UP = 110,
        ePanelMAP8200 = 111,
        ePanelMAP8200M = 112,
        ePanelMAP9200 = 113,
        ePaneliq4_Alarm = 114,
        ePaneliq4_Alarm_NA = 115,
        ePaneliq4e_Alarm = 116
    }
}
