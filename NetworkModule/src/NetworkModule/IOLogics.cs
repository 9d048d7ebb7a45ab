/*
 * Describes one selectable I/O logic, read from an XML node's required No attribute and optional
 * Name child, with a back-link to the pin holding it.
 */
using System;
using System.Xml;

namespace NetworkModule
{
    public class IOLOGICS
    {
        public byte iNo;

        public string name = "";

        /// <summary>
        /// Set and cleared by IOPINS.Assign, not here.
        /// </summary>
        public IOPINS pinSelected;

        public IOLOGICS()
        {
        }

        public IOLOGICS(XmlNode node)
        {
            String val = node.Attributes["No"].Value;
            this.iNo = Byte.Parse(val);

            XmlNode pnode = node.SelectSingleNode("Name");
            if (pnode != null)
                this.name = pnode.InnerText;
        }

        public bool IsUserOutput()
        {
             // Case-sensitive substring match, so an empty name gives false.
             return (this.name.Contains("User OUT")); 
        }

    }
}
