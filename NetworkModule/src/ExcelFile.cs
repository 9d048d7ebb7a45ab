/*
 * Wraps an EPPlus ExcelPackage to read, search and write worksheet cells by 1-based row and
 * column. Load reads a workbook and clears the current sheet, so SelectSheet or CreateSheet must
 * run first; until then, reads give an empty string, searches give null and writes are ignored.
 * Searches compare trimmed cell text to the keyword, ignoring case under the current culture, and
 * return the first hit as an ExcelPoint. StartPoint and EndPoint bound the used range for
 * FindCell, and Save writes the whole package.
 */
using OfficeOpenXml;
using System;
using System.IO;

/// <summary>
/// Excel File Import/Export Library
/// </summary>
public class ExcelFile
{
    /// <summary>
    /// Sheet that every cell operation targets; null after construction and after each successful
    /// Load.
    /// </summary>
    private ExcelWorksheet _current_sheet = null;
    private ExcelPackage _ep = new ExcelPackage();
    

    /// <summary>
    /// Read-only 1-based cell coordinate; the parameterless constructor gives the top-left cell
    /// (1,1).
    /// </summary>
    public class ExcelPoint
    {
        private int _row = 0;
        private int _col = 0;

        public ExcelPoint()
        {
            _row = 1;
            _col = 1;
        }

        public ExcelPoint(int row, int col)
        {
            _row = row;
            _col = col;
        }

        public int Row { get { return _row; } }
        public int Col { get { return _col; } }
    }

    /// <summary>
    /// Walks rows 1 to the last used row in column nCol. Empty cells are skipped, so an empty
    /// keyword always yields null; " ID " matches "id".
    /// </summary>
    public ExcelPoint FindRowCell(int nCol, string keyword)
    {
        if (_current_sheet == null || _current_sheet.Dimension == null) return null;
        for (int i = 1; i <= _current_sheet.Dimension.End.Row; ++i)
        {
            string val = _current_sheet.Cells[i, nCol].Text.Trim();
            if (val.Length > 0 && val.Equals(keyword, StringComparison.CurrentCultureIgnoreCase))
            {
                return new ExcelPoint(i, nCol);
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan as FindRowCell, but across row nRow from column 1 to the last used column.
    /// </summary>
    public ExcelPoint FindColumnCell(int nRow, string keyword)
    {
        if (_current_sheet == null || _current_sheet.Dimension == null) return null;
        for (int i = 1; i <= _current_sheet.Dimension.End.Column; ++i)
        {
            string val = _current_sheet.Cells[nRow, i].Text.Trim();
            if (val.Length > 0 && val.Equals(keyword, StringComparison.CurrentCultureIgnoreCase))
            {
                return new ExcelPoint(nRow, i);
            }
        }
        return null;
    }

    /// <summary>
    /// Row-major scan of the inclusive rectangle, so the match with the lowest row wins, then the
    /// lowest column; if start lies past end, nothing is scanned and null is returned.
    /// </summary>
    public ExcelPoint FindCell(ExcelPoint start, ExcelPoint end, string keyword)
    {
        if (_current_sheet == null) return null;
        for (int i = start.Row; i <= end.Row; ++i)
        {
            for (int j = start.Col; j <= end.Col; ++j)
            {
                string val = _current_sheet.Cells[i, j].Text.Trim();
                if (val.Length > 0 && val.Equals(keyword, StringComparison.CurrentCultureIgnoreCase))
                {
                    return new ExcelPoint(i, j);
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 엑셀 파일 열기
    /// </summary>
    public bool Load(string filepath)
    {
        if (filepath.Length <= 0) return false;

        try
        {
            using (var stream = File.OpenRead(filepath))
            {
                _ep.Load(stream);
            }
        }
        catch (Exception)
        {
            // Returning here skips the reset below, so the previous sheet selection survives a
            // failed load.
            return false;
        }
        // The old sheet may belong to the previous workbook, so it is dropped.
        _current_sheet = null;

        return true;
    }

    public bool FindSheet(string sheetname)
    {        
        if (_ep.Workbook.Worksheets.Count > 0)
        {
            foreach (var worksheet in _ep.Workbook.Worksheets)
            {
                if (worksheet.Name.Equals(sheetname, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 특정 시트 선택
    /// </summary>
    public bool SelectSheet(string sheetname)
    {
        if (_ep.Workbook.Worksheets.Count > 0)
        {
            foreach (var worksheet in _ep.Workbook.Worksheets)
            {
                // The first sheet whose name matches, ignoring case, becomes current.
                if (worksheet.Name.Equals(sheetname, StringComparison.CurrentCultureIgnoreCase))
                {
                    _current_sheet = worksheet;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Excel에서 문자열 읽기
    /// </summary>
    public string ReadCellString(int row, int col)
    {
        if (_current_sheet != null && row >= 1 && col >= 1)
        {
            // Text is the displayed, formatted string, not the raw stored value.
            return _current_sheet.Cells[row, col].Text;
        }
        return "";
    }

    /// <summary>
    /// Tool 방식의 첫번째 셀을 찾는다.
    /// </summary>
    public ExcelPoint StartPoint
    {
        get
        {
            return new ExcelPoint(1, 1);
        }
    }

    /// <summary>
    /// Tool 방식의 마지막 셀을 찾는다.
    /// </summary>
    public ExcelPoint EndPoint
    {
        get
        {
            // With no sheet or an empty sheet, this equals StartPoint, so a FindCell over them
            // checks only A1.
            if (_current_sheet == null || _current_sheet.Dimension == null) return new ExcelPoint(1, 1);
            return new ExcelPoint(_current_sheet.Dimension.End.Row, _current_sheet.Dimension.End.Column);
        }
    }

    /// <summary>
    /// 새로운 시트를 생성한다.
    /// </summary>
    public void CreateSheet(string sheetname)
    {
        // The new sheet becomes current at once, so writes go to it without SelectSheet.
        _current_sheet = _ep.Workbook.Worksheets.Add(sheetname);
    }

    public void WriteCell(int row, int col, object val)
    {
        if (_current_sheet != null && row >= 1 && col >= 1)
        {
            _current_sheet.Cells[row, col].Value = val;
        }
    }

    public bool Save(string filepath)
    {
        try
        {
            // Any exception during the write, such as a locked file, is reported as false.
            _ep.SaveAs(new FileInfo(filepath));           
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    
}
