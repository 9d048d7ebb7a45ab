using System.Windows.Forms;

namespace Mantis
{
	// ***********************************
	// ScrollableDataGrid class
	// Simply fetches the vertical scrollbar
	// and clears the selection;
	// an empty read-only grid takes the focus and keys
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
			if (!this.EmptyReadOnly)
				base.OnEnter(e);
		}

		// Mono's grid moves its current cell to row 0 on the paging, Home, End, Right and Tab keys,
		// which an empty read-only grid doesn't have either, so such a grid leaves its keys alone
		// but for Tab and Shift+Tab, which move the focus on as they do from other controls
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (this.EmptyReadOnly)
				return (keyData & Keys.KeyCode) == Keys.Tab && this.FindForm().SelectNextControl(this, (keyData & Keys.Shift) == 0, true, true, true);
			return base.ProcessDialogKey(keyData);
		}

		private bool EmptyReadOnly
		{
			get
			{
				return this.ReadOnly && this.ListManager != null && this.ListManager.Count == 0;
			}
		}
	}
}
