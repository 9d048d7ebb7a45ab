using System.Windows.Forms;

namespace Mantis
{
	// ***********************************
	// ScrollableDataGrid class
	// Simply fetches the vertical scrollbar
	// and clears the selection;
	// an empty read-only grid takes the focus
	// ***********************************
	public class ScrollableDataGrid : System.Windows.Forms.DataGrid
	{
		public ScrollBar VerticalScrollBar
		{
			get
			{
				return this.VertScrollBar;
			}
		}

		// Mono's grid keeps the numbers of its selected rows when it is bound anew,
		// so the selection is cleared while the old rows are still bound
		public void ClearSelection()
		{
			this.ResetSelection();
		}

		// Mono's grid starts an edit of its current cell when it is entered, which a read-only
		// grid with no rows doesn't have, so an empty read-only grid is entered without it
		protected override void OnEnter(System.EventArgs e)
		{
			if (!this.ReadOnly || this.ListManager == null || this.ListManager.Count > 0)
				base.OnEnter(e);
		}
	}
}
