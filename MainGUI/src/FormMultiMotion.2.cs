/*
 * Shows a row of compact motion test panels in a flow layout, one per motion device, so several
 * drives can be tested from one form. AddDevices appends a device to m_lstTargetDevices and a
 * matching UCMiniMotionTest to lstMotionTest and the layout, and RemoveDevice undoes all three.
 * The two lists are kept in step only through these methods and the remove-all menu item. Panels
 * are removed when they raise MotionTestClosed, from the context menu at the point where it
 * opened, or when UpdateDeviceList no longer finds their device.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NetworkModule;
using System.Drawing;
using System.ComponentModel;


namespace MainGUI
{
	/// <summary>
	/// 하나의 폼에서 여러개의 Driver Motion 를 연속으로 테스트 할 수 있는 FormMotionTest
	/// </summary>
	public class FormMultiMotion : Form, IDeviceForm
	{
		/// <summary>
		/// Shared network manager, used here only to check whether each target still exists.
		/// </summary>
		private NetworkModule.NetworkManager			m_Network = NetworkModule.NetworkManager.Instance;
		private static NLog.Logger logger				= NLog.LogManager.GetCurrentClassLogger();

		private Assistance								m_Assistance = Assistance.Instance;
		private AppOptions								m_option = AppOptions.Instance;

		/// <summary>
		/// Cursor position in screen coordinates, saved when the context menu opens.
		/// menuitemRemove_Click uses it because by the time an item is clicked the cursor is over
		/// the menu.
		/// </summary>
		private System.Drawing.Point					m_mousepoint;

		/// <summary>
		/// Devices that have a panel; entries are added and removed together with the matching
		/// panel in lstMotionTest.
		/// </summary>
		private List<IDevice>							m_lstTargetDevices = new List<IDevice>();
		private List<UCMiniMotionTest>					lstMotionTest = new List<UCMiniMotionTest>();

		/// <summary>
		/// 생성자
		/// </summary>
		public FormMultiMotion()
		{
			InitializeComponent();

			// Removes the designer's placeholder panel, so the layout starts empty and holds only
			// panels added through AddDevices.
			this.flowLayoutPanelMotionTest.Controls.Clear();
		}

		/// <summary>
		/// FormMultiMotion_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormMultiMotion_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 콘텍스트 메뉴 Opening
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void contextMenuStripMotionTest_Opening(object sender, CancelEventArgs e)
		{
			this.m_mousepoint = Cursor.Position;
			// Converted to panel client coordinates so it can be compared with the child controls'
			// Bounds.
			System.Drawing.Point pt = this.flowLayoutPanelMotionTest.PointToClient(this.m_mousepoint);

			bool	bAtPoint = false;

			// Remove is enabled only when the point lies inside the panel and on one of its child
			// controls; right-clicking empty space leaves it disabled.
			if (this.flowLayoutPanelMotionTest.DisplayRectangle.Contains(pt) == true)
			{
				foreach (object o  in this.flowLayoutPanelMotionTest.Controls)
				{
					if (((System.Windows.Forms.Control)o).Bounds.Contains(pt) == true)
					{
						bAtPoint = true;
						break;
					}
				}
			}

			this.menuitemRemove.Enabled = bAtPoint;
		}

		/// <summary>
		/// 메뉴 Toll에서 드라이버 추가 선택시
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuitemAdd_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 메뉴 Toll에서 드라이버 제거 선택시
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuitemRemove_Click(object sender, EventArgs e)
		{
			System.Drawing.Point pt = this.flowLayoutPanelMotionTest.PointToClient(this.m_mousepoint);

			if (this.flowLayoutPanelMotionTest.DisplayRectangle.Contains(pt) == true)
			{
				foreach (System.Windows.Forms.Control ctrl in this.flowLayoutPanelMotionTest.Controls)
				{
					if (ctrl.Bounds.Contains(pt) == true)
					{
						UCMiniMotionTest mt = ctrl as UCMiniMotionTest;

						// A child that is not a mini motion test panel stops the search without
						// removing anything.
						if (mt == null)
						{
							break;
						}

						this.RemoveDevice(mt.Device);

						break;
					}
				}
			}
		}

		/// <summary>
		/// 메뉴 Toll에서 모두 제거 선택시
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuitemRemoveAll_Click(object sender, EventArgs e)
		{
			// Each panel is unsubscribed and disposed. Then both lists and the layout are emptied,
			// leaving the three in step.
			this.m_lstTargetDevices.Clear();
			foreach (UCMiniMotionTest mt in this.lstMotionTest)
			{
				mt.MotionTestClosed -= new EventHandler(this.FlowLayout_MotionTestClosed);
				mt.Dispose();
			}
			this.lstMotionTest.Clear();
			this.flowLayoutPanelMotionTest.Controls.Clear();
		}

		/// <summary>
		/// 메뉴 Toll에서 ID 순서대로 정렬 선택시
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuitemSortbyID_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// 메뉴 Toll에서 이름 순서대로 정렬 선택시
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuitemSortbyName_Click(object sender, EventArgs e)
		{

		}

		#region Public interface


		/// <summary>
		/// 폼의 보임 여부를 반환한다.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				return this.Visible;
			}
		}

		/// <summary>
		/// 폼이 처분되지 않고 살아 있는지 여부를 반환한다.
		/// </summary>
		public bool IsAlive
		{
			get
			{
				return !this.IsDisposed;
			}
		}
		#endregion

		/// <summary>
		/// NetworkManager 에서 더 이상 찾을 수 없는 디바이스를 목록에서 제거한다.
		/// </summary>
		public void UpdateDeviceList()
		{
			// i advances only when a device is kept, because RemoveDevice shrinks the list at the
			// current index. Example: with [A, B, C] and B gone, i=0 keeps A, i=1 removes B
			// leaving [A, C], and i stays 1 to check C.
			int i = 0;
			while (i < this.m_lstTargetDevices.Count)
			{
				IDevice         targetdev = this.m_lstTargetDevices[i];
				
				// 해당 디바이스가 네트워크에 있는지 확인한다.
				if( this.m_Network.FindDevice(targetdev.TargetID) != null )
				{
					// 계속 진행
					i++;
				} else 
				{
					// 멤버변수에서 제거하고...
					this.RemoveDevice(targetdev);
				}
			}
		}

		/// <summary>
		/// 뷰를 초기화한다.
		/// </summary>
		/// <returns></returns>
		public bool InitializeViewData()
		{
			// There is nothing to reset here, so it always reports success.
			return true;
		}

		/// <summary>
		/// NetworkManager 에서 지정된 드라이버의 파라미터가 변경되었을 경우 호출된다.
		/// </summary>
		/// <param name="evt"></param>
		public void UpdateDataofDevice(ITargetUpdateEvent evt)
		{

		}

		/// <summary>
		/// 뷰 데이터를 갱신한다.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void CyclicUpdate_OnUpdateViewData(Object sender, EventArgs e)
		{
			// Each panel gets the same sender and arguments and refreshes in the order it was
			// added.
			foreach (UCMiniMotionTest mt in this.lstMotionTest)
			{
				mt.CyclicUpdate_OnUpdateViewData(sender, e);
			}
		}

		// ==========================================================================================================================

		/// <summary>
		/// flowLayoutPanel 안에 있는 motion_Test 가 Close 될 때
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FlowLayout_MotionTestClosed(object sender, EventArgs e)
		{
			// The closing panel's device is passed to RemoveDevice, which drops both list entries
			// and disposes the panel.
			UCMiniMotionTest mt = sender as UCMiniMotionTest;
			if (mt != null)
			{
				this.RemoveDevice(mt.Device);
			}
		}

		/// <summary>
		/// 디바이스 추가 하기
		/// </summary>
		/// <param name="devices"></param>
		public void AddDevices(IList<IDevice> devices)
		{
			// A null or empty list adds nothing.
			if (devices == null || devices.Count <= 0) return;

			// 새로운 디바이스를 멤버변수에 추가하고....
			foreach (IDevice dev in devices)
			{
				// Only MOTION devices are added, and a device whose DeviceID is already in the
				// list is skipped, so repeated calls add no duplicate panel.
				if (dev.DeviceType == DEVICETYPE.MOTION)
				{
					if( this.m_lstTargetDevices.Find(delegate(IDevice src)
														{
                            								return src.DeviceID == dev.DeviceID;
														}) == null )
					{
						// List 에 추가하고 
						this.m_lstTargetDevices.Add(dev);

						// 추가된 디바이스 정보를 가지고...
						UCMiniMotionTest mt = new UCMiniMotionTest();

						// Subscribed so that the panel's own close removes it through
						// FlowLayout_MotionTestClosed.
						mt.MotionTestClosed += new EventHandler(this.FlowLayout_MotionTestClosed);
						mt.AutoSize = true;

						mt.Device =  dev;
						
						// 리스트에 추가 한다음...
						this.lstMotionTest.Add(mt);
						
						// UI 에 추가한다...
						this.flowLayoutPanelMotionTest.Controls.Add(mt);
					}
				}
			}
		}

		/// <summary>
		/// 디바이스 제거 하기
		/// </summary>
		/// <param name="devices"></param>
		public void RemoveDevice(IDevice device)
		{

			// A null device is ignored. The device leaves the target list through List.Remove,
			// while its panel is found by TargetID; only the first matching panel is taken out of
			// the list and layout, unsubscribed and disposed.
			if (device != null)
			{
				// 멤버변수에서 제거하고...
				this.m_lstTargetDevices.Remove(device);

				// 원하는 인덱스로 삭제하기전
				for (int i = 0; i < this.lstMotionTest.Count; i++)
				{
					UCMiniMotionTest mt = (UCMiniMotionTest)this.lstMotionTest[i];
					if (mt != null && mt.Device.TargetID == device.TargetID)
					{
						this.lstMotionTest.Remove(mt);
						// UI에서 제거하기
						this.flowLayoutPanelMotionTest.Controls.Remove(mt);
						mt.MotionTestClosed -= new EventHandler(this.FlowLayout_MotionTestClosed);
						mt.Dispose();
						// Returning right after the removal keeps the loop from continuing over
						// the list it just changed.
						return;
					}
				}
			}
		}

		#region Windows Form Designer generated code

		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMotionTest;
		private UCMiniMotionTest ucMiniMotionTest1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripMotionTest;
		private System.Windows.Forms.ToolStripMenuItem menuitemAdd;
		private System.Windows.Forms.ToolStripMenuItem menuitemRemove;
		private System.Windows.Forms.ToolStripMenuItem menuitemRemoveAll;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuitemSort;
		private System.Windows.Forms.ToolStripMenuItem menuitemSortbyID;
		private System.Windows.Forms.ToolStripMenuItem menuitemSortbyName;

		/// <summary>
		/// Owns the context menu created in InitializeComponent and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;

		/// <summary>
		/// 폼 디자이너에서 사용되는 메서드
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMultiMotion));
			this.flowLayoutPanelMotionTest = new System.Windows.Forms.FlowLayoutPanel();
			this.ucMiniMotionTest1 = new MainGUI.UCMiniMotionTest();
			this.contextMenuStripMotionTest = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuitemAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuitemSort = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemSortbyID = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemSortbyName = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.flowLayoutPanelMotionTest.SuspendLayout();
			this.contextMenuStripMotionTest.SuspendLayout();
			this.SuspendLayout();
			//
			// flowLayoutPanelMotionTest
			//
			resources.ApplyResources(this.flowLayoutPanelMotionTest, "flowLayoutPanelMotionTest");
			this.flowLayoutPanelMotionTest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flowLayoutPanelMotionTest.Controls.Add(this.ucMiniMotionTest1);
			this.flowLayoutPanelMotionTest.Name = "flowLayoutPanelMotionTest";
			//
			// ucMiniMotionTest1
			//
			resources.ApplyResources(this.ucMiniMotionTest1, "ucMiniMotionTest1");
			this.ucMiniMotionTest1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ucMiniMotionTest1.Name = "ucMiniMotionTest1";
			//
			// contextMenuStripMotionTest
			//
			resources.ApplyResources(this.contextMenuStripMotionTest, "contextMenuStripMotionTest");
			this.contextMenuStripMotionTest.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemAdd,
            this.menuitemRemove,
            this.menuitemRemoveAll,
            this.toolStripMenuItem1,
            this.menuitemSort});
			this.contextMenuStripMotionTest.Name = "contextMenuStripMotionTest";
			this.contextMenuStripMotionTest.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMotionTest_Opening);
			//
			// menuitemAdd
			//
			resources.ApplyResources(this.menuitemAdd, "menuitemAdd");
			this.menuitemAdd.Name = "menuitemAdd";
			this.menuitemAdd.Click += new System.EventHandler(this.menuitemAdd_Click);
			//
			// menuitemRemove
			//
			resources.ApplyResources(this.menuitemRemove, "menuitemRemove");
			this.menuitemRemove.Name = "menuitemRemove";
			this.menuitemRemove.Click += new System.EventHandler(this.menuitemRemove_Click);
			//
			// menuitemRemoveAll
			//
			resources.ApplyResources(this.menuitemRemoveAll, "menuitemRemoveAll");
			this.menuitemRemoveAll.Name = "menuitemRemoveAll";
			this.menuitemRemoveAll.Click += new System.EventHandler(this.menuitemRemoveAll_Click);
			//
			// toolStripMenuItem1
			//
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			//
			// menuitemSort
			//
			resources.ApplyResources(this.menuitemSort, "menuitemSort");
			this.menuitemSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemSortbyID,
            this.menuitemSortbyName});
			this.menuitemSort.Name = "menuitemSort";
			//
			// menuitemSortbyID
			//
			resources.ApplyResources(this.menuitemSortbyID, "menuitemSortbyID");
			this.menuitemSortbyID.Name = "menuitemSortbyID";
			this.menuitemSortbyID.Click += new System.EventHandler(this.menuitemSortbyID_Click);
			//
			// menuitemSortbyName
			//
			resources.ApplyResources(this.menuitemSortbyName, "menuitemSortbyName");
			this.menuitemSortbyName.Name = "menuitemSortbyName";
			this.menuitemSortbyName.Click += new System.EventHandler(this.menuitemSortbyName_Click);
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			//
			// label3
			//
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			//
			// label4
			//
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			//
			// label5
			//
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			//
			// label6
			//
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			//
			// label7
			//
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			//
			// label8
			//
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			//
			// label11
			//
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			//
			// label13
			//
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			//
			// label14
			//
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			//
			// label15
			//
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			//
			// FormMultiMotion
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ContextMenuStrip = this.contextMenuStripMotionTest;
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.flowLayoutPanelMotionTest);
			this.Name = "FormMultiMotion";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormMultiMotion_Load);
			this.flowLayoutPanelMotionTest.ResumeLayout(false);
			this.flowLayoutPanelMotionTest.PerformLayout();
			this.contextMenuStripMotionTest.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
