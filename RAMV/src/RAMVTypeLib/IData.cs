using System.Data;

namespace RAMV.RAMVTypeLib
{
	/// <summary>
	/// A data object of the program: the database manager creates one through the class's Create()
	/// and fills it from one row of the query it ran.
	/// </summary>
	public interface IData
	{
		void LoadData(DataRow oDataRow);
	}
}
