namespace RAMV
{
	/// <summary>
	/// Texts of the program's string resources that the lists read. The texts are missing: each
	/// is empty, so the resource manager falls back to the id it was asked for.
	/// </summary>
	public static class StringResources
	{
		/// <summary>
		/// The text a list column shows for itself when its own id has no text.
		/// </summary>
		public static string IDS_COLUMN_FIELD
		{
			get { return string.Empty; }
		}
	}
}
