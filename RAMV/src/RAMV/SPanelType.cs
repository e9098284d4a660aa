using System.Data.OleDb;

namespace RAMV
{
    /// <summary>
    /// A panel type's name, numeric id and data file name; ToString returns only the name, so lists
    /// show the name.
    /// </summary>
    struct SPanelType
    {
        # region Attributes
        public string sPanelTypeName;
        public short nPanelTypeId;
        public string sPifDataFile;
        # endregion Attributes

        #region Methods
	    /// <summary>
	    /// Returns the string representation of the panel type name.
	    /// </summary>
        /// <returns>A string containing the panel type name.</returns>
        public override string ToString()
        {
     	    return sPanelTypeName;
        }
	    # endregion Methods
    }
}
