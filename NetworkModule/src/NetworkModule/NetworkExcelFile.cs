/*
 * Reads and writes network data files kept as workbook sheets, with one sheet per section named by
 * the NetworkDataFile keywords. LoadFile validates an existing workbook: the info sheet must hold
 * a model key, while the parameter, I/O and position table sheets are optional. When one of those
 * sheets is present it must carry its header cells, and passing that check sets its bParamExist,
 * bIOAssignMapExist or bPTExist flag. CreateFile starts an empty workbook bound to an output path
 * and writes the info sheet; the Write*Info methods lay down section headers, the Set* methods
 * fill rows, and Save writes the workbook to that path.
 */
using System;
using System.Linq;

namespace NetworkModule
{
    public class NetworkExcelFile : NetworkDataFile
    {
        /// <summary>
        /// Returns null on any failed check rather than throwing, and logs the reason at debug
        /// level; a non-null result always has sModel set.
        /// </summary>
        public new static NetworkDataFile LoadFile(string sFileName)
        {
            NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
            NetworkDataFile file = null;
            ExcelFile excelfile = new ExcelFile();
            if(excelfile.Load(sFileName) == false)
            {
                logger.Debug(@"Failed to load excel file.");
                return null;
            }

            if(excelfile.SelectSheet(NetworkDataFile.KEYWORD_SECTION_INFO) == false)
            {
                logger.Debug(@"Wrong file.");
                return null;
            }

            // Keys and values sit side by side, so each value is read from the cell one column to
            // the right of where its key was found.
            var findmodel = excelfile.FindRowCell(1, KEYWORD_KEY_MODEL);
            if(findmodel == null)
            {
                logger.Debug(@"Wrong file.");
                return null;
            }

            file = new NetworkExcelFile(excelfile);
            file.sModel = excelfile.ReadCellString(findmodel.Row, findmodel.Col+1);

            var findversion = excelfile.FindRowCell(1, KEYWORD_KEY_VERSION);
            if(findversion != null)
                file.sVersion = excelfile.ReadCellString(findversion.Row, findversion.Col+1);

            var findmotor = excelfile.FindRowCell(1, KEYWORD_KEY_MOTORNO);
            if(findmotor != null)
                file.sMotor = excelfile.ReadCellString(findmotor.Row, findmotor.Col+1);

            var finddate = excelfile.FindRowCell(1, KEYWORD_KEY_DATE);
            if(finddate != null)
            {
                string sDate = excelfile.ReadCellString(finddate.Row, finddate.Col + 1);
                // An empty or unparsable date does not fail the load; TryParse then sets file.date
                // to DateTime.MinValue.
                DateTime.TryParse(sDate, out file.date);
            }

            // Each optional sheet is validated only when SelectSheet finds it. A missing sheet
            // leaves the matching exist flag false, but a sheet that is present and malformed
            // rejects the whole file.
            if(excelfile.SelectSheet(KEYWORD_SECTION_PARAM))
            {
                var paramcnt = excelfile.FindRowCell(1, KEYWORD_KEY_PARAMCNT);
                if(paramcnt == null)
                {
                    logger.Debug(@"Wrong file.");
                    return null;
                }
                // The count must parse as an integer: a value cell of "120" gives nParamCount 120,
                // while "12a" rejects the file.
                if(int.TryParse(excelfile.ReadCellString(paramcnt.Row, paramcnt.Col + 1), out file.nParamCount) == false)
                {
                    logger.Debug(@"Wrong file.");
                    return null;
                }
                
                file.bParamExist = true;
            }
            if(excelfile.SelectSheet(KEYWORD_SECTION_IO))
            {
                // The presence of the input pin 0 subsection marker is taken as the sign of a
                // valid I/O sheet.
                if(excelfile.FindRowCell(1, string.Format(KEYWORD_SUBSECTION_INPUT_FORMAT, 0)) == null)
                {
                    logger.Debug(@"Wrong file.");
                    return null;
                }                    
                file.bIOAssignMapExist = true;
            }
            
            if(excelfile.SelectSheet(KEYWORD_SECTION_PT))
            {
                if(excelfile.FindColumnCell(1, "No.") == null)
                {
                    logger.Debug(@"Wrong file.");
                    return null;
                }

                // Checks 17 header names, PTITEM.PTItemNames indexes 0 through 16, in addition to
                // the No. column.
                for(int i=0;i<=16;i++)
                {
                    if(excelfile.FindColumnCell(1, PTITEM.PTItemNames[i]) == null)
                    {
                        logger.Debug(@"Wrong file.");
                        return null;
                    }
                }
                

                file.bPTExist = true;
            }

            return file;
        }

        /// <summary>
        /// Workbook shared by every read and write. Each method selects its own section's sheet
        /// first, so a call leaves the selection on the last sheet it touched.
        /// </summary>
        protected readonly ExcelFile _file;


        /// <summary>
        /// Used by LoadFile, which keeps the already loaded workbook and leaves _filepath empty.
        /// </summary>
        protected NetworkExcelFile(ExcelFile file)
        {
            _filepath = "";
            _file = file;
        }

        protected readonly string _filepath = "";
        /// <summary>
        /// Used by CreateFile; starts an empty workbook that Save will write to filename.
        /// </summary>
        public NetworkExcelFile(string filename)
        {
            _filepath = filename;
            _file = new ExcelFile();
        }

        /// <summary>
        /// The parameter and I/O map getters always report failure for this format, so those values
        /// cannot be read back from a workbook.
        /// </summary>
        public override bool GetParameterValue(UInt32 iParamNo, ref string value)
        {
            return false;
        }
        public override bool GetInputAssignMapValue(byte iPinNo, ref string logic, ref string level)
        {
            return false;
        }
        public override bool GetOutputAssignMapValue(byte iPinNo, ref string logic, ref string level)
        {
            return false;
        }
        /// <summary>
        /// Finds the row whose number matches wItemNo and parses one cell for each VIEWINDEX value,
        /// at column index plus 2; for example, VIEWINDEX value 0 is read from column 2, just after
        /// the number column. Returns false if the sheet is missing or any cell fails Parsing2.
        /// Returns true both when the row parses and when no row matches, and in the second case
        /// ptitem is left untouched.
        /// </summary>
        public override bool GetPTValue(ushort wItemNo, PTITEM ptitem)
        {
            if(_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PT) == false)
                return false;

            var find = _file.FindRowCell(1, wItemNo.ToString());
            if(find != null)
            {
                foreach(var item in Enum.GetValues(typeof(PTITEM.VIEWINDEX)).Cast<PTITEM.VIEWINDEX>())
                {
                    if(ptitem.Parsing2(item, _file.ReadCellString(find.Row, (int)item+2)) == false)
                        return false;
                }
                return true;
            }

            return true;
        }

        public new static NetworkDataFile CreateFile(string sFileName, string model, string version, string motor)
        {
            NetworkExcelFile file = new NetworkExcelFile(sFileName)
            {
                sModel = model,
                sVersion = version,
                sMotor = motor
            };
            // Writes the info sheet right away, so a created file already has model, version and
            // date before any other section is added.
            file.WriteInfo();
            return file;
        }

        public override bool WriteInfo()
        {
            if(_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_INFO) == false)
                _file.CreateSheet(KEYWORD_SECTION_INFO);

            int row = 1;
            _file.WriteCell(row, 1, KEYWORD_KEY_MODEL);
            _file.WriteCell(row, 2, sModel);
            ++row;
            _file.WriteCell(row, 1, KEYWORD_KEY_VERSION);
            _file.WriteCell(row, 2, sVersion);
            ++row;

            // The motor row is written only for a non-empty motor, and that shifts the date row:
            // it lands in row 4 with a motor and in row 3 without one.
            if(sMotor.Length > 0)
            {
                _file.WriteCell(row, 1, KEYWORD_KEY_MOTORNO);
                _file.WriteCell(row, 2, sMotor);
                ++row;
            }

            _file.WriteCell(row, 1, KEYWORD_KEY_DATE);
            // Stamps the time of writing, not any date read by LoadFile.
            _file.WriteCell(row, 2, DateTime.Now.ToString());
            ++row;

            return true;
        }
        public override bool WriteParameterInfo()
        {
            if(_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PARAM) == false)
                _file.CreateSheet(KEYWORD_SECTION_PARAM);

            int row = 1;
            _file.WriteCell(row, 1, NetworkDataFile.KEYWORD_KEY_PARAMCNT);
            _file.WriteCell(row, 2, this.nParamCount);
            ++row;

            return true;
        }
        public override bool WriteIOAssignMapInfo()
        {
            if(_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_IO) == false)
                _file.CreateSheet(KEYWORD_SECTION_IO);

            return true;
        }
        public override bool WritePositionTableInfo()
        {
            if(_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PT) == false)
                _file.CreateSheet(KEYWORD_SECTION_PT);

            // Header row 1 holds No. in column 1 and the item names from column 2 onward; LoadFile
            // checks this layout, and GetPTValue and SetPTValue index into it.
            int col = 1;
            _file.WriteCell(1, col++, "No.");

            foreach(var viewname in PTITEM.PTItemNames)
            {
                _file.WriteCell(1, col++, viewname);
            }

            return true;
        }

        public override void SetParameterValue(UInt32 iParamNo, int value)
        {
            if(_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PARAM) == false)
                _file.CreateSheet(KEYWORD_SECTION_PARAM);

            // Updates the value next to an existing parameter number. Otherwise it appends a new
            // row one past the last used row, so EndPoint.Row 10 puts the new number and value in
            // row 11.
            var point = _file.FindRowCell(1, iParamNo.ToString());
            if(point != null)
            {
                _file.WriteCell(point.Row, 2, value);
            }
            else
            {
                int row = this._file.EndPoint.Row + 1;
                _file.WriteCell(row, 1, iParamNo);
                _file.WriteCell(row, 2, value);
            }
        }
        public override void SetPTValue(ushort wItemNo, PTITEM ptitem)
        {
            if(_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PT) == false)
                _file.CreateSheet(KEYWORD_SECTION_PT);

            var find = _file.FindRowCell(1, wItemNo.ToString());
            // An item number not yet on the sheet gets a new row after the last used one, as in
            // SetParameterValue.
            if(find == null) find = new ExcelFile.ExcelPoint(_file.EndPoint.Row + 1, 1);

            // Column 1 receives ptitem.No rather than wItemNo, so a later lookup by item number
            // finds this row only when the two agree.
            _file.WriteCell(find.Row, 1, ptitem.No);

            foreach(var item in Enum.GetValues(typeof(PTITEM.VIEWINDEX)).Cast<PTITEM.VIEWINDEX>())
            {
                _file.WriteCell(find.Row, (int)item + 2, ptitem.Value(item));
            }
        }

        /// <summary>
        /// Writes the whole workbook to _filepath, which is the path given to the public
        /// constructor.
        /// </summary>
        public override bool Save()
        {
            return _file.Save(this._filepath);
        }
    }
}
