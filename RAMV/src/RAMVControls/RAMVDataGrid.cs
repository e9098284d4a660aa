using System.Windows.Forms;

namespace RAMV.RAMVControls
{
	/// <summary>
	/// The program's grid: a DataGrid that tells whether the last click hit a row, and lets its
	/// last column take the width the others leave.
	/// </summary>
	public class RAMVDataGrid : DataGrid
	{
		/// <summary>Set by the main window when the list's data changed.</summary>
		public bool m_bDirty;

		private int m_iLastColumnMinWidth = -1;

		/// <summary>Whether the last mouse press hit a row (a cell or its row header).</summary>
		public bool RowClicked { get; private set; }

		/// <summary>The index of the top row in view (the grid scrolls by whole rows).</summary>
		public int FirstVisibleRow
		{
			get { return VertScrollBar.Visible ? VertScrollBar.Value : 0; }
		}

		/// <summary>
		/// Deselects the row. A row the grid does not hold is left alone: Mono's grid keeps row 0 current while it
		/// has no rows, and its UnSelect of that row throws.
		/// </summary>
		public new void UnSelect(int iRow)
		{
			if (ListManager != null && iRow >= 0 && iRow < ListManager.Count)
				base.UnSelect(iRow);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			HitTestType eType = HitTest(e.X, e.Y).Type;
			RowClicked = eType == HitTestType.Cell || eType == HitTestType.RowHeader;
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Widens the last column of the grid's table style to the width the other columns leave.
		/// With bRemember the last column's width at that time (as just laid out) is kept as the
		/// least it gets.
		/// </summary>
		public void SetLastColumnMaxSize(bool bRemember)
		{
			if (TableStyles.Count == 0)
				return;
			GridColumnStylesCollection oColumns = TableStyles[0].GridColumnStyles;
			if (oColumns.Count == 0)
				return;
			DataGridColumnStyle oLast = oColumns[oColumns.Count - 1];
			if (bRemember || m_iLastColumnMinWidth < 0)
				m_iLastColumnMinWidth = oLast.Width;
			int iUsed = RowHeadersVisible ? TableStyles[0].RowHeaderWidth : 0;
			for (int i = 0; i < oColumns.Count - 1; i++)
				iUsed += oColumns[i].Width;
			int iScrollBar = VertScrollBar.Visible ? VertScrollBar.Width : 0;
			int iWidth = ClientSize.Width - iUsed - iScrollBar - 4;
			oLast.Width = iWidth > m_iLastColumnMinWidth ? iWidth : m_iLastColumnMinWidth;
		}
	}
}
