namespace FirmwareUpdate
{
    /// <summary>
    /// Panel type IDs (PanelTypes.PanelTypeID) the account backup tells apart. The numbers are those the panel
    /// view's other copy of the same calls uses (CPanelDataView.UnattendedAndValidation.OtherCopy.cs: 56 and 59 read the EZ info, 72 and 73
    /// the GV4 step-4 info, 74 to 76 the US1B info, 79 to 82 the US1B V2 info, 77 and 78 the US1A info). The
    /// program numbers none of the others anywhere, so they stand apart (below zero) and no account takes
    /// their branches.
    /// </summary>
    public enum PanelID
    {
        EZSeries = 56,
        XR150 = 59,
        GV4 = 72,
        GV3 = 73,
        US1B_Fusion = 74,
        US1B_Base = 75,
        US1B_Hybrid = 76,
        US1B_Wireless = 77,
        US1B_Wireless_Type_A = 78,
        US1B_V2_Wireless = 79,
        US1B_V2_Base = 80,
        US1B_V2_Stx_Base = 81,
        US1B_V2_Stx_Wireless = 82,
        XR150_AUX = -1,
        XR550_AUX = -2,
        US1B_Fire = -3,
        MX1616_AUX = -4,
        GV2 = -5,
        GV2_XTL = -6,
        DS7470 = -7,
        DS7447_Network = -8,
        DS7447 = -9,
        DS7465 = -10
    }

    /// <summary>
    /// PanelTypes.PanelSource values the backup names an account's data file by. 0 is the panel engine's
    /// (the panel types the main window opens through the older reporter, CCruxDialog.ListCommands.OtherCopy); the program numbers
    /// the other two nowhere, so they take numbers no panel type uses yet.
    /// </summary>
    public enum PanelSourceType
    {
        RPS = 0,
        PIF_BACKUP = 3,
        PLS = 4
    }

    /// <summary>
    /// What the panel last answered a mode 2 command with.
    /// </summary>
    public enum PanelResponseForMode2Cmd
    {
        NoNakOrAckReceived,
        AckReceived,
        NakReceived
    }
}
