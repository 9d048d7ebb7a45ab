/*
 * Shows the live state of the input and output pins of one Motion device as a grid of UCIO
 * displays, with a selector control choosing which device. The constructor sizes both grids once
 * from the Motion devices on the network. m_TargetDevice is set only in ChangeTargetDevice, which
 * runs when the selector raises TargetChanged; it then rebinds and reinitializes every display.
 * After that, cyclic updates refresh all displays, and IO assignment map events reinitialize only
 * the matching ones. Closing the form hides it unless the MDI parent is closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NetworkModule;

namespace MainGUI
{
    public partial class FormIOMonitor : Form, ISingleDeviceForm
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private NetworkManager m_Network = NetworkManager.Instance;
        private Assistance     m_Assistance = Assistance.Instance;
        private AppOptions     m_option = AppOptions.Instance;
        
        /// <summary>
        /// Null until a target is chosen, and also null when the chosen device is not a Motion.
        /// </summary>
        private Motion         m_TargetDevice = null;
        List<UCIO>             lstInputs = new List<UCIO>();
        List<UCIO>             lstOutputs = new List<UCIO>();

        public FormIOMonitor()
        {
            InitializeComponent();

            UCIO ioDisplay;

            // Starting sizes of 32 inputs and 24 outputs, raised to the largest logic count of any
            // Motion device. For example, a device with 40 input logics gives 40 input displays.
            // The sizes are fixed here, so devices that appear later do not resize the grids.
            int InputSize = 32;
            int OutputSize = 24;
            foreach (IDevice dev in m_Network.Devices)
            {
                if( dev.DeviceType == DEVICETYPE.Motion )
                {
                    Motion motion = dev as Motion;
                    if( motion != null )
                    { 
                        InputSize = Math.Max(InputSize, motion.InputLogics.Count); 
                        OutputSize = Math.Max(OutputSize, motion.OutputLogics.Count);
                    }
                }
            }
            flowLayoutPanelInput.Controls.Clear();
            for (int i = 0; i < InputSize; i++)
            {
                ioDisplay = new UCIO(false, (uint)i);
                ioDisplay.TabIndex = i;
                flowLayoutPanelInput.Controls.Add(ioDisplay);
                // Adds a break after every eighth display so each row holds 8. For i = 7, 15 and
                // 23, the 24 outputs form three rows.
                if( true == (((i + 1) % 8) == 0) ) 
                { 
                    flowLayoutPanelInput.SetFlowBreak(ioDisplay, true);
                }    
                lstInputs.Add(ioDisplay);
            }

            flowLayoutPanelOutput.Controls.Clear();
            for (int i = 0; i < OutputSize; i++)
            {
                ioDisplay = new UCIO(true, (uint)i);
                ioDisplay.TabIndex = i;
                flowLayoutPanelOutput.Controls.Add(ioDisplay);
                if( true == (((i + 1) % 8) == 0) ) 
                { 
                    flowLayoutPanelOutput.SetFlowBreak(ioDisplay, true);
                }
                lstOutputs.Add(ioDisplay);
            }

            controlTarget.m_ViewType =  VIEWTYPE.EditView;
        }

        private void FormIOMonitor_Load(object sender, EventArgs e)
        {
            // Reapplies the current target through the selector instead of setting the field
            // directly. On the first load this target is still null.
            Device = m_TargetDevice;
        }

        private void FormIOMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling and hiding keeps the instance alive, so IsAlive stays true and the form
            // can be shown again. buttonClose_Click and TargetLost both call Close and so only
            // hide the form.
            if( true == (CloseReason.MdiFormClosing != e.CloseReason) )
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void buttonIOSetting_Click(object sender, EventArgs e)
        {
            // Does nothing when the form is not a child of MDIMainWnd.
            MDIMainWnd parent = this.MdiParent as MDIMainWnd;
            if (null != parent)
            {
                parent.ShowIOSettingWnd(m_TargetDevice);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #region ISingleDeviceForm 구현
        public bool IsVisible
        {
            get { return Visible; }
        }

        public bool IsAlive
        {
            get { return !IsDisposed; }
        }

        public IDevice Device 
        {
            get 
            {
                return m_TargetDevice;
            }

            // Does not store value; m_TargetDevice changes only through ChangeTargetDevice.
            set 
            {
                controlTarget.SelectTarget(value);
            }
        }

        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }
        #endregion

        public bool ChangeTargetDevice(IDevice device)
        {
            // A non-Motion device becomes null here. Every display is still given the null target
            // and reinitialized.
            m_TargetDevice = device as Motion;
            if( null != m_TargetDevice)
            {
                // Starts loading parameters and the IO map only if they are not loaded yet, before
                // the displays are bound.
                if (false == m_TargetDevice.ParameterLoaded) m_Assistance.OnParametersLoading(m_TargetDevice);
                if (false == m_TargetDevice.IOAssignMapLoaded) m_Assistance.OnIOAssignMapLoading(m_TargetDevice);
            }
            
            foreach( UCIO input in lstInputs ) input.SelectTarget(m_TargetDevice);
            foreach( UCIO output in lstOutputs ) output.SelectTarget(m_TargetDevice);
            
            // Always returns true, because InitializeViewData does.
            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            foreach( UCIO input in lstInputs ) 
            { 
                input.InitializeViewData(); 
            }

            foreach( UCIO output in lstOutputs )
            { 
                output.InitializeViewData(); 
            }
            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // Ignores every event except IO assignment map changes for the current target.
            // IsOutputPin then chooses the input or the output list.
            if (EventType.Parameter_IOAssignMap == evt.EventType &&
                (null != m_TargetDevice) && m_TargetDevice.TargetID ==  evt.Target)
            {
                IOAssignMapEventArgs assignEvent = (IOAssignMapEventArgs)evt;
                if (false == assignEvent.IsOutputPin)
                {
                    foreach (UCIO input in lstInputs)
                    {
                        // A display matches if either its logic number or its pin number matches
                        // the event, so one event can reinitialize more than one display.
                        if ((input.LogicNo == assignEvent.LogicNo) || (input.PinNo == assignEvent.PinNo))
                        {
                            input.InitializeViewData();
                        }
                    }
                }
                else
                {
                    foreach (UCIO output in lstOutputs)
                    {
                        if (output.LogicNo == assignEvent.LogicNo || output.PinNo == assignEvent.PinNo)
                        {
                            output.InitializeViewData();
                        }
                    }
                }
            }
        }

        #region 이벤트 처리 핸들러
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            // Refreshes the selector first, then every input and output display.
            controlTarget.OnUpdateViewData(false);
            foreach( UCIO input in lstInputs ) { input.OnUpdateViewData(); }
            foreach( UCIO output in lstOutputs ) { output.OnUpdateViewData(); }
        }

        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            ChangeTargetDevice(e.Device as Motion);
        }

        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            // Losing the target hides the form through FormIOMonitor_FormClosing.
            Close();
        }
        #endregion
    }
}
