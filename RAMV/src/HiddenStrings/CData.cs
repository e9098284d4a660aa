// Hidden-string accessor (the strings stay hidden): each member the built files use returns an
// empty string. See README, "Hidden strings".
namespace RAMV
{
	public static class CData
	{
		public static readonly string R_000018 = string.Empty;
		public static readonly string R_000090 = string.Empty;
		public static readonly string R_000091 = string.Empty;
		public static readonly string R_000092 = string.Empty;
		public static readonly string R_000093 = string.Empty;
		public static readonly string R_000094 = string.Empty;
		public static readonly string R_000116 = string.Empty;
		public static readonly string R_000118 = string.Empty;
		public static readonly string R_000202 = string.Empty;
		public static readonly string R_000203 = string.Empty;
		public static readonly string R_002868 = string.Empty;
		public static readonly string T_000000 = string.Empty;
		public static readonly string T_000001 = string.Empty;
		public static readonly string T_000007 = string.Empty;
	}
}
