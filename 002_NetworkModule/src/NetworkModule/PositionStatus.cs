using System;
using System.Xml;

namespace NetworkModule
{
    public class POSITIONSTATUS
    {
        public int type;
        public string name = "";
        public string unit = "";

        public POSITIONSTATUS()
        {
        }

        /// <summary>
        /// Returns null when hideUser parses as true, so callers must skip null. A hideUser value
        /// that cannot be parsed counts as false. Items that are shown need a "type" attribute.
        /// </summary>
        public static POSITIONSTATUS GetItem(XmlNode node)
        {
            POSITIONSTATUS item = null;

            XmlAttribute attr = node.Attributes["hideUser"];
            bool bHide = false;
            if (attr != null)
                Boolean.TryParse(attr.Value, out bHide);

            if (!bHide)
            {
                item = new POSITIONSTATUS();

                String val = node.Attributes["type"].Value;
                item.type = Int32.Parse(val);

                XmlNode pnode = node.SelectSingleNode("Name");
                if (pnode != null)
                    item.name = pnode.InnerText;

                pnode = node.SelectSingleNode("Unit");
                if (pnode != null)
                    item.unit = pnode.InnerText;
            }

            return item;
        }
    }

}
