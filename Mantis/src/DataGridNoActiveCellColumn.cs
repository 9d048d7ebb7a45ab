using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mantis
{
	public class DataGridNoActiveCellColumn : System.Windows.Forms.DataGridTextBoxColumn
	{
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			try
			{
				// unselect the currently selected row on the grid in which this
				// column belongs
				if (SelectedRow > -1 && SelectedRow < source.List.Count)
					this.DataGridTableStyle.DataGrid.UnSelect(SelectedRow);

				// check if currently trying to edit a row that actually exists (it's not
				// a new one) then select the row on the grid
				if (rowNum < source.List.Count)
				{
					SelectedRow = rowNum;
					this.DataGridTableStyle.DataGrid.Select(SelectedRow);
				}
				else
					SelectedRow = -1;
			}
			catch (Exception)
			{}
		}

		private int SelectedRow = -1;

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush,	bool alignToRight)
		{
			try 
			{
				object val = GetColumnValueAtRow(source, rowNum);

				if (Globals.ShowStandings == Globals.DisplayType.Standings)
				{
					if (val == System.DBNull.Value || val.ToString().EndsWith("***"))
					{
						backBrush = Brushes.DarkSeaGreen;
						foreBrush = Brushes.White;
					}
				}				
				if (val == System.DBNull.Value || val.ToString().StartsWith("***"))
				{
					if (Globals.CurTournament.IsPlayoffs || Globals.CurTournament.IsSingleElim)
					{
	
						backBrush = Brushes.DarkSeaGreen;
						foreBrush = Brushes.White;
					}
				}

			}
			catch (Exception) {}
			finally { base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight); }
		}
	}
}
