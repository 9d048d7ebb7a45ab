/*
 * Reads and writes network data files in INI form, with one section per data group and section
 * names taken from the NetworkDataFile keywords. LoadFile parses an existing file and sets an
 * exist flag for each optional group it finds. Each getter checks its flag first and returns false
 * without reading when the group is absent. CreateFile instead binds the object to a temporary
 * file: WriteInfo and the other Write*Info and Set* calls write keys into it, and Save then moves
 * it over the requested output path. Files opened by LoadFile are read and written through their
 * original path, and Save does nothing to them.
 */
using System;
using System.Text;

namespace NetworkModule
{
    public class NetworkTextFile : NetworkDataFile
    {
        /******************* Class utilities *******************/
        public static new NetworkDataFile LoadFile(string sFileName)
        {
            // Returns null if the info section or its model key is missing, if a parameter section
            // lacks a parsable count, or if input pin 0 has no level; everything else is optional
            // and only sets flags.
            NetworkDataFile file = null;
            IniFile ini = new IniFile(sFileName);
            
            if(ini.FindSection(KEYWORD_SECTION_INFO) == false)
                return null;

            //Required
            string sModel = ini.GetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_MODEL);
            if(sModel.Length <= 0)
                return null;

            file = new NetworkTextFile(sFileName, false);

            //Required
            file.sModel = sModel;
            
            //Optional
            file.sVersion = ini.GetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_VERSION);
            file.sMotor = ini.GetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_MOTORNO);
            // A missing or unparsable date does not fail the load; file.date is set to
            // DateTime.MinValue.
            DateTime.TryParse(ini.GetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_DATE), out file.date);

            //체크해야되는 항목
            file.bParamExist = ini.FindSection(KEYWORD_SECTION_PARAM);
            if(file.bParamExist == true)
            {
                string sParamCount = ini.GetString(KEYWORD_SECTION_PARAM, KEYWORD_KEY_PARAMCNT);
                // Both an empty count and a non-numeric count reject the file: "64" gives
                // nParamCount 64, while "sixty" returns null.
                if(sParamCount.Length <= 0 || int.TryParse(sParamCount, out file.nParamCount) == false)
                    return null;
            }

            // I/O map presence is judged from the input pin 0 subsection alone, and that
            // subsection must hold a level value.
            file.bIOAssignMapExist = ini.FindSection(string.Format(KEYWORD_SUBSECTION_INPUT_FORMAT, 0));
            if(file.bIOAssignMapExist == true)
            {
                if(ini.GetString(string.Format(KEYWORD_SUBSECTION_INPUT_FORMAT, 0), KEYWORD_KEY_LEVEL).Length <= 0)
                    return null;
            }

            file.bPTExist = ini.FindSection(KEYWORD_SECTION_PT_SHORT);

            file.bDIOExist = ini.FindSection(string.Format(KEYWORD_SECTION_DIO_FORMAT, 0));

            // Analog data counts as present if either the analog input or the analog output
            // section for pin 0 exists, so this one flag guards both GetAnalogINValue and
            // GetAnalogOUTValue.
            file.bAnalogExist = ini.FindSection(string.Format(KEYWORD_SECTION_AD_FORMAT, 0)) || ini.FindSection(string.Format(KEYWORD_SECTION_DA_FORMAT, 0));

            return file;
        }        

        /******************* Member utilities *******************/

        protected readonly IniFile _file;
        /// <summary>
        /// True only for objects built by CreateFile; Save uses it to decide whether a temporary
        /// file must be moved into place.
        /// </summary>
        protected bool bCreateNewOne;

        /// <summary>
        /// Used only when bCreateNewOne is true: the temporary path that receives every write, and
        /// the destination Save moves it to.
        /// </summary>
        protected string sTempFileName = "";
        protected string sOutputFileName = "";

        protected NetworkTextFile(string filename, bool bCreate)
        {
            bCreateNewOne = bCreate;

            if(bCreate == false)
                _file = new IniFile(filename);
            else
            {
                // Path.GetTempFileName creates an empty file on disk, so the temporary file exists
                // from construction onward.
                this.sTempFileName = System.IO.Path.GetTempFileName();
                this.sOutputFileName = filename;
                this._file = new IniFile(this.sTempFileName);
            }
        }

        /// <summary>
        /// A file with no parameter section but with an I/O map returns "0" for every parameter
        /// number instead of failing.
        /// </summary>
        public override bool GetParameterValue(UInt32 iParamNo, ref string value)
        {
            if(bParamExist == true)
            {
                // Parameters are keys named by their decimal number in the parameter section, so
                // parameter 12 is key "12".
                value = _file.GetString(KEYWORD_SECTION_PARAM, iParamNo.ToString());
                return true;
            }
            else if(bIOAssignMapExist == true)
            {
                value = "0";
                return true;
            }

            return false;
        }
        public override bool GetInputAssignMapValue(byte iPinNo, ref string logic, ref string level)
        {
            if(bIOAssignMapExist == true)
            {
                // Each pin has its own section, named by formatting the pin number into the input
                // format keyword, and it holds a logic key and a level key.
                string keyword = string.Format(NetworkDataFile.KEYWORD_SUBSECTION_INPUT_FORMAT, iPinNo);
                logic = _file.GetString(keyword, KEYWORD_KEY_LOGIC);
                level = _file.GetString(keyword, KEYWORD_KEY_LEVEL);
                return true;
            }
            return false;
        }
        public override bool GetOutputAssignMapValue(byte iPinNo, ref string logic, ref string level)
        {
            if(bIOAssignMapExist == true)
            {
                string keyword = string.Format(NetworkDataFile.KEYWORD_SUBSECTION_OUTPUT_FORMAT, iPinNo);
                logic = _file.GetString(keyword, KEYWORD_KEY_LOGIC);
                level = _file.GetString(keyword, KEYWORD_KEY_LEVEL);
                return true;
            }
            return false;
        }
        public override bool GetPTValue(ushort wItemNo, PTITEM ptitem)
        {
            // Each item is stored as one string under its item number and passed to PTITEM.Parse
            // unchanged; this matches SetPTValue, which stores ptitem.ToString() under the same
            // key.
            if(bPTExist == true)
            {
                string value = _file.GetString(KEYWORD_SECTION_PT_SHORT, wItemNo.ToString());
                ptitem.Parse(value);
                return true;
            }
            return false;
        }
        public override bool GetDigitalIOValue(ushort iPinNo, ref int bLevel)
        {
            if(bDIOExist == true)
            {
                string keyword = string.Format(NetworkDataFile.KEYWORD_SECTION_DIO_FORMAT, iPinNo);
                bLevel = _file.GetValue(keyword, KEYWORD_KEY_DIOLEVEL);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads the same section as the one-value overload, plus the direction key.
        /// </summary>
        public override bool GetDigitalIOValue(ushort iPinNo, ref int bLevel, ref int bDir)
        {
            if(bDIOExist == true)
            {
                string keyword = string.Format(NetworkDataFile.KEYWORD_SECTION_DIO_FORMAT, iPinNo);
                bLevel = _file.GetValue(keyword, KEYWORD_KEY_DIOLEVEL);
                bDir = _file.GetValue(keyword, KEYWORD_KEY_DIODIR);
                return true;
            }
            return false;
        }
        public override bool GetAnalogINValue(ushort iPinNo, ref ushort adrange, ref ushort adfilter, ref short adoffset)
        {
            if(bAnalogExist == true)
            {
                string keyword = string.Format(NetworkDataFile.KEYWORD_SECTION_AD_FORMAT, iPinNo);
                // Stored integers are narrowed with plain casts, so in the default unchecked
                // context a stored 70000 comes back as range 4464, while a stored offset of -5
                // stays -5 as a short.
                adrange = (ushort)_file.GetValue(keyword, KEYWORD_KEY_ADRANGE);
                adfilter = (ushort)_file.GetValue(keyword, KEYWORD_KEY_ADFILTER);
                adoffset = (short)_file.GetValue(keyword, KEYWORD_KEY_ADOFFSET);
                return true;
            }
            return false;
        }
        public override bool GetAnalogOUTValue(ushort iPinNo, ref ushort range, ref int calibhigh, ref int caliblow)
        {
            if(bAnalogExist == true)
            {
                string keyword = string.Format(NetworkDataFile.KEYWORD_SECTION_DA_FORMAT, iPinNo);
                range = (ushort)_file.GetValue(keyword, KEYWORD_KEY_DARANGE);
                calibhigh = _file.GetValue(keyword, KEYWORD_KEY_DACALIB_HIGH);   //EEPROM -> EEP_CALIB_OUTPUT_READ
                caliblow = _file.GetValue(keyword, KEYWORD_KEY_DACALIB_LOW);   //EEPROM -> EEP_CALIB_OUTPUT
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the info section into the temporary file at once, so Save has something to move
        /// even if no other group is written.
        /// </summary>
        public static new NetworkDataFile CreateFile(string sFileName, string model, string version, string motor)
        {
            NetworkTextFile file = new NetworkTextFile(sFileName, true)
            {
                sModel = model,
                sVersion = version,
                sMotor = motor
            };
            file.WriteInfo();
            return file;
        }

        public override bool WriteInfo()
        {
            _file.SetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_MODEL, sModel);
            _file.SetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_VERSION, sVersion);
            if(sMotor.Length > 0)
                _file.SetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_MOTORNO, sMotor);
            // Stores the moment of writing, so re-saving does not keep the date that was read at
            // load time.
            _file.SetString(KEYWORD_SECTION_INFO, KEYWORD_KEY_DATE, DateTime.Now.ToString());
            return true;
        }
        public override bool WriteParameterInfo()
        {
            _file.SetValue(KEYWORD_SECTION_PARAM, KEYWORD_KEY_PARAMCNT, this.nParamCount);
            return true;
        }
        /// <summary>
        /// Writes nothing; the I/O map sections come into being only through the per-pin setters.
        /// </summary>
        public override bool WriteIOAssignMapInfo()
        {
            return true;
        }
        public override bool WritePositionTableInfo()
        {
            // Writes a single placeholder entry, key PTNO with value PTITEM, which is enough for
            // the section to exist so that LoadFile later sets bPTExist.
            _file.SetString(KEYWORD_SECTION_PT_SHORT, "PTNO", "PTITEM");
            return true;
        }
        public override bool WriteDigitalIOInfo()
        {
            return true;
        }
        public override bool WriteAnalogINInfo()
        {
            return true;
        }
        public override bool WriteAnalogOUTInfo()
        {
            return true;
        }

        public override void SetParameterValue(UInt32 iParamNo, int value)
        {
            _file.SetValue(KEYWORD_SECTION_PARAM, iParamNo.ToString(), value);
        }
        /// <summary>
        /// Fixed pins store only their level. Assigned pins store the logic number plus one, so an
        /// iNo of 0 is stored as 1 and 0 is left to mean unassigned. Unassigned pins store 0 for
        /// both logic and level.
        /// </summary>
        public override void SetInputAssignMapValue(IOPINS pin)
        {
            string keyword = string.Format(NetworkDataFile.KEYWORD_SUBSECTION_INPUT_FORMAT, pin.No);
            if(pin.IsFixed == true)
            {
                _file.SetValue(keyword, KEYWORD_KEY_LEVEL, pin.Level ? 1 : 0);
                return;
            }
            if(pin.Assigned == true)
            {
                _file.SetValue(keyword, KEYWORD_KEY_LOGIC, Convert.ToInt32(pin.AssignedLogic.iNo) + 1);
                _file.SetValue(keyword, KEYWORD_KEY_LEVEL, pin.Level ? 1 : 0);
            }
            else
            {
                _file.SetValue(keyword, KEYWORD_KEY_LOGIC, 0);
                _file.SetValue(keyword, KEYWORD_KEY_LEVEL, 0);
            }
        }
        /// <summary>
        /// Follows the same rules as SetInputAssignMapValue, but names the section with the output
        /// format keyword.
        /// </summary>
        public override void SetOutputAssignMapValue(IOPINS pin)
        {
            string keyword = string.Format(NetworkDataFile.KEYWORD_SUBSECTION_OUTPUT_FORMAT, pin.No);
            if(pin.IsFixed == true)
            {
                _file.SetValue(keyword, KEYWORD_KEY_LEVEL, pin.Level ? 1 : 0);
                return;
            }
            if(pin.Assigned == true)
            {
                _file.SetValue(keyword, KEYWORD_KEY_LOGIC, Convert.ToInt32(pin.AssignedLogic.iNo) + 1);
                _file.SetValue(keyword, KEYWORD_KEY_LEVEL, pin.Level ? 1 : 0);
            }
            else
            {
                _file.SetValue(keyword, KEYWORD_KEY_LOGIC, 0);
                _file.SetValue(keyword, KEYWORD_KEY_LEVEL, 0);
            }
        }
        /// <summary>
        /// Overwrites any earlier string stored for the same item number.
        /// </summary>
        public override void SetPTValue(ushort wItemNo, PTITEM ptitem)
        {
            _file.SetString(KEYWORD_SECTION_PT_SHORT, wItemNo.ToString(), ptitem.ToString());
        }
        public override void SetDigitalIOValue(ushort iPinNo, int bLevel)
        {
            string keyword = string.Format(NetworkDataFile.KEYWORD_SECTION_DIO_FORMAT, iPinNo);
            _file.SetValue(keyword, KEYWORD_KEY_DIOLEVEL, bLevel);
        }
        public override void SetDigitalIOValue(ushort iPinNo, int bLevel, int bDir)
        {
            string keyword = string.Format(NetworkDataFile.KEYWORD_SECTION_DIO_FORMAT, iPinNo);
            _file.SetValue(keyword, KEYWORD_KEY_DIOLEVEL, bLevel);
            _file.SetValue(keyword, KEYWORD_KEY_DIODIR, bDir);
        }
        public override void SetAnalogINValue(ushort iPinNo, ushort adrange, ushort adfilter, short adoffset)
        {
            string keyword = string.Format(NetworkDataFile.KEYWORD_SECTION_AD_FORMAT, iPinNo);
            _file.SetValue(keyword, KEYWORD_KEY_ADRANGE, adrange);
            _file.SetValue(keyword, KEYWORD_KEY_ADFILTER, adfilter);
            _file.SetValue(keyword, KEYWORD_KEY_ADOFFSET, adoffset);
        }
        public override void SetAnalogOUTValue(ushort iPinNo, ushort range, int calibhigh, int caliblow)
        {
            string keyword = string.Format(NetworkDataFile.KEYWORD_SECTION_DA_FORMAT, iPinNo);
            _file.SetValue(keyword, KEYWORD_KEY_DARANGE, range);
            _file.SetValue(keyword, KEYWORD_KEY_DACALIB_HIGH, calibhigh);   //EEPROM -> EEP_CALIB_OUTPUT_READ
            _file.SetValue(keyword, KEYWORD_KEY_DACALIB_LOW, caliblow);   //EEPROM -> EEP_CALIB_OUTPUT
        }

        /// <summary>
        /// For created files, moves the temporary file over the output path. An existing output
        /// file is deleted first because File.Move does not overwrite, and any exception makes Save
        /// return false. If the temporary file is already gone, for example after an earlier Save
        /// moved it, Save returns true and does nothing; loaded files also always get true.
        /// </summary>
        public override bool Save()
        {
            if(bCreateNewOne == true)
            {
                try
                {
                    if(System.IO.File.Exists(this.sTempFileName) == false)
                        return true;
                    if(System.IO.File.Exists(this.sOutputFileName))
                        System.IO.File.Delete(this.sOutputFileName);
                    System.IO.File.Move(this.sTempFileName, this.sOutputFileName);
                }
                catch(Exception)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
