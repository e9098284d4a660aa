namespace RAMV.ResourceHandler
{
	/// <summary>
	/// Plain texts of the resource handler.
	/// </summary>
	public static class AppResource
	{
		public const string EmptyString = "";
	}
}

// The database manager imports this namespace; nothing in it is called.
namespace RAMV.ResourceHandler.Common
{
}
