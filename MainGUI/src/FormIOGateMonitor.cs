/*
 * Shows the live state of one IOGate device: one child control per I/O pin, plus up to five action
 * buttons whose meaning depends on the device's IO_Type. A target change from the selector control
 * goes through ChangeTargetDevice. That method rebuilds the pin controls through
 * InitializeIOPinList when the product type changes, hands the device to every pin control, and
 * then lets InitializeViewData set the caption and buttons and initialize each pin. Pin events
 * reach UpdateDataofDevice and are routed by pin number into m_lstIOGates, and cyclic refreshes
 * are fanned out to the selector and every pin control. m_TargetDevice and m_lstIOGates are the
 * shared state, and the list must be rebuilt before devices are assigned to its entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NLog;

using NetworkModule;

namespace MainGUI
{
    public partial class FormIOGateMonitor : Form, ISingleDeviceForm, IDeviceForm
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Singleton used here only to request that a target's IO settings be loaded when they have
        /// not been loaded yet.
        /// </summary>
        private Assistance m_Assistance = Assistance.Instance;
        private AppOptions m_option = AppOptions.Instance;

        /// <summary>
        /// Holds one entry per pin, with the list index equal to the pin number. UpdateDataofDevice
        /// indexes it by PinNo.
        /// </summary>
        private List<ISingleDeviceForm> m_lstIOGates = new List<ISingleDeviceForm>();

        /// <summary>
        /// Current target as an IOGate, or null when nothing or a non-IOGate device is selected.
        /// Every button handler and the event routing check it for null before use, and only
        /// ChangeTargetDevice assigns it.
        /// </summary>
        private IOGate m_TargetDevice;
        /// <summary>
        /// This starts at 0. A null target maps to 0x96 in ChangeTargetDevice, so the first call
        /// always rebuilds the pin list.
        /// </summary>
        private ushort m_CurrentProductType;

        public FormIOGateMonitor()
        {
            InitializeComponent();

            // This is set after InitializeComponent because controlTarget only exists once the
            // designer code has created it.
            controlTarget.m_ViewType = VIEWTYPE.VIEW_IOGATE;
        }

        private void FormIOGateMonitor_Load(object sender, EventArgs e)
        {
            // The Device setter only hands the device to controlTarget. m_TargetDevice is assigned
            // in ChangeTargetDevice.
            Device = m_TargetDevice;
        }

        private void FormIOGateMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user only hides the form, so the same instance can be shown again and
            // IsAlive stays true. The close button and TargetLost also just hide it. Only an MDI
            // parent shutdown really closes it.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel=true;
                this.Hide();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonIOSetting_Click(object sender, EventArgs e)
        {
            // The settings window is reached through the MDI parent. Without an MDIMainWnd parent
            // the click does nothing, and a null target is passed on as it is.
            MDIMainWnd mainWnd = this.MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                mainWnd.ShowIOGateSettingWnd(m_TargetDevice);
            }
        }

        #region Implementation of ISingleDeviceForm
        public bool IsVisible
        {
            get
            {
                return this.Visible;
            }
        }

        /// <summary>
        /// Hiding in FormClosing does not dispose the form, so this turns false only once the form
        /// has actually been disposed.
        /// </summary>
        public bool IsAlive
        {
            get
            {
                return !IsDisposed;
            }
        }

        /// <summary>
        /// The getter and setter are asymmetric. Reading returns the field, while writing only asks
        /// controlTarget to select the device and leaves the field untouched until
        /// ChangeTargetDevice runs.
        /// </summary>
        public IDevice Device
        {
            get
            {
                return m_TargetDevice;
            }
            set
            {
                controlTarget.SelectTarget(value);
            }
        }

        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }

        /// <summary>
        /// A device that is not an IOGate clears the target. m_TargetDevice must be set before
        /// InitializeIOPinList reads it.
        /// </summary>
        public bool ChangeTargetDevice(IDevice device)
        {
            // The as-cast yields null for any device that is not an IOGate, and productType then
            // keeps the value assigned below.
            m_TargetDevice = device as IOGate;
            // Product type used when there is no IOGate target, so it is what gets compared
            // against m_CurrentProductType in that case.
            ushort productType = 0x96;
            if (m_TargetDevice != null)
            {
                productType = m_TargetDevice.ProductType;
                // Loading is requested only while the flag is false, so reselecting a device whose
                // settings are already loaded sends no new request.
                if (!m_TargetDevice.IOSettingsLoaded)
                {
                    m_Assistance.OnIOGateSettingsLoading(device);
                }
            }

            // Pin controls are rebuilt only when the product type changes. With the same product
            // type the existing controls are kept and only rebound.
            if (m_CurrentProductType != productType)
            {
                m_CurrentProductType = productType;
                // The rebuild reads m_TargetDevice, which is why the field is assigned at the top
                // before this call.
                InitializeIOPinList();
            }

            // This runs after any rebuild, so newly created pin controls receive the device too.
            foreach (ISingleDeviceForm ioGate in m_lstIOGates)
            {
                // The device argument is passed on exactly as received, not the cast field.
                ioGate.Device = device;
            }

            // The result comes from InitializeViewData, which returns true on every path in the
            // code shown.
            return InitializeViewData();
        }

        /// <summary>
        /// Sets the group caption and which of the five action buttons are shown for the target's
        /// IO_Type, then asks every pin control to initialize itself. Each caption pairs with what
        /// the matching buttonActionN_Click handler does for that type.
        /// </summary>
        public bool InitializeViewData()        //プログラム起動・ターゲットが変わった場合に呼ばれる
        {
            if (m_TargetDevice != null)
            {
                // A type not handled here, or a null target, leaves the caption and buttons as
                // they were.
                if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INPUT)             //IOGATE_TYPEによって名称を変更する
                {
                    // Input modules get two buttons, which clear the latches and the latch counts.
                    groupBox1.Text = Properties.Resources.StringText_IOGateModule_Input_Long;
                    buttonAction1.Text = Properties.Resources.StringText_IOGate_Input_Action1;
                    buttonAction1.Visible = true;
                    buttonAction2.Text = Properties.Resources.StringText_IOGate_Input_Action2;
                    buttonAction2.Visible = true;
                    buttonAction3.Visible = false;
                    buttonAction4.Visible = false;
                    buttonAction5.Visible = false;
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_OUTPUT)
                {
                    // Output modules get three buttons: all outputs on, all outputs off, and the
                    // trigger settings dialog.
                    groupBox1.Text = Properties.Resources.StringText_IOGateModule_Output_Long;
                    buttonAction1.Text = Properties.Resources.StringText_IOGate_Output_Action1;
                    buttonAction1.Visible = true;
                    buttonAction2.Text = Properties.Resources.StringText_IOGate_Output_Action2;
                    buttonAction2.Visible = true;
                    buttonAction3.Text = Properties.Resources.StringText_IOGate_Output_Action3;
                    buttonAction3.Visible = true;
                    buttonAction4.Visible = false;
                    buttonAction5.Visible = false;
                }
                else if ((m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INOUTPUT) || (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_BIDIRECT))
                {
                    // The mixed types take the input captions for buttons 1 and 2 and output
                    // captions for buttons 3 to 5. The handlers follow the same order: latch
                    // clear, latch count clear, trigger dialog, all on, all off.
                    groupBox1.Text = Properties.Resources.StringText_IOGateModule_InOut_Long;
                    buttonAction1.Text = Properties.Resources.StringText_IOGate_Input_Action1;
                    buttonAction1.Visible = true;
                    buttonAction2.Text = Properties.Resources.StringText_IOGate_Input_Action2;
                    buttonAction2.Visible = true;
                    buttonAction3.Text = Properties.Resources.StringText_IOGate_Output_Action3;
                    buttonAction3.Visible = true;
                    buttonAction4.Text = Properties.Resources.StringText_IOGate_Output_Action1;
                    buttonAction4.Visible = true;
                    buttonAction5.Text = Properties.Resources.StringText_IOGate_Output_Action2;
                    buttonAction5.Visible = true;
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_ANALOG_IN)
                {
                    // Analog and counter modules have no module-wide actions, so all five buttons
                    // are hidden.
                    groupBox1.Text = Properties.Resources.StringText_IOGateModule_AD_Long;
                    buttonAction1.Visible = false;
                    buttonAction2.Visible = false;
                    buttonAction3.Visible = false;
                    buttonAction4.Visible = false;
                    buttonAction5.Visible = false;
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_ANALOG_OUT)
                {
                    groupBox1.Text = Properties.Resources.StringText_IOGateModule_DA_Long;
                    buttonAction1.Visible = false;
                    buttonAction2.Visible = false;
                    buttonAction3.Visible = false;
                    buttonAction4.Visible = false;
                    buttonAction5.Visible = false;
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_COUNTER)
                {
                    groupBox1.Text = Properties.Resources.StringText_IOGateModule_Counter_Long;
                    buttonAction1.Visible = false;
                    buttonAction2.Visible = false;
                    buttonAction3.Visible = false;
                    buttonAction4.Visible = false;
                    buttonAction5.Visible = false;
                }
            }

            // This loop also runs with a null target, over whatever pin controls the list holds at
            // that moment.
            foreach (ISingleDeviceForm control in m_lstIOGates)             //各IOGateのInitializeViewDataを実行する
            {
                control.InitializeViewData();
            }
            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // Update events of any other type are ignored by this form.
            if (evt.EventType == EventType.TYPE_IOGATE)
            {
                // Any event of this type is assumed to be an IOGatePinEventArgs. Any other class
                // throws InvalidCastException here.
                IOGatePinEventArgs iogateEvt = (IOGatePinEventArgs)evt;
                // Both bounds are checked: the list index must exist, and the pin must lie within
                // the device's current pin count. For example, with 8 controls, PinNo 8 is
                // dropped, and so is PinNo 5 if the device now reports only 4 pins.
                if (iogateEvt.PinNo < m_lstIOGates.Count && (m_TargetDevice != null && iogateEvt.PinNo < m_TargetDevice.IOPinNumber))     //IOGateのピン数より少ない && TargetDeviceがある &&
                {
                    // On DIGITALINOUT modules a pin's direction can change while running. If it no
                    // longer matches the kind of control shown, the whole list is rebuilt and
                    // rebound instead of forwarding this event.
                    if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_BIDIRECT && m_TargetDevice is IOGateDigitalIO)
                    {
                        // Reaching here needs both the BIDIRECT type and the IOGateDigitalIO
                        // class. A BIDIRECT device of another class falls through to plain
                        // forwarding.
                        IOGateDigitalIO IOGateInOut = m_TargetDevice as IOGateDigitalIO;            //TargetDevice(IOGate)をIOGateDigitalIO型に代入してる
                        // True when the pin's direction and the shown control disagree. For
                        // example, pin 3 switched to OUT while a UCIOGateInput is shown gives
                        // (false) != (true), which is true, so the list is rebuilt. Any direction
                        // other than IN expects an output control.
                        if ((IOGateInOut.IOPinDir[iogateEvt.PinNo] == IO_DIR.IN) != (m_lstIOGates[iogateEvt.PinNo] is UCIOGateInput))
                        {
                            // The rebuild disposes every existing pin control, including the one
                            // indexed in the check above, and builds new ones from the device's
                            // current IOPinDir.
                            InitializeIOPinList();      //IOGateのScopeにあるm_lstIOGatesを設定する

                            foreach (ISingleDeviceForm ISDF in m_lstIOGates)
                            {
                                // The new controls start without a device and must receive it
                                // before InitializeViewData runs their own initialization.
                                ISDF.Device = IOGateInOut;      //IOGateInOutを適当なインターフェースに変換して順番に代入していってる
                            }
                            // This also reapplies the group caption and button visibility.
                            InitializeViewData();
                        }
                        else
                        {
                            m_lstIOGates[iogateEvt.PinNo].UpdateDataofDevice(iogateEvt);
                        }
                    }
                    else
                    {
                        m_lstIOGates[iogateEvt.PinNo].UpdateDataofDevice(iogateEvt);    //IOGatePinEventArgsクラスで投げられたデータを代入してる
                    }
                }
            }
        }

        /// <summary>
        /// Each cycle refreshes the target selector first, passing false, and then every pin
        /// control with the same sender and arguments.
        /// </summary>
        public void CyclicUpdate_OnUpdateViewData(Object sender, EventArgs e)
        {
            controlTarget.OnUpdateViewData(false);
            foreach (ISingleDeviceForm control in m_lstIOGates)                 //各IOGateのCyclicUpdate_OnUpdateViewDataを実行する
            {
                control.CyclicUpdate_OnUpdateViewData(sender, e);
            }
        }
        #endregion

        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            // A non-IOGate device reaches ChangeTargetDevice as null and clears the view.
            ChangeTargetDevice(e.Device as IOGate);
        }

        /// <summary>
        /// The Close call is turned into a hide by FormClosing, and m_TargetDevice keeps its last
        /// value.
        /// </summary>
        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The behaviour per IO_Type matches the captions set in InitializeViewData. Input types
        /// clear latches, and pure output modules drive every output.
        /// </summary>
        private void buttonAction1_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INPUT)
                {
                    // If the device is not an IOGateDigitalIO, the cast gives null and the click
                    // does nothing.
                    IOGateDigitalIO iogateInput = m_TargetDevice as IOGateDigitalIO;
                    if (iogateInput != null)
                    {
                        iogateInput.ClearLatch();
                    }
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_OUTPUT)
                {
                    IOGateDigitalIO iogateOutput = m_TargetDevice as IOGateDigitalIO;
                    if (iogateOutput != null)
                    {
                        // 0xFFFFFFFF sets all 32 bits of the output word, and 0x00000000 in
                        // Action2 clears them all.
                        iogateOutput.SetOutput(0xFFFFFFFF);
                    }
                }
                else if ((m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INOUTPUT) || (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_BIDIRECT))
                {
                    // BIDIRECT is treated exactly like INOUTPUT for this button.
                    IOGateDigitalIO iogateInOut = m_TargetDevice as IOGateDigitalIO;
                    if (iogateInOut != null)
                    {
                        iogateInOut.ClearLatch();
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart of button 1. Input types clear latch counts instead of latches, and pure
        /// output modules switch every output off.
        /// </summary>
        private void buttonAction2_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INPUT)
                {
                    IOGateDigitalIO iogateInput = m_TargetDevice as IOGateDigitalIO;
                    if (iogateInput != null)
                    {
                        iogateInput.ClearLatchCount();
                    }
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_OUTPUT)
                {
                    IOGateDigitalIO iogateOutput = m_TargetDevice as IOGateDigitalIO;
                    if (iogateOutput != null)
                    {
                        iogateOutput.SetOutput(0x00000000);
                    }
                }
                else if ((m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INOUTPUT) || (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_BIDIRECT))
                {
                    IOGateDigitalIO iogateInOut = m_TargetDevice as IOGateDigitalIO;
                    if (iogateInOut != null)
                    {
                        iogateInOut.ClearLatchCount();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the trigger settings dialog for any type that has outputs. Input-only, analog and
        /// counter types ignore the click.
        /// </summary>
        private void buttonAction3_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                if ((m_TargetDevice.IO_Type == IOGATE_TYPE.IO_OUTPUT)
                    || (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INOUTPUT)
                    || (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_BIDIRECT))
                {
                    IOGateDigitalIO iogate = m_TargetDevice as IOGateDigitalIO;
                    if (iogate != null)
                    {
                        // A new dialog is created for each click and disposed once it has closed,
                        // whether OK was chosen or not.
                        FormTriggerSetting dlg = new FormTriggerSetting();
                        // The dialog starts from the device's current trigger configuration.
                        dlg.Config = iogate.TriggerConfig;
                        // The trigger settings are written back only on OK. Cancel leaves the
                        // device's TriggerConfig untouched.
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            iogate.TriggerConfig = dlg.Config;
                        }
                        dlg.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Only the mixed input/output types show buttons 4 and 5. On those types they set or clear
        /// all 32 output bits.
        /// </summary>
        private void buttonAction4_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // Both branches do the same thing. Pure output modules hide this button and have
                // their all-on action on button 1.
                if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INOUTPUT)
                {
                    IOGateDigitalIO iogate = m_TargetDevice as IOGateDigitalIO;
                    if (iogate != null)
                    {
                        iogate.SetOutput(0xFFFFFFFF);
                    }
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_BIDIRECT)
                {
                    IOGateDigitalIO iogate = m_TargetDevice as IOGateDigitalIO;
                    if (iogate != null)
                    {
                        iogate.SetOutput(0xFFFFFFFF);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of button 4: on the mixed types it clears all 32 output bits.
        /// </summary>
        private void buttonAction5_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INOUTPUT)
                {
                    IOGateDigitalIO iogate = m_TargetDevice as IOGateDigitalIO;
                    if (iogate != null)
                    {
                        iogate.SetOutput(0x00000000);
                    }
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_BIDIRECT)
                {
                    IOGateDigitalIO iogate = m_TargetDevice as IOGateDigitalIO;
                    if (iogate != null)
                    {
                        iogate.SetOutput(0x00000000);
                    }
                }
            }
        }

        #region Private Method
        /// <summary>
        /// Disposes all current pin controls and creates one control per pin for m_TargetDevice.
        /// The control kind comes from IO_Type, or for digital modules from each pin's direction.
        /// With a null target the panel and m_lstIOGates stay empty. The new controls have no
        /// device yet, so callers assign Device afterwards.
        /// </summary>
        private void InitializeIOPinList()      //ターゲットが変わると呼ばれる
        {
            // The controls are copied to an array before Clear so they can still be disposed once
            // the panel's collection has been emptied.
            Control[] oldControls = flowLayoutPanel1.Controls.Cast<Control>().ToArray();
            flowLayoutPanel1.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Dispose();
            }
            // The list is reset even without a target, so entries for disposed controls never
            // remain in it.
            m_lstIOGates = new List<ISingleDeviceForm>();

            if (m_TargetDevice != null)
            {
                // The controls are collected and added with one AddRange call rather than one at a
                // time.
                List<Control> toBeAdeedControlList = new List<Control>();


                // A fresh list is made so that the index equals the pin number. Tag carries the
                // same pin number.
                m_lstIOGates = new List<ISingleDeviceForm>();
                if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_ANALOG_IN)
                {
                    // Pins are numbered 0 to IOPinNumber-1. A pin count of 0 creates no controls
                    // but still sets the flow direction and an empty panel.
                    for (ushort pinNo = 0; pinNo < m_TargetDevice.IOPinNumber; ++pinNo)
                    {
                        UCIOGateAD control = new UCIOGateAD(pinNo);
                        control.Tag = pinNo;
                        m_lstIOGates.Add(control);
                        toBeAdeedControlList.Add(control);
                    }
                    // Analog and counter pins flow left to right. Digital pins are stacked
                    // top-down below.
                    flowLayoutPanel1.FlowDirection = FlowDirection.LeftToRight;
                    flowLayoutPanel1.Controls.AddRange(toBeAdeedControlList.ToArray());
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_ANALOG_OUT)
                {
                    for (ushort pinNo = 0; pinNo < m_TargetDevice.IOPinNumber; ++pinNo)
                    {
                        UCIOGateDA control = new UCIOGateDA(pinNo);
                        control.Tag = pinNo;
                        m_lstIOGates.Add(control);
                        toBeAdeedControlList.Add(control);
                    }
                    flowLayoutPanel1.FlowDirection = FlowDirection.LeftToRight;
                    flowLayoutPanel1.Controls.AddRange(toBeAdeedControlList.ToArray());
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_COUNTER)
                {
                    for (ushort pinNo = 0; pinNo < m_TargetDevice.IOPinNumber; ++pinNo)
                    {
                        UCIOGateCNT control = new UCIOGateCNT(pinNo);
                        control.Tag = pinNo;
                        m_lstIOGates.Add(control);
                        toBeAdeedControlList.Add(control);
                    }
                    flowLayoutPanel1.FlowDirection = FlowDirection.LeftToRight;
                    flowLayoutPanel1.Controls.AddRange(toBeAdeedControlList.ToArray());
                }
                else if (m_TargetDevice is IOGateDigitalIO)
                {
                    IOGateDigitalIO iogate = m_TargetDevice as IOGateDigitalIO;
                    for (ushort pinNo = 0; pinNo < m_TargetDevice.IOPinNumber; ++pinNo)
                    {
                        Control control = null;
                        // Direction is read once per pin at build time. UpdateDataofDevice
                        // compares it again on later events to detect a change.
                        if (iogate.IOPinDir[pinNo] == IO_DIR.IN)
                        {
                            control = new UCIOGateInput(pinNo);     //UCIOGateInputクラスのコンストラクタに値を代入してオブジェクトインスタンス化してる
                        }
                        else
                        {
                            control = new UCIOGateOutput(pinNo);    //UCIOGateOuputクラスのコンストラクタに値を代入してオブジェクトインスタンス化してる
                        }
                        control.Tag = pinNo;
                        // UpdateDataofDevice indexes this list by pin number, so the order of the
                        // Add calls must follow pinNo.
                        m_lstIOGates.Add(control as ISingleDeviceForm);
                        toBeAdeedControlList.Add(control);
                    }
                    flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
                    flowLayoutPanel1.Controls.AddRange(toBeAdeedControlList.ToArray());

                }
            }

            // This forces layout once, after the whole set of pin controls has been replaced.
            flowLayoutPanel1.PerformLayout();
            this.PerformLayout();
        }
        #endregion
    }
}
