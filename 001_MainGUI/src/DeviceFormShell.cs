using System;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Common part of the device views that are still shells (FormTeaching): an empty MDI child that keeps the device
    /// it is given and takes part in MDIMainWnd's view list. The issue that names each view
    /// gives it its content.
    /// </summary>
    public class DeviceFormShell : Form, ISingleDeviceForm
    {
        public DeviceFormShell(string title)
        {
            Text = title;
        }

        public IDevice Device { get; set; }

        public bool IsVisible
        {
            get { return Visible; }
        }

        public bool IsAlive
        {
            get { return !IsDisposed; }
        }

        public bool ChangeTargetDevice(IDevice device)
        {
            Device = device;
            return true;
        }

        public void UpdateDeviceList()
        {
        }

        public bool InitializeViewData()
        {
            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
        }
    }

    public class FormTeaching : DeviceFormShell
    {
        public FormTeaching() : base("Teaching") { }

        public UInt16 PTItemNo { get; set; }
    }
}
