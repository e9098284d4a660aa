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
        US1B_582 = 76
    }
}
