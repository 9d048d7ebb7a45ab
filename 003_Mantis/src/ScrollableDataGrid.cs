using System.Windows.Forms;

namespace Mantis
{
	// ***********************************
	// ScrollableDataGrid class
	// Simply fetches the vertical scrollbar
	// and clears the selection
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
	}
}
