// Compile-level stand-in for ScriptModule (the maker's script test module, not in this repo).
// MDIMainWnd reaches it only from the script menu, which the code keeps hidden and disabled.
using System.Windows.Forms;

namespace ScriptModule
{
    public class ScriptOptions
    {
        public enum Option
        {
            SHOW_SCRIPTFORM_AS_SEPARATED,
        }

        private static readonly ScriptOptions instance = new ScriptOptions();

        public static ScriptOptions getInstance()
        {
            return instance;
        }

        public object GetOption(Option option)
        {
            return false;
        }
    }
}

namespace ScriptModule.GUI
{
    public class FormScript : Form
    {
        public void SetFormMode(bool standAlone)
        {
        }
    }
}
