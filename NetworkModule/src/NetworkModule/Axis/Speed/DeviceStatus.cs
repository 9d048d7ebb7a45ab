/*
 * Builds status entries, I/O pin and logic items, named groups of these, and jog settings from XML
 * description nodes. DeviceStatusItem.Create reads one item node and may return null for hidden
 * items. It also attaches either a table of comment texts or a script. IOBitItem and IOLogicItem
 * link to each other in both directions: Assign keeps a pin's logicSelected and that logic's
 * pinSelected pointing at each other, and breaks any earlier link on either side. The group
 * classes only pair a name with a list of items.
 */
namespace NetworkModule.Axis.Speed
{
    using System.Collections.Generic;
    using System.Xml;
    /// <summary>
    /// One status entry read from XML; the no-argument constructor leaves TypeNo at -1 and empty
    /// Name and Unit.
    /// </summary>
    public class DeviceStatusItem : ModelDescBase
    {

        public int TypeNo { get; set; }
        public string Name = "";
        public string Unit = "";
        public DeviceStatusItem()
        {
            TypeNo = -1;
            Name = string.Empty;
            Unit = string.Empty;
        }

        /// <summary>
        /// Returns null when the hideUser attribute parses as true, so callers must handle a null
        /// result. A missing type attribute throws NullReferenceException on .Value, and a
        /// non-numeric one makes int.Parse throw.
        /// </summary>
        public static DeviceStatusItem Create(XmlNode node)
        {
            DeviceStatusItem item = null;
            XmlAttribute attr;
            bool bHL7IHiddenUser = false;
            attr = node.Attributes["hideUser"];
            // bool.TryParse sets the flag to false when the text is not "true" or "false" in any
            // letter case, so a value like "yes" leaves the item visible.
            if (attr != null)
                bool.TryParse(attr.Value, out bHL7IHiddenUser);
            if (!bHL7IHiddenUser)
            {
                item = new DeviceStatusItem();
                item.TypeNo = int.Parse(node.Attributes["type"].Value);
                item.Name = node.Attributes["name"]?.Value ?? string.Empty;
                item.Unit = node.Attributes["unit"]?.Value ?? string.Empty;

                // Add Comment values
                XmlNode comment = node.SelectSingleNode("Comments");
                if (comment != null)
                {
                    XmlNodeList list = comment.ChildNodes;
                    if (list.Count > 0)
                    {
                        // Only the first child picks the mode. After a first "comment" child,
                        // every child is read as a comment and each needs a numeric value
                        // attribute. After a first "script" child, only that child's text is kept.
                        // For <comment value="2" alt="">Stop</comment> the code stores "Stop"
                        // under 2 and adds 2 to the alt list.
                        if (list[0].Name.Equals("comment", System.StringComparison.OrdinalIgnoreCase))
                        {
                            item.nCommentType = 1;
                            foreach (XmlNode eachNode in list)
                            {
                                int value = int.Parse(eachNode.Attributes["value"].Value);
                                string strComment = eachNode.InnerText;
                                // Only the presence of alt counts; its value is never read.
                                if (eachNode.Attributes["alt"] != null)
                                    item.lstAltCommentValues.Add(value);
                                item.dictComments[value] = strComment;
                            }                            
                        }
                        else if (list[0].Name.Equals("script", System.StringComparison.OrdinalIgnoreCase))
                        {
                            item.nCommentType = 2;
                            item.sCommentScript = list[0].InnerText;
                        }
                    }
                }
            }
            return item;
        }
    }

    /// <summary>
    /// A named list of status items; the constructors that take a list keep that same list object,
    /// so changes the caller makes to it later also appear here.
    /// </summary>
    public class DeviceStatusGroup
    {
        public string Name { get; set; }
        public List<DeviceStatusItem> Items { get; private set; }

        public DeviceStatusGroup()
        {
            Name = string.Empty;
            Items = new List<DeviceStatusItem>();
        }

        public DeviceStatusGroup(string name)
        {
            Name = name;
            Items = new List<DeviceStatusItem>();
        }

        public DeviceStatusGroup(List<DeviceStatusItem> items)
        {
            Name = string.Empty;
            Items = items;
        }

        public DeviceStatusGroup(string name, List<DeviceStatusItem> items)
        {
            Name = name;
            Items = items;
        }
    }

    /// <summary>
    /// A named list of IOBitItem pins; like DeviceStatusGroup, the constructors that take a list
    /// keep the caller's list object.
    /// </summary>
    public class IOBitGroup
    {
        public string Name { get; set; }
        public List<IOBitItem> Items { get; private set; }

        public IOBitGroup()
        {
            Name = string.Empty;
            Items = new List<IOBitItem>();
        }

        public IOBitGroup(string name)
        {
            Name = name;
            Items = new List<IOBitItem>();
        }

        public IOBitGroup(List<IOBitItem> items)
        {
            Name = string.Empty;
            Items = items;
        }

        public IOBitGroup(string name, List<IOBitItem> items)
        {
            Name = name;
            Items = items;
        }
    }

    /// <summary>
    /// Holds five GUI item descriptions for jog operation. The XML constructor looks each one up by
    /// a child element name.
    /// </summary>
    public class JogModelDesc
    {
        public ModelDescGuiItem OperationNo { get; private set; }
        public ModelDescGuiItem OperationSpeed { get; private set; }
        public ModelDescGuiItem TorqueLimit { get; private set; }
        public ModelDescGuiItem Acceleration { get; private set; }
        public ModelDescGuiItem Deceleration { get; private set; }

        public JogModelDesc()
        {
            OperationNo = new ModelDescGuiItem();
            OperationSpeed = new ModelDescGuiItem();
            TorqueLimit = new ModelDescGuiItem();
            Acceleration = new ModelDescGuiItem();
            Deceleration = new ModelDescGuiItem();
        }

        public JogModelDesc(XmlNode xmlNode)
        {
            OperationNo = new ModelDescGuiItem(xmlNode.SelectSingleNode("OperationNo"));
            OperationSpeed = new ModelDescGuiItem(xmlNode.SelectSingleNode("OperationSpeed"));
            TorqueLimit = new ModelDescGuiItem(xmlNode.SelectSingleNode("TorqueLimit"));
            Acceleration = new ModelDescGuiItem(xmlNode.SelectSingleNode("Acceleration"));
            Deceleration = new ModelDescGuiItem(xmlNode.SelectSingleNode("Deceleration"));
        }

        public void Clear()
        {
        }
    }

    /// <summary>
    /// Holds the link back to a pin through pinSelected. Only IOBitItem.Assign keeps that link in
    /// step with the pin's own reference.
    /// </summary>
    public class IOLogicItem
    {    //IO Assign 을 위한 item
        public byte iNo;
        public IOBitItem pinSelected;
        public string name = "";

        /// <summary>
        /// 값을 갖지 않는 초기자
        /// </summary>
        public IOLogicItem()
        { }

        /// <summary>
        /// XmlNode를 이용하여 초기화를 수행
        /// </summary>
        /// <param name="node"><![CDATA[node가 root "AXIS"아래의 하나의 Input 논리 값(<Input no="0" gui="Global" name="Global"/>) 이면 됨.]]></param>
        public IOLogicItem(XmlNode node)
        {
            string str;
            // Both no and name attributes are required. no must parse as a byte from 0 to 255, or
            // byte.Parse throws.
            str = node.Attributes["no"].Value;
            iNo = byte.Parse(str);
            name = node.Attributes["name"].Value;
        }

        public bool IsUserOutput()
        {
            // Uses a case-sensitive substring test, so "User OUT 3" matches and "user out 3" does
            // not.
            return name.Contains("User OUT");
        }
    }

    /// <summary>
    /// A physical I/O pin from XML. It can carry a fixed logic name and the name of a related
    /// parameter, and may be linked to one IOLogicItem at a time.
    /// </summary>
    public class IOBitItem
    {
        public IOBitItem(XmlNode node)
        {
            No = byte.Parse(node.Attributes["no"].Value);
            Name = node.Attributes["name"]?.Value ?? string.Empty;
            NameAlias = node.Attributes["alias"]?.Value ?? string.Empty;
            FixedLogicName = node.Attributes["fixed"]?.Value ?? string.Empty;
            // Any non-empty fixed attribute makes the pin fixed. Init can later override this
            // value.
            IsFixed = FixedLogicName.Length > 0;
            RelatedParam = node.Attributes["related"]?.Value ?? string.Empty;
            // -1 keeps IsParamRelated false until Init supplies a parameter number of 0 or more.
            RelatedParamNo = -1;
        }
        private IOLogicItem logicSelected;
        public byte No { get; private set; }
        public string Name { get; private set; }
        public string NameAlias { get; private set; }
        public bool IsFixed { get; private set; }
        public string FixedLogicName { get; private set; }
        public bool IsParamRelated
        {
            get { return RelatedParamNo >= 0; }
        }
        public string RelatedParam { get; private set; }
        public int RelatedParamNo { get; private set; }
        public bool Assigned
        {
            get { return logicSelected != null; }
        }

        public IOLogicItem AssignedLogic
        {
            get { return logicSelected; }
        }

        /// <summary>
        /// Once LogicMaskInvalid sets this flag, nothing here clears it, so IsLogicMaskValid stays
        /// false for the life of the object.
        /// </summary>
        private bool bLogicMaskError = false;

        public bool IsLogicMaskValid
        {
            get { return !bLogicMaskError; }
        }

        public void LogicMaskInvalid()
        {
            bLogicMaskError = true;
        }

        /// <summary>
        /// Sets the logic only when bfixed is true, and does not set logic.pinSelected back to this
        /// pin as Assign does. When bfixed is false, any earlier logicSelected is kept.
        /// </summary>
        public void Init(bool bfixed, IOLogicItem logic, int iParamNo)
        {
            IsFixed = bfixed;
            if (bfixed)
                logicSelected = logic;
            RelatedParamNo = iParamNo;
        }

        /// <summary>
        /// Input Output의 Logic 과의 Assign
        /// logic 값을 null로 전달하는 것은 assign 을 하지 않는 것을 의미한다.
        /// </summary>
        /// <param name="logic">IOLogicItem</param>
        public void Assign(IOLogicItem logic)
        {
            // First detaches this pin's current logic, so a call with null simply unassigns the
            // pin.
            if (logicSelected != null)
                logicSelected.pinSelected = null;
            logicSelected = null;

            if (logic != null)
            {
                // Takes the logic away from another pin. If pin A holds L and B.Assign(L) runs,
                // A.logicSelected becomes null, B holds L, and L.pinSelected becomes B. The ==
                // check clears A only while A still points at L.
                if (logic.pinSelected != null && logic.pinSelected.logicSelected == logic)
                    logic.pinSelected.logicSelected = null;
                logicSelected = logic;
                logic.pinSelected = this;
            }
        }

        private bool bLevel;

        /// <summary>
        /// A plain stored flag, independent of the assignment state.
        /// </summary>
        public bool Level
        {
            get { return bLevel; }
            set { bLevel = value; }
        }
    }
}
