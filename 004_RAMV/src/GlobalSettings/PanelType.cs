namespace RAMV.GlobalSettings
{
	/// <summary>
	/// More panel type IDs (PanelTypes.PanelTypeID) the views and the archive name, in the one set of IDs
	/// RAMV.DataBaseManager.PanelTypes describes (the program's own choice); no row ships for them. INVALIDPANEL (0)
	/// is no panel type.
	/// </summary>
	public enum PanelType
	{
		INVALIDPANEL = 0,
		B8512GIP = 117,
		B8512GIP_EU = 118,
		B9512G = 119,
		B9512G_CS = 120,
		B9512G_EU = 121,
		B9512_EU = 122,
		GV2 = 123,
		GV3 = 124,
		GV3FC = 125,
		GV3P = 126,
		GV4 = 127,
		GV4FC = 128,
		GV4L = 129,
		GV4LPHI = 130,
		GV4PHIN = 131,
		PRS17 = 132,
		PRS26 = 133,
		RP1250 = 134,
		VISTA128BP = 135,
		VISTA128BPIEM = 136,
		VISTA128BP_I = 137,
		VISTA128FBPEMFC = 138,
		VISTA128FBPFC = 139,
		VISTA15P = 140,
		VISTA15PFC = 141,
		VISTA20P = 142,
		VISTA20P_I = 143,
		VISTA24SIA = 144,
		VISTA24SIAFC = 145,
		VISTA250 = 146,
		VISTA250BPT = 147
	}
}
