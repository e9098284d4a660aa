namespace RAMV
{
    /// <summary>
    /// Defines the <see cref="SFlexArray" />.
    /// </summary>
    public struct SFlexArray
    {
        /// <summary>
        /// Defines the Rows.
        /// </summary>
        public int Rows;

        /// <summary>
        /// Defines the Cols.
        /// </summary>
        public int Cols;

        /// <summary>
        /// Defines the ColWidth.
        /// </summary>
        public int[] ColWidth;

        /// <summary>
        /// Defines the Width.
        /// </summary>
        public int Width;

        /// <summary>
        /// Defines the TextMatrix.
        /// </summary>
        public string[,] TextMatrix;

        /// <summary>
        /// Initializes a new instance of the <see cref="SFlexArray" /> struct.
        /// </summary>
        /// <param name="i">The i<see cref="int"/>.</param>
        /// <param name="j">The j<see cref="int"/>.</param>
        public SFlexArray(int i, int j)
        {
            // ColWidth has one entry per column. Width is not computed from ColWidth here and
            // starts at 0. A negative size makes the array creation throw OverflowException.
            ColWidth = new int[j];
            Width = 0;

            Rows = i;
            Cols = j;

            // For example, (3, 4) gives 3 rows by 4 columns, which is 12 entries that all start as
            // null. A default-constructed struct leaves both arrays null.
            TextMatrix = new string[i, j];
        }
    };
}
