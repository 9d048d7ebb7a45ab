/*
 * Shows the parameters of every motion device in the target list side by side in one table so
 * their values can be compared. Rows are keyed by parameter name: four fixed columns hold name,
 * unit, field and default, and one column per motion device follows. ShowParameters rebuilds the
 * whole table whenever the device list is set or refreshed, while UpdateDataofDevice patches a
 * single cell when a parameter-changed event arrives. Cells whose value differs from the default
 * are drawn bold, and UpdateComparison tints each row by whether its device cells agree and
 * whether any are blank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using NetworkModule;
using NLog;

namespace MainGUI
{
	public class FormParamCompare : Form, IMultiDevicesForm
	{
		private static Logger logger = LogManager.GetCurrentClassLogger();

		private NetworkManager m_Network = NetworkManager.Instance;
		private Assistance m_Assistance = Assistance.Instance;
		private AppOptions m_option = AppOptions.Instance;

		/// <summary>
		/// May contain nulls and non-motion devices; only motion devices get a column, while the
		/// ROM buttons act on every non-null entry.
		/// </summary>
		private List<IDevice> m_lstTargetDevices;

		/// <summary>
		/// Row tints set by UpdateComparison: window when all device cells are filled and equal,
		/// wheat when filled but unequal, light gray when equal with blanks, orange when unequal
		/// with blanks.
		/// </summary>
		private Color m_clrFullSame = SystemColors.Window;
		private Color m_clrFullDifferent = Color.Wheat;
		private Color m_clrPartialSame = Color.LightGray;
		private Color m_clrPartialDifferent = Color.Orange;

		private IContainer components = null;
		private GroupBox groupBox1;
		private ListView listParamComp;
		private ColumnHeader columnName;
		private ColumnHeader columnUnit;
		private ColumnHeader columnField;
		private ColumnHeader columnDefault;
		private Button buttonLoadROM;
		private Button buttonSaveROM;
		private Button buttonClose;

		/// <summary>
		/// Device k, counting motion devices only from zero, sits in column COL_DEVICE + k, so
		/// three motion devices give columns 0 to 6.
		/// </summary>
		private const int COL_NAME = 0, COL_UNIT = 1, COL_FIELD = 2, COL_DEFAULT = 3, COL_DEVICE = 4;

		public FormParamCompare()
		{
			InitializeComponent();

			// DoubleBuffered is protected on ListView, so reflection sets it to reduce flicker on
			// full redraws.
			listParamComp.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(listParamComp, true, null);
		}

		private void FormParamCompare_Load(object sender, EventArgs e)
		{
			ShowParameters();
		}

		private void FormParamCompare_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing only hides the form unless the MDI parent is shutting down, so the instance
			// and its device list are reused.
			if ( e.CloseReason != CloseReason.MdiFormClosing )
			{
				e.Cancel = true;
				Hide();
			}
		}
		
		private void buttonLoadROM_Click(object sender, EventArgs e)
		{
			foreach ( IDevice device in m_lstTargetDevices )
			{
				if ( device != null )
					m_Assistance.OnParametersLoadingFromROM(device);
			}
		}

		private void buttonSaveROM_Click(object sender, EventArgs e)
		{
			foreach ( IDevice device in m_lstTargetDevices )
			{
				if ( device != null )
					m_Assistance.OnParametersSavingToROM(device);
			}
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

		public List<IDevice> Devices
		{
			get { return m_lstTargetDevices; }
			set
			{
				m_lstTargetDevices = value;
				InitializeViewData();
			}
		}

		public void UpdateDeviceList()
		{
			InitializeViewData();
		}

		public bool InitializeViewData()
		{
			ShowParameters();

			return true;
		}

		public void UpdateDataofDevice(ITargetUpdateEvent evt)
		{
			if ( evt.EventType == EventType.E_PARAM_CHANGED )
			{
				ParameterEventArgs e = (ParameterEventArgs)evt;

				IDevice device = null;
				Motion motiondevice = null;
				// index becomes the count of D_MOTION devices before the event's device, matching
				// the column numbering of ShowParameters; it stays -1 if no device matches or the
				// match is not a Motion.
				int index = -1;
				int motionindex = 0;
				for ( int i=0; i<m_lstTargetDevices.Count; ++i )
				{
					device = m_lstTargetDevices[i];
					if ( device == null )
						continue;
					if ( e.Target == device.TargetID )
					{
						motiondevice = device as Motion;
						if ( motiondevice != null )
							index = motionindex;
						break;
					}
					if ( device.DeviceType == DEVICETYPE.D_MOTION )
						++motionindex;
				}

				if ( index >= 0 && motiondevice != null )
				{
					PARAMETER param = null;
					foreach ( PARAMETER p in motiondevice.Parameters )
						if ( p.No == e.ParamNo )
						{
							param = p;
							break;
						}

					if ( param != null )
					{
						ListViewItem item = null;
						foreach ( ListViewItem cur in listParamComp.Items )
						{
							// The row is matched by name, and only where this device's cell is
							// already filled.
							if ( cur.SubItems[COL_DEVICE+index].Text.Length > 0 &&
								 cur.SubItems[0].Text.Equals(param.Name) )
							{
								item = cur;
								break;
							}
						}

						if ( item != null )
						{
							listParamComp.BeginUpdate();
							item.SubItems[COL_DEVICE+index].Text = param.Value.ToString();
							Font oldfont = item.SubItems[COL_DEVICE+index].Font;
							// Non-bold cells share the row's Font object, so a reference mismatch
							// means the cell holds its own bold font.
							bool isbold = oldfont != item.Font;
							// Example: a bold cell returning to default takes the row font and its
							// bold font is disposed next; a bold cell still off default keeps its
							// font instead of allocating another.
							item.SubItems[COL_DEVICE+index].Font = (param.Value == param.Default) ? item.Font : (isbold ? oldfont : new Font(item.Font, FontStyle.Bold));
							if ( isbold && param.Value == param.Default ) oldfont.Dispose();
							UpdateComparison(item);
							listParamComp.EndUpdate();
						}
					}
				}
			}
		}

		public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
		{
		}
		
		public void ShowParameters()
		{
			listParamComp.BeginUpdate();
			// The bold fonts of the old cells are disposed before their rows are dropped.
			foreach ( ListViewItem cur in listParamComp.Items )
				foreach ( ListViewItem.ListViewSubItem sub in cur.SubItems )
					if ( sub.Font != cur.Font ) sub.Font.Dispose();
			listParamComp.Items.Clear();
			
			int motioncount = 0;
			foreach ( IDevice dev in m_lstTargetDevices )
			{
				if ( dev != null && dev.DeviceType == DEVICETYPE.D_MOTION )
					++motioncount;
			}
			InitTable(motioncount);

			// Counts motion devices only, so nulls and other device types leave no gap in the
			// column numbers.
			int index = 0;
			foreach ( IDevice dev in m_lstTargetDevices )
			{
				if ( dev != null && dev.DeviceType == DEVICETYPE.D_MOTION )
					ShowParameterValue(index++, dev as Motion);
			}
			UpdateComparison();

			listParamComp.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			listParamComp.EndUpdate();
		}

		private void InitTable(int count)
		{
			// Example: two motion devices give six columns; surplus columns from an earlier list
			// are removed from the end, and missing ones are added right-aligned with empty
			// headers that ShowParameterValue fills.
			count += COL_DEVICE;

			//remove columns
			while ( listParamComp.Columns.Count > count )
				listParamComp.Columns.RemoveAt(listParamComp.Columns.Count-1);

			//add columns
			while ( listParamComp.Columns.Count < count )
				listParamComp.Columns.Add("").TextAlign = HorizontalAlignment.Right;
		}

		private void ShowParameterValue(int index, Motion motiondevice)
		{
			if ( !motiondevice.ParameterLoaded )
				m_Assistance.OnParametersLoading(motiondevice);
			listParamComp.Columns[COL_DEVICE+index].Text = motiondevice.TargetIDShortString;
			foreach ( PARAMETER param in motiondevice.Parameters )
			{
				ListViewItem item = null;
				// The first device creates every row since the table was just cleared; later
				// devices reuse a row of the same name or append one whose earlier device cells
				// stay blank, marking it incomplete.
				if ( index != 0 )
				{
					foreach ( ListViewItem cur in listParamComp.Items )
						if ( cur.SubItems[COL_NAME].Text.Equals(param.Name) )
						{
							item = cur;
							break;
						}
				}
				if ( item == null )
				{
					item = CreateParameterItem(param);
				}

				item.SubItems[COL_DEVICE+index].Text = param.Value.ToString();
				// Per-cell fonts and colors apply only once the item stops imposing its own style
				// on subitems.
				item.UseItemStyleForSubItems = false;
				item.SubItems[COL_DEVICE+index].Font = (param.Value == param.Default) ? item.Font : new Font(item.Font, FontStyle.Bold);
			}
		}

		private ListViewItem CreateParameterItem(PARAMETER param)
		{
			// Padding uses the whole list's count, which is at least the column count InitTable
			// set from motion devices alone, so indexing by column stays in range.
			int column_count = m_lstTargetDevices.Count + COL_DEVICE;

			ListViewItem item = new ListViewItem();
			while ( item.SubItems.Count < column_count )
				item.SubItems.Add("");

			item.SubItems[COL_NAME].Text = param.Name;
			item.SubItems[COL_UNIT].Text = param.Unit;
			item.SubItems[COL_FIELD].Text = param.Field;
			item.SubItems[COL_DEFAULT].Text = param.Default.ToString();
			item.Tag = param.ID;

			listParamComp.Items.Add(item);

			return item;
		}

		private void UpdateComparison()
		{
			Color color;
			int column_count = listParamComp.Columns.Count;

			bool bDifferent, bIncomplete;
			string sFirst;
			foreach ( ListViewItem item in listParamComp.Items )
			{
				bDifferent = false;
				bIncomplete = false;
				sFirst = "";

				// sFirst becomes the first filled device cell; blanks mark the row incomplete and
				// a filled cell with other text marks it different. Example: "10", "", "12" is
				// both, so the row turns orange.
				for ( int i=COL_DEVICE; i<column_count; ++i )
				{
					if ( sFirst.Length <= 0 )
						sFirst = item.SubItems[i].Text;

					if ( item.SubItems[i].Text.Length <= 0 )
					{
						bIncomplete = true;
					}
					else if ( !sFirst.Equals(item.SubItems[i].Text) )
					{
						bDifferent = true;
					}
				}

				if ( !bDifferent )
				{
					color = bIncomplete ? m_clrPartialSame : m_clrFullSame;
				}
				else
				{
					color = bIncomplete ? m_clrPartialDifferent : m_clrFullDifferent;
				}

				// All subitems, fixed columns included, take the tint.
				foreach ( ListViewItem.ListViewSubItem sub_item in item.SubItems )
					sub_item.BackColor = color;
			}
		}

		private void UpdateComparison(ListViewItem item)
		{
			Color color;
			int column_count = listParamComp.Columns.Count;

			if ( item == null ) return;
			
			bool bDifferent = false, bIncomplete = false;
			string sFirst = "";

			for ( int i=COL_DEVICE; i<column_count; ++i )
			{
				if ( sFirst.Length <= 0 )
					sFirst = item.SubItems[i].Text;

				if ( item.SubItems[i].Text.Length <= 0 )
				{
					bIncomplete = true;
				}
				else if ( !sFirst.Equals(item.SubItems[i].Text) )
				{
					bDifferent = true;
				}
			}
			
			if ( !bDifferent )
			{
				color = bIncomplete ? m_clrPartialSame : m_clrFullSame;
			}
			else
			{
				color = bIncomplete ? m_clrPartialDifferent : m_clrFullDifferent;
			}
			
			foreach ( ListViewItem.ListViewSubItem sub_item in item.SubItems )
				sub_item.BackColor = color;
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
		/// Only the four fixed columns are created here; device columns come from InitTable at run
		/// time.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormParamCompare));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listParamComp = new System.Windows.Forms.ListView();
			this.columnName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnUnit = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnField = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnDefault = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.buttonLoadROM = new System.Windows.Forms.Button();
			this.buttonSaveROM = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.listParamComp);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// listParamComp
			// 
			this.listParamComp.AllowColumnReorder = true;
			resources.ApplyResources(this.listParamComp, "listParamComp");
			this.listParamComp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnUnit,
            this.columnField,
            this.columnDefault});
			this.listParamComp.FullRowSelect = true;
			this.listParamComp.GridLines = true;
			this.listParamComp.MultiSelect = false;
			this.listParamComp.Name = "listParamComp";
			this.listParamComp.UseCompatibleStateImageBehavior = false;
			this.listParamComp.View = System.Windows.Forms.View.Details;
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
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormParamCompare
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSaveROM);
			this.Controls.Add(this.buttonLoadROM);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormParamCompare";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormParamCompare_FormClosing);
			this.Load += new System.EventHandler(this.FormParamCompare_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

	}
}
