/*
 * Holds one drive parameter's definition, read from an XML node, together with its current value.
 * The constructor loads number, category, texts, range, default, the readonly flag, value comments
 * and related I/O names; InitializeValue and ModifyValue then track the value and its updated and
 * changed flags. Comments come either from a value-to-text table or from a JavaScript function run
 * with Jint, and GetComment picks the source by comment type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Jint;
using Jint.Native;

namespace NetworkModule
{
    public class PARAMETER
    {
        private uint iNo;
        private int category;
        private string name;
        private string id;
        private string unit;
        private int min;
        private int max;
        private int defaultval;

        /// <summary>
        /// 0 means no comments, 1 a table in dictComments, 2 a script in sCommentScript.
        /// </summary>
        private int nCommentType;
        private Dictionary<int, string> dictComments;
        private string sCommentScript;
        /// <summary>
        /// Values whose comment element has an alt attribute, in document order; they stay in
        /// dictComments too.
        /// </summary>
        private List<int> lstAltCommentValues;

        private List<string> lstRelated;
        // runtime data
        private int value;
        private bool changed;
        private bool updated;

        public PARAMETER(XmlNode node)
        {
            // No is required; category, Min, Max and Default fall back to 0 and the texts to empty
            // strings when their element is missing, but present non-numeric text throws from
            // Int32.Parse.
            string val = node.Attributes["No"].Value;
            this.iNo = UInt32.Parse(val);

            this.category = 0;
            XmlNode pnode = node.SelectSingleNode("category");
            if (pnode != null)
                this.category = Int32.Parse(pnode.InnerText);

            this.name = "";
            pnode = node.SelectSingleNode("Name");
            if (pnode != null)
                this.name = pnode.InnerText;

            this.id = "";
            pnode = node.SelectSingleNode("ID");
            if (pnode != null)
                this.id = pnode.InnerText;

            this.unit = "";
            pnode = node.SelectSingleNode("Unit");
            if (pnode != null)
                this.unit = pnode.InnerText;

            this.min = 0;
            pnode = node.SelectSingleNode("Min");
            if (pnode != null)
                this.min = Int32.Parse(pnode.InnerText);

            this.max = 0;
            pnode = node.SelectSingleNode("Max");
            if (pnode != null)
                this.max = Int32.Parse(pnode.InnerText);

            // A "readonly" attribute that parses as true marks a value the drive only reports.
            bool bReadonly;
            this.Readonly = bool.TryParse(node.Attributes["readonly"]?.Value, out bReadonly) && bReadonly;

            this.defaultval = 0;
            pnode = node.SelectSingleNode("Default");
            if (pnode != null)
                this.defaultval = Int32.Parse(pnode.InnerText);

            this.nCommentType = 0;
            this.dictComments = new Dictionary<int, string>();
            this.sCommentScript = "";
            this.lstAltCommentValues = new List<int>();
            pnode = node.SelectSingleNode("param_comments");
            if (pnode != null)
            {
                XmlNodeList lstNodes = pnode.ChildNodes;
                if (lstNodes.Count > 0)
                {
                    // Only the first child decides the type: with comment first, every child is
                    // read as a comment and needs a numeric value attribute; with script first,
                    // only that child's text is kept.
                    if (lstNodes[0].Name == "comment")
                    {
                        this.nCommentType = 1;
                        foreach (XmlNode comment in lstNodes)
                        {
                            val = comment.Attributes["value"].Value;
                            int iVal = Int32.Parse(val);
                            val = comment.InnerText;

                            if (comment.Attributes["alt"] != null)
                                this.lstAltCommentValues.Add(iVal);

                            // Indexer assignment, so a repeated value keeps the last text instead
                            // of throwing.
                            this.dictComments[iVal] = val;
                        }
                    }
                    else if (lstNodes[0].Name == "script")
                    {
                        this.nCommentType = 2;
                        this.sCommentScript = lstNodes[0].InnerText;
                    }
                }
            }
            
            // 연관 I/O 목록
            this.lstRelated = new List<string>();
            pnode = node.SelectSingleNode("related");
            if (pnode != null)
            {
                // Each child's text is kept whatever its element name, in document order.
                foreach (XmlNode onode in pnode.ChildNodes)
                {
                    val = onode.InnerText;
                    this.lstRelated.Add(val);
                }
            }
        }

        public UInt32 No { get { return this.iNo; } }

        public Int32 Category { get { return this.category; } }

        public string Name { get { return this.name; } }

        public string ID { get { return this.id; } }

        public string Unit { get { return this.unit; } }

        public Int32 Min { get { return this.min; } }

        public Int32 Max { get { return this.max; } }

        /// <summary>
        /// Range text for display, e.g. min -10 and max 100 give "-10 ~ 100".
        /// </summary>
        public string Field { get { return String.Format("{0} ~ {1}", this.min, this.max); } }

        public Int32 Default { get { return this.defaultval; } }

        public bool Readonly { get; private set; }

        public Int32 Value { get { return this.value; } }

        public bool Changed { get { return this.changed; } }

        public bool Updated { get { return this.updated; } }

        public bool IsCommented { get { return this.nCommentType != 0; } }

        public IList<string> RelatedIO { get { return this.lstRelated; } }

        public string GetComment() { return GetComment(this.value); }

        public string GetComment(int nValue)
        {
            string sVal = "";

            switch (this.nCommentType)
            {
                case 1:
                    // A value with no entry sets sVal to null, so type 1 can return null rather
                    // than an empty string.
                    this.dictComments.TryGetValue(nValue, out sVal);
                    break;

                case 2:
                    string s = "";
                    try
                    {
                        // Runs the whole script in a fresh engine on every call, then calls its
                        // global CommentFunc with the value as a JavaScript number; only
                        // JavaScriptException is caught, giving an empty comment.
                        Engine engine = new Engine().Execute(this.sCommentScript);
                        JsValue func = engine.GetValue("CommentFunc");
                        JsValue jsret = func.Invoke(new JsValue[] { (double)nValue });
                        s = jsret.AsString();
                    }
                    catch( Jint.Runtime.JavaScriptException )
                    {
                    }
                    sVal = s;
                    break;
            }

            return sVal;
        }

        /// <summary>
        /// The value that a list of the commented values from Min to Max shows at this position,
        /// or fallback past its end.
        /// </summary>
        public int CommentedValueAt(int index, int fallback)
        {
            // Walks Min to Max and decrements index only on values with a non-empty comment; with
            // comments on 0, 2 and 5, index 1 returns 2 and index 3 returns fallback.
            for (int i = this.min; i <= this.max; i++)
            {
                if (!string.IsNullOrEmpty(GetComment(i)) && index-- == 0)
                    return i;
            }
            return fallback;
        }

        public int[] GetAlternativeComments()
        {
            return this.lstAltCommentValues.ToArray();
        }

        public void OverrideComments(int value, string sComment)
        {
            // Adds or replaces a table entry; script and uncommented parameters ignore it.
            if (this.nCommentType == 1)
                this.dictComments[value] = sComment;
        }

        /// <summary>
        /// Sets the value as read, so both flags start false.
        /// </summary>
        public bool InitializeValue(int initval)
        {
            this.value = initval;
            this.changed = false;
            this.updated = false;

            return true;
        }

        /// <summary>
        /// Updated is set on every call, while changed reflects only this call, e.g. 5 then 5
        /// leaves it false; Min and Max are not checked.
        /// </summary>
        public bool ModifyValue(int newvalue)
        {
            updated = true;
            changed = (this.value != newvalue);
            this.value = newvalue;

            return true;
        }
    }
}
