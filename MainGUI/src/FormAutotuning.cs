/*
 * Hosts a WPF auto-tuning control inside a WinForms window for one motion device, and answers the
 * control's view-model requests by calling that device and its command object. The requests cover
 * status, servo enable, alarm reset, parameter reads, position-function commands, resize and
 * close. The constructor builds the control, sets its dispatcher, notifications and culture, binds
 * the device, subscribes the handlers, and only then puts the control into the element host. Load
 * marks the device as autotuning before starting the control, and closing clears that mark only if
 * the control agrees to close. Most handlers preset ReturnCode to 255 and overwrite it with 0, or
 * with a device status, on success.
 */
using System;
using System.Windows.Threading;
using NLog;
using NetworkModule;
using AutotuningModule;
using System.Globalization;
using AutotuningModule.AtCommand;
using System.Windows.Forms;

namespace MainGUI
{
    public partial class FormAutotuning : Form, ISingleDeviceForm
    {
        private static readonly string FormTitleText = "Auto-tuning";
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Delegate types used by OnCloseEvent and OnFormSizeEvent to re-invoke themselves on the
        /// form's thread through Invoke.
        /// </summary>
        private delegate void CallbackFormCloseRequest(object sender, EventArgs e);
        private delegate void CallbackFormLayoutSizeChanged(object sender, SizeEventArgs e);

        private NetworkModule.Motion _targetDevice;
        private ICommand _command;
        /// <summary>
        /// Shared options instance; the constructor reads its Localization entry to pick the
        /// control's culture.
        /// </summary>
        private AppOptions _option = AppOptions.Instance;
        /// <summary>
        /// The hosted WPF control, created once in the constructor; every handler is attached to
        /// its ViewModel.
        /// </summary>
        private readonly Autotuning _alleriaAutotuning;
        /// <summary>
        /// Set at the end of Dispose so that a second Dispose call returns before unsubscribing
        /// again.
        /// </summary>
        private bool _disposed = false;

        public FormAutotuning(IDevice device)
        {
            InitializeComponent();

            _alleriaAutotuning = new Autotuning();
            // Hands the control the dispatcher of the thread running this constructor, which is
            // the thread that creates the form.
            _alleriaAutotuning.SetDispatcher(Dispatcher.CurrentDispatcher);
            _alleriaAutotuning.SetNotification();

            // "Korean" maps to ko-KR and "English" to en-US; any other setting falls back to the
            // current culture's name, such as de-DE.
            if (_option.GetOption("Localization").String.Equals("Korean"))
                _alleriaAutotuning.SetCultureInfo("ko-KR");
            else if (_option.GetOption("Localization").String.Equals("English"))
                _alleriaAutotuning.SetCultureInfo("en-US");
            else// Default: System culture
                _alleriaAutotuning.SetCultureInfo(CultureInfo.CurrentCulture.Name);


            // Must follow the control's creation, because SetTargetDevice writes the device text
            // into the control's ViewModel.
            SetTargetDevice(device);
            RegisterEvents(true);

            // The control becomes the host's child only after the device is bound and all handlers
            // are subscribed.
            elementHost1.Child = _alleriaAutotuning;
        }
        #region Properties - Common

        public IDevice Device
        {
            get { return _targetDevice; }
            // Assigning a device rebinds the command object and refreshes both the control's
            // device text and the window title.
            set { SetTargetDevice(value); }
        }

        public bool IsVisible
        {
            get { return this.Visible; }
        }

        /// <summary>
        /// 폼이 유효한지(living) 여부를 돌려줌. false 이면 폼 참조가 무효함.
        /// </summary>
        public bool IsAlive
        {
            // Stays true until the form is disposed, even when the window is hidden.
            get { return (!this.IsDisposed); }
        }
        #endregion


        #region Public Methods - Common
        public bool ChangeTargetDevice(IDevice device)
        {
            return true;
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {

        }

        public bool InitializeViewData()
        {

            return true;
        }

        public void SetTargetDevice(IDevice device)
        {
            // The device is expected to be a Motion, because the next line reads Command directly
            // from the cast result.
            _targetDevice = device as Motion;
            _command = _targetDevice.Command;
            // The same bracketed text, for example " [ProductName - ShortId]", goes to the control
            // and is appended to the window title.
            var titleText = $" [{device.ProductName} - {device.TargetIDShortString}]";

            _alleriaAutotuning.ViewModel.DeviceText = titleText;
            this.Text = FormTitleText + " " + titleText;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            if (evt.EventType == EventType.TYPE_PARAM)
            {
                var e = (ParameterEventArgs)evt;
            }
        }

        private void FormAutotuning_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The control may veto the close for the given CloseReason; a vetoed close leaves the
            // device marked as autotuning.
            if (_alleriaAutotuning != null)
                e.Cancel = !_alleriaAutotuning.CanClose(e.CloseReason);
            if (!e.Cancel)
                SetAutotuning(false);
        }

        private void FormAutotuning_Load(object sender, EventArgs e)
        {
            // The autotuning flag is set and observers are notified before the control starts, so
            // observing forms lock their commands first.
            SetAutotuning(true);
            _alleriaAutotuning.Start();
        }

        /// <summary>
        /// The drive counts as autotuning while this window is open; the motion views that
        /// observe it lock their commands and say why.
        /// </summary>
        private void SetAutotuning(bool isAutotuning)
        {
            _targetDevice.IsAutotuning = isAutotuning;
            // Open forms that do not implement IAutotuningStateObserver are skipped by the
            // null-conditional call.
            foreach (Form form in Application.OpenForms)
                (form as IAutotuningStateObserver)?.OnAutotuningStateChanged();
        }

        /// <summary>
        /// 관련 폼정보가 변경되었을 경우 관련 이벤트를 수신하여 
        /// 관련 정보를 보취하거나 폐기할 수 있게 마련.
        /// 각 폼에서는 보드가 생성 또는 삭제되거나 설정이 변경되었을 경우
        /// 해당 이벤트의 수신 등록 시/폐기 할때의 동작 내용을 구현해 두어야 함.
        /// </summary>
        public void UpdateDeviceList()
        {
            if (Device != null)
            {
                var isConnected = Device.IsConnected;
            }
        }
        #endregion

        /// <summary>
        /// 리소스 해제
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // Detaches every handler from the ViewModel so the control no longer calls back
                // into this form.
                RegisterEvents(false);

                if (components != null)
                    components.Dispose();
            }

            _disposed = true;
            base.Dispose(disposing);
        }

        public void RegisterEvents(bool register)
        {
            // Both branches handle the same seven events. Each true call adds another
            // subscription, so it should be paired with exactly one false call.
            if (_alleriaAutotuning != null)
            {
                if (register)
                {
                    _alleriaAutotuning.ViewModel.CloseEvent += OnCloseEvent;
                    _alleriaAutotuning.ViewModel.FormSizeEvent += OnFormSizeEvent;
                    _alleriaAutotuning.ViewModel.SlaveStatusEvent += OnSlaveStatusEvent;
                    _alleriaAutotuning.ViewModel.AtCommandEvent += OnAtCommandEvent;
                    _alleriaAutotuning.ViewModel.DriveAlarmEvent += OnDriveAlarmEvent;
                    _alleriaAutotuning.ViewModel.ServoEnableEvent += OnServoEnableEvent;
                    _alleriaAutotuning.ViewModel.DriveParameterEvent += OnDriveParameterEvent;
                }
                else
                {
                    _alleriaAutotuning.ViewModel.AtCommandEvent -= OnAtCommandEvent;
                    _alleriaAutotuning.ViewModel.DriveAlarmEvent -= OnDriveAlarmEvent;
                    _alleriaAutotuning.ViewModel.ServoEnableEvent -= OnServoEnableEvent;
                    _alleriaAutotuning.ViewModel.DriveParameterEvent -= OnDriveParameterEvent;
                    _alleriaAutotuning.ViewModel.SlaveStatusEvent -= OnSlaveStatusEvent;
                    _alleriaAutotuning.ViewModel.CloseEvent -= OnCloseEvent;
                    _alleriaAutotuning.ViewModel.FormSizeEvent -= OnFormSizeEvent;
                }
            }
            else
            {
                // Reached only when the control is missing, so registration never fails silently.
                throw new NullReferenceException("Autotuning module is null");
            }
        }

        private void AddLog(string message)
        {
            AddLog(message, LogLevel.Info);
        }

        private void AddLog(string message, LogLevel level)
        {
            _logger.Log(level, message);
        }

        /// <summary>
        /// Maps 0 to Trace, rising through Debug, Info, Warn and Error to 5 as Fatal; any other
        /// value, such as -1 or 6, maps to Off.
        /// </summary>
        private LogLevel ConvertIntToLogLevel(int level)
        {
            switch (level)
            {
                case 0:
                    return LogLevel.Trace;
                case 1:
                    return LogLevel.Debug;
                case 2:
                    return LogLevel.Info;
                case 3:
                    return LogLevel.Warn;
                case 4:
                    return LogLevel.Error;
                case 5:
                    return LogLevel.Fatal;
                default:
                    return LogLevel.Off;
            }
        }

        /// <summary>
        /// Writes the message at the converted level and acknowledges with ReturnCode 0.
        /// </summary>
        private void OnLogMessageEvent(object sender, LogMessageEventArgs e)
        {
            AddLog(e.Message, ConvertIntToLogLevel(e.Level));
            e.ReturnCode = 0;
        }

        private void OnAtCommandEvent(object sender, AtCommandBase atCmdBase)
        {
            // The 255 stays in place if the command call below returns false.
            atCmdBase.ReturnCode = 255;
            // The command object is expected to be a CommandPlusE, because its result is used
            // without a null check.
            var cmd = (_command as CommandPlusE);

            // FunctionCode is narrowed to byte and Data2 to int for the call, and the command's
            // own logging is turned off.
            var result = cmd.CmdPosFunction((byte)atCmdBase.FunctionCode,
                atCmdBase.Data1, (int)atCmdBase.Data2, out var outData0,
                out var outData1, out var outData2, out var outStatus, LogLevel.Off);

            if (result)
            {
                // On success the three outputs are copied back with narrowing casts, and
                // ReturnCode becomes the device's status instead of 0.
                atCmdBase.Data1 = (ushort)outData0;
                atCmdBase.Data2 = (uint)outData1;
                atCmdBase.Data3 = (uint)outData2;
                atCmdBase.ReturnCode = outStatus;
            }
        }

        private void OnCloseEvent(object sender, EventArgs e)
        {
            // View-model events can arrive off the UI thread; Invoke blocks until Close has run on
            // the form's thread.
            if (this.InvokeRequired)
                this.Invoke(new CallbackFormCloseRequest(OnCloseEvent), sender, e);
            else
                this.Close();
        }

        private void OnDriveAlarmEvent(object sender, DriveAlarmEventArgs e)
        {
            // An alarm reset is attempted only for a request with a command object; any other call
            // leaves 255.
            e.ReturnCode = 255;

            if (_command != null && e.IsRequest && _command.CmdServoAlarmReset())
            {
                e.ReturnCode = 0;
            }
        }

        private void OnDriveParameterEvent(object sender, DriveParameterEventArgs e)
        {
            // The log line is built up along the way and written only when the caller enables
            // debug logging.
            var newline = $"AT PARM: [ID:{e.ParamId}]";
            e.ReturnCode = 255;
            e.ParamVal = 0;

            if (_targetDevice != null && _command != null)
            {
                // Write requests are not served; they return at once with 255 and value 0,
                // skipping the log.
                if (e.IsRequest)
                {
                    return;
                }
                else
                {
                    // Maximum drive speed comes from the device's motor data rather than from a
                    // parameter read.
                    if (e.ParamId.Equals(AutotuningViewModel.SlaveParamNameDriveSpeedMax))
                    {
                        e.ParamVal = (int)_targetDevice.MotorDbDriveSpeedMax;
                        e.ReturnCode = 0;
                        newline += $" [Value:{e.ParamVal}]";
                    }
                    else
                    {
                        PARAMETER parameter;

                        // A numeric id such as "123" is looked up by parameter number; anything
                        // else, such as a name, is looked up by name.
                        if (uint.TryParse(e.ParamId, out var paramNo))
                            parameter = _targetDevice.FindParameter(paramNo);
                        else
                            parameter = _targetDevice.FindParameter(e.ParamId);

                        if (parameter != null && _command.CmdGetParameter(parameter.No, out var paramValue))
                        {
                            if (parameter.InitializeValue(paramValue))
                            {
                                // For a commented parameter the reported value is its comment
                                // parsed as an int. If the parse fails, ReturnCode stays 255 while
                                // the log still shows the raw value.
                                if (parameter.IsCommented && parameter.GetComment() != null)
                                {
                                    if (int.TryParse(parameter.GetComment(), out var intValue))
                                    {
                                        e.ReturnCode = 0;
                                        e.ParamVal = intValue;
                                    }
                                }
                                else
                                {
                                    e.ReturnCode = 0;
                                    e.ParamVal = parameter.Value;
                                }

                                // The log records the raw value read from the drive, which may
                                // differ from the reported ParamVal.
                                newline += $" [Value:{paramValue}]";
                            }
                            else
                            {
                                newline += $" - Failed to initialize parameter item.";
                            }
                        }
                        else
                        {
                            newline += $" - The parameter could not be found.";
                        }
                    }
                }
            }
            else
            {
                newline += $" - Unable to execute API.";
            }

            if (e.IsDebugLogEnabled)
            {
                AddLog(newline);
            }
        }

        private void OnFormSizeEvent(object sender, SizeEventArgs e)
        {
            // ReturnCode is set only on the UI-thread branch; because Invoke is synchronous, the
            // caller sees the value once the call returns.
            if (this.InvokeRequired)
                this.Invoke(new CallbackFormLayoutSizeChanged(OnFormSizeEvent), sender, e);
            else
            {
                Width = e.Width;
                Height = e.Height;
                e.ReturnCode = 0;
            }
        }

        private void OnServoEnableEvent(object sender, ServoEnableEventArgs e)
        {
            e.ReturnCode = 255;

            if (_targetDevice != null)
            {
                // A request switches the drive to e.IsEnabled; a non-request only reports the
                // current state.
                if (e.IsRequest)
                {
                    if (_targetDevice.DriveEnable(e.IsEnabled))
                        e.ReturnCode = 0;
                }
                else
                {
                    e.IsEnabled = _targetDevice.IsDriveEnabled;
                    e.ReturnCode = 0;
                }
            }
        }

        private void OnSlaveStatusEvent(object sender, SlaveStatusEventArgs e)
        {
            e.ReturnCode = 255;

            // Without a device the event reports disconnected, disabled and alarm 0, but
            // ReturnCode stays 255.
            if (_targetDevice != null)
            {
                e.ReturnCode = 0;
                e.IsConnected = _targetDevice.IsConnected;
                e.IsServoEnabled = _targetDevice.IsDriveEnabled;
                e.AlarmCode = _targetDevice.AlarmType;
            }
            else
            {
                e.IsConnected = false;
                e.IsServoEnabled = false;
                e.AlarmCode = 0;
            }
        }
    }
}
