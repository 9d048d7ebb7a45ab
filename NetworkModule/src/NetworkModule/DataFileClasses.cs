/*
 * Reads and writes a device configuration file in two formats, INI text and Excel workbook, behind
 * the shared NetworkDataFile members. Each static LoadFile checks the info section and model, then
 * sets one existence flag per data section; the getters consult those flags or select the matching
 * sheet and return false when data is absent. Each static CreateFile stores model, version and
 * motor and writes the info section, after which callers use the Write…Info and Set… members and
 * finish with Save. The INI writer works on a temporary file that Save moves onto the target,
 * while the Excel writer keeps a workbook in memory that Save writes out.
 */
using NetworkModule.Axis.Speed;
using NLog;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Text;

namespace NetworkModule
{
    /// <summary>
    /// INIファイルで読み書きする場合のクラス
    /// </summary>
    public class NetworkTextFile : NetworkDataFile
    {
        /// <summary>
        /// Opened on the loaded file itself, or on a temporary file when the instance was built for
        /// creation; every getter and setter goes through it.
        /// </summary>
        protected readonly IniFile _file;

        /// <summary>
        /// 新規作成フラグ
        /// </summary>
        protected bool bCreateNewOne;

        /// <summary>
        /// データファイルのロード
        /// </summary>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        public static NetworkDataFile LoadFile(string sFileName)
        {
            NetworkDataFile df = null;

            IniFile inifile = new IniFile(sFileName);

            // A file without the info section, or with an empty model, is rejected with null
            // rather than returned with its flags cleared.
            if (!inifile.FindSection(KEYWORD_SECTION_INFO))
            {
                return null;
            }

            string model = inifile.GetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_MODEL);
            if (model.Length <= 0)
            {
                return null;
            }

            // Built in read mode, so _file reopens the same path and Save later has nothing to
            // move.
            df = new NetworkTextFile(sFileName, false);
            df.sModel = model;
            df.sVersion = inifile.GetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_VERSION);
            df.sMotor = inifile.GetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_MOTORNO);
            // A missing or unparsable date leaves df.date at DateTime.MinValue, which TryParse
            // writes on failure; the file still loads.
            DateTime.TryParse(inifile.GetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_DATE), out df.date);

            //@パラーメータ情報
            df.bParamExist = inifile.FindSection(KEYWORD_SECTION_PARAM);
            // Once the parameter section exists its count key is mandatory: an empty value or a
            // non-integer such as "12a" rejects the whole file.
            if (df.bParamExist)
            {
                var cnt = inifile.GetString(KEYWORD_SECTION_PARAM, KEYWORD_KEY_PARAMCNT);
                if (cnt.Length <= 0)
                {
                    return null;
                }

                if (!int.TryParse(cnt, out df.nParamCount))
                {
                    return null;
                }
            }

            //@入出力割付
            df.bIOAssignMapExist = inifile.FindSection(string.Format(KEYWORD_SUBSECTION_INPUT_FORMAT, 0));
            // The map is detected only through input subsection 0 and needs its level key;
            // SetInputAssignMapValue writes that key in every branch, so a written pin 0 always
            // passes this check.
            if (df.bIOAssignMapExist)
            {
                if (inifile.GetString(string.Format(KEYWORD_SUBSECTION_INPUT_FORMAT, 0),
                    KEYWORD_KEY_LEVEL).Length <= 0)
                {
                    return null;
                }
            }

            //@PT情報
            df.bPTExist = inifile.FindSection(KEYWORD_SECTION_PT_SHORT);

            //@運転データ情報
            df.IsOperationDataExist = inifile.FindSection(KEYWORD_SECTION_OD_SHORT);

            //@デジタル入出力
            df.bDIOExist = inifile.FindSection(string.Format(KEYWORD_SECTION_DIO_FORMAT, 0));

            //@アナログ入出力
            df.bAnalogExist = inifile.FindSection(string.Format(KEYWORD_SECTION_AD_FORMAT, 0));
            // Analog data counts as present if either analog-input section 0 or analog-output
            // section 0 exists, and GetAnalogINValue and GetAnalogOUTValue both rely on this
            // single flag.
            if (!df.bAnalogExist)
            {
                df.bAnalogExist = inifile.FindSection(string.Format(KEYWORD_SECTION_DA_FORMAT, 0));
            }

            return df;
        }

        /// <summary>
        /// Both stay empty for a loaded file; for a created file they hold the temporary path and
        /// the final target that Save connects.
        /// </summary>
        protected string sTempFileName = "";
        protected string sOutputFileName = "";
        protected NetworkTextFile(string filename, bool bCreate)
        {
            bCreateNewOne = bCreate;
            if (bCreate)
            {
                // Path.GetTempFileName creates an empty file on disk, so Save finds it even if
                // nothing was written.
                sTempFileName = Path.GetTempFileName();
                sOutputFileName = filename;
                _file = new IniFile(sTempFileName);
            }
            else
            {
                _file = new IniFile(filename);
            }
        }


        #region GETVALUES

        /// <summary>
        /// パラメータ取得
        /// </summary>
        /// <param name="iParamNo"></param>
        /// <returns></returns>
        public override bool GetParameterValue(uint iParamNo, ref string value)
        {
            // Returns the raw string stored under the parameter's decimal number; a number with no
            // entry still returns true with whatever GetString gives for a missing key.
            if (bParamExist)
            {
                value = _file.GetString(KEYWORD_SECTION_PARAM, iParamNo.ToString());
                return true;
            }
            else if (bIOAssignMapExist)
            {
                //@IO割付がある場合はOverrideのパラメータを定義領域として読み替える
                value = "0";
                return true;
            }

            return false;
        }

        /// <summary>
        /// 入力割付取得
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="logic"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public override bool GetInputAssignMapValue(Byte iPinNo, ref string logic, ref string level)
        {
            // Each pin has its own subsection built from the format and the pin number; the logic
            // string is one higher than the logic number, with 0 meaning unassigned, as
            // SetInputAssignMapValue writes it.
            if (bIOAssignMapExist)
            {
                string subsection = string.Format(KEYWORD_SUBSECTION_INPUT_FORMAT, iPinNo);
                logic = _file.GetString(subsection, KEYWORD_KEY_LOGIC);
                level = _file.GetString(subsection, KEYWORD_KEY_LEVEL);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 出力割付取得
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="logic"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public override bool GetOutputAssignMapValue(Byte iPinNo, ref string logic, ref string level)
        {
            // Same layout as the input map under the output subsection format, although the shared
            // bIOAssignMapExist flag comes from input subsection 0 only.
            if (bIOAssignMapExist)
            {
                string subsection = string.Format(KEYWORD_SUBSECTION_OUTPUT_FORMAT, iPinNo);
                logic = _file.GetString(subsection, KEYWORD_KEY_LOGIC);
                level = _file.GetString(subsection, KEYWORD_KEY_LEVEL);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 位置テーブル取得
        /// </summary>
        /// <param name="wItemNo"></param>
        /// <param name="ptitem"></param>
        /// <returns></returns>
        public override bool GetPTValue(UInt16 wItemNo, PTITEM ptitem)
        {
            if (bPTExist)
            {
                // Each position-table item is one key, its number, whose value is the whole item
                // in the single-string form that SetPTValue writes with ToString and Parse reads
                // back.
                string str = _file.GetString(KEYWORD_SECTION_PT_SHORT, wItemNo.ToString());

                ptitem.Parse(str);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 運転データ
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override bool GetODValue(Axis.Speed.OperationDataItem item)
        {
            if (IsOperationDataExist)
            {
                // Keyed by the item's own number; the value is the item's ToString form written by
                // SetODValue.
                string str = _file.GetString(KEYWORD_SECTION_OD_SHORT, item.No.ToString());
                item.Parse(str);
                return true;
            }

            return false;
        }

        /// <summary>
        /// デジタル入出力
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="bLevel"></param>
        /// <returns></returns>
        public override bool GetDigitalIOValue(UInt16 iPinNo, ref int bLevel)
        {
            if (bDIOExist)
            {
                // Level is read as an integer from the pin's own section, while bDIOExist reflects
                // only whether section 0 exists.
                bLevel = _file.GetValue(string.Format(KEYWORD_SECTION_DIO_FORMAT, iPinNo), KEYWORD_KEY_DIOLEVEL);
                return true;
            }

            return false;
        }

        /// <summary>
        /// デジタル入出力
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="bLevel"></param>
        /// <param name="bDir"></param>
        /// <returns></returns>
        public override bool GetDigitalIOValue(UInt16 iPinNo, ref int bLevel, ref int bDir)
        {
            if (bDIOExist)
            {
                bLevel = _file.GetValue(string.Format(KEYWORD_SECTION_DIO_FORMAT, iPinNo), KEYWORD_KEY_DIOLEVEL);
                bDir = _file.GetValue(string.Format(KEYWORD_SECTION_DIO_FORMAT, iPinNo), KEYWORD_KEY_DIODIR);
                return true;
            }

            return false;
        }

        /// <summary>
        /// アナログ入力
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="adrange"></param>
        /// <param name="adfilter"></param>
        /// <param name="adoffset"></param>
        /// <returns></returns>
        public override bool GetAnalogINValue(UInt16 iPinNo, ref UInt16 adrange, ref UInt16 adfilter, ref Int16 adoffset)
        {
            if (bAnalogExist)
            {
                // GetValue's integer results are narrowed by casts, which in the default unchecked
                // context keep the low 16 bits: a stored 70000 comes back as adrange 4464, and a
                // stored 40000 as adoffset -25536.
                adrange = (UInt16)_file.GetValue(string.Format(KEYWORD_SECTION_AD_FORMAT, iPinNo), KEYWORD_KEY_ADRANGE);
                adfilter = (UInt16)_file.GetValue(string.Format(KEYWORD_SECTION_AD_FORMAT, iPinNo), KEYWORD_KEY_ADFILTER);
                adoffset = (Int16)_file.GetValue(string.Format(KEYWORD_SECTION_AD_FORMAT, iPinNo), KEYWORD_KEY_ADOFFSET);
                return true;
            }

            return false;
        }

        /// <summary>
        /// アナログ出力
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="range"></param>
        /// <param name="calibhigh"></param>
        /// <param name="caliblow"></param>
        /// <returns></returns>
        public override bool GetAnalogOUTValue(UInt16 iPinNo, ref UInt16 range, ref Int32 calibhigh, ref Int32 caliblow)
        {
            if (bAnalogExist)
            {
                // Range is narrowed to 16 bits while both calibration values pass through as full
                // integers.
                range = (UInt16)_file.GetValue(string.Format(KEYWORD_SECTION_DA_FORMAT, iPinNo), KEYWORD_KEY_DARANGE);
                calibhigh = _file.GetValue(string.Format(KEYWORD_SECTION_DA_FORMAT, iPinNo), KEYWORD_KEY_DACALIB_HIGH);
                caliblow = _file.GetValue(string.Format(KEYWORD_SECTION_DA_FORMAT, iPinNo), KEYWORD_KEY_DACALIB_LOW);
                return true;
            }

            return false;
        }

        #endregion //GETVALUES

        #region SETVALUES

        /// <summary>
        /// ファイル作成
        /// </summary>
        /// <param name="sFileName"></param>
        /// <param name="model"></param>
        /// <param name="version"></param>
        /// <param name="motor"></param>
        /// <returns></returns>
        public static NetworkDataFile CreateFile(string sFileName, string model, string version, string motor)
        {
            // The true argument sends all writes to a temporary file until Save.
            NetworkTextFile df = new NetworkTextFile(sFileName, true);
            df.sModel= model;
            df.sVersion = version;
            df.sMotor = motor;
            // Writing the info section at once lets even an otherwise empty saved file be
            // reloaded, provided the model is not empty, since LoadFile requires the section and
            // the model.
            df.WriteInfo();
            return df;
        }

        /// <summary>
        /// 基本情報
        /// </summary>
        /// <returns></returns>
        public override bool WriteInfo()
        {
            _file.SetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_MODEL, sModel);
            _file.SetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_VERSION, sVersion);
            // An empty motor number writes no key; LoadFile then reads the absent key back through
            // GetString.
            if (sMotor.Length > 0)
            {
                _file.SetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_MOTORNO, sMotor);
            }
            // The timestamp uses the current culture's format, as does DateTime.TryParse in
            // LoadFile, so it reads back when both run under the same culture.
            _file.SetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_DATE, System.DateTime.Now.ToString());

            return true;
        }

        /// <summary>
        /// パラメータ情報
        /// </summary>
        /// <returns></returns>
        public override bool WriteParameterInfo()
        {
            // LoadFile rejects a file whose parameter section lacks a parsable count, so a file
            // holding SetParameterValue entries reloads only if this was called too.
            _file.SetValue(KEYWORD_SECTION_PARAM, KEYWORD_KEY_PARAMCNT, nParamCount);
            return true;
        }

        /// <summary>
        /// 入出力割付情報
        /// </summary>
        /// <returns></returns>
        public override bool WriteIOAssignMapInfo()
        {
            // Nothing is written here: the map sections come from SetInputAssignMapValue and
            // SetOutputAssignMapValue, and LoadFile detects them through input pin 0.
            return true;
        }

        /// <summary>
        /// PT割付情報
        /// </summary>
        /// <returns></returns>
        public override bool WritePositionTableInfo()
        {
            // This descriptive entry creates the PT section, so LoadFile sets bPTExist even when
            // no items are written; its key is not a number, so it does not collide with item
            // keys.
            _file.SetString(KEYWORD_SECTION_PT_SHORT, "PTNO", "PTITEM");
            return true;
        }

        /// <summary>
        /// OD情報
        /// </summary>
        /// <param name="odmgr"></param>
        /// <returns></returns>
        public override bool WriteOperationDataInfo(OperationDataManager odmgr)
        {
            // Plays the same role for the operation-data section; the value only describes the
            // item string layout, and odmgr is not consulted.
            _file.SetString(KEYWORD_SECTION_OD_SHORT, "ODNO", "ODITEM(SPEED | Accel Time | Decel Time | Torque Limit)");
            return true;
        }

        /// <summary>
        /// デジタルI/O
        /// </summary>
        /// <returns></returns>
        public override bool WriteDigitalIOInfo()
        {
            // No header is written; on load the digital I/O section is detected only when
            // SetDigitalIOValue has been called for pin 0.
            return true;
        }

        /// <summary>
        /// アナログ入力
        /// </summary>
        /// <returns></returns>
        public override bool WriteAnalogINInfo()
        {
            // The analog sections likewise appear only through SetAnalogINValue and
            // SetAnalogOUTValue, and on load section 0 of either kind sets the shared flag.
            return true;
        }

        /// <summary>
        /// アナログ出力
        /// </summary>
        /// <returns></returns>
        public override bool WriteAnalogOUTInfo()
        {
            return true;
        }

        /// <summary>
        /// パラメータ書き込み
        /// </summary>
        /// <param name="iParamNo"></param>
        public override void SetParameterValue(uint iParamNo, int value)
        {
            // Each parameter is a key named by its decimal number, and GetParameterValue returns
            // it as a string.
            _file.SetValue(KEYWORD_SECTION_PARAM, iParamNo.ToString(), value);
        }

        /// <summary>
        /// 入力割付書き込み
        /// </summary>
        /// <param name="pin"></param>
        public override void SetInputAssignMapValue(IOPINS pin)
        {
            string subsection = string.Format(KEYWORD_SUBSECTION_INPUT_FORMAT, pin.No);
            // Fixed pins store only their level; no logic key is written for them.
            if (pin.IsFixed)
            {
                _file.SetValue(subsection, KEYWORD_KEY_LEVEL, pin.Level ? 1 : 0);
            }
            else
            {
                if (pin.Assigned)
                {
                    // Logic numbers are stored one-based so that 0 can mean unassigned: iNo 0 is
                    // written as 1, iNo 4 as 5.
                    _file.SetValue(subsection, KEYWORD_KEY_LOGIC, pin.AssignedLogic.iNo + 1);
                    _file.SetValue(subsection, KEYWORD_KEY_LEVEL, pin.Level ? 1 : 0);
                }
                else
                {
                    // Unassigned pins are written as logic 0 and level 0, so the level key still
                    // exists and pin 0 still marks the map as present on load.
                    _file.SetValue(subsection, KEYWORD_KEY_LOGIC, 0);
                    _file.SetValue(subsection, KEYWORD_KEY_LEVEL, 0);
                }
            }
        }

        /// <summary>
        /// 出力割付書き込み
        /// </summary>
        /// <param name="pin"></param>
        public override void SetOutputAssignMapValue(IOPINS pin)
        {
            // Mirrors SetInputAssignMapValue under the output subsection format, with the same
            // one-based logic numbering.
            string subsection = string.Format(KEYWORD_SUBSECTION_OUTPUT_FORMAT, pin.No);

            if (pin.IsFixed)
            {
                _file.SetValue(subsection, KEYWORD_KEY_LEVEL, pin.Level ? 1 : 0);
            }
            else
            {
                if (pin.Assigned)
                {
                    _file.SetValue(subsection, KEYWORD_KEY_LOGIC, pin.AssignedLogic.iNo + 1);
                    _file.SetValue(subsection, KEYWORD_KEY_LEVEL, pin.Level ? 1 : 0);
                }
                else
                {
                    _file.SetValue(subsection, KEYWORD_KEY_LOGIC, 0);
                    _file.SetValue(subsection, KEYWORD_KEY_LEVEL, 0);
                }
            }
        }

        /// <summary>
        /// 位置テーブル書き込み
        /// </summary>
        /// <param name="ptitem"></param>
        public override void SetPTValue(UInt16 wItemNo, PTITEM ptitem)
        {
            // Replaces any earlier entry with the same number, because the key is the item number.
            _file.SetString(KEYWORD_SECTION_PT_SHORT, wItemNo.ToString(), ptitem.ToString());
        }

        public override void SetODValue(Axis.Speed.OperationDataItem item)
        {
            // As with the position table, an existing entry for the same item number is replaced.
            _file.SetString(KEYWORD_SECTION_OD_SHORT, item.No.ToString(), item.ToString());
        }

        /// <summary>
        /// デジタル入出力
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="bLevel"></param>
        public override void SetDigitalIOValue(UInt16 iPinNo, int bLevel)
        {
            _file.SetValue(string.Format(KEYWORD_SECTION_DIO_FORMAT, iPinNo), KEYWORD_KEY_DIOLEVEL, bLevel);
        }

        /// <summary>
        /// デジタル入出力
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="bLevel"></param>
        /// <param name="bDir"></param>
        public override void SetDigitalIOValue(UInt16 iPinNo, int bLevel, int bDir)
        {
            _file.SetValue(string.Format(KEYWORD_SECTION_DIO_FORMAT, iPinNo), KEYWORD_KEY_DIOLEVEL, bLevel);
            _file.SetValue(string.Format(KEYWORD_SECTION_DIO_FORMAT, iPinNo), KEYWORD_KEY_DIODIR, bDir);
        }

        /// <summary>
        /// アナログ入力
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="adrange"></param>
        /// <param name="adfilter"></param>
        /// <param name="adoffset"></param>
        public override void SetAnalogINValue(UInt16 iPinNo, UInt16 adrange, UInt16 adfilter, Int16 adoffset)
        {
            // Values are stored as plain integers; GetAnalogINValue narrows them back to 16 bits.
            _file.SetValue(string.Format(KEYWORD_SECTION_AD_FORMAT, iPinNo), KEYWORD_KEY_ADRANGE, adrange);
            _file.SetValue(string.Format(KEYWORD_SECTION_AD_FORMAT, iPinNo), KEYWORD_KEY_ADFILTER, adfilter);
            _file.SetValue(string.Format(KEYWORD_SECTION_AD_FORMAT, iPinNo), KEYWORD_KEY_ADOFFSET, adoffset);
        }

        /// <summary>
        /// アナログ出力
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="range"></param>
        /// <param name="calibhigh"></param>
        /// <param name="caliblow"></param>
        public override void SetAnalogOUTValue(UInt16 iPinNo, UInt16 range, int calibhigh, int caliblow)
        {
            _file.SetValue(string.Format(KEYWORD_SECTION_DA_FORMAT, iPinNo), KEYWORD_KEY_DARANGE, range);
            _file.SetValue(string.Format(KEYWORD_SECTION_DA_FORMAT, iPinNo), KEYWORD_KEY_DACALIB_HIGH, calibhigh);
            _file.SetValue(string.Format(KEYWORD_SECTION_DA_FORMAT, iPinNo), KEYWORD_KEY_DACALIB_LOW, caliblow);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public override bool Save()
        {
            // A loaded file has no temporary copy, so only created files go through the move, and
            // loaded ones return true here.
            if (bCreateNewOne)
            {
                try
                {
                    // After a successful Save the temporary file no longer exists, so a second
                    // Save returns true without touching the target.
                    if (!File.Exists(sTempFileName))
                        return true;
                    if (File.Exists(sOutputFileName))
                    {
                        // File.Move throws when the destination already exists, so the old file is
                        // deleted first.
                        File.Delete(sOutputFileName);
                    }
                    File.Move(sTempFileName, sOutputFileName);

                }
                catch (Exception)
                {
                    // Any exception from the existence checks, the delete or the move ends in
                    // false.
                    return false;
                }

            }
            return true;
        }
        #endregion // SETVALUES
    }

    /// <summary>
    /// エクセルで読み書きする場合のクラス
    /// </summary>
    public class NetworkExcelFile : NetworkDataFile
    {
        /// <summary>
        /// Holds the workbook in memory; methods select sheets by name, and setters that do not
        /// select one write to whichever sheet is current.
        /// </summary>
        protected readonly ExcelFile _file;

        #region Load
        /// <summary>
        /// データファイルのロード
        /// </summary>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        /// <remarks>EXCELファイルの一部のセル情報を取得します</remarks>
        public static NetworkDataFile LoadFile(string sFileName)
        {
            NLog.Logger logger = LogManager.GetCurrentClassLogger();
            NetworkDataFile df = null;

            ExcelFile file = new ExcelFile();
            if (!file.Load(sFileName))
            {
                logger.Debug("Failed to load excel file.");
                return null;
            }

            //@基本情報
            if (!file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_INFO))
            {
                logger.Debug("Wrong file.");
                return null;
            }
            // The info sheet keeps keys in column 1 and values in column 2, the layout WriteInfo
            // produces, so each value is read one column to the right of its key.
            var location = file.FindRowCell(1, KEYWORD_KEY_MODEL);
            if (location == null)
            {
                logger.Debug("Wrong file.");
                return null;
            }

            df = new NetworkExcelFile(file);
            df.sModel = file.ReadCellString(location.Row, location.Col + 1);

            // Version, motor number and date are optional; when a key is missing the field keeps
            // its initial value.
            location = file.FindRowCell(1, KEYWORD_KEY_VERSION);
            if (location != null)
            {
                df.sVersion = file.ReadCellString(location.Row, location.Col + 1);
            }
            location = file.FindRowCell(1, KEYWORD_KEY_MOTORNO);
            if (location != null)
            {
                df.sMotor = file.ReadCellString(location.Row, location.Col + 1);
            }
            location = file.FindRowCell(1, KEYWORD_KEY_DATE);
            if (location != null)
            {
                // An unparsable date becomes DateTime.MinValue, as in the INI loader.
                System.DateTime.TryParse(file.ReadCellString(location.Row, location.Col + 1), out df.date);
            }

            //@パラーメータ情報
            if (file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PARAM))
            {
                // A parameter sheet without a parsable count makes the whole load fail, not just
                // this section.
                location = file.FindRowCell(1, KEYWORD_KEY_PARAMCNT);
                if (location == null)
                {
                    logger.Debug("Wrong file.");
                    return null;
                }
                if (!int.TryParse(file.ReadCellString(location.Row, location.Col + 1), out df.nParamCount))
                {
                    logger.Debug("Wrong file.");
                    return null;
                }

                df.bParamExist = true;
            }

            //@入出力割付
            //シートがあれば、EthernetSignalの情報を取得できる状態と判断する
            if (file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_IO))
            {
                // Besides the sheet itself, input subsection 0 must appear in column 1, or the
                // whole load fails.
                location = file.FindRowCell(1, string.Format(KEYWORD_SUBSECTION_INPUT_FORMAT, 0));
                if (location == null)
                {
                    logger.Debug("Wrong file.");
                    return null;
                }

                df.bIOAssignMapExist = true;
            }

            //@PT情報
            if (file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PT))
            {
                // Headers are matched in row 1, where WritePositionTableInfo writes "No." followed
                // by the item names.
                if (file.FindColumnCell(1, ("No.")) == null)
                {
                    logger.Debug("Wrong file.");
                    return null;
                }
                // Checks the names at indices 0 through 16, 17 in all, so PTItemNames needs at
                // least 17 entries or the indexer throws.
                for (int i = 0; i <= 16; i++)
                {
                    if (file.FindColumnCell(1, PTITEM.PTItemNames[i]) == null)
                    {
                        logger.Debug("Wrong file.");
                        return null;
                    }
                }

                df.bPTExist = true;
            }

            //@運転データ情報
            if (file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_OD))
            {
                // The five headers checked here are the ones WriteOperationDataInfo writes, in the
                // columns that GetODValue and SetODValue use.
                if (file.FindColumnCell(1, ("No.")) == null)
                {
                    logger.Debug("Wrong file.");
                    return null;
                }
                if (file.FindColumnCell(1, ("Speed")) == null)
                {
                    logger.Debug("Wrong file.");
                    return null;
                }
                if (file.FindColumnCell(1, ("Accel Time")) == null)
                {
                    logger.Debug("Wrong file.");
                    return null;
                }
                if (file.FindColumnCell(1, ("Decel Time")) == null)
                {
                    logger.Debug("Wrong file.");
                    return null;
                }
                if (file.FindColumnCell(1, ("Torque Limit")) == null)
                {
                    logger.Debug("Wrong file.");
                    return null;
                }

                df.IsOperationDataExist = true;
            }

            return df;
        }
        #endregion // Load

        /// <summary>
        /// Target path for Save; empty for an instance produced by LoadFile, which is built from an
        /// already loaded workbook.
        /// </summary>
        protected readonly string _filepath = "";
        protected NetworkExcelFile(ExcelFile file)
        {
            _filepath = "";
            _file = file;
        }

        /// <summary>
        /// Starts with an empty workbook; sheets appear as the Write and Set methods create them.
        /// </summary>
        public NetworkExcelFile(string filename)
        {
            _filepath = filename;
            _file = new ExcelFile();
        }

        #region GETVALUES
        /// <summary>
        /// パラメータ取得
        /// </summary>
        /// <param name="iParamNo"></param>
        /// <returns></returns>
        /// <remarks>EXCELファイルは今のところパラメータ情報を利用しないので、無効です</remarks>
        public override bool GetParameterValue(uint iParamNo, ref string value)
        {
            return false;
        }

        /// <summary>
        /// 入力割付取得
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="logic"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        /// <remarks>EXCELファイルは今のところ拡張入出力情報を利用しないので、無効です</remarks>
        public override bool GetInputAssignMapValue(Byte iPinNo, ref string logic, ref string level)
        {
            return false;
        }

        /// <summary>
        /// 出力割付取得
        /// </summary>
        /// <param name="iPinNo"></param>
        /// <param name="logic"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        /// <remarks>EXCELファイルは今のところ拡張入出力情報を利用しないので、無効です</remarks>
        public override bool GetOutputAssignMapValue(Byte iPinNo, ref string logic, ref string level)
        {
            return false;
        }

        /// <summary>
        /// 位置テーブル取得
        /// </summary>
        /// <param name="wItemNo"></param>
        /// <param name="ptitem"></param>
        /// <returns></returns>
        public override bool GetPTValue(UInt16 wItemNo, PTITEM ptitem)
        {
            // Selecting the sheet also makes it current for later setters that do not select one
            // themselves.
            if (!_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PT))
            {
                return false;
            }

            // Item rows are found by their number in column 1.
            ExcelFile.ExcelPoint location = _file.FindRowCell(1, wItemNo.ToString());

            if (location != null)
            {
                // Each VIEWINDEX value v is read from column v + 2, so value 0 sits in column 2
                // right after "No."; the first field that fails to parse returns false, with the
                // earlier fields already set.
                foreach (PTITEM.VIEWINDEX view in Enum.GetValues(typeof(PTITEM.VIEWINDEX)))
                {
                    if (!ptitem.Parsing2(view, _file.ReadCellString(location.Row, (int)view + 2)))
                    {
                        return false;
                    }
                }

                return true;
            }
            else
            {
                // A missing row is not an error: true is returned with ptitem untouched.
                return true;
            }
        }

        /// <summary>
        /// 運転データ取得
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override bool GetODValue(Axis.Speed.OperationDataItem item)
        {
            if (!_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_OD))
            {
                return false;
            }

            ExcelFile.ExcelPoint location = _file.FindRowCell(1, item.No.ToString());

            if (location != null)
            {
                // Columns 2 to 5 hold speed, acceleration time, deceleration time and torque
                // limit; each must parse as a ushort, so "-1" or "70000" stops with false after
                // the earlier fields have been assigned.
                ushort tempValue;
                int i = 0;
                if (ushort.TryParse(_file.ReadCellString(location.Row, i + 2), out tempValue))
                {
                    item.Speed = tempValue;
                }
                else
                {
                    return false;
                }
                i++;
                if (ushort.TryParse(_file.ReadCellString(location.Row, i + 2), out tempValue))
                {
                    item.AccTime = tempValue;
                }
                else
                {
                    return false;
                }
                i++;
                if (ushort.TryParse(_file.ReadCellString(location.Row, i + 2), out tempValue))
                {
                    item.DecTime = tempValue;
                }
                else
                {
                    return false;
                }
                i++;
                if (ushort.TryParse(_file.ReadCellString(location.Row, i + 2), out tempValue))
                {
                    item.TorqueLimit = tempValue;
                }
                else
                {
                    return false;
                }

                return true;
            }
            else
            {
                // As with the position table, a missing row leaves item unchanged and still
                // reports success.
                return true;
            }
        }
        #endregion // GETVALUES

        #region SETVALUES


        /// <summary>
        /// ファイル作成
        /// </summary>
        /// <param name="sFileName"></param>
        /// <param name="model"></param>
        /// <param name="version"></param>
        /// <param name="motor"></param>
        /// <returns></returns>
        public static NetworkDataFile CreateFile(string sFileName, string model, string version, string motor)
        {
            // Only the path is stored here; nothing reaches disk until Save.
            NetworkExcelFile df = new NetworkExcelFile(sFileName);
            df.sModel = model;
            df.sVersion = version;
            df.sMotor= motor;
            df.WriteInfo();
            return df;
        }

        /// <summary>
        /// 基本情報
        /// </summary>
        /// <returns></returns>
        public override bool WriteInfo()
        {
            if (!_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_INFO))
            {
                _file.CreateSheet(NetworkDataFile.KEYWORD_SECTION_INFO);
            }

            // Writes from row 1 down, key in column 1 and value in column 2, overwriting earlier
            // rows on a repeated call.
            int row = 1;
            _file.WriteCell(row, 1, KEYWORD_KEY_MODEL);
            _file.WriteCell(row, 2, sModel);
            row++;
            _file.WriteCell(row, 1, KEYWORD_KEY_VERSION);
            _file.WriteCell(row, 2, sVersion);
            row++;
            // Without a motor number the date moves up to row 3 instead of row 4; LoadFile finds
            // keys by search, so their positions do not matter.
            if (sMotor.Length > 0)
            {
                _file.WriteCell(row, 1, KEYWORD_KEY_MOTORNO);
                _file.WriteCell(row, 2, sMotor);
                row++;
            }
            _file.WriteCell(row, 1, KEYWORD_KEY_DATE);
            _file.WriteCell(row, 2, System.DateTime.Now.ToString());
            row++;

            return true;
        }

        /// <summary>
        /// パラメータ情報
        /// </summary>
        /// <returns></returns>
        public override bool WriteParameterInfo()
        {
            if (!_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PARAM))
            {
                _file.CreateSheet(NetworkDataFile.KEYWORD_SECTION_PARAM);
            }

            // The count occupies row 1, so parameter rows appended by SetParameterValue begin
            // after it.
            int row = 1;
            _file.WriteCell(row, 1, KEYWORD_KEY_PARAMCNT);
            _file.WriteCell(row, 2, nParamCount);
            row++;

            return true;
        }

        /// <summary>
        /// 入出力割付情報
        /// </summary>
        /// <returns></returns>
        public override bool WriteIOAssignMapInfo()
        {
            // Only the sheet is created, and LoadFile rejects a file containing this sheet unless
            // an input subsection 0 entry stands in column 1.
            if (!_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_IO))
            {
                _file.CreateSheet(NetworkDataFile.KEYWORD_SECTION_IO);
            }

            return true;
        }
        /// <summary>
        /// PT割付情報
        /// </summary>
        /// <returns></returns>
        public override bool WritePositionTableInfo()
        {
            if (!_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PT))
            {
                _file.CreateSheet(NetworkDataFile.KEYWORD_SECTION_PT);
            }

            // Header row: "No." in column 1 and every PTItemNames entry from column 2 on, matching
            // the v + 2 columns that GetPTValue and SetPTValue use.
            int column = 1;
            _file.WriteCell(1, column++, "No.");
            foreach(var one in PTITEM.PTItemNames)
            {
                _file.WriteCell(1, column++, one);
            }

            return true;
        }  

        /// <summary>
        /// OD情報
        /// </summary>
        /// <param name="odmgr"></param>
        /// <returns></returns>
        public override bool WriteOperationDataInfo(OperationDataManager odmgr)
        {
            if (!_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_OD))
            {
                _file.CreateSheet(NetworkDataFile.KEYWORD_SECTION_OD);
            }

            // Writes only the header row; odmgr is not consulted.
            int column = 1;
            _file.WriteCell(1, column++, ("No."));
            _file.WriteCell(1, column++, ("Speed"));
            _file.WriteCell(1, column++, ("Accel Time"));
            _file.WriteCell(1, column++, ("Decel Time"));
            _file.WriteCell(1, column++, ("Torque Limit"));

            return true;
        }

        /// <summary>
        /// パラメータ書き込み
        /// </summary>
        /// <param name="iParamNo"></param>
        public override void SetParameterValue(uint iParamNo, int value)
        {
            // No sheet is selected here, so the parameter sheet must be current, as it is right
            // after WriteParameterInfo; the lookup matches the number in column 1.
            var location = _file.FindRowCell(1, iParamNo.ToString());

            if (location != null)
            {
                _file.WriteCell(location.Row, 2, value);
            }
            else
            {
                // A new parameter goes to the row after EndPoint.Row; with only the count row
                // present, that is row 2.
                int row = _file.EndPoint.Row + 1;
                _file.WriteCell(row, 1, iParamNo);
                _file.WriteCell(row, 2, value);
            }
        }

        /// <summary>
        /// 位置テーブル
        /// </summary>
        /// <param name="wItemNo"></param>
        /// <param name="ptitem"></param>
        public override void SetPTValue(UInt16 wItemNo, PTITEM ptitem)
        {
            if (!_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_PT))
            {
                _file.CreateSheet(NetworkDataFile.KEYWORD_SECTION_PT);
            }

            // The row is located by wItemNo but column 1 receives ptitem.No, so a later lookup by
            // that number finds this row only when the two agree.
            var location = _file.FindRowCell(1, wItemNo.ToString());
            if (location == null)
            {
                // A new item is appended below the last used row.
                location = new ExcelFile.ExcelPoint(_file.EndPoint.Row + 1, 1);
            }

            _file.WriteCell(location.Row, 1, ptitem.No);

            foreach (PTITEM.VIEWINDEX view in Enum.GetValues(typeof(PTITEM.VIEWINDEX)))
            {
                _file.WriteCell(location.Row, (int)view + 2, ptitem.Value(view));
            }
        }

        /// <summary>
        /// 運転データ書き込み
        /// </summary>
        /// <param name="item"></param>
        public override void SetODValue(Axis.Speed.OperationDataItem item)
        {
            if (!_file.SelectSheet(NetworkDataFile.KEYWORD_SECTION_OD))
            {
                _file.CreateSheet(NetworkDataFile.KEYWORD_SECTION_OD);
            }

            var location = _file.FindRowCell(1, item.No.ToString());
            if (location == null)
            {
                location = new ExcelFile.ExcelPoint(_file.EndPoint.Row + 1, 1);
            }

            // Columns 1 to 5 follow the header order written by WriteOperationDataInfo and read by
            // GetODValue.
            _file.WriteCell(location.Row, 1, item.No);
            _file.WriteCell(location.Row, 2, item.Speed);
            _file.WriteCell(location.Row, 3, item.AccTime);
            _file.WriteCell(location.Row, 4, item.DecTime);
            _file.WriteCell(location.Row, 5, item.TorqueLimit);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public override bool Save()
        {
            // Writes the whole workbook to the path stored at construction and returns
            // ExcelFile.Save's result.
            return _file.Save(_filepath);
        }
        #endregion // SETVALUES
    }
}
