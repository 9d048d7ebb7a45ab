// Compile-level stand-in for AutotuningModule (the maker's WPF autotuning control set, not in this
// repo; WPF does not run under Mono). Written from FormAutotuning's calls: the control that the
// form hosts in its ElementHost, its view model with the request events the form answers, and the
// event argument types. Nothing here drives a tuning run.
// Also a stand-in for ElementHost (WPF's WindowsFormsIntegration, absent from Mono): in place of
// the hosted WPF panel it shows a line saying that the panel can't show here.
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Threading;

namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
        public object Child { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, "The autotuning panel is a WPF control and can't show under Mono.", Font, ClientRectangle, ForeColor);
        }
    }
}

namespace AutotuningModule
{
    public class Autotuning
    {
        public AutotuningViewModel ViewModel { get; } = new AutotuningViewModel();

        public void SetDispatcher(Dispatcher dispatcher)
        {
        }

        public void SetNotification()
        {
        }

        public void SetCultureInfo(string name)
        {
            ViewModel.Culture = new CultureInfo(name);
        }

        public bool CanClose(CloseReason reason)
        {
            return true;
        }

        public void Start()
        {
        }
    }

    public class AutotuningViewModel
    {
        public const string SlaveParamNameDriveSpeedMax = "DriveSpeedMax";

        public CultureInfo Culture { get; set; }
        public string DeviceText { get; set; }

        public event EventHandler CloseEvent;
        public event EventHandler<SizeEventArgs> FormSizeEvent;
        public event EventHandler<SlaveStatusEventArgs> SlaveStatusEvent;
        public event EventHandler<AtCommand.AtCommandBase> AtCommandEvent;
        public event EventHandler<DriveAlarmEventArgs> DriveAlarmEvent;
        public event EventHandler<ServoEnableEventArgs> ServoEnableEvent;
        public event EventHandler<DriveParameterEventArgs> DriveParameterEvent;
    }

    public class ReturnCodeEventArgs : EventArgs
    {
        public int ReturnCode { get; set; }
    }

    public class SizeEventArgs : ReturnCodeEventArgs
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class LogMessageEventArgs : ReturnCodeEventArgs
    {
        public string Message { get; set; }
        public int Level { get; set; }
    }

    public class DriveAlarmEventArgs : ReturnCodeEventArgs
    {
        public bool IsRequest { get; set; }
    }

    public class ServoEnableEventArgs : ReturnCodeEventArgs
    {
        public bool IsRequest { get; set; }
        public bool IsEnabled { get; set; }
    }

    public class SlaveStatusEventArgs : ReturnCodeEventArgs
    {
        public bool IsConnected { get; set; }
        public bool IsServoEnabled { get; set; }
        public int AlarmCode { get; set; }
    }

    public class DriveParameterEventArgs : ReturnCodeEventArgs
    {
        public bool IsRequest { get; set; }
        public bool IsDebugLogEnabled { get; set; }
        public string ParamId { get; set; }
        public int ParamVal { get; set; }
    }
}

namespace AutotuningModule.AtCommand
{
    public class AtCommandBase : AutotuningModule.ReturnCodeEventArgs
    {
        public int FunctionCode { get; set; }
        public ushort Data1 { get; set; }
        public uint Data2 { get; set; }
        public uint Data3 { get; set; }
    }
}
