namespace RAMV.RAMVTypeLib.Resources
{
	/// <summary>
	/// The type library's resource texts. The texts are missing, so each is its resource id as the
	/// resource manager gives it back.
	/// </summary>
	public static class ClientStrings
	{
		public static string str_SystemNoteField
		{
			get { return CResourceManger.GetInstance().GetResourceString("str_SystemNoteField"); }
		}
	}
}
