/*
 * Shows and edits the input/output pin assignment map of one motion device, using twelve input pin
 * editors and ten output pin editors. The target selector raises TargetChanged, which goes to
 * ChangeTargetDevice. That method stores the device, asks the shared Assistance object to load
 * parameters and the map if they are not yet loaded, then hands the device to every pin editor and
 * refreshes them. Buttons and hidden menu items share the same handlers, each passing the current
 * device to an Assistance operation. Later map changes arrive through UpdateDataofDevice, which
 * refreshes a single pin editor.
 */
using MainGUI.MotionSetup;
using NLog;
using System;
using System.Windows.Forms;

namespace MainGUI
{
	public class FormIOSetting : Form, ISingleDeviceForm, IDeviceForm
	{
		private Assistance m_Assistance = Assistance.Instance;

		/// <summary>
		/// Assigned only in ChangeTargetDevice; it is null when nothing is chosen or the chosen
		/// device is not a Motion, and then every action handler does nothing.
		/// </summary>
		private NetworkModule.Motion m_TargetDevice;

		private AppOptions m_option = AppOptions.Instance;

		private static Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The array index equals the pin number given to each editor and the PinNo that
		/// UpdateDataofDevice uses to pick one.
		/// </summary>
		private UCIOAssign[] lstInputPins;

		private UCIOAssign[] lstOutputPins;

		private System.ComponentModel.IContainer components;

		private GroupBox groupBox1;

		private GroupBox groupBox2;

		private Button buttonClose;

		private Button buttonSaveFile;

		private Button buttonLoadFile;

		private Button buttonSaveROM;

		private Button buttonLoadROM;

		private Button buttonSetToDefault;

		private UCTarget controlTarget;

		private FlowLayoutPanel flowLayoutPanel1;

		private UCIOAssign ioassignOutputPin1;

		private UCIOAssign ioassignOutputPin2;

		private UCIOAssign ioassignOutputPin3;

		private UCIOAssign ioassignOutputPin4;

		private UCIOAssign ioassignOutputPin5;

		private UCIOAssign ioassignOutputPin6;

		private UCIOAssign ioassignOutputPin7;

		private UCIOAssign ioassignOutputPin8;

		private UCIOAssign ioassignOutputPin9;

		private FlowLayoutPanel flowLayoutPanel2;

		private UCIOAssign ioassignInputPin1;

		private UCIOAssign ioassignInputPin2;

		private UCIOAssign ioassignInputPin3;

		private UCIOAssign ioassignInputPin4;

		private UCIOAssign ioassignInputPin5;

		private UCIOAssign ioassignInputPin6;

		private UCIOAssign ioassignInputPin7;

		private UCIOAssign ioassignInputPin8;

		private UCIOAssign ioassignInputPin9;

		private UCIOAssign ioassignInputPin10;

		private UCIOAssign ioassignInputPin11;

		private UCIOAssign ioassignInputPin12;

		private UCIOAssign ioassignOutputPin10;

		private MenuStrip menuStripIOSetting;

		private ToolStripMenuItem menuitemIOSetting;
		private ToolStripMenuItem menuitemSetToDefault;
		private ToolStripMenuItem menuitemLoadROM;
		private ToolStripMenuItem menuitemSaveToROM;
		private ToolStripMenuItem menuitemLoadFile;
		private ToolStripMenuItem menuitemSaveToFile;

		public bool IsVisible => 
            base.Visible;

        public bool IsAlive =>
            !base.IsDisposed;

        /// <summary>
        /// The setter does not assign the field; it asks the selector to select the device, and the
        /// field changes only through ChangeTargetDevice.
        /// </summary>
        public NetworkModule.IDevice Device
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

		public FormIOSetting()
		{
			InitializeComponent();
			// These arrays must be built after InitializeComponent, because the pin editor fields
			// are null until it runs.
			lstInputPins = new UCIOAssign[12]
			{
				ioassignInputPin1,
				ioassignInputPin2,
				ioassignInputPin3,
				ioassignInputPin4,
				ioassignInputPin5,
				ioassignInputPin6,
				ioassignInputPin7,
				ioassignInputPin8,
				ioassignInputPin9,
				ioassignInputPin10,
				ioassignInputPin11,
				ioassignInputPin12
			};
			lstOutputPins = new UCIOAssign[10]
			{
				ioassignOutputPin1,
				ioassignOutputPin2,
				ioassignOutputPin3,
				ioassignOutputPin4,
				ioassignOutputPin5,
				ioassignOutputPin6,
				ioassignOutputPin7,
				ioassignOutputPin8,
				ioassignOutputPin9,
				ioassignOutputPin10
			};
			// Inputs and outputs both number from 0, so input pin 0 and output pin 0 differ only
			// by bOutput.
			for (byte b = 0; b < lstInputPins.Length; b++)
			{
				lstInputPins[b].bOutput = false;
				lstInputPins[b].iPinNo = b;
			}
			for (byte b2 = 0; b2 < lstOutputPins.Length; b2++)
			{
				lstOutputPins[b2].bOutput = true;
				lstOutputPins[b2].iPinNo = b2;
			}
			controlTarget.m_ViewType = NetworkModule.VIEWTYPE.VT_MOTOR_OR_DRIVER;
			// The menu is hidden, but its items stay wired to the same handlers as the buttons.
			this.menuStripIOSetting.Visible = false;
		}

		private void FormIOSetting_Load(object sender, EventArgs e)
		{
			// Re-selects the stored device in the selector on load; on the first load the field is
			// still null.
			Device = m_TargetDevice;
		}

		private void FormIOSetting_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Any close other than the MDI parent closing becomes a hide, so the instance and its
			// target survive; buttonClose and TargetLost therefore only hide the form.
			if (e.CloseReason != CloseReason.MdiFormClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}

		private void buttonSetToDefault_Click(object sender, EventArgs e)
		{
			if (m_TargetDevice != null)
			{
				m_Assistance.OnIOAssignMapSetToDefault(m_TargetDevice);
				// Virtual devices get an immediate full refresh; for other devices the view is not
				// refreshed here.
				if (m_TargetDevice.IsVirtual)
				{
					UpdateIOAssignMap();
				}
			}
		}

		private void buttonLoadROM_Click(object sender, EventArgs e)
		{
			if (m_TargetDevice != null)
			{
				m_Assistance.OnIOAssignMapLoadingFromROM(m_TargetDevice);
				if (m_TargetDevice.IsVirtual)
				{
					UpdateIOAssignMap();
				}
			}
		}

		private void buttonSaveROM_Click(object sender, EventArgs e)
		{
			if (m_TargetDevice != null)
			{
				m_Assistance.OnIOAssignMapSavingToROM(m_TargetDevice);
			}
		}

		private void buttonLoadFile_Click(object sender, EventArgs e)
		{
			if (m_TargetDevice != null)
			{
				m_Assistance.OnIOAssignMapLoadingFromFile(m_TargetDevice);
				if (m_TargetDevice.IsVirtual)
				{
					UpdateIOAssignMap();
				}
			}
		}

		private void buttonSaveFile_Click(object sender, EventArgs e)
		{
			if (m_TargetDevice != null)
			{
				m_Assistance.OnIOAssignMapSavingToFile(m_TargetDevice);
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		public void UpdateDeviceList()
		{
			controlTarget.UpdateDeviceList();
		}

		public bool ChangeTargetDevice(NetworkModule.IDevice device)
		{
			// A device that is not a Motion becomes null, and the pin editors then receive null.
			m_TargetDevice = (device as NetworkModule.Motion);
			if (m_TargetDevice != null)
			{
				// Parameters are requested before the map, in that order.
				if (!m_TargetDevice.ParameterLoaded)
				{
					m_Assistance.OnParametersLoading(m_TargetDevice);
				}
				if (!m_TargetDevice.IOAssignMapLoaded)
				{
					m_Assistance.OnIOAssignMapLoading(m_TargetDevice);
				}
			}
			UCIOAssign[] array = lstInputPins;
			foreach (UCIOAssign uCIOAssign in array)
			{
				uCIOAssign.SelectTarget(m_TargetDevice);
			}
			UCIOAssign[] array2 = lstOutputPins;
			foreach (UCIOAssign uCIOAssign2 in array2)
			{
				uCIOAssign2.SelectTarget(m_TargetDevice);
			}
			InitializeViewData();
			return true;
		}

		public bool InitializeViewData()
		{
			if (m_TargetDevice != null)
			{
				// ROM actions are disabled for virtual devices; with no device the previous
				// enabled state is kept.
				buttonLoadROM.Enabled = !m_TargetDevice.IsVirtual;
				buttonSaveROM.Enabled = !m_TargetDevice.IsVirtual;
				menuitemLoadROM.Enabled = !m_TargetDevice.IsVirtual;
				menuitemSaveToROM.Enabled = !m_TargetDevice.IsVirtual;
			}
			UpdateIOAssignMap();
			return true;
		}

		public void UpdateDataofDevice(NetworkModule.ITargetUpdateEvent evt)
		{
			// Only pin map events for the current target pass. A PinNo beyond the array is
			// ignored: for example, output PinNo 10 with ten output editors (0 to 9) refreshes
			// nothing.
			if (evt.EventType == NetworkModule.EventType.ET_IOASSIGN_PINMAP && m_TargetDevice != null && m_TargetDevice.TargetID == evt.Target)
			{
				NetworkModule.IOAssignMapEventArgs iOAssignMapEventArgs = (NetworkModule.IOAssignMapEventArgs)evt;
				if (!iOAssignMapEventArgs.IsOutputPin)
				{
					if (iOAssignMapEventArgs.PinNo < lstInputPins.Length)
					{
						lstInputPins[iOAssignMapEventArgs.PinNo].OnUpdateViewData();
					}
				}
				else if (iOAssignMapEventArgs.PinNo < lstOutputPins.Length)
				{
					lstOutputPins[iOAssignMapEventArgs.PinNo].OnUpdateViewData();
				}
			}
		}

		public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
		{
			// Timer callback; refreshes only the selector, passing false, not the pin editors.
			controlTarget.OnUpdateViewData(false);
		}

		private void controlTarget_TargetChanged(object sender, NetworkModule.DeviceEventArgs e)
		{
			ChangeTargetDevice(e.Device as NetworkModule.Motion);
		}

		private void controlTarget_TargetLost(object sender, NetworkModule.DeviceEventArgs e)
		{
			Close();
		}

		public void UpdateIOAssignMap()
		{
			UCIOAssign[] array = lstInputPins;
			foreach (UCIOAssign uCIOAssign in array)
			{
				uCIOAssign.OnUpdateViewData();
			}
			UCIOAssign[] array2 = lstOutputPins;
			foreach (UCIOAssign uCIOAssign2 in array2)
			{
				uCIOAssign2.OnUpdateViewData();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; each menu item is wired to the matching button's click handler, and the
		/// form handles Load and FormClosing.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIOSetting));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.ioassignInputPin1 = new MainGUI.UCIOAssign();
            this.ioassignInputPin2 = new MainGUI.UCIOAssign();
            this.ioassignInputPin3 = new MainGUI.UCIOAssign();
            this.ioassignInputPin4 = new MainGUI.UCIOAssign();
            this.ioassignInputPin5 = new MainGUI.UCIOAssign();
            this.ioassignInputPin6 = new MainGUI.UCIOAssign();
            this.ioassignInputPin7 = new MainGUI.UCIOAssign();
            this.ioassignInputPin8 = new MainGUI.UCIOAssign();
            this.ioassignInputPin9 = new MainGUI.UCIOAssign();
            this.ioassignInputPin10 = new MainGUI.UCIOAssign();
            this.ioassignInputPin11 = new MainGUI.UCIOAssign();
            this.ioassignInputPin12 = new MainGUI.UCIOAssign();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ioassignOutputPin1 = new MainGUI.UCIOAssign();
            this.ioassignOutputPin2 = new MainGUI.UCIOAssign();
            this.ioassignOutputPin3 = new MainGUI.UCIOAssign();
            this.ioassignOutputPin4 = new MainGUI.UCIOAssign();
            this.ioassignOutputPin5 = new MainGUI.UCIOAssign();
            this.ioassignOutputPin6 = new MainGUI.UCIOAssign();
            this.ioassignOutputPin7 = new MainGUI.UCIOAssign();
            this.ioassignOutputPin8 = new MainGUI.UCIOAssign();
            this.ioassignOutputPin9 = new MainGUI.UCIOAssign();
            this.ioassignOutputPin10 = new MainGUI.UCIOAssign();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSaveFile = new System.Windows.Forms.Button();
            this.buttonLoadFile = new System.Windows.Forms.Button();
            this.buttonSaveROM = new System.Windows.Forms.Button();
            this.buttonLoadROM = new System.Windows.Forms.Button();
            this.buttonSetToDefault = new System.Windows.Forms.Button();
            this.controlTarget = new MainGUI.UCTarget();
            this.menuStripIOSetting = new System.Windows.Forms.MenuStrip();
            this.menuitemIOSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSetToDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemLoadROM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSaveToROM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemLoadFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSaveToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.menuStripIOSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.flowLayoutPanel2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin1);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin2);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin3);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin4);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin5);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin6);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin7);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin8);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin9);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin10);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin11);
            this.flowLayoutPanel2.Controls.Add(this.ioassignInputPin12);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // ioassignInputPin1
            // 
            resources.ApplyResources(this.ioassignInputPin1, "ioassignInputPin1");
            this.ioassignInputPin1.Name = "ioassignInputPin1";
            // 
            // ioassignInputPin2
            // 
            resources.ApplyResources(this.ioassignInputPin2, "ioassignInputPin2");
            this.ioassignInputPin2.Name = "ioassignInputPin2";
            // 
            // ioassignInputPin3
            // 
            resources.ApplyResources(this.ioassignInputPin3, "ioassignInputPin3");
            this.ioassignInputPin3.Name = "ioassignInputPin3";
            // 
            // ioassignInputPin4
            // 
            resources.ApplyResources(this.ioassignInputPin4, "ioassignInputPin4");
            this.ioassignInputPin4.Name = "ioassignInputPin4";
            // 
            // ioassignInputPin5
            // 
            resources.ApplyResources(this.ioassignInputPin5, "ioassignInputPin5");
            this.ioassignInputPin5.Name = "ioassignInputPin5";
            // 
            // ioassignInputPin6
            // 
            resources.ApplyResources(this.ioassignInputPin6, "ioassignInputPin6");
            this.ioassignInputPin6.Name = "ioassignInputPin6";
            // 
            // ioassignInputPin7
            // 
            resources.ApplyResources(this.ioassignInputPin7, "ioassignInputPin7");
            this.ioassignInputPin7.Name = "ioassignInputPin7";
            // 
            // ioassignInputPin8
            // 
            resources.ApplyResources(this.ioassignInputPin8, "ioassignInputPin8");
            this.ioassignInputPin8.Name = "ioassignInputPin8";
            // 
            // ioassignInputPin9
            // 
            resources.ApplyResources(this.ioassignInputPin9, "ioassignInputPin9");
            this.ioassignInputPin9.Name = "ioassignInputPin9";
            // 
            // ioassignInputPin10
            // 
            resources.ApplyResources(this.ioassignInputPin10, "ioassignInputPin10");
            this.ioassignInputPin10.Name = "ioassignInputPin10";
            // 
            // ioassignInputPin11
            // 
            resources.ApplyResources(this.ioassignInputPin11, "ioassignInputPin11");
            this.ioassignInputPin11.Name = "ioassignInputPin11";
            // 
            // ioassignInputPin12
            // 
            resources.ApplyResources(this.ioassignInputPin12, "ioassignInputPin12");
            this.ioassignInputPin12.Name = "ioassignInputPin12";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.flowLayoutPanel1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.ioassignOutputPin1);
            this.flowLayoutPanel1.Controls.Add(this.ioassignOutputPin2);
            this.flowLayoutPanel1.Controls.Add(this.ioassignOutputPin3);
            this.flowLayoutPanel1.Controls.Add(this.ioassignOutputPin4);
            this.flowLayoutPanel1.Controls.Add(this.ioassignOutputPin5);
            this.flowLayoutPanel1.Controls.Add(this.ioassignOutputPin6);
            this.flowLayoutPanel1.Controls.Add(this.ioassignOutputPin7);
            this.flowLayoutPanel1.Controls.Add(this.ioassignOutputPin8);
            this.flowLayoutPanel1.Controls.Add(this.ioassignOutputPin9);
            this.flowLayoutPanel1.Controls.Add(this.ioassignOutputPin10);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ioassignOutputPin1
            // 
            resources.ApplyResources(this.ioassignOutputPin1, "ioassignOutputPin1");
            this.ioassignOutputPin1.Name = "ioassignOutputPin1";
            // 
            // ioassignOutputPin2
            // 
            resources.ApplyResources(this.ioassignOutputPin2, "ioassignOutputPin2");
            this.ioassignOutputPin2.Name = "ioassignOutputPin2";
            // 
            // ioassignOutputPin3
            // 
            resources.ApplyResources(this.ioassignOutputPin3, "ioassignOutputPin3");
            this.ioassignOutputPin3.Name = "ioassignOutputPin3";
            // 
            // ioassignOutputPin4
            // 
            resources.ApplyResources(this.ioassignOutputPin4, "ioassignOutputPin4");
            this.ioassignOutputPin4.Name = "ioassignOutputPin4";
            // 
            // ioassignOutputPin5
            // 
            resources.ApplyResources(this.ioassignOutputPin5, "ioassignOutputPin5");
            this.ioassignOutputPin5.Name = "ioassignOutputPin5";
            // 
            // ioassignOutputPin6
            // 
            resources.ApplyResources(this.ioassignOutputPin6, "ioassignOutputPin6");
            this.ioassignOutputPin6.Name = "ioassignOutputPin6";
            // 
            // ioassignOutputPin7
            // 
            resources.ApplyResources(this.ioassignOutputPin7, "ioassignOutputPin7");
            this.ioassignOutputPin7.Name = "ioassignOutputPin7";
            // 
            // ioassignOutputPin8
            // 
            resources.ApplyResources(this.ioassignOutputPin8, "ioassignOutputPin8");
            this.ioassignOutputPin8.Name = "ioassignOutputPin8";
            // 
            // ioassignOutputPin9
            // 
            resources.ApplyResources(this.ioassignOutputPin9, "ioassignOutputPin9");
            this.ioassignOutputPin9.Name = "ioassignOutputPin9";
            // 
            // ioassignOutputPin10
            // 
            resources.ApplyResources(this.ioassignOutputPin10, "ioassignOutputPin10");
            this.ioassignOutputPin10.Name = "ioassignOutputPin10";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSaveFile
            // 
            resources.ApplyResources(this.buttonSaveFile, "buttonSaveFile");
            this.buttonSaveFile.Name = "buttonSaveFile";
            this.buttonSaveFile.UseVisualStyleBackColor = true;
            this.buttonSaveFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
            // 
            // buttonLoadFile
            // 
            resources.ApplyResources(this.buttonLoadFile, "buttonLoadFile");
            this.buttonLoadFile.Name = "buttonLoadFile";
            this.buttonLoadFile.UseVisualStyleBackColor = true;
            this.buttonLoadFile.Click += new System.EventHandler(this.buttonLoadFile_Click);
            // 
            // buttonSaveROM
            // 
            resources.ApplyResources(this.buttonSaveROM, "buttonSaveROM");
            this.buttonSaveROM.Name = "buttonSaveROM";
            this.buttonSaveROM.UseVisualStyleBackColor = true;
            this.buttonSaveROM.Click += new System.EventHandler(this.buttonSaveROM_Click);
            // 
            // buttonLoadROM
            // 
            resources.ApplyResources(this.buttonLoadROM, "buttonLoadROM");
            this.buttonLoadROM.Name = "buttonLoadROM";
            this.buttonLoadROM.UseVisualStyleBackColor = true;
            this.buttonLoadROM.Click += new System.EventHandler(this.buttonLoadROM_Click);
            // 
            // buttonSetToDefault
            // 
            resources.ApplyResources(this.buttonSetToDefault, "buttonSetToDefault");
            this.buttonSetToDefault.Name = "buttonSetToDefault";
            this.buttonSetToDefault.UseVisualStyleBackColor = true;
            this.buttonSetToDefault.Click += new System.EventHandler(this.buttonSetToDefault_Click);
            // 
            // controlTarget
            // 
            resources.ApplyResources(this.controlTarget, "controlTarget");
            this.controlTarget.Name = "controlTarget";
            this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
            this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
            // 
            // menuStripIOSetting
            // 
            resources.ApplyResources(this.menuStripIOSetting, "menuStripIOSetting");
            this.menuStripIOSetting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemIOSetting});
            this.menuStripIOSetting.Name = "menuStripIOSetting";
            // 
            // menuitemIOSetting
            // 
            resources.ApplyResources(this.menuitemIOSetting, "menuitemIOSetting");
            this.menuitemIOSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemSetToDefault,
            this.menuitemLoadROM,
            this.menuitemSaveToROM,
            this.menuitemLoadFile,
            this.menuitemSaveToFile});
            this.menuitemIOSetting.Name = "menuitemIOSetting";
            // 
            // menuitemSetToDefault
            // 
            resources.ApplyResources(this.menuitemSetToDefault, "menuitemSetToDefault");
            this.menuitemSetToDefault.Name = "menuitemSetToDefault";
            this.menuitemSetToDefault.Click += new System.EventHandler(this.buttonSetToDefault_Click);
            // 
            // menuitemLoadROM
            // 
            resources.ApplyResources(this.menuitemLoadROM, "menuitemLoadROM");
            this.menuitemLoadROM.Name = "menuitemLoadROM";
            this.menuitemLoadROM.Click += new System.EventHandler(this.buttonLoadROM_Click);
            // 
            // menuitemSaveToROM
            // 
            resources.ApplyResources(this.menuitemSaveToROM, "menuitemSaveToROM");
            this.menuitemSaveToROM.Name = "menuitemSaveToROM";
            this.menuitemSaveToROM.Click += new System.EventHandler(this.buttonSaveROM_Click);
            // 
            // menuitemLoadFile
            // 
            resources.ApplyResources(this.menuitemLoadFile, "menuitemLoadFile");
            this.menuitemLoadFile.Name = "menuitemLoadFile";
            this.menuitemLoadFile.Click += new System.EventHandler(this.buttonLoadFile_Click);
            // 
            // menuitemSaveToFile
            // 
            resources.ApplyResources(this.menuitemSaveToFile, "menuitemSaveToFile");
            this.menuitemSaveToFile.Name = "menuitemSaveToFile";
            this.menuitemSaveToFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
            // 
            // FormIOSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.menuStripIOSetting);
            this.Controls.Add(this.controlTarget);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSaveFile);
            this.Controls.Add(this.buttonLoadFile);
            this.Controls.Add(this.buttonSaveROM);
            this.Controls.Add(this.buttonLoadROM);
            this.Controls.Add(this.buttonSetToDefault);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStripIOSetting;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIOSetting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormIOSetting_FormClosing);
            this.Load += new System.EventHandler(this.FormIOSetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.menuStripIOSetting.ResumeLayout(false);
            this.menuStripIOSetting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
