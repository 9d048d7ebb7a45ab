/*
 * Keeps speed-mode operation data rows, each with a number, a speed, accel and decel times and a
 * torque limit. The manager builds a fixed number of rows and a list of column descriptions from
 * one XML node. Rows can be cloned, compared by value without their number, and converted to and
 * from tab-separated text. ODItemEventArgs reports which row number changed on a target, with
 * EventType fixed at TYPE_ODITEM.
 */
namespace NetworkModule.Axis.Speed
{
    using System;
    using System.Xml;
    using System.Collections.Generic;
#region Class ODItemEventArgs
    /// <summary>
    /// Event data naming the operation data row No that changed on Target.
    /// </summary>
    public class ODItemEventArgs : EventArgs, ITargetUpdateEvent
    {
        private TARGET_ID target;
        private UInt16 _no;

        #region ITargetUpdateEvent Members

        public TARGET_ID Target
        {
            get { return target; }
            set { target = value; }
        }

        public EventType EventType
        {
            get { return EventType.TYPE_ODITEM; }
        }

        #endregion

        public UInt16 No
        {
            get { return _no; }
            set { _no = value; }
        }
    }
#endregion Class ODItemEventArgs
#region Class OperationDataItem
    public class OperationDataItem : ICloneable
    {        
        public const string ITEMNAME_NO = "No.";
        public const string ITEMNAME_SPD = "Speed";
        public const string ITEMNAME_ACL_TM = "Accel Time";
        public const string ITEMNAME_DCL_TM = "Decel Time";
        public const string ITEMNAME_TRQ_LMT = "Torque Limit";

        public byte No { get; set; }
        public UInt16 Speed { get; set; }
        public UInt16 AccTime { get; set; }
        public UInt16 DecTime { get; set; }
        public UInt16 TorqueLimit { get; set; }

        public OperationDataItem() : this(0, 0, 0, 0, 0)
        {
        }

        public OperationDataItem(byte no) : this(no, 0, 0, 0, 0)
        {
        }

        public OperationDataItem(byte no, UInt16 speed, UInt16 accTime, UInt16 decTime, UInt16 torqueLimit)
        {
            this.No = no;
            this.Speed = speed;
            this.AccTime = accTime;
            this.DecTime = decTime;
            this.TorqueLimit = torqueLimit;
        }

        /// <summary>
        /// Resets the four data values and leaves No unchanged.
        /// </summary>
        public void ClearData()
        {
            this.Speed = 0;
            this.AccTime = 0;
            this.DecTime = 0;
            this.TorqueLimit = 0;
        }
        #region ICloneable 멤버

        public object Clone()
        {
            // All five fields are value types, so the copy shares no state with the original.
            return new OperationDataItem(No, Speed, AccTime, DecTime, TorqueLimit);
        }

        #endregion

        public OperationDataItem CloneItem()
        {
            return (OperationDataItem)Clone();
        }
       
        /// <summary>
        /// Operation Data 간의 동일성 체크를 한다(No 는 비교하지 않는다.)
        /// </summary>
        /// <param name="item">OperationDataItem</param>
        /// <returns>true 0이면 같음</returns>
        public bool IsEquals(OperationDataItem item)
        {
            // A null item throws NullReferenceException here.
            return IsEquals(item.Speed, item.AccTime, item.DecTime, item.TorqueLimit);
        }

        /// <summary>
        /// Operation Data 간의 동일성 체크를 한다(No 는 비교하지 않는다.)
        /// </summary>
        /// <param name="speed">Value</param>
        /// <param name="accTime">Value</param>
        /// <param name="decTime">Value</param>
        /// <param name="torqueLimit">Value</param>
        /// <returns>true 0이면 같음</returns>
        public bool IsEquals(UInt16 speed, UInt16 accTime, UInt16 decTime, UInt16 torqueLimit)
        {
            // Returns false at the first field that differs; No is never part of the comparison.
            if (this.Speed != speed)
                return false;
            if (AccTime != accTime)
                return false;
            if (DecTime != decTime)
                return false;
            if (TorqueLimit != torqueLimit)
                return false;
            return true;
        }

        public void Parse(string tabstr)
        {
            // Clears all values first, so any field that is missing or fails to parse ends up as
            // 0.
            ClearData();
            if (tabstr.Length > 0)
            {
                // Splits on newline, carriage return, tab or comma. "100\t20\t30\t50" gives Speed
                // 100, AccTime 20, DecTime 30, TorqueLimit 50. In "100,abc,30", AccTime stays 0
                // and TorqueLimit stays 0. Negative values or values above 65535 fail TryParse and
                // stay 0. Empty tokens still take a position, so "1\r\n2" puts 2 into DecTime.
                string[] strs = tabstr.Split(new Char[] { '\n', '\r', '\t', ',' });
                UInt16 value;
                if (strs.Length > 0)
                {
                    if (UInt16.TryParse(strs[0], out value))
                        this.Speed = value;
                }
                if (strs.Length > 1)
                {
                    if (UInt16.TryParse(strs[1], out value))
                        this.AccTime = value;
                }
                if (strs.Length > 2)
                {
                    if (UInt16.TryParse(strs[2], out value))
                        this.DecTime = value;
                }
                if (strs.Length > 3)
                {
                    if (UInt16.TryParse(strs[3], out value))
                        this.TorqueLimit = value;
                }
            }
        }

        public override string ToString()
        {
            // Writes the same four-field tab layout that Parse reads, without No, so
            // Parse(ToString()) gives back the same values.
            return string.Format("{0}\t{1}\t{2}\t{3}", Speed, AccTime, DecTime, TorqueLimit);
        }
    }
#endregion Class OperationDataItem
#region Class OperationData
    public class OperationDataManager
    {
        public List<ModelDescGuiItem> Columns { get; private set; }
        public int Count { get; private set; }
        public List<OperationDataItem> Items { get; set; }
        public bool Loaded { get; set; }

        public OperationDataManager(XmlNode xmlNode)
        {
            // Uses 16 rows when the count attribute is absent. Row i gets No (byte)i, so No equals
            // the index only while Count is at most 256.
            Count = int.Parse(xmlNode.Attributes["count"]?.Value ?? "16");
            Items = new List<OperationDataItem>();
            for (int i = 0; i < Count; i++)
                Items.Add(new OperationDataItem((byte)i));
            // Starts false and changes only through the public setter.
            Loaded = false;

            Columns = new List<ModelDescGuiItem>();
            // The node must have a Columns child; without one, SelectNodes is called on null and
            // throws.
            XmlNodeList columnNodes = xmlNode.SelectSingleNode("Columns").SelectNodes("Column");
            foreach (XmlNode columnNode in columnNodes)
            {
                Columns.Add(new ModelDescGuiItem(columnNode));
            }
        }

        public OperationDataItem GetItem(int no)
        {
            // Checks the bounds against Items.Count rather than Count, because Items can be
            // replaced through its setter. With the default 16 rows, no = -1 or no = 16 returns
            // null.
            if ((no >= 0) && (no < Items.Count))
                return Items[no];
            return null;
        }
    }

#endregion Class OperationData

}
