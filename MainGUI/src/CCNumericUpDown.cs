using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Number box that takes every typed value. Mono's box writes its checked text back unchanged
    /// and waited for that change, so it took the next typed change for its own and never read it.
    /// </summary>
    public class CCNumericUpDown : NumericUpDown
    {
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }
    }
}
