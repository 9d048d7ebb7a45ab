using System.Windows.Forms;

namespace Mantis
{
	// ***********************************
	// ScrollableDataGrid class
	// Simply fetches the vertical scrollbar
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
	}
}
