namespace RAMV
{
	public partial class MigrateDBForm
	{
		/// <summary>The validation message and caption the form shows (resource texts are missing: each holds its own name).</summary>
		private static class ResourceManager
		{
			public const string validationInvalidExpression = "validationInvalidExpression";
			public const string Validation = "Validation";
		}

		/// <summary>The backup file's extension (the archive's XML backup).</summary>
		private static class RAMVExtension
		{
			public const string XMLFile = ".xml";
		}
	}
}
