/*
 * Describes one position-table command read from an XML node: its numeric code, a display name,
 * and eight flags for which fields of a table item are shown for that command. The parameterless
 * constructor leaves code 0, an empty name and every flag false.
 */
using System;
using System.Xml;

namespace NetworkModule
{
    public class PTCMD
    {
        private ushort cmd;
        private string name = "";
        private bool showPosition;
        private bool showLowSpeed;
        private bool showHighSpeed;
        private bool showAccTime;
        private bool showDecTime;
        private bool showContinue;
        private bool showInposition;
        private bool showPush;

        public PTCMD()
        { }

        /// <summary>
        /// All nine attributes are required: a missing one gives a null reference, and
        /// Boolean.Parse accepts only true or false text, ignoring case and surrounding spaces, so
        /// values like 1 or yes throw. Name is optional and stays empty when absent.
        /// </summary>
        public PTCMD(XmlNode node)
        {
            String val = node.Attributes["cmd"].Value;
            // UInt16.Parse throws for negative text or values above 65535.
            this.cmd = UInt16.Parse(val);

            val = (node.Attributes["showPosition"].Value);
            this.showPosition = Boolean.Parse(val);
            val = (node.Attributes["showLowSpeed"].Value);
            this.showLowSpeed = Boolean.Parse(val);
            val = (node.Attributes["showHighSpeed"].Value);
            this.showHighSpeed = Boolean.Parse(val);
            val = (node.Attributes["showAccTime"].Value);
            this.showAccTime = Boolean.Parse(val);
            val = (node.Attributes["showDecTime"].Value);
            this.showDecTime = Boolean.Parse(val);
            val = (node.Attributes["showContinue"].Value);
            this.showContinue = Boolean.Parse(val);
            val = (node.Attributes["showInposition"].Value);
            this.showInposition = Boolean.Parse(val);
            val = (node.Attributes["showPush"].Value);
            this.showPush = Boolean.Parse(val);

            XmlNode pnode = node.SelectSingleNode("Name");
            if (pnode != null)
                name = pnode.InnerText;
        }

        public UInt16 Cmd { get { return this.cmd; } }

        public string Name { get { return this.name; } }

        public bool ShowPosition { get { return this.showPosition; } }

        public bool ShowLowSpeed { get { return this.showLowSpeed; } }

        public bool ShowHighSpeed { get { return this.showHighSpeed; } }

        public bool ShowAccTime { get { return this.showAccTime; } }

        public bool ShowDecTime { get { return this.showDecTime; } }

        public bool ShowContinue { get { return this.showContinue; } }

        public bool ShowInposition { get { return this.showInposition; } }

        public bool ShowPush { get { return this.showPush; } }
    }
}
