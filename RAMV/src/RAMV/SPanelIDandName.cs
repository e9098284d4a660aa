/*
 * Holds a panel type id and name; converting it to text yields only the name.
 */
using System;

namespace RAMV
{
    #region Structure

    public struct SPanelIDandName
    {
        public override string ToString()
        {
            return sPanelName;
        }

        public Int32 nPanelTypeId;
        public string sPanelName;
    }

    #endregion //Structure
}
