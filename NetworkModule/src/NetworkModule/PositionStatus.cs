/*
 * Describes one status item to display, built from XML by the static GetItem factory: a type code,
 * a name and a unit. The nested enum names type codes by their STATUSEX_TYPE values. Items hidden
 * from users are not created at all, so callers get null for them.
 */
using System;
using System.Xml;

namespace NetworkModule
{
    public class POSITIONSTATUS
    {
        /// <summary>
        /// Slots of the status values, numbered as the STATUSEX_TYPE codes that fill them.
        /// </summary>
        public enum POSVALUETYPE
        {
            POS_NONE = STATUSEX_TYPE.TYPE_NONE,
            POS_INPUTSTATUS = STATUSEX_TYPE.TYPE_INPUT,
            POS_OUTPUTSTATUS = STATUSEX_TYPE.TYPE_OUTPUT,
            POS_AXISSTATUS = STATUSEX_TYPE.TYPE_AXISSTATUS,
            POS_COMMANDPOSITION = STATUSEX_TYPE.TYPE_CMDPOS,
            POS_ACTUALPOSITION = STATUSEX_TYPE.TYPE_ACTPOS,
            POS_ACTUALVELOCITY = STATUSEX_TYPE.TYPE_ACTVEL,
            POS_POSITIONERROR = STATUSEX_TYPE.TYPE_POSERR,
            POS_CURRENTITEMNO = STATUSEX_TYPE.TYPE_PTNO,
            POS_ALARMTYPE = STATUSEX_TYPE.TYPE_ALARMTYPE,
            POS_INPUTSTATUS_HIGH = STATUSEX_TYPE.TYPE_INPUT_HIGH,
            POS_SERVOFORCE_F1 = STATUSEX_TYPE.TYPE_LOAD_F1,
            // a slot of its own in the unnamed range 18..29, for the running item's text
            POS_ADVPOS6 = 23,
        }

        /// <summary>
        /// Raw code from the type attribute; nothing here ties it to a POSVALUETYPE member.
        /// </summary>
        public int type;
        public string name = "";
        public string unit = "";

        public POSITIONSTATUS()
        {
        }

        public static POSITIONSTATUS GetItem(XmlNode node)
        {
            POSITIONSTATUS item = null;

            // hideUser is optional; text other than true or false, in any case, leaves bHide
            // false, so the item is still built.
            XmlAttribute attr = node.Attributes["hideUser"];
            bool bHide = false;
            if (attr != null)
                Boolean.TryParse(attr.Value, out bHide);

            if (!bHide)
            {
                item = new POSITIONSTATUS();

                // Required once the item is not hidden; a missing attribute throws.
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
