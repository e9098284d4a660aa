using System;

namespace RAMV.ExceptionHandler
{
	/// <summary>A query found no record.</summary>
	public class NoRecordException : ApplicationException
	{
		public NoRecordException(string sMessage) : base(sMessage) { }
		public NoRecordException(string sMessage, Exception oInner) : base(sMessage, oInner) { }
	}

	/// <summary>A change to the database failed.</summary>
	public class DBChangeFailedException : ApplicationException
	{
		public DBChangeFailedException(string sMessage, Exception oInner) : base(sMessage, oInner) { }
	}

	/// <summary>A database connection could not be opened.</summary>
	public class DataBaseConnectionFailed : ApplicationException
	{
		public DataBaseConnectionFailed(string sMessage) : base(sMessage) { }
		public DataBaseConnectionFailed(string sMessage, Exception oInner) : base(sMessage, oInner) { }
	}

	/// <summary>Upgrading the database failed.</summary>
	public class DatabaseUpgradeFailedException : ApplicationException
	{
		public DatabaseUpgradeFailedException(string sMessage, Exception oInner) : base(sMessage, oInner) { }
	}

	/// <summary>The data path changed under the program.</summary>
	public class DataPathChanged : ApplicationException
	{
		public DataPathChanged(string sMessage) : base(sMessage) { }
	}

	/// <summary>Any other failure of the program, with the text to show.</summary>
	public class RAMVGeneralException : ApplicationException
	{
		public RAMVGeneralException(string sMessage) : base(sMessage) { }
		public RAMVGeneralException(string sMessage, Exception oInner) : base(sMessage, oInner) { }
	}

	/// <summary>Sign-in failed: unknown user name or wrong password.</summary>
	public class LoginException : ApplicationException
	{
		public LoginException(string sMessage) : base(sMessage) { }
		public LoginException(string sMessage, Exception oInner) : base(sMessage, oInner) { }
	}

	/// <summary>A panel's view could not be opened.</summary>
	public class OpenPanelViewException : ApplicationException
	{
		public OpenPanelViewException(string sMessage) : base(sMessage) { }
	}
}
