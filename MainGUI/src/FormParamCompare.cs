/*
 * Shows the parameters of several motion devices side by side in one list, with one row per
 * parameter name and one value column per device after the fixed name, unit, range and default
 * columns. ShowParameters rebuilds everything: it frees the bold cell fonts, sizes the columns
 * with InitTable, fills each device's column through ShowParameterValue and CreateParameterItem,
 * then colours every row with UpdateComparison. UpdateDataofDevice later patches a single cell
 * when a parameter event arrives and recolours only that row. Column positions are counted over
 * motion devices only, so filling and patching must walk the device list in the same order. The
 * form hides rather than closes, so one instance is reused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// パラメータ一括比較用フォーム クラス
    /// </summary>
    public partial class FormParamCompare : Form, IMultiDevicesForm
    {
		private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Devices to compare, set through Devices; a device's position among the motion devices in
		/// this list decides its value column.
		/// </summary>
		private List<IDevice> m_lstTargetDevices = null;		// デバイスの配列

		private NetworkManager m_Network = NetworkManager.Instance;
		private Assistance m_Assistance = Assistance.Instance;
		private AppOptions m_option = AppOptions.Instance;

		// 色定義
		private Color m_clrFullSame = SystemColors.Window;
		/// <summary>
		/// Together with m_clrFullSame: Wheat when all device cells are filled but differ,
		/// LightGray when the filled cells agree but some are empty, Orange when they differ and
		/// some are empty.
		/// </summary>
		private Color m_clrFullDifferent = Color.Wheat;
		private Color m_clrPartialSame = Color.LightGray;
		private Color m_clrPartialDifferent = Color.Orange;

		/// <summary>
		/// Subitem indices of the fixed columns; value columns start at COL_DEVICE, so the k-th
		/// motion device (counting from 0) uses column 4 + k.
		/// </summary>
		const int COL_NAME			= 0;
		const int COL_UNIT			= 1;
		const int COL_FIELD			= 2;
		const int COL_DEFAULT		= 3;
		const int COL_DEVICE		= 4;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormParamCompare()
        {
            InitializeComponent();
            // for double-buffering
            listParamComp.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(listParamComp, true, null);
        }

        /// <summary>
        /// フォームロードイベント
        /// </summary>
		private void FormParamCompare_Load( object sender, EventArgs e )
		{
			ShowParameters();
		}

        /// <summary>
        /// クローズイベント
        /// </summary>
		private void FormParamCompare_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Any close other than the MDI parent shutting down becomes a hide, which keeps the
			// instance and its list for the next time it is shown.
			if (e.CloseReason != CloseReason.MdiFormClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
		}

        /// <summary>
        /// ROMからのロード
        /// </summary>
		private void buttonLoadROM_Click( object sender, EventArgs e )
		{
			// Asks Assistance to load from ROM for every non-null device in the list, including
			// non-motion ones; the table is not redrawn here.
			foreach( IDevice d in m_lstTargetDevices )
			{
				if( d != null )
				{
					m_Assistance.OnParametersLoadingFromROM( d );
				}
			}
		}

        /// <summary>
        /// ROMへの書込み
        /// </summary>
		private void buttonSaveROM_Click( object sender, EventArgs e )
		{
			foreach( IDevice d in m_lstTargetDevices )
			{
				if( d != null )
				{
					m_Assistance.OnParametersSavingToROM( d );
				}
			}
		}

        /// <summary>
        /// 閉じる
        /// </summary>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// 可視状態か判定するプロパティ
        /// </summary>
        public bool IsVisible
        {
            get { return this.Visible; }
        }

        /// <summary>
        /// 生存状態を判定するプロパティ
        /// </summary>
        public bool IsAlive
        {
            get { return !this.IsDisposed; }
        }

		/// <summary>
		/// デバイス一覧データを設定するプロパティ
		/// </summary>
		public List<IDevice> Devices
		{
			get { return m_lstTargetDevices; }
			set
			{
				m_lstTargetDevices = value;
				// Assigning a list rebuilds the table at once; ShowParameters walks this list, so
				// it must be set before the form is first loaded.
				InitializeViewData();
			}
		}

		/// <summary>
		/// デバイス一覧の更新処理
		/// </summary>
		public void UpdateDeviceList()
		{
			InitializeViewData();	// デバイスが変わったので、パラメータ情報再取得 = 画面更新
		}

        /// <summary>
        /// ビュー初期化処理
        /// </summary>
        public bool InitializeViewData()
        {
			ShowParameters();
			return true;
		}

        /// <summary>
        /// デバイスからの状態受信イベント処理
        /// </summary>
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
			switch( evt.EventType )
			{
				case EventType.TYPE_PARAM:
				{
					ParameterEventArgs e	= (ParameterEventArgs)evt;

					// 現在表示中の対象デバイスが更新された場合のみ、処理を行う
					Motion motiondevice = null;
					// index is the device's column offset, and driverindex counts the motion
					// devices before the match, mirroring displayindex in ShowParameters. Example:
					// for the list motion A, other X, motion B, an event for B gives index 1,
					// which is column 5.
					int index = -1;
					int driverindex = 0;
					for (int i = 0; i < m_lstTargetDevices.Count; i++)
					{
						IDevice d = m_lstTargetDevices[i];
						if (e.Target == d.TargetID)
						{
							motiondevice = d as Motion;
							// A matching device that is not a Motion has no column, so index stays
							// -1 and the event is ignored.
							if (motiondevice == null) { break; }
							index = driverindex;
							break;
						}
						if (d.DeviceType == DEVICETYPE.DEVTYPE_MOTION) { driverindex++; }
					}
					if (index >= 0 && motiondevice != null)
					{
						// パラメータ番号に一致するパラメータを取得
						PARAMETER param = null;
						foreach (PARAMETER p in motiondevice.Parameters)
						{
							if (p.No == e.ParamNo)
							{
								param = p;
								break;
							}
						}
						if (param != null)
						{
							// 名前が一致するListViewItemを取得
							ListViewItem targetlistitem = null;
							// Rows are matched by name, and only a row whose cell for this device
							// is already filled, meaning a row this device contributed to.
							foreach (ListViewItem item in listParamComp.Items)
							{
								if (item.SubItems[COL_DEVICE + index].Text.Length > 0 && item.SubItems[COL_NAME].Text.Equals(param.Name))
								{
									targetlistitem = item;
									break;
								}
							}

							// 取得したアイテムの指定パラメータ値を更新
							if (targetlistitem != null)
							{
								listParamComp.BeginUpdate();
								targetlistitem.SubItems[COL_DEVICE + index].Text = param.Value.ToString();
								// A cell font that differs from the row font is a bold font
								// created for this cell alone.
								Font oldfont = targetlistitem.SubItems[COL_DEVICE + index].Font;
								bool isbold = oldfont != targetlistitem.Font;
								// A default value takes the shared row font; a non-default value
								// keeps the existing bold font or creates one, so each cell holds
								// at most one bold font.
								targetlistitem.SubItems[COL_DEVICE + index].Font =
									 param.Value == param.Default ? targetlistitem.Font : (isbold ? oldfont : new Font(targetlistitem.Font, FontStyle.Bold));
								// The bold font is released only when the cell goes back to the
								// row font, because nothing else refers to it then.
								if (isbold && param.Value == param.Default) { oldfont.Dispose(); }

								// 比較表示
								UpdateComparison(targetlistitem);

								listParamComp.EndUpdate();
							}
						}
					}
				}
				break;
			}
		}

		/// <summary>
		/// サイクリックタイマーイベントハンドラー
		/// </summary>
		public void CyclicUpdate_OnUpdateViewData( object sender, EventArgs e )
		{
			// 表示の更新処理は無し
		}

		/// <summary>
		/// パラメータの取得と表示
		/// </summary>
		public void ShowParameters()
		{
			// Painting stays suspended while the whole table is rebuilt, until the EndUpdate at
			// the end.
			listParamComp.BeginUpdate();
			// The bold fonts of the old cells are disposed before their rows are dropped.
			foreach (ListViewItem item in listParamComp.Items)
				foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
					if (sub.Font != item.Font) { sub.Font.Dispose(); }
			listParamComp.Items.Clear();

			// 機種数のカウント
			int devicecount = 0;
			// Counts motion devices to decide how many value columns InitTable creates.
			foreach (IDevice d in m_lstTargetDevices)
			{
				if (d.DeviceType == DEVICETYPE.DEVTYPE_MOTION) { devicecount++; }
			}

			// テーブル準備
			InitTable(devicecount);

			// パラメータ表示
			int displayindex = 0;	// ドライバーのみ対象なので、表示インデックスを増やすだけに留める
			foreach (IDevice d in m_lstTargetDevices)
			{
				if (d != null && d.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
				{
					// displayindex advances only for motion devices, so the columns hold motion
					// devices in list order with no gaps.
					ShowParameterValue(displayindex++, d as Motion);
				}
			}

			// Colouring runs only after every column is filled, because a row's colour depends on
			// all of its device cells.
			UpdateComparison();
			listParamComp.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			listParamComp.EndUpdate();
		}

		/// <summary>
		/// リストの準備
		/// </summary>
		private void InitTable(int count)
		{
			// Example: 3 motion devices give 7 columns; surplus columns are removed from the end
			// and missing ones are added blank and right-aligned, with their headers set later by
			// ShowParameterValue.
			count += COL_DEVICE;
			while (listParamComp.Columns.Count > count) { listParamComp.Columns.RemoveAt(listParamComp.Columns.Count - 1); }
			while (listParamComp.Columns.Count < count) { listParamComp.Columns.Add("").TextAlign = HorizontalAlignment.Right; }
		}

		/// <summary>
		/// 指定ドライバーののパラメータ表示
		/// </summary>
		private void ShowParameterValue(int index, Motion motiondevice)
		{
			// Parameters not yet read are loaded through Assistance before their values are
			// listed.
			if (!motiondevice.ParameterLoaded)
			{
				m_Assistance.OnParametersLoading(motiondevice);
			}

			// IDをカラムへ
			listParamComp.Columns[COL_DEVICE + index].Text = motiondevice.TargetIDShortString;

			// パラメータをリストへ
			foreach (PARAMETER param in motiondevice.Parameters)
			{
				ListViewItem targetlistitem = null;
				// The first device always gets new rows because the list was just cleared; later
				// devices reuse rows with the same parameter name, and parameters the first device
				// lacked get new rows whose earlier device cells stay empty.
				if (index != 0)
				{
					foreach (ListViewItem item in listParamComp.Items)
					{
						if (item.SubItems[COL_NAME].Text.Equals(param.Name))
						{
							targetlistitem = item;
							break;
						}
					}
				}

				// 該当アイテムが無ければ予め作成しておく
				if (targetlistitem == null)
				{
					targetlistitem = CreateParameterItem(param);
				}

				// 値のセット
				targetlistitem.SubItems[COL_DEVICE + index].Text = param.Value.ToString();
				// Needed so that the per-cell fonts and the background colours from
				// UpdateComparison are drawn instead of the row style.
				targetlistitem.UseItemStyleForSubItems = false;
				targetlistitem.SubItems[COL_DEVICE + index].Font =
					 param.Value == param.Default ? targetlistitem.Font : new Font(targetlistitem.Font, FontStyle.Bold);

			}
		}

		/// <summary>
		/// パラメータリストアイテムの作成
		/// </summary>
		private ListViewItem CreateParameterItem(PARAMETER param)
		{
			// Sized by all listed devices, not just motion ones, so every motion device column has
			// a cell to write into.
			int numberofcolumn = m_lstTargetDevices.Count + COL_DEVICE;	// デバイスの数分+パラメータの基本情報列

			// パラメータリストの作成
			ListViewItem li = new ListViewItem();

			while (li.SubItems.Count < numberofcolumn) { li.SubItems.Add(""); }		// 必要なカラム分作成

			// 表示文字列の初期化、すべての部分
			li.SubItems[COL_NAME].Text				= param.Name;		// 名前 表示
			li.SubItems[COL_UNIT].Text				= param.Unit;		// 単位 表示
			li.SubItems[COL_FIELD].Text				= param.Field;		// 範囲 表示
			li.SubItems[COL_DEFAULT].Text			= param.Default.ToString();		//初期 表示

			li.Tag = param.ID;
			listParamComp.Items.Add(li);

			return li;
		}

		/// <summary>
		/// 比較情報の表示
		/// </summary>
		private void UpdateComparison()
		{
			Color clr;
			int cols = listParamComp.Columns.Count;
			bool flagDifferent;
			bool flagLack;
			string sBase;
			foreach (ListViewItem item in listParamComp.Items)
			{
				flagDifferent = false;
				flagLack = false;
				sBase = "";
				// The first non-empty device cell becomes the base; each empty cell sets flagLack,
				// and each non-empty cell unlike the base sets flagDifferent. Example: cells
				// empty, 5, 6 set both flags and give Orange; cells 10, empty, 10 set only
				// flagLack and give LightGray.
				for (int c = COL_DEVICE; c < cols; c++)
				{
					if (sBase.Length <= 0)
					{
						sBase = item.SubItems[c].Text;	// 基準文字列
					}

					if (item.SubItems[c].Text.Length <= 0)
					{
						flagLack = true;
					}
					else if (!sBase.Equals(item.SubItems[c].Text))
					{
						flagDifferent = true;
					}
				}

				if (!flagDifferent)
				{
					clr = flagLack ? m_clrPartialSame : m_clrFullSame;		// 部分一致一部空欄、完全一致
				}
				else
				{
					clr = flagLack ? m_clrPartialDifferent : m_clrFullDifferent;	// 部分不一致一部空欄、完全不一致
				}

				// 色を設定
				foreach (ListViewItem.ListViewSubItem si in item.SubItems) { si.BackColor = clr; }
			}
		}

		/// <summary>
		/// 比較情報の表示
		/// </summary>
		private void UpdateComparison(ListViewItem item)
		{
			Color clr;
			int cols = listParamComp.Columns.Count;

			if (item == null) { return; }

			bool flagDifferent = false;
			bool flagLack = false;
			string sBase = "";
			// Same rule as the whole-table overload, applied to the one row whose value just
			// changed.
			for (int c = COL_DEVICE; c < cols; c++)
			{
				if (sBase.Length <= 0)
				{
					sBase = item.SubItems[c].Text;  // 基準文字列
				}

				if (item.SubItems[c].Text.Length <= 0)
				{
					flagLack = true;
				}
				else if (!sBase.Equals(item.SubItems[c].Text))
				{
					flagDifferent = true;
				}
			}

			if (!flagDifferent)
			{
				clr = flagLack ? m_clrPartialSame : m_clrFullSame;      // 部分一致一部空欄、完全一致
			}
			else
			{
				clr = flagLack ? m_clrPartialDifferent : m_clrFullDifferent;    // 部分不一致一部空欄、完全不一致
			}

			// 色を設定
			foreach (ListViewItem.ListViewSubItem si in item.SubItems) { si.BackColor = clr; }
		}
	}
}
