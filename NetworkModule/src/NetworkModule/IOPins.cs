/*
 * Describes one physical I/O pin read from XML and keeps a one-to-one pairing with an IOLOGICS
 * instance. The constructor loads the number, names and optional fixed and related entries; Init
 * can then overwrite the fixed and related flags, and Assign moves the pairing while keeping both
 * back-links in step. Level and the logic-mask error flag are runtime state set from outside.
 */
using System;
using System.Xml;

namespace NetworkModule
{
    public class IOPINS
    {
        private byte iNo;
        private string name = "";
        private string nameAlias = "";

        private bool bFixed;
        private string sFixedLogic = "";

        private bool bRelatedParam;
        private string sRelatedParam = "";

        private IOLOGICS logicSelected;

        private bool bLevel;
        private bool bLogicMaskError;

        /// <summary>
        /// No is required and Byte.Parse throws outside 0..255; a present fixed element marks the
        /// pin fixed even when its text is empty.
        /// </summary>
        public IOPINS(XmlNode node)
        {
            String val = node.Attributes["No"].Value;
            this.iNo = Byte.Parse(val);

            XmlNode pnode = node.SelectSingleNode("Name");
            if (pnode != null)
                this.name = pnode.InnerText;

            pnode = node.SelectSingleNode("alias");
            if (pnode != null)
                this.nameAlias = pnode.InnerText;

            pnode = node.SelectSingleNode("fixed");
            if (pnode != null)
            {
                this.sFixedLogic = pnode.InnerText;
                this.bFixed = true;
            }

            pnode = node.SelectSingleNode("related");
            if (pnode != null)
                this.sRelatedParam = pnode.InnerText;
        }

        /// <summary>
        /// Only with bfixed true is the logic stored, and it is stored directly rather than through
        /// Assign, so logic.pinSelected is left as it was.
        /// </summary>
        public void Init(bool bfixed, IOLOGICS logic, bool bParamRelated, UInt32 iParamNo)
        {
            this.bFixed = bfixed;
            if ( bfixed )
                this.logicSelected = logic;

            this.bRelatedParam = bParamRelated;
        }

        public Byte No { get { return this.iNo; } }

        public string Name { get { return this.name; } }

        public string NameAlias { get { return this.nameAlias; } }

        public bool IsFixed { get { return this.bFixed; } }

        public string FixedLogicName { get { return this.sFixedLogic; } }

        public bool IsParamRelated { get { return this.bRelatedParam; } }

        public string RelatedParam { get { return this.sRelatedParam; } }

        public bool Assigned { get { return this.logicSelected != null; } }

        public IOLOGICS AssignedLogic { get { return this.logicSelected; } }

        public bool IsLogicMaskValid { get { return !this.bLogicMaskError; } }

        public void LogicMaskInvalid() { this.bLogicMaskError = true; }

        /// <summary>
        /// The old logic loses its back-link, and a new logic held by another pin is taken from
        /// that pin first; null just unassigns. Example: pin 3 holds logic 7 and pin 5 calls
        /// Assign(logic 7); pin 3 ends unassigned and logic 7 points at pin 5.
        /// </summary>
        public void Assign(IOLOGICS logic)
        {
            if (this.logicSelected != null)
                this.logicSelected.pinSelected = null;

            this.logicSelected = null;

            if (logic != null)
            {
                if (logic.pinSelected != null && logic.pinSelected.logicSelected == logic)
                    logic.pinSelected.logicSelected = null;
                this.logicSelected = logic;
                logic.pinSelected = this;
            }
        }

        public bool Level { get { return this.bLevel; } set { this.bLevel = value; } }
    }
}
