/*
 * Shows the position table of one Motion device in a list view and lets the user run, stop, edit,
 * load and save its items. Choosing a target in controlTarget leads to ChangeTargetDevice, which
 * loads the items once and rebuilds the view through InitializeViewData: first InitializePTView
 * sizes the rows and columns and ties each row's Tag to the PTITEM at the same index, then
 * InsertPTItems writes the texts from those Tags. After that, CyclicUpdate_OnUpdateViewData moves
 * the selection to the running item and sets which buttons are enabled, and UpdateDataofDevice
 * redraws one row when an item event arrives. Cut, paste and clear change items through
 * WritePosTableItem, and the clipboard holds one PTITEM string per line. m_iLatestSelectedItemNo
 * and m_bSelectEventByCode are shared by the selection handler, the RUN button and the cyclic
 * update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using NetworkModule;
using NLog;

namespace MainGUI
{
    /// <summary>
    /// Position Table Form
    /// </summary>
    public partial class FormPosTable : Form, ISingleDeviceForm, IDeviceForm
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The Motion device on display. It is null when no target is chosen or when the chosen
        /// device is not a Motion, because ChangeTargetDevice uses an as-cast, so every handler
        /// checks it first.
        /// </summary>
        private Motion m_TargetDevice = null;
        /// <summary>
        /// Shared helper that does the loading and saving of PT items for the refresh, ROM and file
        /// handlers.
        /// </summary>
        private Assistance m_Assistance = Assistance.Instance;
        private AppOptions m_option = AppOptions.Instance;

        /// <summary>
        /// latest selected PT item No.
        /// </summary>
        private UInt16 m_iLatestSelectedItemNo = 65535;

        /// <summary>
        /// 마지막으로 선택된 아이템의 No를 바꾸는 행위가 코드에 의한 것인지 마우스에 의한 것인지를 구분하기 위하여 사용하는 변수
        /// </summary>
        private Boolean m_bSelectEventByCode = false;

        /// <summary>
        /// Holds the opposite of the editable state last applied to the list's context menu. The
        /// starting value false matches the designer, which attaches the menu.
        /// CyclicUpdate_OnUpdateViewData swaps the menu only when this value equals the current
        /// editable state.
        /// </summary>
        Boolean m_OldbISPTItemEditable = false;

        /// <summary>
        /// InitializePTView runs here while m_TargetDevice is still null, so it only names the
        /// first column "No." and the list has no rows yet.
        /// </summary>
        public FormPosTable()
        {
            InitializeComponent();

            // hidden 속성인 item view의 WM_PAINT시의 깜빡임을 제거하기 위하여 
            // 강제로 표시를 할때 double buffered 속성도 enable 해준다.
            this.listViewPTItems.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).
                SetValue(this.listViewPTItems, true, null);

            controlTarget.m_ViewType = VIEWTYPE.VIEW_POSTABLE;
            // The menu strip's items are wired to the same handlers as the buttons (refresh, ROM
            // and file load and save), so hiding it leaves those actions on the buttons only.
            menuStripPositionTable.Visible = false;

            // 뷰 초기화
            InitializePTView();
        }

        private void FormPosTable_Load(object sender, EventArgs e)
        {
            // Passes the current device back through the Device setter, which hands it to
            // controlTarget.SelectTarget. At this point it is null unless ChangeTargetDevice
            // already ran.
            Device = m_TargetDevice;
        }

        /// <summary>
        /// 단순 종료명령에 대해서는 종료 대신 Hide 명령을 실행후 종료명령을 취소하지만
        /// 프로그램의 종료 명령시에는 PT를 중지 명령을 실행후 종료를 하여
        /// 프로그램 재실행시 PT 진행 중이게 되는 상황을 방지한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormPosTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The stop request is sent only while a table is running. A failed stop shows the
            // network error, but closing still continues.
            if (m_TargetDevice != null && m_TargetDevice.IsPTRunning)
            {
                if (!m_TargetDevice.MoveStop())
                {
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                }
            }
            // Any close other than the MDI parent closing is cancelled and the form is hidden, so
            // the instance keeps its device and rows. This covers buttonClose_Click and
            // controlTarget_TargetLost, which both call Close.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Continuous mode. Clearing PTSingleNextMove means a later switch back to single mode
        /// starts with RUN, not NEXT.
        /// </summary>
        private void radioButtonPTMode0_CheckedChanged(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_TargetDevice.PTSingleMode = false;
                m_TargetDevice.PTSingleNextMove = false;
            }
        }

        /// <summary>
        /// Single-item mode. It also clears PTSingleNextMove, so the first RUN after the switch
        /// runs the selected item from the start.
        /// </summary>
        private void radioButtonPTMode1_CheckedChanged(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_TargetDevice.PTSingleMode = true;
                m_TargetDevice.PTSingleNextMove = false;
            }
        }

        /// <summary>
        /// Only the left button opens the editor. It edits every selected row, not only the row
        /// under the pointer.
        /// </summary>
        private void listViewPTItems_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                ShowPTItemEditor();
        }

        /// <summary>
        /// Derives m_iLatestSelectedItemNo from the Tag of the first selected row, or sets 65535
        /// when nothing is selected or the Tag is null. InitializeViewData also calls this handler
        /// directly to recompute the selection and reset the RUN caption.
        /// </summary>
        private void listViewPTItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_iLatestSelectedItemNo = 65535;
            if (listViewPTItems.SelectedItems.Count > 0)
            {
                PTITEM ptitem = (PTITEM)listViewPTItems.SelectedItems[0].Tag;
                if (ptitem != null)
                {
                    m_iLatestSelectedItemNo = ptitem.No;
                }
            }
            // The single-mode reset is skipped when CyclicUpdate_OnUpdateViewData moves the
            // selection to the running item, so following the run does not clear PTSingleNextMove
            // or rename the button.
            if (!m_bSelectEventByCode)
            {
                // 다른 항목을 선택하였을때 single mode에서도 next move를 초기화 해준다.
                if (m_TargetDevice != null && m_TargetDevice.PTSingleNextMove)
                {
                    m_TargetDevice.PTSingleNextMove = false; 
                }
                // RUN or NEXT 버튼 이름 초기화
                buttonRUN.Text = Properties.Resources.StringText_PosTable_RUN;
            }
        }

        /// <summary>
        /// Nothing happens while a table is already running. In continuous mode the device runs
        /// from the selected item No. In single mode the current PTSingleNextMove flag is passed
        /// along with the No.
        /// </summary>
        private void buttonRUN_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null && !m_TargetDevice.IsPTRunning)
            {
                // This compares an item No with the table length. With 8 items and no selection,
                // 65535 is not below 8, so nothing runs; with item 3 selected, 3 is below 8 and
                // the run starts.
                if (m_iLatestSelectedItemNo < m_TargetDevice.PTItems.Count)
                {
                    if (!m_TargetDevice.PTSingleMode)
                    {
                        if (!m_TargetDevice.PosTableRunItems(m_iLatestSelectedItemNo))
                        {
                            Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                            return;
                        }
                    }
                    else
                    {
                        if (!m_TargetDevice.PosTableRunSingleItem(m_TargetDevice.PTSingleNextMove, m_iLatestSelectedItemNo))
                        {
                            Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                            // The caption is read from PTSingleNextMove after the call, so it
                            // shows NEXT whenever the device leaves that flag set.
                            return;
                        }
                        // 버튼 이름 변경
                        buttonRUN.Text = m_TargetDevice.PTSingleNextMove ? Properties.Resources.StringText_PosTable_NEXT : Properties.Resources.StringText_PosTable_RUN;
                    }
                }
            }
        }

        /// <summary>
        /// Stop is sent whenever a device is set, even if no table is running; a failure shows the
        /// network error.
        /// </summary>
        private void buttonSTOP_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                if (!m_TargetDevice.MoveStop())
                {
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                }
            }
        }

        private void buttonPTTeaching_Click(object sender, EventArgs e)
        {
            List<TARGET_ID> group = new List<TARGET_ID>();

            // Without a selection the teaching window opens at item 0.
            UInt16 iItemNo = 0;
            if (listViewPTItems.SelectedItems.Count > 0)
            {
                iItemNo = ((PTITEM)listViewPTItems.SelectedItems[0].Tag).No;
            }

            // The teaching window opens only when the MDI parent is an MDIMainWnd; otherwise the
            // click does nothing.
            MDIMainWnd wnd = this.MdiParent as MDIMainWnd;
            if (wnd != null)
                wnd.ShowPTTeachingWnd(m_TargetDevice, iItemNo);
        }

        /// <summary>
        /// Reloads the items through Assistance and then rewrites the row texts. InsertPTItems
        /// neither adds nor removes rows nor re-reads Tags, so the rows keep the size set by the
        /// last InitializePTView.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnPTitemsLoading(m_TargetDevice);
            }

            InsertPTItems();
        }

        private void buttonLoadROM_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // Reads the table from the device's ROM, and then the visible rows are rewritten
                // from their Tags.
                m_Assistance.OnPTitemsLoadingFromROM(m_TargetDevice);
            }

            InsertPTItems();
        }

        private void buttonSaveROM_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnPTitemsSavingToROM(m_TargetDevice);
            }
        }

        private void buttonLoadFile_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnPTitemsLoadingFromFile(m_TargetDevice);
                // The list is refreshed here only for a virtual device; for other devices this
                // handler leaves the rows as they are.
                if (m_TargetDevice.IsVirtual)
                {
                    InsertPTItems();
                }
            }
        }

        private void buttonSaveFile_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnPTitemsSavingToFile(m_TargetDevice);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs each time the context menu opens. Edit, clear, cut, copy and run need a selection,
        /// and paste needs text on the clipboard. Run stays disabled for a virtual device.
        /// </summary>
        private void menuPosTable_Opening(object sender, CancelEventArgs e)
        {
            bool bEnable = (listViewPTItems.SelectedItems.Count > 0);
            menuitemEdit.Enabled = bEnable;
            menuitemClear.Enabled = bEnable;
            menuitemCut.Enabled = bEnable;
            menuitemCopy.Enabled = bEnable;
            // Any clipboard text enables paste; its format is checked only when PTITEM.Parse reads
            // each line.
            menuitemPaste.Enabled = Clipboard.GetText().Length > 0 ? true : false;
            if (m_TargetDevice == null)
            {
                menuitemRun.Enabled = bEnable;
                return;
            }
            menuitemRun.Enabled =  bEnable&&!m_TargetDevice.IsVirtual;
        }

        private void menuitemEdit_Click(object sender, EventArgs e)
        {
            ShowPTItemEditor();
        }

        private void menuitemClear_Click(object sender, EventArgs e)
        {
            PTItem_Delete(false);
        }

        private void menuitemClearAll_Click(object sender, EventArgs e)
        {
            PTItem_Delete(true);
        }

        private void menuitemCut_Click(object sender, EventArgs e)
        {
            PTItem_Cut();
        }

        private void menuitemCopy_Click(object sender, EventArgs e)
        {
            PTItem_Copy();
        }

        private void menuitemPaste_Click(object sender, EventArgs e)
        {
            PTItem_Paste();
        }

        /// <summary>
        /// Starts a continuous run from the first selected item, whatever single or continuous mode
        /// is set on the device, and shows the network error if the start fails.
        /// </summary>
        private void menuitemRun_Click(object sender, EventArgs e)
        {
            List<PTITEM> PTItems = GetSelectedItems();
            if (PTItems.Count <= 0)
                return;

            if ((m_TargetDevice != null) && !m_TargetDevice.PosTableRunItems(PTItems[0].No))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        /// <summary>
        /// Fills the dialog's list with one entry per column, checked when the column's width is
        /// not zero. After the dialog closes, its check marks are applied whatever the dialog
        /// result is.
        /// </summary>
        private void menuitemShowColumns_Click(object sender, EventArgs e)
        {
            FormShowPTColumn dlg = new FormShowPTColumn();
            ListView listView = dlg.ColumnListView;
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (ColumnHeader col in listViewPTItems.Columns)
            {
                ListViewItem item = listView.Items.Add(col.Text); // listview item 생성
                item.Checked = (col.Width != 0) ? true : false;
            }
            listView.EndUpdate();
            dlg.ShowDialog(this);

            listView = dlg.ColumnListView;
            
            listViewPTItems.BeginUpdate();
            foreach (ColumnHeader col in listViewPTItems.Columns)
            {
                foreach (ListViewItem item in listView.Items)
                {
                    // Dialog entries are matched to columns by header text, so each column takes
                    // the check state of the first entry with the same text.
                    if (item.Text.Equals(col.Text))    // name 비교
                    {
                        if (item.Checked)
                        {
                            // A column that is shown again returns to its own display position and
                            // is sized to its content and then its header.
                            col.DisplayIndex = col.Index;
                            col.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                            col.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                        }
                        else
                        {
                            // A hidden column is moved to the last display position and gets width
                            // 0. A later InsertPTItems or ShowPTItemEditor resizes every column
                            // again, including these.
                            col.DisplayIndex = (listViewPTItems.Columns.Count - 1);
                            col.Width = 0;                           
                        }                        
                        break;
                    }
                }
            }
            listViewPTItems.EndUpdate();                    
            dlg.Dispose();
        }

        #region Public Functions
        /// <summary>
        /// 폼 보임 상태에 대한 간접 엑세스를 지원하기 위한 것
        /// 별도의 IsVisible을 두는 이유는 등록루틴의 간결성을 위한 것
        /// </summary>
        public bool IsVisible { get { return Visible; } }
        /// <summary>
        /// 폼이 지워졌는지를 체크하는것으로 프로그램의 표시 등록/삭제를 위하여 사용한다.
        /// </summary>
        public bool IsAlive { get { return !IsDisposed; } }
        /// <summary>
        /// 타겟 장치 프로퍼티
        /// </summary>
        /// <remarks>
        /// 폼 등록에 대한 인터페이스를 구현하기 정한 함수
        /// </remarks>
        public IDevice Device { get { return m_TargetDevice; } set { controlTarget.SelectTarget(value); } }

        /// <summary>
        /// 장치 리스트 갱신
        /// </summary>
        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }

        /// <summary>
        /// 타켓 변경시 호출되는 루틴
        /// 일반적으로 타겟이 변경되면 targetdata, viewdata, wnd title등이 변화됨
        /// </summary>
        /// <param name="device"></param>
        public bool ChangeTargetDevice(IDevice device)
        {
            // A device that is not a Motion leaves m_TargetDevice null, and InitializeViewData
            // then only renumbers and blanks the existing rows. The items are loaded only when the
            // device reports PTItemLoaded as false.
            m_TargetDevice = device as Motion;
            if ((m_TargetDevice != null)&&!m_TargetDevice.PTItemLoaded)
            {
                m_Assistance.OnPTitemsLoading(m_TargetDevice);
            }
            return InitializeViewData();
        }

        /// <summary>
        /// 타겟변경 단계만이 아닌 타겟이 그대로 유지되는 상태에서 네트웍 정보갱신 등의 이유로 데이터를 재 설정하거나 할때 사용되는 함수
        /// </summary>
        /// <returns></returns>
        public bool InitializeViewData()
        {
            // The order matters: InitializePTView sets the row count, the subitems and the Tags,
            // and then InsertPTItems reads those Tags and indexes those subitems.
            InitializePTView();
            InsertPTItems();
            listViewPTItems.Update();
            if (m_TargetDevice != null)
            {
                // Run, stop, refresh and every ROM action stay disabled for a virtual device; file
                // load and save stay available.
                buttonRUN.Enabled = !m_TargetDevice.IsVirtual;
                buttonSTOP.Enabled = !m_TargetDevice.IsVirtual;
                buttonRefresh.Enabled = !m_TargetDevice.IsVirtual;
                buttonLoadROM.Enabled = !m_TargetDevice.IsVirtual;
                buttonSaveROM.Enabled = !m_TargetDevice.IsVirtual;
                menuitemRefresh.Enabled = !m_TargetDevice.IsVirtual;
                menuitemLoadROM.Enabled = !m_TargetDevice.IsVirtual;
                menuitemSaveROM.Enabled = !m_TargetDevice.IsVirtual;
                menuitemRun.Enabled = !m_TargetDevice.IsVirtual;
                // Checking a radio button raises its CheckedChanged handler only if the check
                // state actually changes, and that handler writes PTSingleMode back to the device
                // and clears PTSingleNextMove.
                if (!m_TargetDevice.PTSingleMode)
                {
                    radioButtonPTMode0.Checked = true;
                }
                else
                {
                    radioButtonPTMode1.Checked = true;
                }
            }
            // Called directly with m_bSelectEventByCode false, so besides recomputing
            // m_iLatestSelectedItemNo it also clears PTSingleNextMove and resets the RUN caption.
            listViewPTItems_SelectedIndexChanged(this, new EventArgs());   // 버튼 상태 변경을 위해
            return true;
        }

        /// <summary>
        /// 뷰데이터를 처리하는 루틴
        /// 일반적으로 1초단위로 발생(CyclicUpdate가 1초 단위로 호출됨)
        /// 별도의 뷰 업데이트 요구시 Update 함수를 호출하여 사용하도록 함
        /// </summary>
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // Only PT item events whose target matches this form's device are handled; for those,
            // only the row with the reported item No is redrawn.
            if ((evt.EventType == EventType.TYPE_PTITEM) && (m_TargetDevice != null) && (m_TargetDevice.TargetID == evt.Target))
            {
                PTItemEventArgs e = (PTItemEventArgs)evt;
                ModifyPTItem(e.PTNo);
            }
        }

        /// <summary>
        /// Called on the view update cycle. It moves the selection to the running item, sets which
        /// buttons are enabled, and passes the busy flag to controlTarget, which gets false when no
        /// device is set.
        /// </summary>
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            Boolean bDeviceBusy = false;

            if (m_TargetDevice != null)
            {
                bDeviceBusy = m_TargetDevice.IsBusy;
                #region PT 실행 아이템 선택 처리
                Boolean bItemChanged = false;
                if (m_TargetDevice.IsPTRunning)
                {
                    // Example: the stored No is 3 and the device now runs item 4. The stored value
                    // becomes 4, row 3 is deselected, and the selection handler sets the stored
                    // value to 65535. Then the row with No 4 is selected and the handler sets it
                    // back to 4. If no row carries the running No, 65535 remains.
                    if (m_iLatestSelectedItemNo != m_TargetDevice.CurrentItemNo)
                    {
                        // 선택된 아이템 변경
                        m_iLatestSelectedItemNo = m_TargetDevice.CurrentItemNo;
                        bItemChanged = true;
                    }
                }
                if (bItemChanged)
                {
                    // Set around the moves in the selection so that
                    // listViewPTItems_SelectedIndexChanged updates only m_iLatestSelectedItemNo
                    // and leaves the single-mode state and the RUN caption alone.
                    m_bSelectEventByCode = true;
                    // 선택 항목을 모두 해제하고
                    foreach (ListViewItem item in listViewPTItems.SelectedItems)
                    {
                        item.Selected = false;
                    }
                    // 항목을 찾아 선택시킴
                    foreach (ListViewItem item in listViewPTItems.Items)
                    {
                        PTITEM ptitem = (PTITEM)item.Tag;
                        if ((ptitem != null) && (ptitem.No == m_TargetDevice.CurrentItemNo))
                        {
                            // 해당 항목의 위치로 스크롤 후 
                            item.EnsureVisible();
                            // 선택 항목 상태로 전환( 색 변경은 자동임 )
                            item.Selected = true;
                            item.Focused = true;
                        }
                    }
                    m_bSelectEventByCode = false;
                }
                #endregion

                // Editing means that no table is running, which is not the same as the device
                // being free. RUN needs a free device, a selection inside the table and a device
                // that is not virtual.
                Boolean deviceFree = !m_TargetDevice.IsBusy;
                Boolean editingOK = !m_TargetDevice.IsPTRunning;

                buttonRUN.Enabled = deviceFree && (m_iLatestSelectedItemNo < m_TargetDevice.PTItems.Count)
                    && !m_TargetDevice.IsVirtual;
                buttonTeaching.Enabled = editingOK;
                buttonRefresh.Enabled = editingOK;
                buttonLoadROM.Enabled = editingOK&&!m_TargetDevice.IsVirtual;
                buttonSaveROM.Enabled = editingOK && !m_TargetDevice.IsVirtual;
                buttonLoadFile.Enabled = editingOK;
                buttonSaveFile.Enabled = editingOK;

                // The menu is swapped only when the editable state flips. Example: while a table
                // runs, editingOK is false and the stored value false matches it, so the menu is
                // removed and the stored value becomes true. When the run ends, editingOK true
                // matches true, so the menu returns and the stored value becomes false.
                if (m_OldbISPTItemEditable == editingOK)
                {
                    m_OldbISPTItemEditable = !editingOK;
                    listViewPTItems.ContextMenuStrip = (editingOK ? popupmenuPositionTable : null);
                }
            }
            controlTarget.OnUpdateViewData(bDeviceBusy);
        }

        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            // Every target chosen in controlTarget goes through ChangeTargetDevice, which rebuilds
            // the whole view.
            ChangeTargetDevice(e.Device as Motion);
        }

        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            // Close goes through FormPosTable_FormClosing, which stops a running table and hides
            // this form instead of disposing it.
            Close();
        }
        #endregion
        #region Private Functions
        /// <summary>
        /// Makes the list match the device. The column count becomes the visible column count plus
        /// one for "No.", and visible columns are named from PTITEM.PTItemNames in VIEWINDEX order.
        /// The row count becomes the number of PT items, each row's subitem count follows the
        /// column count, and each row's Tag is set to the item at the same index. Without a device
        /// only column 0 is renamed.
        /// </summary>
        public void InitializePTView()
        {
            string strPTitemName;
            int nColumn = 1;
            bool bColumnChanged = false;
            bool bItemChanged = false;
            int nColumnCount = listViewPTItems.Columns.Count;
            listViewPTItems.BeginUpdate();
            // 1st column name is fixed
            listViewPTItems.Columns[0].Text = "No.";

            if (m_TargetDevice != null)
            {
                // 표시  컬럼수가 변화되었는지
                bColumnChanged = (listViewPTItems.Columns.Count != m_TargetDevice.GetPTVisibleColumnCount() + 1);
                // item이 추가되거나 감소되었는지
                bItemChanged = (listViewPTItems.Items.Count != m_TargetDevice.PTItems.Count);
                if (bColumnChanged)
                {
                    if (listViewPTItems.Columns.Count < m_TargetDevice.GetPTVisibleColumnCount() + 1)
                    {
                        do
                        {
                            listViewPTItems.Columns.Add(string.Empty);
                        } while (listViewPTItems.Columns.Count < m_TargetDevice.GetPTVisibleColumnCount() + 1);
                    }
                    else if (listViewPTItems.Columns.Count > m_TargetDevice.GetPTVisibleColumnCount() + 1)
                    {
                        do
                        {
                            listViewPTItems.Columns.RemoveAt(listViewPTItems.Columns.Count - 1);
                        } while (listViewPTItems.Columns.Count > m_TargetDevice.GetPTVisibleColumnCount() + 1);
                    }
                }
                // update column names 
                nColumn = 1;
                // The names are placed at index 1 and up in VIEWINDEX order, skipping hidden
                // entries. This relies on IsPTColumnVisible being true for exactly
                // GetPTVisibleColumnCount values, so that Columns[nColumn] stays inside the
                // columns just added.
                foreach (PTITEM.VIEWINDEX index in Enum.GetValues(typeof(PTITEM.VIEWINDEX)))
                {
                    strPTitemName = PTITEM.PTItemNames[(int)index];
                    if (m_TargetDevice.IsPTColumnVisible(index))
                    {
                        if (!strPTitemName.Equals(listViewPTItems.Columns[nColumn].Text))  // 변경이 되지 않은 경우 스킵 루틴 추가
                        {
                            listViewPTItems.Columns[nColumn].Text = strPTitemName;
                        }
                        nColumn++;  // 열의 인덱스는 항상 하나씩 증가됨
                    }
                }
                // column count get from device attribute
                nColumnCount = nColumn;

                if (bItemChanged)
                {
                    if (listViewPTItems.Items.Count < m_TargetDevice.PTItems.Count)
                    {
                        do
                        {
                            // A new row is created with its "No." text and then gets nColumnCount
                            // - 1 empty subitems, so it matches the column count; with 6 columns
                            // that is 5 more.
                            ListViewItem view1 = new ListViewItem(string.Empty);
                            view1.SubItems.AddRange(Enumerable.ToArray(Enumerable.Repeat(string.Empty, nColumnCount - 1)));
                            listViewPTItems.Items.Add(view1);
                        } while (listViewPTItems.Items.Count < m_TargetDevice.PTItems.Count);
                    }
                    else if (listViewPTItems.Items.Count > m_TargetDevice.PTItems.Count)
                    {
                        do
                        {
                            listViewPTItems.Items.RemoveAt(listViewPTItems.Items.Count - 1);
                        } while (listViewPTItems.Items.Count > m_TargetDevice.PTItems.Count);
                    }
                }
                // Existing rows are padded or trimmed only when the column count changed; rows
                // just added already have the right count.
                if (bColumnChanged)
                {
                    foreach (ListViewItem item in listViewPTItems.Items)
                    {
                        if (item.SubItems.Count == 0)
                        {
                            item.SubItems.AddRange(Enumerable.ToArray(Enumerable.Repeat(string.Empty, nColumnCount - 1)));
                        }
                        else if (item.SubItems.Count < nColumnCount)
                        {
                            do
                            {
                                item.SubItems.Add(string.Empty);
                            } while (item.SubItems.Count < nColumnCount);
                        }
                        else if (item.SubItems.Count > nColumnCount)
                        {
                            do
                            {
                                item.SubItems.RemoveAt(item.SubItems.Count - 1);
                            } while (item.SubItems.Count > nColumnCount);
                        }
                    }
                }
                // assign tag
                for (int i = 0; i < listViewPTItems.Items.Count; i++)
                {
                    // Rows are bound to items by position, so row i always shows PTItems[i].
                    // GetSelectedItems depends on the same mapping when it uses the row index.
                    listViewPTItems.Items[i].Tag = m_TargetDevice.PTItems[i];
                }
            }
            listViewPTItems.EndUpdate();
        }

        /// <summary>
        /// Writes the texts of the rows that exist. The first column gets the item No; the
        /// following columns get the visible values when the item holds a command and are blanked
        /// when it does not. A text is written only when it differs, and without a device the rows
        /// are numbered from 0 and blanked.
        /// </summary>
        public void InsertPTItems()
        {
            // begin update
            listViewPTItems.BeginUpdate();
            if (m_TargetDevice != null)
            {
                string strValue;
                foreach (ListViewItem viewPtItem in listViewPTItems.Items)
                {
                    // Requires the Tags set by InitializePTView, because a row with a null Tag
                    // fails on item.No.
                    PTITEM item = (PTITEM)viewPtItem.Tag;
                    // No 변경 여부 체크후 편집
                    strValue = item.No.ToString();
                    if (!strValue.Equals(viewPtItem.SubItems[0].Text))
                    {
                        viewPtItem.SubItems[0].Text = strValue;
                    }
                    if (item.CmdExisted)
                    {
                        int nSubitem = 1;
                        foreach (PTITEM.VIEWINDEX index in Enum.GetValues(typeof(PTITEM.VIEWINDEX)))
                        {
                            if (m_TargetDevice.IsPTColumnVisible(index))
                            {
                                strValue = item.Value(index).ToString();
                                if (!strValue.Equals(viewPtItem.SubItems[nSubitem].Text))
                                {
                                    viewPtItem.SubItems[nSubitem].Text = strValue;
                                }
                                nSubitem++;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 1; i < viewPtItem.SubItems.Count; i++)
                        {
                            if (viewPtItem.SubItems[i].Text.Length > 0)
                            {
                                viewPtItem.SubItems[i].Text = "";
                            }
                        }
                    }
                }
                // Every column is resized here, so any column set to width 0 in
                // menuitemShowColumns_Click becomes visible again.
                listViewPTItems.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                listViewPTItems.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            else
            {
                int iNo = 0;
                string strValue;
                foreach (ListViewItem item in listViewPTItems.Items)
                {
                    // No 변경 여부 체크후 편집
                    strValue = iNo.ToString();
                    if (!strValue.Equals(item.SubItems[0].Text))
                    {
                        item.SubItems[0].Text = strValue;
                    }

                    for (int i = 1; i < item.SubItems.Count; i++)
                    {
                        if (item.SubItems[i].Text.Length > 0)
                        {
                            item.SubItems[i].Text = "";
                        }
                    }
                    iNo++;
                }
            }
            // end update
            listViewPTItems.EndUpdate();
        }

        /// <summary>
        /// Redraws the row or rows whose Tag carries the given item No, using the same rules as
        /// InsertPTItems. Every row is checked, because the loop has no break.
        /// </summary>
        public void ModifyPTItem(UInt16 iPTItemNo)
        {
            if (m_TargetDevice != null)
            {
                PTITEM  ptitem = null;
                String strValue;
                foreach (ListViewItem viewPtItem in listViewPTItems.Items)
                {
                    ptitem = (PTITEM)viewPtItem.Tag;
                    if (ptitem.No == iPTItemNo)
                    {
                        if (ptitem.CmdExisted)
                        {
                            // Subitem indexes rise only for visible columns. Example: if only the
                            // second and fourth VIEWINDEX values are visible, they are written to
                            // subitems 1 and 2.
                            int nSubitem = 1; // viewPtItem의 서브아이템 순번(열 순서), 0번은 No 이므로 항상 1번 부터 시작
                            foreach (PTITEM.VIEWINDEX index in Enum.GetValues(typeof(PTITEM.VIEWINDEX)))
                            {
                                if (m_TargetDevice.IsPTColumnVisible(index))
                                {
                                    strValue = ptitem.Value(index).ToString();
                                    if (!strValue.Equals(viewPtItem.SubItems[nSubitem].Text))
                                    {
                                        viewPtItem.SubItems[nSubitem].Text = strValue;
                                    }
                                    nSubitem++;
                                }
                            }
                        }
                        else
                        {
                            for (int i = 1; i < viewPtItem.SubItems.Count; i++)
                            {
                                if (viewPtItem.SubItems[i].Text.Length > 0)
                                {
                                    viewPtItem.SubItems[i].Text = "";
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the device's PTITEM objects for the selected rows by row index, not by Tag, and
        /// skips rows beyond the table. The list is empty when nothing is selected or no device is
        /// set.
        /// </summary>
        private List<PTITEM> GetSelectedItems()
        {
            List<PTITEM> list = new List<PTITEM>();
            if (listViewPTItems.SelectedItems.Count > 0 && m_TargetDevice != null)
            {
                foreach (ListViewItem item in listViewPTItems.SelectedItems)
                {
                    if (item.Index >= 0 && item.Index < m_TargetDevice.PTItems.Count)
                    {
                        list.Add(m_TargetDevice.PTItems[item.Index]);
                    }
                }
            }
            return list;
        }

        private void ShowPTItemEditor()
        {
            // With no selection the editor is not opened.
            List<PTITEM> list = GetSelectedItems();
            if (list.Count <= 0)
                return;

            FormPTItemTabEdit frmEditor = new FormPTItemTabEdit();
            frmEditor.ShowInTaskbar = false;
            frmEditor.CurrDevice = m_TargetDevice;
            frmEditor.PTItems = list;

            // Only on OK are the rows redrawn, for the items the editor returns in PTItems, and
            // then the columns are resized.
            if (DialogResult.OK == frmEditor.ShowDialog(this))
            {
                listViewPTItems.BeginUpdate();

                if (m_TargetDevice != null)
                {
                    foreach (PTITEM item in frmEditor.PTItems)
                    {
                        ModifyPTItem(item.No);
                    }
                    listViewPTItems.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                    listViewPTItems.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
                listViewPTItems.EndUpdate();
            }
            frmEditor.Dispose();
        }

        /// <summary>
        /// Ctrl+C, Ctrl+X and Ctrl+V match the context menu's copy, cut and paste. Delete without
        /// Ctrl or Alt clears the selected items.
        /// </summary>
        private void listViewPTItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender != listViewPTItems)
                return;

            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C: PTItem_Copy(); break;
                    case Keys.X: PTItem_Cut(); break;
                    case Keys.V: PTItem_Paste(); break;
                    default:
                        break;
                }
            }
            else
            {
                if (!e.Control && !e.Alt && e.KeyCode == Keys.Delete)
                {
                    PTItem_Delete(false);
                }
            }
        }

        /// <summary>
        /// Joins the ToString text of each selected item with '\n', in selection order. The
        /// clipboard is not touched when nothing is selected.
        /// </summary>
        private void PTItem_Copy()
        {
            List<PTITEM> list = GetSelectedItems();
            string strClip = "";
            if (list.Count > 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                foreach (PTITEM item in list)
                {
                    if (strClip.Length > 0)
                        strClip += '\n';
                    strClip += item.ToString();
                }
                this.UseWaitCursor = false;
            }
            if (strClip.Length > 0)
            {
                Clipboard.SetText(strClip);
            }
        }

        /// <summary>
        /// The clipboard text is built before the items are cleared, so it holds their old values.
        /// Each item is then cleared and written to the device. At the first failed write the error
        /// is shown and the loop stops, yet the clipboard is still set.
        /// </summary>
        private void PTItem_Cut()
        {
            List<PTITEM> list = GetSelectedItems();
            string strClip = "";
            if (list.Count > 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                foreach (PTITEM item in list)
                {
                    if (strClip.Length > 0)
                        strClip += '\n';
                    strClip += item.ToString();
                }
                foreach (PTITEM item in list)
                {
                    item.clear();
                    if (m_TargetDevice != null)
                    {
                        if (!m_TargetDevice.WritePosTableItem(item.No, item))
                        {
                            Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                            break;
                        }
                    }
                }
                this.UseWaitCursor = false;
            }
            if (strClip.Length > 0)
            {
                Clipboard.SetText(strClip);
            }
        }

        /// <summary>
        /// Writes the clipboard lines to consecutive item numbers, starting at the first selected
        /// item's No. Example: with item 10 selected and three lines, items 10, 11 and 12 are
        /// written. One PTITEM instance is cleared and parsed again for each line.
        /// </summary>
        private void PTItem_Paste()
        {
            List<PTITEM> list = GetSelectedItems();
            string strClip = Clipboard.GetText();
            if (strClip.Length > 0 && list.Count > 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                UInt16 iNo = list[0].No;
                string[] arrStrings = strClip.Split('\n');
                PTITEM item = new PTITEM();
                for (int i = 0; i < arrStrings.Length; i++)
                {
                    if (m_TargetDevice != null)
                    {
                        item.clear();
                        item.Parse(arrStrings[i]);
                        // The first failed write shows the network error and stops the paste, so
                        // the lines after it are not written.
                        if (!m_TargetDevice.WritePosTableItem((UInt16)(iNo + i), item))
                        {
                            Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                            break;
                        }
                    }
                }
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// With bDeleteAll every item in the device's table is cleared and written; otherwise only
        /// the selected ones. In both cases the first failed write shows the error and stops.
        /// </summary>
        private void PTItem_Delete(bool bDeleteAll)
        {
            if (bDeleteAll)
            {
                if (m_TargetDevice == null)
                    return;
                Cursor.Current = Cursors.WaitCursor;
                foreach (PTITEM item in m_TargetDevice.PTItems)
                {
                    item.clear();
                    if (m_TargetDevice != null)
                    {
                        if (!m_TargetDevice.WritePosTableItem(item.No, item))
                        {
                            Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                            break;
                        }
                    }
                }
                this.UseWaitCursor = false;
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            List<PTITEM> list2 = GetSelectedItems();
            if (list2.Count <= 0)
                return;

            foreach (PTITEM item in list2)
            {
                item.clear();
                if (m_TargetDevice != null)
                {
                    if (!m_TargetDevice.WritePosTableItem(item.No, item))
                    {
                        Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                        break;
                    }
                }
            }
            this.UseWaitCursor = false;

        }
        #endregion
    }
}
