/*
 * Shows and edits the parameter table of one motion device chosen in the embedded target selector.
 * A TargetChanged event stores the device, requests a parameter load if needed, and calls
 * InitializeViewData to toggle the ROM controls, rebuild rows when the device description changes
 * and refresh every value. Edits in the table are written to the device one parameter at a time,
 * and parameter-changed events for the same device refresh a single row. The hidden menu items
 * share the button handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using NetworkModule;
using NLog;

namespace MainGUI
{
	public class FormParamList : Form, ISingleDeviceForm
	{
		private static Logger logger = LogManager.GetCurrentClassLogger();

		private Assistance m_Assistance = Assistance.Instance;
		private AppOptions m_option = AppOptions.Instance;

		private Motion m_TargetDevice;
		
		/// <summary>
		/// Description file the current rows were built from; rows are rebuilt only when a target
		/// with a different file is selected.
		/// </summary>
		private string m_sParamTable_ProductDescFile = "";

		private IContainer components = null;

		private GroupBox groupBox1;
		private CCEditableListView listParamTable;
		private ColumnHeader columnNo;
		private ColumnHeader columnName;
		private ColumnHeader columnUnit;
		private ColumnHeader columnField;
		private ColumnHeader columnDefault;
		private ColumnHeader columnValue;
		private ColumnHeader columnComment;
		private Button buttonSetToDefault;
		private Button buttonLoadROM;
		private Button buttonSaveROM;
		private Button buttonLoadFile;
		private Button buttonSaveFile;
		private Button buttonClose;

		private UCTarget controlTarget;

		private MenuStrip menuStripParameterList;
		private ToolStripMenuItem menuitemParameterList;
		private ToolStripMenuItem menuitemSetToDefault;
		private ToolStripMenuItem menuitemLoadROM;
		private ToolStripMenuItem menuitemSaveROM;
		private ToolStripMenuItem menuitemLoadFile;
		private ToolStripMenuItem menuitemSaveToFile;
		
		public FormParamList()
		{
			InitializeComponent();

			listParamTable.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(listParamTable, true, null);

			// Highlighting of default and changed values is read from the app options once, at
			// construction.
			listParamTable.HighlightDefaultValue = m_option.GetOption("HighlightDefaultValue").Boolean;
			listParamTable.HighlightChangedValue = m_option.GetOption("HighlightChangedValue").Boolean;

			controlTarget.m_ViewType = VIEWTYPE.VT_MOTION;

			// The menu strip is hidden, but its items stay wired to the button handlers and its
			// ROM items are enabled and disabled with the buttons.
			menuStripParameterList.Visible = false;
		}

		private void FormParamList_Load(object sender, EventArgs e)
		{
			Device = m_TargetDevice;
		}

		private void FormParamList_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing only hides the form unless the MDI parent is shutting down, so the Close in
			// TargetLost also just hides it.
			if ( e.CloseReason != CloseReason.MdiFormClosing )
			{
				e.Cancel = true;
				Hide();
			}
		}

		private void buttonSetToDefault_Click(object sender, EventArgs e)
		{
			if ( m_TargetDevice != null )
			{
				m_Assistance.OnParametersSetToDefault(m_TargetDevice);

				//force to update ui if virtual motor
				if ( m_TargetDevice.IsVirtual )
					UpdateParameterView();
			}
		}

		private void buttonLoadROM_Click(object sender, EventArgs e)
		{
			if ( m_TargetDevice != null )
			{
				m_Assistance.OnParametersLoadingFromROM(m_TargetDevice);

				//force to update ui if virtual motor
				if ( m_TargetDevice.IsVirtual )
					UpdateParameterView();
			}
		}

		private void buttonSaveROM_Click(object sender, EventArgs e)
		{
			if ( m_TargetDevice != null )
				m_Assistance.OnParametersSavingToROM(m_TargetDevice);
		}

		private void buttonLoadFile_Click(object sender, EventArgs e)
		{
			if ( m_TargetDevice != null )
			{
				m_Assistance.OnParametersLoadingFromFile(m_TargetDevice);

				//force to update ui if virtual motor
				if ( m_TargetDevice.IsVirtual )
					UpdateParameterView();
			}
		}

		private void buttonSaveFile_Click(object sender, EventArgs e)
		{
			if ( m_TargetDevice != null )
				m_Assistance.OnParametersSavingToFile(m_TargetDevice);
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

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
			get { return m_TargetDevice; }
			set
			{
				// The setter only forwards the device to the selector; m_TargetDevice is assigned
				// solely in ChangeTargetDevice and controlTarget_TargetLost, so the getter may not
				// return a value just set.
				controlTarget.SelectTarget(value);
			}
		}

		public void UpdateDeviceList()
		{
			controlTarget.UpdateDeviceList();
		}

		public bool ChangeTargetDevice(IDevice device)
		{
			// Non-motion devices become null here, and InitializeViewData then leaves the rows and
			// buttons unchanged.
			m_TargetDevice = device as Motion;
			if ( m_TargetDevice != null && !m_TargetDevice.ParameterLoaded )
				m_Assistance.OnParametersLoading(m_TargetDevice);

			return InitializeViewData();
		}

		public bool InitializeViewData()
		{
			if ( m_TargetDevice != null )
			{
				// Virtual devices get no ROM load or save from either the buttons or the menu.
				buttonLoadROM.Enabled = !m_TargetDevice.IsVirtual;
				buttonSaveROM.Enabled = !m_TargetDevice.IsVirtual;
				menuitemLoadROM.Enabled = !m_TargetDevice.IsVirtual;
				menuitemSaveROM.Enabled = !m_TargetDevice.IsVirtual;
			}

			InitializeParameterView();
			UpdateParameterView();

			return true;
		}

		public void UpdateDataofDevice(ITargetUpdateEvent evt)
		{
			// Only events for the current target pass, and only the row of the changed parameter
			// number is refreshed.
			if ( evt.EventType == EventType.E_PARAM_CHANGED &&
				 m_TargetDevice != null && evt.Target == m_TargetDevice.TargetID )
			{
				ParameterEventArgs e = (ParameterEventArgs)evt;

				listParamTable.UpdateParameter(e.ParamNo);
			}
		}

		public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
		{
			controlTarget.OnUpdateViewData(false);
		}

		private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
		{
			ChangeTargetDevice(e.Device as Motion);
		}

		private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
		{
			m_TargetDevice = null;
			Close();
		}
		
		private void listParamTable_ValueChanged(object sender, ValueChangedEventArgs e)
		{
			if ( e.Column >= 0 && e.Column < listParamTable.Items.Count )
			{
				uint ParamNo = e.ParamNo;
				logger.Debug("Param Edited {0}, {1}", e.ParamNo, (int)e.Value);

				if ( m_TargetDevice != null )
				{
					// If the device rejects the write, its last error function and code are shown;
					// the row is refreshed in both cases.
					if ( !m_TargetDevice.SetParameter(ParamNo, (int)e.Value) )
					{
						Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
					}
				}

				listParamTable.UpdateParameter(ParamNo);
			}
		}
		
		public void InitializeParameterView()
		{
			if ( m_TargetDevice != null )
			{
				listParamTable.BeginUpdate();
				// Switching between devices with the same description file keeps the existing rows
				// and only rebinds and refreshes them.
				if ( string.Equals(m_sParamTable_ProductDescFile, m_TargetDevice.DeviceDesc.sFileName) == false )
				{
					m_sParamTable_ProductDescFile = m_TargetDevice.DeviceDesc.sFileName;
					listParamTable.Items.Clear();
					foreach ( PARAMETER param in m_TargetDevice.Parameters )
						listParamTable.AddParameter(param);
				}

				// Each row's Tag is repointed to the current device's parameter at the same
				// position, which relies on the parameter list having the count and order the rows
				// were built from.
				int i=0;
				foreach ( PARAMETER param in m_TargetDevice.Parameters )
					listParamTable.Items[i++].Tag = param;

				listParamTable.EndUpdate();
			}
		}

		public void UpdateParameterView()
		{
			if ( m_TargetDevice != null )
			{
				listParamTable.BeginUpdate();
				listParamTable.UpdateAllParameters();
				listParamTable.EndUpdate();
			}
		}

		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the seven fixed columns and wires the list's ValueChanged and the selector's
		/// target events that drive this form.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormParamList));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listParamTable = new MainGUI.CCEditableListView();
			this.columnNo = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnUnit = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnField = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnDefault = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnValue = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnComment = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.buttonSetToDefault = new System.Windows.Forms.Button();
			this.buttonLoadROM = new System.Windows.Forms.Button();
			this.buttonSaveROM = new System.Windows.Forms.Button();
			this.buttonLoadFile = new System.Windows.Forms.Button();
			this.buttonSaveFile = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.menuStripParameterList = new System.Windows.Forms.MenuStrip();
			this.menuitemParameterList = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemSetToDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemLoadROM = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemSaveROM = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemLoadFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemSaveToFile = new System.Windows.Forms.ToolStripMenuItem();
			this.controlTarget = new MainGUI.UCTarget();
			this.groupBox1.SuspendLayout();
			this.menuStripParameterList.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.listParamTable);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// listParamTable
			// 
			resources.ApplyResources(this.listParamTable, "listParamTable");
			this.listParamTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNo,
            this.columnName,
            this.columnUnit,
            this.columnField,
            this.columnDefault,
            this.columnValue,
            this.columnComment});
			this.listParamTable.FullRowSelect = true;
			this.listParamTable.GridLines = true;
			this.listParamTable.MultiSelect = false;
			this.listParamTable.Name = "listParamTable";
			this.listParamTable.UseCompatibleStateImageBehavior = false;
			this.listParamTable.View = System.Windows.Forms.View.Details;
			this.listParamTable.ValueChanged += new System.EventHandler<MainGUI.ValueChangedEventArgs>(this.listParamTable_ValueChanged);
			// 
			// columnNo
			// 
			resources.ApplyResources(this.columnNo, "columnNo");
			// 
			// columnName
			// 
			resources.ApplyResources(this.columnName, "columnName");
			// 
			// columnUnit
			// 
			resources.ApplyResources(this.columnUnit, "columnUnit");
			// 
			// columnField
			// 
			resources.ApplyResources(this.columnField, "columnField");
			// 
			// columnDefault
			// 
			resources.ApplyResources(this.columnDefault, "columnDefault");
			// 
			// columnValue
			// 
			resources.ApplyResources(this.columnValue, "columnValue");
			// 
			// columnComment
			// 
			resources.ApplyResources(this.columnComment, "columnComment");
			// 
			// buttonSetToDefault
			// 
			resources.ApplyResources(this.buttonSetToDefault, "buttonSetToDefault");
			this.buttonSetToDefault.Name = "buttonSetToDefault";
			this.buttonSetToDefault.UseVisualStyleBackColor = true;
			this.buttonSetToDefault.Click += new System.EventHandler(this.buttonSetToDefault_Click);
			// 
			// buttonLoadROM
			// 
			resources.ApplyResources(this.buttonLoadROM, "buttonLoadROM");
			this.buttonLoadROM.Name = "buttonLoadROM";
			this.buttonLoadROM.UseVisualStyleBackColor = true;
			this.buttonLoadROM.Click += new System.EventHandler(this.buttonLoadROM_Click);
			// 
			// buttonSaveROM
			// 
			resources.ApplyResources(this.buttonSaveROM, "buttonSaveROM");
			this.buttonSaveROM.Name = "buttonSaveROM";
			this.buttonSaveROM.UseVisualStyleBackColor = true;
			this.buttonSaveROM.Click += new System.EventHandler(this.buttonSaveROM_Click);
			// 
			// buttonLoadFile
			// 
			resources.ApplyResources(this.buttonLoadFile, "buttonLoadFile");
			this.buttonLoadFile.Name = "buttonLoadFile";
			this.buttonLoadFile.UseVisualStyleBackColor = true;
			this.buttonLoadFile.Click += new System.EventHandler(this.buttonLoadFile_Click);
			// 
			// buttonSaveFile
			// 
			resources.ApplyResources(this.buttonSaveFile, "buttonSaveFile");
			this.buttonSaveFile.Name = "buttonSaveFile";
			this.buttonSaveFile.UseVisualStyleBackColor = true;
			this.buttonSaveFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// menuStripParameterList
			// 
			this.menuStripParameterList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemParameterList});
			resources.ApplyResources(this.menuStripParameterList, "menuStripParameterList");
			this.menuStripParameterList.Name = "menuStripParameterList";
			// 
			// menuitemParameterList
			// 
			this.menuitemParameterList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemSetToDefault,
            this.menuitemLoadROM,
            this.menuitemSaveROM,
            this.menuitemLoadFile,
            this.menuitemSaveToFile});
			this.menuitemParameterList.Name = "menuitemParameterList";
			resources.ApplyResources(this.menuitemParameterList, "menuitemParameterList");
			// 
			// menuitemSetToDefault
			// 
			this.menuitemSetToDefault.Name = "menuitemSetToDefault";
			resources.ApplyResources(this.menuitemSetToDefault, "menuitemSetToDefault");
			this.menuitemSetToDefault.Click += new System.EventHandler(this.buttonSetToDefault_Click);
			// 
			// menuitemLoadROM
			// 
			this.menuitemLoadROM.Name = "menuitemLoadROM";
			resources.ApplyResources(this.menuitemLoadROM, "menuitemLoadROM");
			this.menuitemLoadROM.Click += new System.EventHandler(this.buttonLoadROM_Click);
			// 
			// menuitemSaveROM
			// 
			this.menuitemSaveROM.Name = "menuitemSaveROM";
			resources.ApplyResources(this.menuitemSaveROM, "menuitemSaveROM");
			this.menuitemSaveROM.Click += new System.EventHandler(this.buttonSaveROM_Click);
			// 
			// menuitemLoadFile
			// 
			this.menuitemLoadFile.Name = "menuitemLoadFile";
			resources.ApplyResources(this.menuitemLoadFile, "menuitemLoadFile");
			this.menuitemLoadFile.Click += new System.EventHandler(this.buttonLoadFile_Click);
			// 
			// menuitemSaveToFile
			// 
			this.menuitemSaveToFile.Name = "menuitemSaveToFile";
			resources.ApplyResources(this.menuitemSaveToFile, "menuitemSaveToFile");
			this.menuitemSaveToFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
			// 
			// controlTarget
			// 
			resources.ApplyResources(this.controlTarget, "controlTarget");
			this.controlTarget.Name = "controlTarget";
			this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
			this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
			// 
			// FormParamList
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.menuStripParameterList);
			this.Controls.Add(this.controlTarget);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSaveFile);
			this.Controls.Add(this.buttonLoadFile);
			this.Controls.Add(this.buttonSaveROM);
			this.Controls.Add(this.buttonLoadROM);
			this.Controls.Add(this.buttonSetToDefault);
			this.Controls.Add(this.groupBox1);
			this.MainMenuStrip = this.menuStripParameterList;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormParamList";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormParamList_FormClosing);
			this.Load += new System.EventHandler(this.FormParamList_Load);
			this.groupBox1.ResumeLayout(false);
			this.menuStripParameterList.ResumeLayout(false);
			this.menuStripParameterList.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}
}
