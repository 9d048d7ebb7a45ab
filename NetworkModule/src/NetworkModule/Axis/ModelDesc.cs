using System.Collections.Generic;
using System.Xml;
using Jint;
using Jint.Native;

namespace NetworkModule
{
    /// <summary>
    /// An item of a model description that can carry comments for its values: nCommentType 0 has
    /// none, 1 a table (dictComments, with lstAltCommentValues marked "alt"), 2 a script that
    /// defines CommentFunc(value).
    /// </summary>
    public class ModelDescBase
    {
        public int nCommentType = 0;
        public Dictionary<int, string> dictComments = new Dictionary<int, string>();
        public List<int> lstAltCommentValues = new List<int>();
        public string sCommentScript = "";

        public bool IsCommented { get { return nCommentType != 0; } }

        /// <summary>
        /// The table's text, or the script's answer; "" when there is none or the script throws.
        /// </summary>
        public string GetComment(int nValue)
        {
            string sVal;
            if (nCommentType == 1)
                return dictComments.TryGetValue(nValue, out sVal) ? sVal : "";
            if (nCommentType == 2)
            {
                try
                {
                    Engine engine = new Engine().Execute(sCommentScript);
                    return engine.GetValue("CommentFunc").Invoke(new JsValue[] { (double)nValue }).AsString();
                }
                catch (Jint.Runtime.JavaScriptException)
                {
                }
            }
            return "";
        }
    }

    /// <summary>
    /// One input of a model's GUI (a jog setting, an operation-data column): its label, hint,
    /// initial value and limits, kept as the text of the node's attributes "text", "desc", "init",
    /// "min" and "max" (each "" when absent).
    /// </summary>
    public class ModelDescGuiItem : ModelDescBase
    {
        public string Text { get; set; } = "";
        public string Desc { get; set; } = "";
        public string InitValue { get; set; } = "";
        public string MinValue { get; set; } = "";
        public string MaxValue { get; set; } = "";

        public ModelDescGuiItem()
        {
        }

        public ModelDescGuiItem(XmlNode node)
        {
            Read(node);
        }

        /// <summary>Takes the values from a node's attributes; a null node leaves them.</summary>
        public void Read(XmlNode node)
        {
            if (node == null)
                return;
            Text = node.Attributes["text"]?.Value ?? "";
            Desc = node.Attributes["desc"]?.Value ?? "";
            InitValue = node.Attributes["init"]?.Value ?? "";
            MinValue = node.Attributes["min"]?.Value ?? "";
            MaxValue = node.Attributes["max"]?.Value ?? "";
        }
    }
}
