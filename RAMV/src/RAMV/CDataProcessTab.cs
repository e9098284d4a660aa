using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.UTIL;

namespace RAMV
{
    /// <summary>
    ///     Data structure to hold the Column widths, no of Rows and Columns of the Searchquery results in the grid
    /// </summary>
    public struct SFlexArray
    {
        public int Rows;
        public int Cols;
        public int[] ColWidth;
        public int Width;
        public string[,] TextMatrix;

        /// <summary>
        /// i is the row count and j the column count. For example, (3, 2) gives a 3 by 2 TextMatrix
        /// and two column widths that start at 0. The parameterless default leaves both arrays
        /// null.
        /// </summary>
        public SFlexArray(int i ,int j)
        {
            ColWidth = new int[j];
            Width = 0;
            Rows = i;
            Cols = j;
            TextMatrix = new string[i,j];
        }
    }

    public struct SListDetails
    {
        public string DatabaseFieldName;
        public string DisplayFieldName;
        public bool PrintStatusFlag;
        public bool LocateDisplay;
        public bool PrintDisplay;
        /// <summary>
        /// In a list or combo box without a DisplayMember, the user sees the resource string looked
        /// up by DisplayFieldName rather than the raw field name.
        /// </summary>
        public override string ToString()
        {
            return CResourceManger.GetInstance().GetResourceString(DisplayFieldName, d.dk.ckm());
        }
    }
}
