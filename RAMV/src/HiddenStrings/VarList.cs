// Hidden-string accessor (the strings stay hidden): each member the built files use returns an
// empty string. See README, "Hidden strings".
namespace RAMV.RAMVTypeLib
{
	/// <summary>
	/// A static class of static readonly fields, set by the type's field initializers before first
	/// use. Because they are readonly and not const, the values are read at run time and cannot
	/// serve as case labels or attribute arguments.
	/// </summary>
	public static class VarList
	{
		/// <summary>
		/// Each field is assigned string.Empty only here and cannot be reassigned once the type is
		/// initialized.
		/// </summary>
		public static readonly string STRING__rcqnn = string.Empty;
		public static readonly string STRING__rcqnv = string.Empty;
		public static readonly string STRING__rcqoj = string.Empty;
		public static readonly string STRING__rcqrf = string.Empty;
		public static readonly string STRING__rcqro = string.Empty;
		public static readonly string STRING__rcqrs = string.Empty;
		public static readonly string STRING__rcqsf = string.Empty;
		public static readonly string STRING__rcqsl = string.Empty;
		public static readonly string STRING__rcqsm = string.Empty;
		public static readonly string STRING__rcqsn = string.Empty;
		public static readonly string STRING__rcqso = string.Empty;
		public static readonly string STRING__rcqsp = string.Empty;
		public static readonly string STRING__rcqsq = string.Empty;
		public static readonly string STRING__rcqsr = string.Empty;
		public static readonly string STRING__rcqss = string.Empty;
		public static readonly string STRING__rcqsx = string.Empty;
		public static readonly string STRING__rcqsy = string.Empty;
		public static readonly string STRING__rcqua = string.Empty;
	}
}
