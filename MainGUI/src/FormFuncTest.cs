/*
 * Builds, once per type, the list of ICommand commands that can be called with typed text, and
 * fills the dropdown in that same order so that a list index is also an index into that array. The
 * target picker passes the chosen drive to m_TargetDevice through TargetChanged, and each cyclic
 * update enables APPLY only while a Motion drive is set. Apply turns the argument text into an
 * object array by the command's signature, calls the command by reflection on the drive's command
 * object, and prints the returned flag and every out value. The form closes when the picker loses
 * its device.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Function test: sends one command of the drive's ICommand, named as the interface names it,
    /// with the arguments typed in (comma separated, in the order of its signature; an optional
    /// argument left out takes its default). The values a command returns through its out
    /// arguments are listed under it. A command the drive refuses shows the program's network
    /// message, an argument that does not parse the wrong-parameter message.
    /// </summary>
    public class FormFuncTest : Form, ISingleDeviceForm
    {
        /// <summary>
        /// Null when no drive is picked or the picked device is not a Motion; Apply then returns
        /// false without sending anything.
        /// </summary>
        private Motion m_TargetDevice = null;

        private readonly UCTarget controlTarget = new UCTarget { Left = 8, Top = 4 };
        private readonly ComboBox comboBoxFunction = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 90, Top = 70, Width = 380 };
        private readonly TextBox textBoxArgs = new TextBox { Left = 90, Top = 100, Width = 300 };
        private readonly Button buttonApply = new Button { Text = "APPLY", Left = 395, Top = 98, Width = 75, Height = 24 };
        private readonly Label labelHint = new Label { Left = 8, Top = 130, Width = 462, Height = 32 };
        private readonly TextBox textBoxResult = new TextBox { Left = 8, Top = 165, Width = 462, Height = 90, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly Button buttonClose = new Button { Text = "Close", Left = 395, Top = 262, Width = 75, Height = 25 };

        /// <summary>The commands offered: bool Cmd* members whose arguments are numbers, flags, text or enums.</summary>
        private static readonly MethodInfo[] s_functions = typeof(ICommand).GetMethods()
            .Where(m => m.Name.StartsWith("Cmd") && m.ReturnType == typeof(bool)
                && m.GetParameters().All(p => IsSimple(p.ParameterType.IsByRef && p.IsOut ? p.ParameterType.GetElementType() : p.ParameterType)))
            .OrderBy(m => m.Name).ToArray();

        public FormFuncTest()
        {
            Text = Properties.Resources.StringMessageTitle_FuncTest;
            ClientSize = new System.Drawing.Size(480, 295);
            controlTarget.m_ViewType = VIEWTYPE.VIEW_MOTIONTEST;
            controlTarget.DeviceType = DEVICETYPE.DEVTYPE_MOTION;
            // ChangeTargetDevice is the only place that sets m_TargetDevice, so the picker's
            // choice is what Apply uses.
            controlTarget.TargetChanged += (s, e) => ChangeTargetDevice(e.Device);
            controlTarget.TargetLost += (s, e) => Close();
            labelHint.Text = Properties.Resources.StringMessage_FuncTest_Target;
            // Items are added in s_functions order, and each item's text is the name followed by
            // the parameter names, e.g. "CmdX(a, out b)"; Apply finds the method again by this
            // text.
            foreach (MethodInfo m in s_functions)
                comboBoxFunction.Items.Add(m.Name + "(" + string.Join(", ", m.GetParameters().Select(p => (p.IsOut ? "out " : "") + p.Name)) + ")");
            // Needs at least one matching command; with an empty list, index 0 is out of range and
            // the constructor throws.
            comboBoxFunction.SelectedIndex = 0;

            Controls.Add(controlTarget);
            Controls.Add(new Label { Text = "Function", Left = 8, Top = 73, Width = 80 });
            Controls.Add(new Label { Text = "Arguments", Left = 8, Top = 103, Width = 80 });
            Controls.AddRange(new Control[] { comboBoxFunction, textBoxArgs, buttonApply, labelHint, textBoxResult, buttonClose });
            AcceptButton = buttonApply;
            buttonApply.Click += buttonApply_Click;
            buttonClose.Click += (s, e) => Close();
            Load += (s, e) => controlTarget.SelectTarget(m_TargetDevice);
        }

        private static bool IsSimple(Type t)
        {
            // A by-ref type is neither primitive nor enum, so any ref parameter that is not out
            // keeps a command off the list; out parameters are unwrapped before this check in
            // s_functions.
            return t.IsPrimitive || t.IsEnum || t == typeof(string);
        }

        #region [Implementation of ISingleDeviceForm]
        public bool IsVisible { get { return Visible; } }

        public bool IsAlive { get { return !IsDisposed; } }

        public IDevice Device
        {
            get { return m_TargetDevice; }
            set { controlTarget.SelectTarget(value); }
        }

        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }

        public bool ChangeTargetDevice(IDevice device)
        {
            m_TargetDevice = device as Motion;
            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            textBoxResult.Text = "";
            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            controlTarget.OnUpdateViewData(false);
            // Runs on each cyclic update, so APPLY stays disabled while no Motion drive is set.
            buttonApply.Enabled = m_TargetDevice != null;
        }
        #endregion

        /// <summary>
        /// Parses the arguments by the signature of the command (as the list shows it) and sends it. Returns false, with the
        /// message shown, when an argument is wrong or the drive refuses the command.
        /// </summary>
        public bool Apply(string function, string args)
        {
            // The display text is looked up, not the method name, so an unknown text gives -1 and
            // a false return.
            int index = comboBoxFunction.Items.IndexOf(function);
            MethodInfo method = index >= 0 ? s_functions[index] : null;
            if (m_TargetDevice == null || method == null)
                return false;

            ParameterInfo[] pars = method.GetParameters();
            // A blank string means no values, so a command with only optional inputs can run on
            // all defaults; a comma always splits, so a text argument cannot contain one.
            string[] values = args.Trim().Length > 0 ? args.Split(',') : new string[0];
            object[] argv = new object[pars.Length];
            int n = 0;
            try
            {
                foreach (ParameterInfo p in pars)
                {
                    // Out parameters take no text and stay null in argv until the call fills them.
                    if (p.IsOut)
                        continue;
                    // Values are consumed in order by input parameters only. Example: for (int a,
                    // out int b, bool c = false) and the text "5", argv becomes [5, null, false].
                    if (n < values.Length)
                        argv[p.Position] = Parse(p.ParameterType, values[n++].Trim());
                    else if (p.HasDefaultValue)
                        argv[p.Position] = p.DefaultValue;
                    else
                        throw new FormatException();
                }
                // Leftover values mean too many arguments were typed; they are rejected rather
                // than ignored.
                if (n < values.Length)
                    throw new FormatException();
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                MessageBox.Show(Properties.Resources.StringMessage_FuncTest_WrongParam, Properties.Resources.StringMessageTitle_FuncTest, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            ICommand command = m_TargetDevice.Command;
            // Invoke writes each out value back into argv at that parameter's position, which the
            // loop below reads.
            bool bRet = (bool)method.Invoke(command, argv);
            List<string> lines = new List<string> { method.Name + " : " + bRet };
            foreach (ParameterInfo p in pars.Where(p => p.IsOut))
                lines.Add(p.Name + " = " + argv[p.Position]);
            textBoxResult.Text = string.Join(Environment.NewLine, lines);
            // The result lines stay in the box while the refusal message is shown.
            if (!bRet)
                Assistance.ShowNetworkMessage(command.LastErrorFunction, command.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            return bRet;
        }

        private static object Parse(Type type, string text)
        {
            // Text values arrive already trimmed of surrounding spaces.
            if (type == typeof(string))
                return text;
            // Enum names match case-insensitively, and a number is accepted too; an unknown name
            // raises ArgumentException, which Apply catches.
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            // A flag accepts any integer (0 is false, any other value true) as well as "true" or
            // "false".
            if (type == typeof(bool))
            {
                int flag;
                return int.TryParse(text, out flag) ? flag != 0 : bool.Parse(text);
            }
            // Invariant culture makes "1.5" parse the same on every locale; a value out of range,
            // such as "300" for a byte, raises OverflowException.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // SelectedItem is never null here, because the list is drop-down only and index 0 is
            // selected at construction.
            Apply(comboBoxFunction.SelectedItem.ToString(), textBoxArgs.Text);
        }
    }
}
