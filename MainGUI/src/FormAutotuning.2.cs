/*
 * Hosts the WPF autotuning control inside a Windows Forms window and ties its lifetime to one
 * target device. The constructor binds the control to the current dispatcher, wraps the control's
 * view model in an AutotuningCommandRelay that holds the device, and subscribes to the view
 * model's exit and resize events. Load starts the tuning and closing stops it. _exitCondition
 * decides whether a close must first get the view model's permission.
 */
using System;
using System.Windows.Forms;
using AutotuningModule;
using NetworkModule;
using System.Windows.Threading;

namespace MainGUI
{
    public partial class FormAutotuning : Form, ISingleDeviceForm
    {
        private readonly Autotuning _alleriaAutotuning;

        private delegate void CallbackFormLayoutSizeChanged(int width, int height);

        private readonly AutotuningCommandRelay _atCmdRelay;

        /// <summary>
        /// When true, a close must be approved by CanExit. It is set to false when the device goes
        /// away, so the window can close without asking.
        /// </summary>
        private bool _exitCondition = true;

        public FormAutotuning()
        {
            InitializeComponent();

            _alleriaAutotuning = new Autotuning();
            // Dispatcher.CurrentDispatcher belongs to the thread running this constructor, so the
            // control is tied to that thread.
            _alleriaAutotuning.SetDispatcher(Dispatcher.CurrentDispatcher);
            _atCmdRelay = new AutotuningCommandRelay(_alleriaAutotuning.ViewModel);

            _alleriaAutotuning.ViewModel.ExitEvent += ViewModel_ExitEvent;
            _alleriaAutotuning.ViewModel.FormLayoutSizeChangedEvent += OnFormLayoutSizeChanged;
            elementHost1.Child = _alleriaAutotuning;
        }

        /// <summary>
        /// The finalizer detaches the view model handlers that the constructor attached.
        /// </summary>
        ~FormAutotuning()
        {
            _alleriaAutotuning.ViewModel.ExitEvent -= ViewModel_ExitEvent;
            _alleriaAutotuning.ViewModel.FormLayoutSizeChangedEvent -= OnFormLayoutSizeChanged;
        }

        #region ISingleDeviceForm 구현

        public IDevice Device
        {
            get => _atCmdRelay.Device;
            set
            {
                _atCmdRelay.Device = value;

                // The device is read back through the relay that was just set and shown as
                // ProductName(TargetIDShortString).
                var deviceText = $"{Device.ProductName}({Device.TargetIDShortString})";
                _alleriaAutotuning.ViewModel.DeviceText = deviceText;
            }
        }

        #endregion

        #region IDeviceForm 구현
        /// <summary>
        /// 화면이 visible 되어있는지 여부
        /// </summary>
        public bool IsVisible
        {
            get => Visible;
        }

        /// <summary>
        /// 폼이 아직 해제되지 않았는지 여부.
        /// </summary>
        public bool IsAlive
        {
            get => !IsDisposed;
        }

        /// <summary>
        /// Returns true without touching the relay; the target is set through Device.
        /// </summary>
        public bool ChangeTargetDevice(IDevice device)
        {
            return true;
        }

        /// <summary>
        /// 주기적인 데이터 업데이트 용 함수
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {

        }

        public bool InitializeViewData()
        {
            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            if (evt.EventType == EventType.Parameter)
            {
                var paramEvt = (ParameterEventArgs)evt;
            }
        }

        public void UpdateDeviceList()
        {
            // A missing or disconnected target closes the form without the CanExit prompt.
            if (_atCmdRelay.Device == null || (!_atCmdRelay.Device.IsConnected))
            {
                _exitCondition = false;
                Close();
            }
        }
        #endregion


        private void FormAutotuning_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_exitCondition)
            {
                // When CanExit refuses, the close is cancelled and the tuning keeps running.
                if (_alleriaAutotuning.ViewModel.CanExit())
                {
                    _alleriaAutotuning.Stop();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // A forced close stops the tuning unconditionally.
                _alleriaAutotuning.Stop();
            }
        }

        private void FormAutotuning_Load(object sender, EventArgs e)
        {
            _alleriaAutotuning.Start();
        }

        private void ViewModel_ExitEvent(bool exitCondition)
        {
            // The view model decides whether this close still needs CanExit approval.
            _exitCondition = exitCondition;
            Close();
        }

        private void OnFormLayoutSizeChanged(int width, int height)
        {
            // When the event is raised from another thread, the call is marshalled to the form's
            // thread through Invoke before Width and Height are set.
            if (InvokeRequired)
            {
                Invoke(new CallbackFormLayoutSizeChanged(OnFormLayoutSizeChanged), width, height);
                return;
            }
            Width = width;
            Height = height;
        }
    }
}
