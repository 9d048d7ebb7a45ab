/*
 * Implements ICommand for a device that exists only in software. The constructor reads the XML
 * description file named by a DescFileNode and builds in-memory lists of parameters, input and
 * output logics, input and output pins, and position-table items. The sections are loaded in a
 * fixed order: logics come before pins because each pin looks up its fixed logic by name in the
 * logic lists. After construction, parameter reads and writes and assign-map lookups answer from
 * those lists. The identity properties come from the description object and a process-wide
 * counter. Most other commands touch nothing: they clear their out values, may write a debug log
 * line, and return a fixed result, usually false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

using PELRELIX;
using NLog;

namespace NetworkModule
{
    /// <summary>
    /// Stands in for a drive when no hardware is attached. It serves parameters, I/O pin
    /// assignments and position-table entries built from the description file, and most other
    /// commands log a debug line and return false or neutral values.
    /// </summary>
    public class CommandVirtual : ICommand
    {
        /// <summary>
        /// One static NLog logger is shared by all instances, so log lines from several virtual
        /// devices all carry this class's logger name and cannot be told apart by logger alone.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Virtual device ids start at this offset. For example, the first instance gets 1000 and
        /// the third gets 1002, which keeps them apart from small id values.
        /// </summary>
        const int DEVICEID_OFFSET = 1000;
        /// <summary>
        /// Kept for the lifetime of the instance. TypeString and Version read its Name and
        /// SupportVersion on each call rather than copying them at construction.
        /// </summary>
        private DescFileNode m_DescFile;

        /// <summary>
        /// Returned unchanged by NetworkType. Being a public const, it can be compared against
        /// without creating an instance.
        /// </summary>
        public const int NETWORK_TYPE = 5;
        /// <summary>
        /// Returned unchanged by NetworkName.
        /// </summary>
        public const string NETWORK_NAME = "Virtual";

        /// <summary>
        /// This counter is shared by every instance and never reset, so each virtual device created
        /// in the process gets the next id. It is not synchronized, so creating instances from
        /// several threads at once can hand out the same index twice.
        /// </summary>
        static int nDeviceIDIndex = 0;

        /// <summary>
        /// Assigned once in the constructor from the shared counter and never changed afterwards.
        /// </summary>
        private int m_nDeviceID;
        /// <summary>
        /// Set to true in the constructor and never cleared, so IsVirtual reports true for every
        /// instance of this class.
        /// </summary>
        private bool m_bVirtual;

        /// <summary>
        /// Filled once by InitParamDesc in document order. CmdGetParameter and CmdSetParameter
        /// search it by No, and CmdSetParameter is the only member that changes the stored values.
        /// </summary>
        private List<PARAMETER>         lstParameters       = new List<PARAMETER>();
        /// <summary>
        /// Filled from the IOMonitor view. It must be complete before InitIOPinDesc runs, because
        /// input pins resolve their fixed logic by searching this list.
        /// </summary>
        private List<IOLOGICS>          lstInputLogics      = new List<IOLOGICS>();
        /// <summary>
        /// Output counterpart of the list above. Output pins search only this list, never the input
        /// logics.
        /// </summary>
        private List<IOLOGICS>          lstOutputLogics     = new List<IOLOGICS>();
        /// <summary>
        /// Searched by pin number in CmdGetInputAssignMap and CmdSetInputAssignMap. If the file has
        /// no IOSetting view or no input pins, it stays empty and those lookups fail.
        /// </summary>
        private List<IOPINS>            lstInputPins        = new List<IOPINS>();
        /// <summary>
        /// Searched by pin number in CmdGetOutputAssignMap. Its items are built and bound in the
        /// second half of InitIOPinDesc.
        /// </summary>
        private List<IOPINS>            lstOutputPins       = new List<IOPINS>();
        /// <summary>
        /// Filled by InitPTDesc with numbered, otherwise empty position-table items.
        /// </summary>
        private List<PTITEM>            lstPTItems          = new List<PTITEM>();

        /// <summary>
        /// Zero only until the constructor replaces it with a value derived from the description
        /// object.
        /// </summary>
        private TARGET_ID m_targetidval = (TARGET_ID)0u;
        /// <summary>
        /// Each of these three strings starts empty and is overwritten in the constructor before
        /// any property can read it.
        /// </summary>
        private string m_targetid_string = "";
        private string m_targetid_fullstring = "";
        private string m_targetid_shortstring = "";

        /// <summary>
        /// Has four entries, the same length as the array AnalizeVersionString returns. It is
        /// allocated once per instance and exposed directly through VersionNo.
        /// </summary>
        private int[] m_versionno = new int[4];

        /// <summary>
        /// The counter is incremented before the description file is loaded. If loading or parsing
        /// throws later, the id is still consumed, and the next successful instance skips that
        /// number. A null descfile throws at the GetHashCode call, after the counter has already
        /// advanced.
        /// </summary>
        public CommandVirtual(DescFileNode descfile)
        {
            m_DescFile = descfile;

            m_bVirtual = true;

            // set the virtual device id.
            m_nDeviceID = DEVICEID_OFFSET + (nDeviceIDIndex++);

            // The target id is taken from the description object's hash code. Two devices built
            // from the same DescFileNode instance can therefore report the same TargetID even
            // though their DeviceIDs differ.
            m_targetidval = new TARGET_ID((uint)descfile.GetHashCode());
            // This runs after the increment, so the label is one-based and one ahead of the id
            // offset. For example, id 1000 is labelled "Device 1".
            m_targetid_string = $"Device {nDeviceIDIndex}";
            // The short form is the bare Name, while the full form adds a space and the version
            // text. For example, a Name of "X" and a version text of "1.0" give "X" and "X 1.0".
            m_targetid_shortstring = $"{descfile.Name}";
            // The separator here is a plain space. The Version property instead wraps the same
            // version text in parentheses.
            m_targetid_fullstring   = $"{descfile.Name} {descfile.SupportVersion.ToString()}";


            // The document is a local variable and is dropped when the constructor ends. Only the
            // lists built from it survive, so later commands never read the file again.
            XmlDocument doc = new XmlDocument();
            // The file is loaded synchronously. A missing or malformed file throws out of the
            // constructor, so no half-built instance is returned.
            doc.Load(descfile.sFullPathName);

            // When the path matches nothing, SelectNodes returns an empty list rather than null,
            // so InitParamDesc simply adds no parameters.
            XmlNodeList nodes = doc.SelectNodes("/Model/Parameter/DefaultParam/param");
            // Parameters come from their own section and do not depend on the view nodes loaded
            // after them.
            InitParamDesc(nodes);


            // SelectSingleNode returns null when the IOMonitor view is absent, and InitIOLogicDesc
            // then returns at once, leaving both logic lists empty.
            XmlNode viewnode = doc.SelectSingleNode("/Model/View/IOMonitor");
            // This call has to come before InitIOPinDesc. Otherwise the logic lists would still be
            // empty, and no pin with a fixed logic name could be bound.
            InitIOLogicDesc(viewnode);

            // The IOSetting view supplies the pins. They are bound against the logics loaded just
            // above.
            viewnode = doc.SelectSingleNode("/Model/View/IOSetting");
            InitIOPinDesc(viewnode);

            // The PT view supplies only a count. The table items themselves are generated rather
            // than read from the file.
            viewnode = doc.SelectSingleNode("/Model/View/PT");
            InitPTDesc(viewnode);
        }

        /// <summary>
        /// Builds one PARAMETER per XML node and seeds its value with that parameter's default. A
        /// later CmdGetParameter therefore returns the default until CmdSetParameter changes it.
        /// </summary>
        private void InitParamDesc(XmlNodeList nodelist)
        {
            // With zero nodes nothing is added, and the parameter list stays empty. Every later
            // CmdGetParameter then returns false.
            if (nodelist.Count > 0)
            {
                foreach (XmlNode node in nodelist)
                {
                    // Parsing of each node is done by the PARAMETER constructor. Anything it
                    // throws on a bad node propagates out of the class constructor.
                    PARAMETER param = new PARAMETER(node);
                    // initialize value
                    param.InitializeValue(param.Default);
                    // Entries are appended without checking for duplicate numbers, so a repeated
                    // No is kept as a second entry that lookups never reach.
                    lstParameters.Add(param);
                }
            }
        }

        /// <summary>
        /// Fills the input and output logic lists from the IOMonitor view. Each list is replaced
        /// only when the file lists at least one entry, so a missing section leaves that list as it
        /// was.
        /// </summary>
        private void InitIOLogicDesc(XmlNode viewnode)
        {
            // A missing IOMonitor view leaves both logic lists empty. Every pin that names a fixed
            // logic then ends up unassigned in InitIOPinDesc.
            if (viewnode == null) return;

            // The XPath is relative to the view node, so only logicname elements under that view's
            // InputLogic children are read.
            XmlNodeList nodelist = viewnode.SelectNodes("InputLogic/logicname");
            if (nodelist.Count > 0)
            {
                lstInputLogics.Clear();
                foreach (XmlNode node in nodelist)
                {
                    // Logics are stored in document order. The order matters because pin binding
                    // stops at the first logic whose name matches.
                    IOLOGICS logic = new IOLOGICS(node);
                    lstInputLogics.Add(logic);
                }
            }

            // Input and output logics are handled independently, so one section can be present
            // while the other is missing.
            nodelist = viewnode.SelectNodes("OutputLogic/logicname");
            if (nodelist.Count>0)
            {
                lstOutputLogics.Clear();
                foreach (XmlNode node in nodelist)
                {
                    IOLOGICS logic = new IOLOGICS(node);
                    lstOutputLogics.Add(logic);
                }
            }
        }

        /// <summary>
        /// Builds the pin lists from the IOSetting view. When a pin names a fixed logic that
        /// matches one already loaded, the pin is bound to that logic. A name with no match leaves
        /// the pin unassigned.
        /// </summary>
        private void InitIOPinDesc(XmlNode viewnode)
        {
            // Without an IOSetting view both pin lists stay empty, and every assign-map read
            // returns false.
            if (viewnode == null) return;

            // These temporaries are declared outside the loops and reset for each pin, so a match
            // found for one pin cannot carry over to the next.
            bool bFixedAssigned = false;
            IOLOGICS tempLogic = null;
            // -1 means no fixed level. Because nothing in this method ever sets it to 0 or above,
            // pins are always initialised without a fixed level.
            int tempLevel = -1; // -1: not fixed
            // Input pins are read here. Output pins are read in a second pass below, after this
            // whole loop has finished.
            XmlNodeList nodelist = viewnode.SelectNodes("InputPin/pinname");
            if (nodelist.Count > 0)
            {
                lstInputPins.Clear();
                foreach (XmlNode node in nodelist)
                {
                    // Parsing of pin number, level and FixedLogicName is left to the IOPINS
                    // constructor.
                    IOPINS pin = new IOPINS(node);
                    // The pin is added before Init is called. The list holds the same object that
                    // Init then updates.
                    lstInputPins.Add(pin);

                    // check fixed
                    bFixedAssigned = false;
                    // Cleared per pin so a logic matched for the previous pin is not passed to
                    // this one.
                    tempLogic = null;
                    tempLevel = -1;

                    // An empty FixedLogicName skips the search, so the pin is initialised with no
                    // assigned logic.
                    if (pin.FixedLogicName.Length > 0)
                    {
                        // Only input logics are searched. A name that exists only among output
                        // logics leaves an input pin unassigned.
                        foreach (IOLOGICS logic in lstInputLogics)
                        {
                            // The comparison is ordinal and case-sensitive, and the first logic
                            // whose name matches wins.
                            if (logic.name.Equals(pin.FixedLogicName))
                            {
                                // The flag and the logic are set together, which keeps the pin's
                                // assigned flag consistent with the logic object passed to Init.
                                bFixedAssigned = true;
                                tempLogic = logic;
                                break;
                            }
                        }
                    }

                    // When tempLevel is -1 the cast yields uint.MaxValue. That is harmless only
                    // because the preceding flag is false whenever tempLevel is negative.
                    pin.Init(bFixedAssigned, tempLogic, tempLevel >= 0, (uint)tempLevel);
                }
            }

            // Same procedure as for input pins, applied to the OutputPin section and bound against
            // the output logics.
            nodelist = viewnode.SelectNodes("OutputPin/pinname");
            if (nodelist.Count > 0)
            {
                lstOutputPins.Clear();
                foreach (XmlNode node in nodelist)
                {
                    // Output pins are parsed by the same IOPINS constructor as input pins.
                    IOPINS pin = new IOPINS(node);
                    lstOutputPins.Add(pin);

                    // check fixed
                    bFixedAssigned = false;
                    tempLogic = null;
                    // Reset per pin for the same reason as in the input loop.
                    tempLevel = -1;
                    // An empty name again skips the search and leaves the output pin unassigned.
                    if (pin.FixedLogicName.Length > 0)
                    {
                        // Output pins match only output logics, using the same first-match rule as
                        // the input pass.
                        foreach (IOLOGICS logic in lstOutputLogics)
                        {
                            if (logic.name.Equals(pin.FixedLogicName))
                            {
                                bFixedAssigned = true;
                                tempLogic = logic;
                                break;
                            }
                        }
                    }
                    // initialize
                    pin.Init(bFixedAssigned, tempLogic, tempLevel >= 0, (uint)tempLevel);
                }
            }

        }

        /// <summary>
        /// Creates PTCount empty position-table items numbered 0 to count-1, each carrying the
        /// total count. With no PTCount node the table ends up empty. Non-numeric text makes
        /// int.Parse throw out of the constructor.
        /// </summary>
        private void InitPTDesc(XmlNode viewnode)
        {
            // No PT view leaves the position table empty, since the list starts empty and is not
            // touched.
            if (viewnode == null) return;

            // Only the PTCount element is read from the PT view. Any other content of that view is
            // ignored here.
            XmlNode node = viewnode.SelectSingleNode("PTCount");
            // Stays 0 when PTCount is missing, which yields an empty table after the Clear below.
            int count = 0;
            if (node != null)
            {
                // A negative count such as "-3" parses fine, but the loop below then runs zero
                // times, so the table ends up empty.
                count = int.Parse(node.InnerText);
            }
            
            // Any existing items are discarded, so the table size comes only from this PT view.
            lstPTItems.Clear();
            for (int i = 0; i < count; ++i)
            {
                PTITEM item = new PTITEM();
                // The cast to ushort wraps for large counts. For example, with PTCount 70000, item
                // 65536 gets No 0 and repeats an earlier number.
                item.No = (ushort)i;
                // Every item records the table size. For example, with PTCount 256 each item holds
                // MAX_PTITEM_COUNT = 256.
                item.MAX_PTITEM_COUNT = (uint)count;
                // The same fixed value is written into every item, independent of the file.
                item.MAX_PTOUTSET_COUNT = 2;

                // Items are added in ascending order, so an item's index in the list equals its No
                // as long as the count stays within the ushort range.
                lstPTItems.Add(item);
            }
        }
        /// <summary>
        /// Reports true even when the file defined no parameters. Callers then find out only when
        /// CmdGetParameter returns false.
        /// </summary>
        public bool IsParameterInclude
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reports true even when the file defined no pins, in which case every assign-map read
        /// fails.
        /// </summary>
        public bool IsIOAssignMapInclude
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Reports true even when PTCount was zero or the PT view was missing.
        /// </summary>
        public bool IsPositionTableInclude
        {
            get
            {
                return true;
            }
        }
       
        /// <summary>
        /// These two are constant: an empty function name and code 0, even right after a command
        /// returned false, so callers cannot learn from here why a call failed.
        /// </summary>
        public string LastErrorFunction
        {
            get { return ""; }
        }
        public int LastErrorCode
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns the description's Name, the same text as TargetIDShortString, but read on each
        /// call.
        /// </summary>
        public string TypeString
        {
            get { return m_DescFile.Name; }
        }

        /// <summary>
        /// Returns the class constant, identical for every virtual instance.
        /// </summary>
        public int NetworkType
        {
            get { return NETWORK_TYPE; }
        }

        public string NetworkName
        {
            get { return NETWORK_NAME; }
        }

        /// <summary>
        /// Starts at the id offset and grows by one per constructed instance across the process.
        /// </summary>
        public int DeviceID
        {
            get { return m_nDeviceID; }
        }

        /// <summary>
        /// Fixed at construction from the description object's hash code.
        /// </summary>
        public TARGET_ID TargetID
        {
            get { return m_targetidval; }
        }

        /// <summary>
        /// The one-based label built in the constructor, such as "Device 1" for the first instance.
        /// </summary>
        public string TargetIDString
        {
            get { return m_targetid_string; }
        }
        public string TargetIDFullString
        {
            get { return m_targetid_fullstring; }
        }
        public string TargetIDShortString
        {
            get { return m_targetid_shortstring; }
        }
        /// <summary>
        /// This property and ProtocolVer report constant zeros.
        /// </summary>
        public ushort Type
        {
            get { return 0; }
        }

        public int ProtocolVer
        {
            get { return 0; }
        }

        /// <summary>
        /// Empty, while MotorNameFull below returns a fixed non-empty text, so the two do not
        /// agree.
        /// </summary>
        public string MotorName
        {
            get { return ""; }
        }
        public string MotorNameFull
        {
            get { return "Motor: virtual"; }
        }

        /// <summary>
        /// Built on each call. For example, Name "X" with version text "1.0" gives "X (1.0)".
        /// Passed to AnalizeVersionString, that string yields all zeros, because the parenthesis is
        /// not followed by "V".
        /// </summary>
        public string Version
        {
            get { return $"{m_DescFile.Name} ({m_DescFile.SupportVersion.ToString()})"; }
        }
        /// <summary>
        /// This always reports 0 regardless of how many pins the description file defined. Callers
        /// wanting the pin data must query the assign-map commands instead.
        /// </summary>
        public ushort InputPinCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Like InputPinCount, this is a constant 0 that does not reflect lstOutputPins.
        /// </summary>
        public ushort OutputPinCount
        {
            get { return 0; }
        }

        /// <summary>
        /// This always reports 0, independent of the number of items built in lstPTItems.
        /// </summary>
        public ushort PTItemCount
        {
            get { return 0; }
        }


        /// <summary>
        /// This returns the internal array itself, not a copy, and nothing in this class fills it,
        /// so it stays all zeros.
        /// </summary>
        public int[] VersionNo
        {
            get { return m_versionno; }
        }
        /// <summary>
        /// NetbaseVersion and the two variants after it are constant zeros.
        /// </summary>
        public int NetbaseVersion
        {
            get { return 0; }
        }
        public uint NetbaseVersion1
        {
            get { return 0; }
        }
        public uint NetbaseVersion2
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns the flag set in the constructor, so it reads true for every instance.
        /// </summary>
        public bool IsVirtual
        {
            get { return m_bVirtual; }
        }

        /// <summary>
        /// Constant false. Virtual devices are never reported as being in bootloader mode.
        /// </summary>
        public bool IsBootloader
        {
            get { return false; }
        }

        ///////////////////////////////////////////////////////////////////////
        // 0. Base functions

        public void Disconnect()
        {
            // There is no connection to close. The instance keeps working after this call, and its
            // lists are untouched.
            logger.Debug("Disconnect called. Do nothing.");
        }

        /// <summary>
        /// Slave info reports failure, while RequestMotorInfo and RequestNetbaseInfo below report
        /// success without fetching anything.
        /// </summary>
        public bool RequestSlaveInfo()
        {
            return false;
        }

        /// <summary>
        /// Reports success but changes no state. MotorName and MotorNameFull stay fixed.
        /// </summary>
        public bool RequestMotorInfo()
        {
            return true;
        }

        /// <summary>
        /// Reports success but changes no state. The netbase version properties stay 0.
        /// </summary>
        public bool RequestNetbaseInfo()
        {
            return true;
        }

        ///////////////////////////////////////////////////////////////////////
        // 0. Operation Log

        public void CmdEnableLog(int bEnable)
        {
            // The enable flag is ignored, and no log state is kept.
            logger.Debug("CmdEnableLog called. Do nothing.");
        }

        /// <summary>
        /// Reports success although the path is neither stored nor checked, so even an invalid path
        /// returns true.
        /// </summary>
        public bool CmdSetLogPath(string lpPath)
        {
            logger.Debug("CmdSetLogPath called. Do nothing.");
            return true;
        }

        /// <summary>
        /// Reports that the slave exists without checking anything, because the virtual device has
        /// no slave to look for.
        /// </summary>
        public bool CmdIsSlaveExist()
        {
            logger.Debug("CmdIsSlaveExist called. Do nothing.");
            return true;
        }

        /// <summary>
        /// Pulls up to four numeric fields from the text between the first "(V" and the last ")".
        /// For example, "Drive (V1.2.3)" gives {1,2,3,0}. Any field that is missing or cannot be
        /// read leaves a zero, and a string without the markers yields all zeros.
        /// </summary>
        public static int[] AnalizeVersionString( string version )
        {
            // A fresh zero-filled array is returned on each call, so callers can change the result
            // without affecting later calls.
            int[] prefixver = new int[4];
            if (string.IsNullOrEmpty(version) == false)
            {
                int index = -1;
                index = version.IndexOf("(V");
                // The last ")" in the whole string is used. For "A (V1.2) B (x)" the slice is
                // "1.2) B (x", giving fields "1" and "2) B (x". The fallback then reads 2, so the
                // result is {1,2,0,0}.
                int ltindex = version.LastIndexOf(")");
                // The closing parenthesis must come after "(V". Otherwise the substring length
                // would be negative.
                if ((index >= 0) && (ltindex >= 0) && (index < ltindex))
                {
                    // Moves past the marker, so the slice starts at the first character after
                    // "(V".
                    index += "(V".Length;
                    // "Drive (V)" leaves an empty slice, which the next check turns into all
                    // zeros.
                    string substr = version.Substring(index, ltindex - index);
                    if (string.IsNullOrEmpty(substr) == false)
                    {
                        // split
                        string[] arrayver = substr.Split(new char[] { '.' });

                        // byte.TryParse sets the out value to 0 whenever it fails, so a field
                        // never inherits the previous field's number.
                        byte prefixbyte = 0;
                        // Only the first four fields are read, and any further dot-separated parts
                        // are ignored.
                        for (int i = 0; i < Math.Min(arrayver.Length, prefixver.Length); ++i)
                        {
                            // With the default integer style, surrounding spaces are accepted, so
                            // " 7" parses directly to 7 without the fallback.
                            if (byte.TryParse(arrayver[i], out prefixbyte) == false)
                            {
                                // This is the fallback for fields with non-digit characters. It
                                // takes the first run of digits, so "3b" becomes 3. A field with
                                // no digits, or with a value above 255, leaves zero.
                                byte.TryParse(Regex.Split(arrayver[i], @"\D+").Where(s => !string.IsNullOrWhiteSpace(s))
                                                                                                .FirstOrDefault(), out prefixbyte);
                            }
                            // The byte is widened into the int array, so every entry lies in the
                            // range 0 to 255.
                            prefixver[i] = prefixbyte;
                        }
                    }
                }
            }

            return prefixver;
        }

        ///////////////////////////////////////////////////////////////////////
        // 1. Parameter

        public bool CmdGetParameter(uint iParamNo, out int lValue)
        {
            // The out value is preset, so a miss returns false with lValue equal to 0.
            lValue = 0;
            bool bRet = false;
            // Parameter numbers are matched linearly, and the first parameter with that No wins if
            // the file repeats a number.
            PARAMETER param = lstParameters.Find(delegate (PARAMETER p)
                                                    { return p.No == iParamNo; }
                                                );
            if (param != null)
            {
                // This is the default set in InitParamDesc, or the last value written through
                // CmdSetParameter for this number.
                lValue = param.Value;
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// ROM values are not modelled. The out value is 0 and the result is false for every
        /// number.
        /// </summary>
        public bool CmdGetROMParameter(uint iParamNo, out int lROMValue)
        {
            lROMValue = 0;

            logger.Debug("CmdGetROMParameter called. Do nothing.");
            return false;
        }

        public bool CmdSetParameter(uint iParamNo, int lValue)
        {
            bool bRet = false;
            // Same first-match lookup as CmdGetParameter, so a write and a later read of the same
            // number reach the same object.
            PARAMETER param = lstParameters.Find(delegate (PARAMETER p)
                                                    { return p.No == iParamNo; }
                                                );
            if (param != null)
            {
                // The object in the list is changed in place, which is what lets a later
                // CmdGetParameter see the new value.
                param.ModifyValue(lValue);
                bRet = true;
            }

            // An unknown parameter number is logged at error level and otherwise ignored.
            logger.Log((bRet) ? LogLevel.Debug : LogLevel.Error, "SetParameter({0}, {1})", iParamNo, lValue);

            return bRet;
        }

        /// <summary>
        /// Nothing is persisted. Values set through CmdSetParameter exist only in this instance and
        /// are lost with it.
        /// </summary>
        public bool CmdSaveAllParameters()
        {
            //-> nothing to do
            logger.Debug("CmdSaveAllParameters called. Do nothing.");
            return false;
        }

        ///////////////////////////////////////////////////////////////////////
        // 2. Monitor status


        public bool CmdGetAllStatus( out uint dwInStatus,
                                     out uint dwOutStatus,
                                     out uint dwAxisStatus,
                                     out int  lCmdPos,
                                     out int  lActPos,
                                     out int lPosErr,
                                     out int  lActVel,
                                     out ushort wPosItemNo)
        {
            // Every status output is zeroed, so callers that ignore the false result see a stopped
            // axis at position 0.
            dwInStatus      = 0;
            dwOutStatus     = 0;
            dwAxisStatus    = 0;
            lCmdPos         = 0;
            lActPos         = 0;
            lPosErr         = 0;
            lActVel         = 0;
            wPosItemNo      = 0;
            
            //-> nothing to do
            return false;
        }
        /// <summary>
        /// Same zero-and-fail behaviour as CmdGetAllStatus, with a 64-bit input word.
        /// </summary>
        public bool CmdGetAllStatusV8(out UInt64 uInStatus,
                                        out UInt32 dwOutStatus,
                                        out UInt32 dwAxisStatus,
                                        out int  lCmdPos,
                                        out int  lActPos,
                                        out int lPosErr,
                                        out int lActVel,
                                        out UInt16 wPosItemNo)
        {
            uInStatus = 0;
            dwOutStatus = 0;
            dwAxisStatus = 0;
            lCmdPos = 0;
            lActPos = 0;
            lPosErr = 0;
            lActVel = 0;
            wPosItemNo = 0;
            
            //-> nothing to do
            return false;
        }
        /// <summary>
        /// The absolute-position variant behaves exactly like the two status reads above.
        /// </summary>
        public bool CmdGetAllABSStatusV8(out ulong uInStatus,
                                            out UInt32 dwOutStatus,
                                            out UInt32 dwAxisStatus,
                                            out int lCmdPos,
                                            out int lActPos,
                                            out int lPosErr,
                                            out int lActVel,
                                            out UInt16 wCurrPosItemNo)
        {
            uInStatus = 0;
            dwOutStatus = 0;
            dwAxisStatus = 0;
            lCmdPos = 0;
            lActPos = 0;
            lPosErr = 0;
            lActVel = 0;
            wCurrPosItemNo = 0;

            //-> nothing to do
            return false;
        }

        // read all status with selected data type
        public bool CmdGetAllStatusEx(byte[] types, int[] datas)
        {
            // nothing to do

            return false;
        }

        // read only axis status. length=2bytes
        public bool CmdGetAxisStatus(out uint axisstatus)
        {
            // No axis state is kept, so the status is 0 and the call fails.
            axisstatus = 0;
            return false;
        }

        /// <summary>
        /// Both overloads report alarm type 0 and fail. The bPrintLog flag of the second one is
        /// ignored.
        /// </summary>
        public bool CmdGetAlarmType(out byte nAlarmType)
        {
            nAlarmType = 0;
            return false;
        }
        public bool CmdGetAlarmType(out byte nAlarmType, bool bPrintLog)
        {
            nAlarmType = 0;
            return false;
        }

        ///////////////////////////////////////////////////////////////////////
        // 3. Motion Command

        //-> nothing to do
        public bool CmdClearPosition()
        {
            // Position is not tracked, so there is nothing to clear. Status reads still return
            // zeros.
            logger.Debug("CmdClearPosition called. Do nothing.");
            return false;
        }

        //-> nothing to do
        public bool CmdServoEnable(bool bEnable)
        {
            // Servo state is not kept. A later status read reports zeros whether or not this was
            // called.
            logger.Debug("CmdServoEnable called. Do nothing.");
            return false;
        }

        //-> nothing to do
        public bool CmdServoAlarmReset()
        {
            logger.Debug("CmdServoAlarmReset called. Do nothing.");
            return false;
        }

        //-> nothing to do
        public bool CmdStepAlarmReset(bool bEnable)
        {
            logger.Debug("CmdStepAlarmReset called. Do nothing.");
            return false;
        }

        // 0x3210
        public bool CmdMoveStop()
        {
            // Nothing moves on a virtual device, so both stop commands only log and return false.
            logger.Debug("CmdMoveStop called. Do nothing.");
            return false;
        }

        //-> nothing to do
        // 0x3211
        public bool CmdEmergencyStop()
        {
            logger.Debug("CmdEmergencyStop called. Do nothing.");
            return false;
        }

        // 0x3243
        public bool CmdMoveSingleAxisAbsPos(int lAbsPos, UInt32 lVelocity, bool bPrintLog = true)
        {
            // The bPrintLog argument is ignored, and the debug line is written regardless.
            logger.Debug("CmdMoveSingleAxisAbsPos called. Do nothing.");
            return false;
        }

        // 0x3243
        public bool CmdMoveSingleAxisIncPos(int lIncPos, UInt32 lVelocity)
        {
            logger.Debug("CmdMoveSingleAxisIncPos called. Do nothing.");
            return false;
        }

        // 0x3253
        public bool CmdMoveVelocity(UInt32 lVelocity, int iDir)
        {
            // Velocity and direction are ignored, and no motion state is recorded.
            logger.Debug("CmdMoveVelocity called. Do nothing.");
            return false;
        }

        // 0x3254
        public bool CmdMoveToLimit(UInt32 lSpeed, int iLimitDir)
        {
            logger.Debug("CmdMoveToLimit called. Do nothing.");
            return false;
        }

        // 0x3255
        public bool CmdMoveOriginSingleAxis()
        {
            logger.Debug("CmdMoveOriginSingleAxis called. Do nothing.");
            return false;
        }

        // 0x3267
        public bool CmdPositionAbsOverride(int lOverridePos)
        {
            // Override commands have no running move to change. They log and fail.
            logger.Debug("CmdPositionAbsOverride called. Do nothing.");
            return false;
        }
        // 0x3268
        public bool CmdPositionIncOverride(int lOverridePos)
        {
            logger.Debug("CmdPositionIncOverride called. Do nothing.");
            return false;
        }
        // 0x3269
        public bool CmdVelocityOverride(UInt32 lVelocity)
        {
            logger.Debug("CmdVelocityOverride called. Do nothing.");
            return false;
        }

        ///////////////////////////////////////////////////////////////////////
        // 4. FAS_MoveLineAbsPos

        public bool CmdMoveLinearAbsPos(byte nNoOfBds, int[] iBdID, int[] lplAbsPos, uint lFeedrate, UInt16 wAccelTime)
        {
            // The board and position arrays are not read, so null or short arrays cause no error
            // here.
            logger.Debug("CmdMoveLinearAbsPos called. Do nothing.");
            return false;
        }


        public bool CmdMoveLinearIncPos(byte nNoOfBds, int[] iBdID, int[] lplIncPos, uint lFeedrate, ushort wAccelTime)
        {
            logger.Debug("CmdMoveLinearIncPos called. Do nothing.");
            return false;
        }

        // 5. FAS_Process
        public bool CmdMovePush(uint dwStartSpd, uint dwMoveSpd, int lPosition,
                                    ushort wAccel, ushort wDecel, ushort wPushRate,
                                    uint dwPushSpd, int lEndPosition, ushort wPushMode)
        {
            // The log text uses a different name from the method, which matters when searching the
            // log for this command.
            logger.Debug("FAS_MovePush called. Do nothing.");
            return false;
        }

        // 5. FAS_Process
        public bool CmdGetPushStatus(out byte nPushStatus)
        {
            // The push status is reported as 0 alongside the failure.
            nPushStatus = 0;

            logger.Debug("CmdGetPushStatus called. Do nothing.");
            return false;
        }

        // 6. Move Single Axis - Extended options
        public bool CmdMoveSingleAxisAbsPosEx(Int32 lAbsPos, UInt32 lVelocity, MOTION_OPTION_EX ExOption, bool bPrintLog = true)
        {
            // The extended options are ignored, and so is bPrintLog.
            logger.Debug("CmdMoveSingleAxisAbsPosEx called. Do nothing.");
            return false;
        }

        public bool CmdMoveSingleAxisIncPosEx(Int32 lIncPos, UInt32 lVelocity, MOTION_OPTION_EX ExOption, bool bPrintLog = true)
        {
            logger.Debug("CmdMoveSingleAxisIncPosEx called. Do nothing.");
            return false;
        }

        public bool CmdMoveVelocityEx(UInt32 lVelocity, int iDir, VELOCITY_OPTION_EX ExOption)
        {
            logger.Debug("CmdMoveVelocityEx called. Do nothing.");
            return false;
        }
        
        ///////////////////////////////////////////////////////////////////////
        // 7. FAS_Trigger
        public bool CmdTriggerOutput_RunA(int bStartTrigger, Int32 lStartPos, uint dwPeriod, uint dwPulseTime)
        {
            // Trigger settings are not stored, and CmdTriggerOutput_Status below reports 0.
            logger.Debug("CmdTriggerOutput_RunA called. Do nothing.");
            return false;
        }

        public bool CmdTriggerOutput_Status( out byte bTriggerStatus)
        {
            bTriggerStatus = 0;

            logger.Debug("CmdTriggerOutput_Status called. Do nothing.");
            return false;
        }

        ///////////////////////////////////////////////////////////////////////
        // 8. About Alarm & Warning
        public bool CmdGetAlarmLogs(out List<byte> buff)
        {
            // The out lists are null on return. Callers must check the false result before using
            // them.
            buff = null;

            logger.Debug("CmdGetAlarmLogs called. Do nothing.");
            return false;
        }

        /// <summary>
        /// No alarm log exists to reset.
        /// </summary>
        public bool CmdResetAlarmLogs()
        {
            logger.Debug("CmdResetAlarmLogs called. Do nothing.");
            return false;
        }

        public bool CmdGetWarningLogs(out List<byte>buff)
        {
            buff = null;
            logger.Debug("CmdGetWarningLogs called. Do nothing.");
            return false;
        }

        public bool CmdResetWarningLogs()
        {
            logger.Debug("CmdResetWarningLogs called. Do nothing.");
            return false;
        }

        ///////////////////////////////////////////////////////////////////////
        // 9. About I/O-Gate
        // 9.0 Input/Output

        public bool CmdSetIOInput(uint dwIOSETMask, uint dwIOCLRMask)
        {
            // Both CmdSetIOInput overloads ignore their masks or pin arguments, log the same
            // message and fail.
            logger.Debug("CmdSetIOInput called. Do nothing.");
            return false;
        }
        public bool CmdSetIOInput(byte inputno, bool bSet)
        {
            logger.Debug("CmdSetIOInput called. Do nothing.");
            return false;
        }

        //-> nothing to do
        // 0x3308
        public bool CmdSetIOOutput(uint dwIOSETMask, uint dwIOCLRMask)
        {
            // Both CmdSetIOOutput overloads share one log message, so the log does not show which
            // overload was called.
            logger.Debug("CmdSetIOOutput called. Do nothing.");
            return false;
        }
        //-> nothing to do
        // 0x3308
        public bool CmdSetIOOutput(byte outputno, bool bSet)
        {
            logger.Debug("CmdSetIOOutput called. Do nothing.");
            return false;
        }

        // 9.1 CmdAssignMap

        public bool CmdGetInputAssignMap(byte iInPinNo, out bool bNone, out byte nLogic, out byte bLevel)
        {
            // The outputs are preset to "no logic, level 0", and that is what an unknown pin
            // reports.
            bNone   = true;
            nLogic  = 0;
            bLevel  = 0;

            // An unknown pin returns false with bNone true and zero level. A known pin without an
            // assigned logic also reports bNone true, but returns true.
            bool bRet = false;
            // Pins are matched by their No, first match wins, so repeated pin numbers in the file
            // hide the later entries.
            IOPINS pin = lstInputPins.Find(delegate (IOPINS p)
            { return p.No == iInPinNo; }
                                                );
            if (pin != null)
            {
                // For an unassigned pin, bNone stays true and nLogic stays 0.
                if (pin.Assigned)
                {
                    bNone   = false;
                    // This is safe only because Assigned is expected to be true solely when
                    // AssignedLogic was set in InitIOPinDesc.
                    nLogic  = pin.AssignedLogic.iNo;
                }
                // The level is reported whether or not a logic is assigned.
                bLevel  = (byte)(pin.Level ? 1 : 0);
                bRet    = true;
            }

            return bRet;
        }
        /// <summary>
        /// The offset parameter is not used, so pins are looked up by number alone.
        /// </summary>
        public bool CmdGetOutputAssignMap(byte iOutPinNo, byte offset, out bool bNone, out byte nLogic, out byte bLevel)
        {
            // Same preset values as the input variant, returned for unknown output pins.
            bNone = true;
            nLogic = 0;
            bLevel = 0;

            bool bRet = false;
            IOPINS pin = lstOutputPins.Find(delegate (IOPINS p)
                                                { return p.No == iOutPinNo; }
                                           );
            if (pin != null)
            {
                if (pin.Assigned)
                {
                    bNone = false;
                    // The logic number comes from the output logic bound during InitIOPinDesc.
                    nLogic = pin.AssignedLogic.iNo;
                }
                // As for inputs, the level is reported even when no logic is assigned.
                bLevel = (byte)(pin.Level ? 1 : 0);
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Nothing is stored here. The parameters are overwritten locally, and the return value
        /// only tells whether the pin number exists.
        /// </summary>
        public bool CmdSetInputAssignMap(byte iInPinNo, bool bNone, byte nLogic, byte bLevel)
        {
            // The result only reflects whether the pin number exists. The requested logic and
            // level have no effect on any pin.
            bool bRet = false;
            IOPINS pin = lstInputPins.Find(delegate (IOPINS p)
            { return p.No == iInPinNo; }
                                                );
            if (pin != null)
            {
                if (pin.Assigned)
                {
                    bNone = false;
                    nLogic = pin.AssignedLogic.iNo;
                }
                bLevel = (byte)(pin.Level ? 1 : 0);
                bRet = true;
            }

            // This line is logged for both known and unknown pins, while the result already tells
            // the two apart.
            logger.Debug("CmdSetInputAssignMap called. Do nothing.");
            return bRet;
        }

        /// <summary>
        /// This always reports success without changing any pin, unlike the input variant, which
        /// fails for unknown pins.
        /// </summary>
        public bool CmdSetOutputAssignMap(byte iOutPinNo, byte offset, bool bNone, byte nLogic, byte bLevel)
        {
            // All five arguments are ignored, so the pin lists keep the values read from the file.
            logger.Debug("CmdSetOutputAssignMap called. Do nothing.");
            return true;
        }

        /// <summary>
        /// The ROM copy of the assign map is not modelled.
        /// </summary>
        public bool CmdIOAssignMapReadROM()
        {
            logger.Debug("CmdIOAssignMapReadROM called. Do nothing.");
            return false;
        }

        ///////////////////////////////////////////////////////////////////////
        // 10. FAS_PosTable
        public bool CmdPosTableReadItem(UInt16 wItemNo, ref PTITEM ptitem)
        {
            // Reports success without writing to ptitem. A caller that passes in a default item
            // gets that same item back with true, not an entry from lstPTItems.
            return true;
        }

        public bool CmdPosTableWriteItem(UInt16 wItemNo, PTITEM lpItem)
        {
            // Writes are discarded, and the position-table list is not updated.
            logger.Debug("CmdPosTableWriteItem called. Do nothing.");
            return false;
        }

        public bool CmdPosTableRunItem(UInt16 wItemNo)
        {
            // Running an item, and the single-run variant below, has no effect and fails.
            logger.Debug("CmdPosTableRunItem called. Do nothing.");
            return false;
        }
        public bool CmdPosTableSingleRunItem( bool bNextMove, UInt16 wItemNo )
        {
            logger.Debug("CmdPosTableSingleRunItem called. Do nothing.");
            return false;
        }
        /// <summary>
        /// Neither the ROM read nor the ROM write below touches the position-table list.
        /// </summary>
        public bool CmdPosTableReadROM()
        {
            logger.Debug("CmdPosTableReadROM called. Do nothing.");
            return false;
        }

        public bool CmdPosTableWriteROM()
        {
            logger.Debug("CmdPosTableWriteROM called. Do nothing.");
            return false;
        }

        ///////////////////////////////////////////////////////////////////////
        // 11. FAS_IO

        /* IO Gate */
        /*******************************************************************
         *  Get Input Level
         *******************************************************************/
        public bool CmdIOGateGetInput(ref uint uInput, ref uint uLatch)
        {
            // The ref arguments are left as the caller passed them.
            return false;
        }

        public bool CmdIOGateClearLatch(uint uLatchMask)
        {
            // There is no latch state to clear.
            logger.Debug("CmdIOGateClearLatch called. Do nothing.");
            return false;
        }
        /*******************************************************************
         *  Get Input Latch Count
         *******************************************************************/
        public bool CmdIOGateGetLatchCount(uint iInputNo, ref uint uCount)
        {
            // The ref count is left unchanged, and the call fails.
            return false;
        }
        public bool CmdIOGateGetLatchCountAll(uint[] puAllCount)
        {
            // The caller's array is not written, so it keeps whatever it held before.
            return false;
        }
        public bool CmdIOGateGetLatchCountAll32(uint[] puAllCount)
        {
            return false;
        }

        public bool CmdIOGateClearLatchCount(uint uInputMask)
        {
            logger.Debug("CmdIOGateClearLatchCount called. Do nothing.");
            return false;
        }

        /*******************************************************************
        * Get Out Level
        *******************************************************************/
        public bool CmdIOGateGetOutput(ref uint uOutput, ref uint uStatus)
        {
            // Both ref arguments are left as passed.
            return false;
        }

        /*******************************************************************
        * Set Out Level
        *******************************************************************/
        public bool CmdIOGateSetOutput(uint uSetMask, uint uClearMask)
        {
            logger.Debug("CmdIOGateSetOutput called. Do nothing.");
            return false;
        }

        /*******************************************************************
         *  IOTrigger
         *******************************************************************/
        public bool CmdIOGateSetTrigger(byte uOutputNo, ref TRIGGER_CONFIG trigger)
        {
            // The trigger configuration passed by reference is neither read nor changed.
            logger.Debug("CmdIOGateSetTrigger called. Do nothing.");
            return false;
        }

        public bool CmdIOGateSetRunStop(uint uRunMask, uint uStopMask)
        {
            logger.Debug("CmdIOGateSetRunStop called. Do nothing.");
            return false;
        }
        public bool CmdIOGateGetTriggerCount(uint uOutputNo, ref uint uCount)
        {
            // The ref count is left unchanged.
            return false;
        }

        /*******************************************************************
         *  IO Level
         *******************************************************************/
        public bool CmdIOGateGetIOLevel(ref uint uIOLevel)
        {
            // uIOLevel is left unchanged, so a caller that ignores the false result keeps its own
            // value.
            logger.Debug("CmdIOGateGetIOLevel called. Do nothing.");
            return false;
        }
        public bool CmdIOGateSetIOLevel(uint uIOLevel)
        {
            logger.Debug("CmdIOGateSetIOLevel called. Do nothing.");
            return false;
        }
        public bool CmdIOGateLoadIOLevel()
        {
            logger.Debug("CmdIOGateLoadIOLevel called. Do nothing.");
            return false;
        }
        public bool CmdIOGateSaveIOLevel()
        {
            logger.Debug("CmdIOGateSaveIOLevel called. Do nothing.");
            return false;
        }

        /*******************************************************************
        * IO Input Filter
        *******************************************************************/
        public bool CmdIOGateGetInputFilter(ref UInt16 filter)
        {
            // The filter value passed by reference is not changed.
            logger.Debug("CmdIOGateGetInputFilter called. Do nothing.");
            return false;
        }

        public bool CmdIOGateSetInputFilter(UInt16 filter)
        {
            logger.Debug("CmdIOGateSetInputFilter called. Do nothing.");
            return false;
        }

        /*******************************************************************
        * IO Direction
        *******************************************************************/
        public bool CmdIOGateGetIODirection(ref uint direction)
        {
            // The direction value passed by reference is not changed.
            logger.Debug("CmdIOGateGetIODirection called. Do nothing.");
            return false;
        }

        public bool CmdIOGateSetIODirection(uint direction)
        {
            logger.Debug("CmdIOGateSetIODirection called. Do nothing.");
            return false;
        }

        /* IO AD */
        /*******************************************************************
         *  Set AD Config
         *******************************************************************/
        public bool CmdSetADConfig(byte channel, IO_AD_DATA_TYPE type, int value, ref int recv)
        {
            // recv is not written, so it keeps the caller's value.
            logger.Debug("CmdSetADConfig called. Do nothing.");

            return false;
        }
        /*******************************************************************
         *  Get AD Config
         *******************************************************************/
        public bool CmdGetADConfig(byte channel, IO_AD_DATA_TYPE type, ref int value)
        {
            // Unlike most getters here, this reports success while leaving value as passed in.
            logger.Debug("CmdGetADConfig called. Do nothing.");

            return true;
        }
        /*******************************************************************
         *  Load AD Config
         *******************************************************************/
        public bool CmdLoadADConfig()
        {
            // Reports success although there is no configuration to load, while CmdSaveADConfig
            // below fails.
            logger.Debug("CmdLoadADConfig called. Do nothing.");
            return true;
        }
        /*******************************************************************
         *  Save AD Config
         *******************************************************************/
        public bool CmdSaveADConfig()
        {
            logger.Debug("CmdSaveADConfig called. Do nothing.");
            // Saving fails, unlike the load just above.
            return false;
        }

        /*******************************************************************
         *  AD Sampling Value
         *******************************************************************/
        public bool CmdReadADValue(byte channel, ref Int16 advalue)
        {

            // Reports success while advalue keeps the caller's value.
            logger.Debug("CmdReadADValue called. Do nothing.");
            return true;
        }

        /// <summary>
        /// This returns success with a default-constructed buffer.
        /// </summary>
        public bool CmdReadADAllValue(byte offset, out IO_AD_BUFFER adbuffer)
        {
            adbuffer = new IO_AD_BUFFER();
            return true;
        }
        /*******************************************************************
         *  AD Result
         *******************************************************************/
        public bool CmdGetAllADResult(out IO_AD_RESULT result)
        {
            // Returns a default-constructed result with success, like CmdReadADAllValue.
            result = new IO_AD_RESULT();
            return true;
        }

        public bool CmdGetADResult(byte channel, ref float adresult)
        {
            // Reports success, and adresult keeps the caller's value.
            logger.Debug("CmdGetADResult called. Do nothing.");

            return true;
        }

        public bool CmdSetADRange(byte channel, IO_AD_RANGE range)
        {
            // The range is not stored.
            logger.Debug("CmdSetADRange called. Do nothing.");
            return false;
        }

        /******************************************************************
         *  DAC Setting
         *******************************************************************/
        public bool CmdSetDACConfig(byte channel, IO_DAC_CONFIG type, int data, ref int recv)
        {
            // recv is not written, so it keeps the caller's value.
            logger.Debug("CmdSetDACConfig called. Do nothing.");
            return false;
        }
        public bool CmdGetDACConfig(byte channel, IO_DAC_CONFIG type, ref int data)
        {
            // data keeps the caller's value, and the call fails.
            logger.Debug("CmdGetDACConfig called. Do nothing.");
            return false;
        }
        public bool CmdLoadDACConfig()
        {
            logger.Debug("CmdLoadDACConfig called. Do nothing.");
            return false;
        }
        public bool CmdSaveDACConfig()
        {
            logger.Debug("CmdSaveDACConfig called. Do nothing.");
            return false;
        }

        /******************************************************************
         *  DAC Set Value
         *******************************************************************/
        public bool CmdSetDACValue(byte channel, bool bEnable, int value)
        {
            // The enable flag and the value are ignored. CmdGetDACValue below does not report them
            // back.
            logger.Debug("CmdSetDACValue called. Do nothing.");
            return false;
        }
        /******************************************************************
         * DAC Get Value
         *******************************************************************/
        public bool CmdGetDACValue(byte channel, ref bool bEnable, ref int value)
        {
            // Both ref arguments keep the caller's values.
            logger.Debug("CmdGetDACValue called. Do nothing.");
            return false;
        }

        public bool CmdCounterCommand(byte channel, IO_COUNTER_CMD cmd, int data)
        {
            // No counter exists, so the command and its data are ignored.
            logger.Debug("CmdCounterCommand called. Do nothing.");
            return false;
        }

        public bool CmdGetCounterValue(byte channel, IO_COUNTER_VALUE type, ref int value)
        {
            // Reports success while value is left as passed in.
            logger.Debug("CmdGetCounterValue called. Do nothing.");
            return true;
        }
        public bool CmdGetCounterStatus(ref uint dwStatus)
        {
            // Reports success while dwStatus is left as passed in.
            logger.Debug("CmdGetCounterStatus called. Do nothing.");
            return true;
        }

        public bool CmdSetCounterTrigger(byte channel, bool bStartTrigger, Int32 lStartPos,
                                            uint dwPeriod, uint dwPulseTime, uint dwTriggerCnt)
        {
            // The trigger parameters are not stored.
            logger.Debug("CmdSetCounterTrigger called. Do nothing.");
            return false;
        }

        /******************************************************************
         *  Encoder Setting
         *******************************************************************/
        public bool CmdSetCounterConfig(byte channel, IO_COUNTER_CONFIG type, int data, ref int recv)
        {
            // recv is not written.
            logger.Debug("CmdSetCounterConfig called. Do nothing.");
            return false;
        }
        public bool CmdGetCounterConfig(byte channel, IO_COUNTER_CONFIG type, ref int data)
        {
            // data keeps the caller's value.
            logger.Debug("CmdGetCounterConfig called. Do nothing.");
            return false;
        }
        public bool CmdLoadCounterConfig()
        {
            // The counter configuration is not modelled, so both load and save fail.
            logger.Debug("CmdLoadCounterConfig called. Do nothing.");
            return false;
        }
        public bool CmdSaveCounterConfig()
        {
            logger.Debug("CmdSaveCounterConfig called. Do nothing.");
            return false;
        }

        /*******************************************************************
        *   Speed I/O
        *******************************************************************/
        public bool CmdSPEEDGetInputStatus(ref uint dwDirectInput)
        {
            // All the speed I/O status reads leave their ref values unchanged and fail.
            logger.Debug("CmdSPEEDGetInputStatus called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetOutputStatus(ref uint dwDirectOutput)
        {
            logger.Debug("CmdSPEEDGetOutputStatus called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetNETStatus(ref uint dwNETStatus)
        {
            logger.Debug("CmdSPEEDGetNETStatus called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDSetOutput(uint dwIOSETMask, uint dwIOCLRMask)
        {
            // The set and clear masks are ignored.
            logger.Debug("CmdSPEEDSetOutput called. Do nothing.");
            return false;
        }

        /*******************************************************************
        *   Speed Monitoring
        *******************************************************************/
        public bool CmdSPEEDGetCommandSpeed(ref int nSpeed)
        {
            // The speed monitoring getters in this group leave their ref arguments unchanged and
            // return false.
            logger.Debug("CmdSPEEDGetCommandSpeed called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetFeedbackSpeed(ref int nSpeed)
        {
            logger.Debug("CmdSPEEDGetFeedbackSpeed called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetGearSpeed(ref float fSpeed)
        {
            logger.Debug("CmdSPEEDGetGearSpeed called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetConveyorSpeed(ref float fSpeed)
        {
            logger.Debug("CmdSPEEDGetConveyorSpeed called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetOperationNo(ref byte nOpNo)
        {
            logger.Debug("CmdSPEEDGetOperationNo called. Do nothing.");
            return false;
        }

        /******************************************************************
        *   Speed Movement
         *******************************************************************/
        public bool CmdSPEEDMoveVelocity(UInt16 uSpeed, int bForward, UInt16 uAccTime, UInt16 uDecTime, UInt16 uTorqueLimit)
        {
            // No speed motion is modelled. All five arguments are ignored.
            logger.Debug("CmdSPEEDMoveVelocity called. Do nothing.");
            return false;
        }

        /*******************************************************************
        *   Speed Operation
         *******************************************************************/
        public bool CmdSPEEDSetOperationData(byte nOpNo, UInt16 uSpeed, UInt16 uAccTime, UInt16 uDecTime, UInt16 uTorqueLimit)
        {
            // Operation data is not stored, so CmdSPEEDGetOperationData below cannot return it.
            logger.Debug("CmdSPEEDSetOperationData called. Do nothing.");
            return false;
        }

        public bool CmdSPEEDGetOperationData(byte nOpNo, ref UInt16 uSpeed, ref UInt16 uAccTime, ref UInt16 uDecTime, ref UInt16 uTorqueLimit)
        {
            // The four ref values keep the caller's contents.
            logger.Debug("CmdSPEEDGetOperationData called. Do nothing.");
            return false;
        }

        public bool CmdSPEEDRunOperationData(byte nOpNo, int bForward)
        {
            // nothing is run, and nOpNo is not checked.
            logger.Debug("CmdSPEEDRunOperationData called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDLoadOperationData()
        {
            logger.Debug("CmdSPEEDLoadOperationData called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDSaveOperationData()
        {
            logger.Debug("CmdSPEEDSaveOperationData called. Do nothing.");
            return false;
        }

        ///////////////////////////////////////////////////////////////////////

        //0x3004
        public bool CmdAck()
        {
            // No acknowledgement is ever produced.
            return false;
        }

        // 0x3010 : Get Type by Firmware
        public bool CmdGetFirmwareInfo(out byte pType)
        {
            // The firmware type is reported as 0 together with the failure.
            pType = 0;
            return false;
        }

        // 0x3B20 : Get Has Item bit-array
        public bool CmdPosTableIsDataExist(out bool[] bitarray)
        {
            // The bit array is null on return, so callers must check the result before indexing
            // it.
            bitarray = null;
            return false;
        }
        public bool CmdPosTableIsDataExistEx(UInt32 section, out bool[] bitarray)
        {
            // Behaves like CmdPosTableIsDataExist. The section argument is ignored, and the array
            // is null.
            bitarray = null;
            return false;
        }

        /////////////////////////////////////////////////////////////////////////
        #region ProtocolV4
        // 0x3020 : Encoder Value
        public bool CmdSERVOGetEncoder(out UInt16 wEncoderVal)
        {
            // The encoder value is 0 and the call fails.
            wEncoderVal = 0;
            return false;
        }

        // 0x3400 : Get Current
        public bool CmdSTEPGetCurrent(byte iMotorIndex, out UInt16 wCurrent)
        {
            // The motor index is ignored, and the current is reported as 0.
            wCurrent = 0;
            return false;
        }

        // 0x3401 : Set Current
        public bool CmdSTEPSetCurrent(UInt16 wCurrent)
        {
            // The current value is not stored.
            return false;
        }

        // 0x3403 : Version
        public bool CmdSTEPVersion(out string version, int nBuffSize)
        {
            // The version is an empty string, not null, so callers can read its length. nBuffSize
            // is ignored.
            version = "";
            return false;
        }

        // 0x3402 : Select motor db
        public bool CmdSTEPSetMotorDB(byte iMotorIndex)
        {
            // The motor index is not stored.
            return false;
        }

        #endregion

        public bool CmdStartCalibration()
        {
            // Calibration cannot start, and CmdGetCalibrationResult below reports 0.
            return false;
        }

        public bool CmdGetCalibrationResult(out UInt32 dwResult)
        {
            // The result is 0 and the call fails.
            dwResult = 0;
            return false;
        }

        public bool CmdSetCalibrationData(byte fMotorType, UInt32 lMotorPitch, UInt32 lEncoderResolution)
        {
            // The calibration data is ignored.
            return false;
        }

        public bool CmdIsROMErased(out Int32 bErased)
        {
            // The erased flag is 0 with a failed result, so it cannot be read as a real answer.
            bErased = 0;
            return false;
        }

        public bool CmdIsRunROMExist(out Int32 bRunROM)
        {
            // The run-ROM flag is 0, again paired with a failed result.
            bRunROM = 0;
            return false;
        }

        public bool CmdEraseFLASH()
        {
            // Flash and boot-ROM operations in this block neither read their data buffers nor
            // report success.
            return false;
        }

        public bool CmdWriteFLASH(UInt32 dwStartAddr, byte[] lpDATA, byte nDataSize)
        {
            // lpDATA is not read, so a null array or a wrong nDataSize causes no error here.
            return false;
        }

        public bool CmdRebootBootROM()
        {
            // Neither reboot command changes any state of the instance.
            return false;
        }

        public bool CmdRebootRunROM()
        {
            return false;
        }

        public bool CmdIsBootROMErased(out Int32 bErased)
        {
            // The erased flag is 0 and the call fails.
            bErased = 0;
            return false;
        }

        public bool CmdEraseBootROM()
        {
            return false;
        }

        public bool CmdWriteBootROM(UInt32 dwStartAddr, byte[] lpDATA, byte nDataSize)
        {
            // The boot-ROM write ignores its address and data.
            return false;
        }

        public bool CmdEraseNetbaseROM()
        {
            // The netbase ROM cannot be erased or written.
            return false;
        }

        public bool CmdWriteNetbaseROM(UInt32 dwStartAddr, byte[] lpDATA, byte nDataSize)
        {
            return false;
        }

        public bool CmdWriteDoneNetbaseROM()
        {
            return false;
        }

        public bool CmdUpdateProgressNetbaseROM(ref byte nProgress)
        {
            // nProgress keeps the caller's value, so a progress display stays where it was.
            return false;
        }

        #region V7

        public bool CmdSetHiddenParam(SERVO_MOTOR_DB motordb)
        {
            // The motor database argument is ignored.
            return false;
        }

        public bool CmdGetHiddenParam(out SERVO_MOTOR_DB motordb)
        {
            // A new default instance is handed out even though the call fails, so the out value is
            // never null.
            motordb = new SERVO_MOTOR_DB();

            return false;
        }

        public bool CmdDriverGetVersion(out STEP_VERSION lpVersion)
        {
            // As above, the out value is a fresh default instance paired with false.
            lpVersion = new STEP_VERSION();
            return false;
        }

        public bool CmdDriverGetParam(UInt32 dwAddr, out Int32 lParamValue)
        {
            // The address is ignored, and the parameter value is 0.
            lParamValue = 0;
            return false;
        }

        public bool CmdDriverSetParam(UInt32 dwAddr, Int32 lParamValue)
        {
            // The value is not stored, so CmdDriverGetParam never returns it.
            return false;
        }

        public bool CmdDriverFunction(UInt16 wFunctionCmd)
        {
            // The function command is ignored.
            return false;
        }
        #endregion

        #region V13

        public bool CmdDrive2GetVersion(out ushort uVer1, out uint uVer2)
        {
            // Both version parts are 0.
            uVer1 = 0;
            uVer2 = 0;
            return false;
        }

        public bool CmdDrive2GetParam(ushort addr, out int lParamValue)
        {
            // The address is ignored, and the value is 0.
            lParamValue = 0;
            return false;
        }

        public bool CmdDrive2SetParam(ushort addr, int lParamValue)
        {
            // The value is not stored.
            return false;
        }

        public bool CmdDrive2Function(byte nFunc, ushort addr, int lData, out ushort nRecv1, out int lRecv2)
        {
            // Both receive values are 0, whatever function number is passed.
            nRecv1 = 0;
            lRecv2 = 0;
            return false;
        }

        public bool CmdDrive2Function(byte nFunc, ushort addr, int lData, out ushort nRecv1, out int lRecv2, bool bLog)
        {
            // Same as the overload above. The bLog flag has no effect.
            nRecv1 = 0;
            lRecv2 = 0;
            return false;
        }

        #endregion

        #region ProtocolV9

        public bool CmdSPEEDGetAlarmLog(byte nAlarmIndex, ref uint dwAlarmCode, ref uint dwTime,
                                            ref uint dwCmdSpd, ref uint dwActSpd,
                                            ref uint dwLoad, ref uint dwTemp, ref uint dwVDC)
        {
            // All seven ref outputs keep the caller's values, and the alarm index is not checked.
            return false;
        }

        public bool CmdControlReboot()
        {
            // Nothing reboots, and no state changes.
            return false;
        }

        public bool CmdGetTempVolt(ref UInt16 nInputVoltage, ref UInt16 nTemperature)
        {
            // The voltage and temperature keep the caller's values.
            return false;
        }

        public bool CmdVoltageCalibration(ref byte nResult, ref UInt16 nVoltage)
        {
            // The result and voltage keep the caller's values.
            return false;
        }

        #endregion
        public bool CmdCustomizeFunction(byte[] pSendBuff, out byte[] pRecvBuff)
        {
            // An empty array is returned rather than null, so callers can read Length safely,
            // unlike the alarm and warning log reads, which return null.
            pRecvBuff = new byte[0];
            return false;
        }

        #region V12 Object IO
        public bool CmdObjectRead(ushort id, ref int value)
        {
            // value keeps the caller's contents, and the id is ignored.
            return false;
        }
        public bool CmdObjectWrite(ushort id, int value)
        {
            // The object write is discarded.
            return false;
        }
        #endregion
    }
}
