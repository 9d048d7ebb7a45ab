/*
 * Shows one device's parameters in an editable list and lets the user reset them to defaults, or
 * load and save them through Assistance against ROM or a file. The target is chosen in
 * controlTarget, whose TargetChanged event calls ChangeTargetDevice; that loads parameters when
 * needed and rebuilds the view with InitializeParameterView and then UpdateParameterView. Edits in
 * the list are written to the device in listParamTable_ValueChanged, and parameter events for the
 * current target refresh single rows. Rows are rebuilt only when the device description file
 * changes; otherwise they are re-tagged with the new device's parameters. The form hides instead
 * of closing, and the hidden menu items share the button handlers.
 */
using System;
using System.Windows.Forms;

using NetworkModule;
using NetworkModule.Axis.Speed;

namespace MainGUI
{
    /// <summary>
    /// パラメータ一覧表フォーム クラス
    /// </summary>
    public partial class FormParamList : Form, ISingleDeviceForm
    {
		private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The current device. The Device setter does not write this field; ChangeTargetDevice and
		/// the target-lost handler do.
		/// </summary>
		private IDevice m_TargetDevice = null;		// 対象デバイス

		private Assistance m_Assistance = Assistance.Instance;
		private AppOptions m_option = AppOptions.Instance;

		/// <summary>
		/// Description file the rows were built from; it starts empty, so the first device whose
		/// description has a file name builds the rows.
		/// </summary>
		private string m_sParamTable_ProductDescFile = "";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormParamList()
        {
            InitializeComponent();
            // for double-buffering
            listParamTable.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(listParamTable, true, null);
            
			// The highlight flags are read from the options once, when the form is created.
			listParamTable.HighlightDefaultValue = m_option.GetOption("HighlightDefaultValue").Boolean;
			listParamTable.HighlightChangedValue = m_option.GetOption("HighlightChangedValue").Boolean;

            controlTarget.m_ViewType = VIEWTYPE.VIEW_PARAMLIST;
            controlTarget.DeviceType = (DEVICETYPE)(-1);
            // The menu strip is hidden, though its items are wired to the same handlers as the
            // buttons.
            menuStripParameterList.Visible = false;
        }

        /// <summary>
        /// フォームロードイベント
        /// </summary>
		private void FormParamList_Load( object sender, EventArgs e )
		{
			// Reselects the stored target through the Device setter, which goes through
			// controlTarget.SelectTarget instead of setting the field.
			Device = m_TargetDevice;
		}

        /// <summary>
        /// クローズイベント
        /// </summary>
		private void FormParamList_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Except when the MDI parent closes, closing only hides the form so it can be shown
			// again with its state.
			if (e.CloseReason != CloseReason.MdiFormClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
		}

        /// <summary>
        /// 初期値設定
        /// </summary>
		private void buttonSetToDefault_Click( object sender, EventArgs e )
		{
			if (m_TargetDevice != null)
			{
				m_Assistance.OnParametersSetToDefault(m_TargetDevice);
				// Only virtual devices are redrawn here; for other devices the table is left as
				// is, and rows are refreshed per parameter in UpdateDataofDevice.
				if (m_TargetDevice.IsVirtual)
				{
					UpdateParameterView();
				}
			}
		}

        /// <summary>
        /// ROM読込み
        /// </summary>
		private void buttonLoadROM_Click( object sender, EventArgs e )
		{
			if (m_TargetDevice != null)
			{
				m_Assistance.OnParametersLoadingFromROM(m_TargetDevice);
				// Same refresh rule as for setting defaults.
				if (m_TargetDevice.IsVirtual)
				{
					UpdateParameterView();
				}
			}
		}

        /// <summary>
        /// ROM書込み
        /// </summary>
		private void buttonSaveROM_Click( object sender, EventArgs e )
		{
			if (m_TargetDevice != null)
			{
				m_Assistance.OnParametersSavingToROM(m_TargetDevice);
			}
		}

        /// <summary>
        /// データ読込み
        /// </summary>
		private void buttonLoadFile_Click( object sender, EventArgs e )
		{
			if (m_TargetDevice != null)
			{
				m_Assistance.OnParametersLoadingFromFile(m_TargetDevice);
				// Same refresh rule as for setting defaults.
				if (m_TargetDevice.IsVirtual)
				{
					UpdateParameterView();
				}
			}
		}

        /// <summary>
        /// データ保存
        /// </summary>
		private void buttonSaveFile_Click( object sender, EventArgs e )
		{
			if (m_TargetDevice != null)
			{
				m_Assistance.OnParametersSavingToFile(m_TargetDevice);
			}
		}

        /// <summary>
        /// 終了ボタン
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
        /// デバイスを設定(外部から)
        /// </summary>
        public IDevice Device
        {
            get { return m_TargetDevice; }
            set
            {
                // The field itself is set by ChangeTargetDevice, which the TargetChanged handler
                // calls.
                controlTarget.SelectTarget(value);
            }
        }

        /// <summary>
        /// デバイス一覧の更新処理
        /// </summary>
        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }

        /// <summary>
        /// ターゲットの変更
        /// </summary>
        public bool ChangeTargetDevice(IDevice device)
        {
            m_TargetDevice = device;

            // パラメータが読み込めていなければ、ここで読み込む
            if (m_TargetDevice != null)
            {
                // Motion and DeviceSPD devices have their parameters loaded first if they are not
                // yet read; other device types skip loading but still get the view rebuilt.
                Motion motiondevice = Device as Motion;
                if (motiondevice != null)
                {
                    if (!motiondevice.ParameterLoaded)
                    {
                        m_Assistance.OnParametersLoading(m_TargetDevice);
                    }
                }
                else
                {
                    DeviceSPD spd = Device as DeviceSPD;
                    if (spd != null)
                    {
                        if (!spd.ParameterLoaded)
                        {
                            m_Assistance.OnParametersLoading(m_TargetDevice);
                        }
                    }
                }
            }

            return InitializeViewData();	    // パラメータ情報再取得 = 画面更新
        }

        /// <summary>
        /// ビュー初期化処理
        /// </summary>
        public bool InitializeViewData()
        {
			// ターゲット変更→パラメータ変更
			if (m_TargetDevice != null)
			{
				// ROM commands are disabled for virtual devices; with no target, the buttons and
				// menu items keep their previous state.
				buttonLoadROM.Enabled = !m_TargetDevice.IsVirtual;
				buttonSaveROM.Enabled = !m_TargetDevice.IsVirtual;

				menuitemLoadROM.Enabled = !m_TargetDevice.IsVirtual;
				menuitemSaveROM.Enabled = !m_TargetDevice.IsVirtual;
			}

			// Rows must exist and carry their tags before UpdateParameterView redraws their
			// values.
			InitializeParameterView();
			UpdateParameterView();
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
					// Events for other devices are ignored, and only the row for the event's
					// parameter number is refreshed.
					if (m_TargetDevice != null && m_TargetDevice.TargetID == evt.Target)
					{
						ParameterEventArgs e = (ParameterEventArgs)evt;
						listParamTable.UpdateParameter(e.ParamNo);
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
			// カレントターゲットの再表示
			controlTarget.OnUpdateViewData( false );
		}

		/// <summary>
		/// ターゲットが変更された
		/// </summary>
		private void controlTarget_TargetChanged( object sender, DeviceEventArgs e )
		{
			ChangeTargetDevice( e.Device );
		}

		/// <summary>
		/// ターゲットが無効になった
		/// </summary>
		private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
		{
			// Clears the target before Close, which the closing handler turns into a hide unless
			// the MDI parent is closing.
			m_TargetDevice = null;
			this.Close();
		}

		/// <summary>
		/// ValueChanged
		/// </summary>
		private void listParamTable_ValueChanged( object sender, ValueChangedEventArgs evt )
		{
			// The edit is handled only when evt.Column lies between 0 and one less than the number
			// of rows.
			if (evt.Column >= 0 && evt.Column < listParamTable.Items.Count)
			{
				UInt32 paramNo			= evt.ParamNo;

				logger.Debug( "Param Edited {0}, {1}", evt.ParamNo, (int)evt.Value );

				// パラメータ値の設定
				if (m_TargetDevice != null)
				{
					Motion motiondevice = Device as Motion;
					if (motiondevice != null)
					{
						// The edited value is cast to int before it is written; on failure the
						// device's last error is shown, and the row is redrawn afterwards in
						// either case.
						if (!motiondevice.SetParameter(paramNo, (int)evt.Value))
						{
							Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, motiondevice.IsSTEPDrive);
						}
					}
					else
					{
						DeviceSPD spd = Device as DeviceSPD;
						if (spd != null)
						{
							if (!spd.SetParameter(paramNo, (int)evt.Value))
							{
								Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, spd.IsSTEPDrive);
							}
						}
					}
				}

				// 実際の値を表示
				listParamTable.UpdateParameter(paramNo);
			}
		}

        /// <summary>
        /// パラメータビューの初期化
        /// </summary>
        public void InitializeParameterView()
        {
			if (m_TargetDevice != null)
			{
				listParamTable.BeginUpdate();

				// ターゲットが切り替わった
				if (!string.Equals(m_sParamTable_ProductDescFile, m_TargetDevice.DeviceDesc.sFileName))
				{
					// Rows are rebuilt only when the description file name differs, so switching
					// between devices that share one keeps the existing rows.
					m_sParamTable_ProductDescFile = m_TargetDevice.DeviceDesc.sFileName;

					listParamTable.Items.Clear();

					Motion motiondevice = Device as Motion;
					if (motiondevice != null)
					{
						foreach (PARAMETER param in motiondevice.Parameters)
						{
							listParamTable.AddParameter(param);
						}
					}
					else
					{
						DeviceSPD spd = Device as DeviceSPD;
						if (spd != null)
						{
							foreach (PARAMETER param in spd.Parameters)
							{
								listParamTable.AddParameter(param);
							}
						}
					}
				}

				// Tagに設定しなおし、ディクショナリの差替え
				int i = 0;
				// Each row's Tag is set to the current device's PARAMETER in the same order, which
				// relies on the rows having been built from a parameter list of the same order and
				// length.
				Motion motionDev = Device as Motion;
				if (motionDev != null)
				{
					foreach (PARAMETER param in motionDev.Parameters)
					{
						listParamTable.Items[i++].Tag = param;
					}
				}
				else
				{
					DeviceSPD spd = Device as DeviceSPD;
					if (spd != null)
					{
						foreach (PARAMETER param in spd.Parameters)
						{
							listParamTable.Items[i++].Tag = param;
						}
					}
				}

				listParamTable.EndUpdate();
			}
		}
        
        /// <summary>
        /// パラメータ変更の画面反映
        /// </summary>
        public void UpdateParameterView()
        {
			if (m_TargetDevice != null)
			{
				listParamTable.BeginUpdate();
				// Refreshes every row inside one BeginUpdate and EndUpdate pair.
				listParamTable.UpdateAllParameters();
				listParamTable.EndUpdate();
			}
		}
    }
}
