namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Panel type IDs (PanelTypes.PanelTypeID) the panel view tests an account's PanelType against.
        /// Where RAMV.DataBaseManager.PanelTypes names the same panel, the ID is the same: GV3 is its
        /// GV3V1 and GV3FC its GV3V2 (the GV3 panels 66 to 68 the time adjustment names), GV4 its
        /// TPLUS4V1 (GV4 V1, 69 to 71) and GV4FC its TPLUS4V2 (GV4 V2), the types the panel-type change
        /// converts an account to. 0 is a new account that has no type yet. The B series are the cloud
        /// panels 77 to 83 (77 to 82 take firmware over unattended mode). Nested in the view, its only
        /// user, so that it hides no PanelType another namespace brings in (RalsaRa.PanelType).
        /// </summary>
        private enum PanelType : short
        {
            INVALIDPANEL = 0,
            GV2 = 19,
            GV3 = 63,
            GV3P = 64,
            GV3FC = 66,
            GV4 = 69,
            GV4L = 70,
            GV4LPHI = 71,
            GV4FC = 72,
            GV4PHIN = 73,
            B8512GIP = 77,
            B8512GIP_EU = 78,
            B9512G = 79,
            B9512G_EU = 80,
            B9512G_CS = 81,
            B9512_EU = 82,
            B6512 = 83,
            B5Series = B8512GIP,
            B9Series = B9512_EU,
            VISTA20P = 84,
            VISTA20P_I = 85,
            VISTA250 = 86,
            VISTA250BPT = 87,
            VISTA128BP = 88,
            VISTA128BP_I = 89,
            VISTA24SIA = 90,
            VISTA128BPIEM = 91,
            VISTA15P = 92,
            VISTA24SIAFC = 93,
            VISTA128FBPFC = 94,
            VISTA128FBPEMFC = 95,
            VISTA15PFC = 96,
            IPP4505 = 97
        }
    }
}
