/*
 * Catches exceptions that reach the Windows Forms thread-exception event and turns them into a
 * user alert, with an optional entry in a log file. Application_ThreadException hands each
 * exception to ShowThreadExceptionDialog. That method keeps the detailed text in strErrorMessage,
 * logs it when the EnableErrorLog app setting is "1", and calls showUnhandledAlertBox, which
 * stores the active form in frm and disables it while the alert is up. DialogResult later reads
 * both fields, so it only acts on the right form and message after that sequence has run. If any
 * step throws, a plain message box is shown, the error may be logged, and the application exits.
 */
namespace Mantis
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Threading;
	using System.Configuration;
	using System.Data.OleDb;
	using System.IO;
	using System.Resources;


	/// -----------------------------------------------------------------------------
	/// <summary>
	/// Error Class, contains objects & methods to handle unexpected errors within the 
    /// application.
	/// </summary>
	/// <remarks>
	/// </remarks>
    /// -----------------------------------------------------------------------------
    public class Error
    {
        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Constructor. Loads the language resources used for the error messages.
        /// </summary>
        /// -----------------------------------------------------------------------------
        public Error()
        {
            // The resource base name and MantisMainForm's assembly locate the localized strings;
            // the Globalize constructor may read the language from the registry or open a language
            // prompt before any message can be shown.
            ResourceManager resources = new ResourceManager("Mantis.resources.mantislang",
                typeof(MantisMainForm).Assembly);
            objGlobal = new Globalize(resources);
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Handle unexpected errors here - try not to create any exception during 
        /// handling... otherwise there is nothing I can do about it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public void Application_ThreadException(object sender, 
            ThreadExceptionEventArgs e)
        {
            // Anything thrown while building or showing the friendly alert drops into the
            // fallback below instead of escaping the handler.
            try
            {
                ShowThreadExceptionDialog(e.Exception);
            }
            catch
            {
                // take no more  actions
                try
                {
                    // In the fallback path only resource strings and a standard message box are
                    // used, so it depends on fewer pieces than the alert box path.
                    string sGenericMsg = string.Format("{0}\n\n",
                        objGlobal.GetString("err_fatal"));

                    string sMsgCaption = objGlobal.GetString("err_unhandled_title");

                    System.Windows.Forms.MessageBox.Show(sGenericMsg, sMsgCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // The log entry carries the exception type, message and stack trace, in the
                    // same layout as the unhandled message but labelled as fatal.
                    string sMsgLog = "Fatal Error (" + e.Exception.GetType() + "):" +
                        "\n" + e.Exception.Message + "\n\nStackTrace:\n" +
                        e.Exception.StackTrace + "\n\n";

                    // AppSettings returns null for an absent key, so logging happens only when the
                    // setting exists and equals exactly "1".
                    if (ConfigurationSettings.AppSettings["EnableErrorLog"] == "1")
                    {
                        // Log it!!
                        WriteErrorLog(sMsgLog);
                    }
                }
                finally
                {
                    // Runs whether or not the message box or the log write throws, so a failure
                    // inside the fallback still ends the application.
                    Application.Exit();
                }
            }
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Show the an AlertBox with unhandled alert message.
        /// </summary>
        /// <param name="Message"></param>
        /// <remarks>
        /// Show's the AlertBox for unhandled errors, override existing buttons,
        /// centered on the active form
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public void showUnhandledAlertBox(string Message)
        {
            //store form globally
            frm = Form.ActiveForm;
            if (frm == null)
            {
                frm = new Form();
            }

            //Creat alert box object
            AlertBox showAlert = new AlertBox();

            //Prepare the button size
            showAlert.BtnWidth = 150;

            //Prepare buttons to show in the alert box
            string[] btnText = new string[2];
            // Order matters: DialogResult logs only for the button named "Button2", which lines up
            // with the second text here, the log-and-continue label.
            btnText[0] = objGlobal.GetString("err_button_continue");
            btnText[1] = objGlobal.GetString("err_button_logcontinue");
            showAlert.BtnText = btnText;

            //Prepare the text to display in the title bar
            showAlert.Text = objGlobal.GetString("err_unhandled_title");

            //Message to display in the alert box
            showAlert.Message = Message;
    
            // Form.ActiveForm is null when no form of this application is active, and then a
            // placeholder form is used instead; the form stays disabled until DialogResult
            // enables it again.
            frm.Enabled = false;

            //Show the alert box
            showAlert.DisplayAlert(this);

            //calculate the location of the alert box so that it appears on
            // centered on the current form
            int dx = (frm.Location.X + frm.Width / 2) - showAlert.Width / 2;
            // Centres the alert on frm: for a form at (100, 50) sized 800×600 and an alert of
            // 300×200, dx = 100 + 400 − 150 = 350 and dy = 50 + 300 − 100 = 250.
            int dy = (frm.Location.Y + frm.Height / 2) - showAlert.Height / 2;

            Point location = new Point(dx, dy);
            showAlert.Location = location;
        } // End showUnhandledAlertBox

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Show the an AlertBox with normal alert message.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="Buttons"></param>
        /// <remarks>
        /// Show the AlertBox for normal alert messages.
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public void showAlertBox(string Message, string[] Buttons)
        {
            //Create alert box object
            AlertBox showAlert = new AlertBox();

            //Prepare the button size
            showAlert.BtnWidth = 100;

            //Prepare the buttons to show in the alert box
            showAlert.BtnText = Buttons;

            //Message to show in the alert box
            showAlert.Message = Message;

            // Unlike showUnhandledAlertBox, this neither stores nor disables a form, so frm keeps
            // whatever the last unhandled alert left there, or the placeholder Form from its
            // initializer.
            showAlert.StartPosition = FormStartPosition.CenterScreen;

            //Show the alert box
            showAlert.DisplayAlert(this);
        } // End showAlertBox

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Creates a user friendly error message and exception details body, logs 
        /// errors to a file.
        /// </summary>
        /// <param name="ex"></param>
        /// <remarks>
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public void ShowThreadExceptionDialog(Exception ex)
        {
            // Two texts are built from one exception: a short localized message for the user and a
            // technical one with type, message and stack trace for the log.
            string sGenericMsg = string.Format("{0}\n\n", 
                objGlobal.GetString("err_unhandled_friendly"));

            string sErrorMsg = "Unhandled Exception (" + 
                ex.GetType() + "):" + "\n" + ex.Message +
                "\n\nStackTrace:\n" + ex.StackTrace + "\n\n";
            // Kept so DialogResult can still write the detail after the alert closes; only the
            // latest exception is held.
            strErrorMessage = sErrorMsg;

            // With logging on, the entry is written here at once, and choosing log-and-continue
            // afterwards appends the same text a second time.
            if(ConfigurationSettings.AppSettings["EnableErrorLog"]=="1") 
            {
                // Log it!!
                WriteErrorLog(sErrorMsg);
            }

            //Show the alert box with the unhandled error message (sGenericMsg)
            showUnhandledAlertBox(sGenericMsg);
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Perfoms action based on the result got from alert box
        /// </summary>
        /// <param name="btnName"></param>
        /// <remarks>
        /// If 'continue' then nothing is performed
        /// If 'Log & Continue' then logs the error
        /// Afterwards the form is re-enabled and re-focused
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public void DialogResult(string btnName)
        {
            // Every button name other than "Button2" falls through to restoring the form without
            // logging.
            switch(btnName)
            {
                case "Button2"://Log + Continue 
                    WriteErrorLog(strErrorMessage);
                    break;
            }
            // The form is made usable again in this order: normal cursor, enabled, then focus back
            // to it.
            frm.Cursor = Cursors.Arrow;
            frm.Enabled = true;
            frm.Focus();
        } // End DialogResult

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Creates the error log
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <remarks>
        /// This method used to log the error that occurs in the framework
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public void WriteErrorLog(string strErrMsg)
        {
            // A relative name, so the log file lands in the process's current working directory.
            string logFile = "error.log";

            try
            {
                // A missing file is first created empty, then reopened for appending; each call
                // adds one line prefixed with the local date and time, for example "<time> --
                // Unhandled Exception (...)".
                if (!System.IO.File.Exists(logFile))
                {
                    StreamWriter newWriter = System.IO.File.CreateText(logFile);
                    newWriter.Close();
                }

                StreamWriter sw = System.IO.File.AppendText(logFile);
                try
                {
                    sw.WriteLine(DateTime.Now.ToString() + " -- " + strErrMsg);
                }
                finally
                {
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure to create or write the file is reported with a warning box and not
                // rethrown, so a logging problem never stops the caller.
                ex.Message.ToString();
                System.Windows.Forms.MessageBox.Show(
                    objGlobal.GetString("err_text1"),
                    objGlobal.GetString("err_text2"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        } // EndWriteErrorLog

        //Creating global object for this class
        protected Globalize objGlobal;

        //To hold the error message globally
        private string strErrorMessage = null;

        //Form used to store form on which the Alert box was popped up
        private Form frm = new Form();
    } // class
} // namespace
