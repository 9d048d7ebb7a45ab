/*
 * Hosts a test panel for a single motion device, picked through the embedded target selector. When
 * the selector raises TargetChanged, ChangeTargetDevice stores the device as a Motion and loads
 * its parameters if needed. It then hands the device to the five motion sub-controls, picks the
 * servo or stepper ON/OFF images and captions, and resets their views. Each drive button calls one
 * device command and shows the device's last error when that call returns false.
 * CyclicUpdate_OnUpdateViewData refreshes the sub-controls and the ON/OFF picture, and closing
 * only hides the form unless the MDI parent is closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// 모션 테스트 폼
    /// </summary>
    public class FormMotion : Form, ISingleDeviceForm
    {
        /// <summary>
        /// Currently selected device. It is assigned only in ChangeTargetDevice, and is null when
        /// no target is selected or the selected device is not a Motion.
        /// </summary>
        private NetworkModule.Motion                    m_TargetDevice;

        private Assistance                              m_Assistance = Assistance.Instance;
        private AppOptions                              m_option = AppOptions.Instance;
        private static NLog.Logger logger               = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Images shown for drive enabled and disabled. They start as the servo pictures and are
        /// swapped for the stepper pictures when the target is a step drive.
        /// </summary>
        private System.Drawing.Image                    imageON;
        private System.Drawing.Image                    imageOFF;
        
        /// <summary>
        /// 생성자
        /// </summary>
        public FormMotion( )
        {
            InitializeComponent( );

            // Marks the shared target selector as working in the motion view, before any target is
            // chosen.
            this.controlTarget.m_ViewType = VIEWTYPE.MOTION;

            // Starts with the servo pictures so the ON/OFF picture has images before a stepper
            // target replaces them.
            imageON = Properties.Resources.SVON;
            imageOFF = Properties.Resources.SVOFF;
        }

        /// <summary>
        /// Load event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMotion_Load( object sender, EventArgs e )
        {
            // Pushes the current target, which may still be null, into the selector through the
            // Device setter, so the selector and this form start on the same device.
            this.Device = this.m_TargetDevice;
        }

        /// <summary>
        /// 폼의 Close 버튼을 누를 경우 폼 화면을 숨기고 프로그램을 종료하지 않는다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMotion_FormClosing( object sender, FormClosingEventArgs e )
        {
            // Any close other than the MDI parent closing is cancelled and turned into a hide, so
            // the form object survives and can be shown again.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// MOTION OFF 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOFF_Click( object sender, EventArgs e )
        {
            if( this.m_TargetDevice != null )
            {
                // DriveEnable(false) reports failure by returning false. The error details are
                // then read from the device's LastErrorFunction and LastErrorCode and passed on
                // together with IsSTEPDrive.
                if( this.m_TargetDevice.DriveEnable( false ) == false )
                {
                    Assistance.ShowNetworkMessage( this.m_TargetDevice.LastErrorFunction, this.m_TargetDevice.LastErrorCode, this.m_TargetDevice.IsSTEPDrive );
                }
            }
        }

        /// <summary>
        /// MOTION ON 버튼 클릭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonON_Click( object sender, EventArgs e )
        {
            if( this.m_TargetDevice != null )
            {
                // Same pattern as the OFF button, using DriveEnable(true); nothing happens when no
                // Motion target is selected.
                if( this.m_TargetDevice.DriveEnable( true ) == false )
                {
                    Assistance.ShowNetworkMessage( this.m_TargetDevice.LastErrorFunction, this.m_TargetDevice.LastErrorCode, this.m_TargetDevice.IsSTEPDrive );
                }
            }
        }
        

        /// <summary>
        /// 알람 리셋 버튼 클릭시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAlarmReset_Click( object sender, EventArgs e )
        {
            if( this.m_TargetDevice != null )
            {
                // Alarm reset uses the same false-means-failure convention and error reporting as
                // the enable buttons.
                if( this.m_TargetDevice.DriveAlarmReset( ) == false )
                {
                    Assistance.ShowNetworkMessage( this.m_TargetDevice.LastErrorFunction, this.m_TargetDevice.LastErrorCode, this.m_TargetDevice.IsSTEPDrive );
                }
            }
        }

        /// <summary>
        /// Motion STOP 버튼 클릭시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStop_Click( object sender, EventArgs e )
        {
            if( this.m_TargetDevice != null )
            {
                // Stops the current move; a false return is reported the same way as the other
                // commands.
                if( this.m_TargetDevice.MoveStop( ) == false )
                {
                    Assistance.ShowNetworkMessage( this.m_TargetDevice.LastErrorFunction, this.m_TargetDevice.LastErrorCode, this.m_TargetDevice.IsSTEPDrive );
                }
            }
        }

        /// <summary>
        /// EMERGENCY STOP 버튼 클릭시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEStop_Click( object sender, EventArgs e )
        {
            if( this.m_TargetDevice != null )
            {
                // EmergencyStop failures go through the same error message path as the other
                // commands.
                if( this.m_TargetDevice.EmergencyStop( ) == false )
                {
                    Assistance.ShowNetworkMessage( this.m_TargetDevice.LastErrorFunction, this.m_TargetDevice.LastErrorCode, this.m_TargetDevice.IsSTEPDrive );
                }
            }
        }

        /// <summary>
        /// Close 버튼 클릭시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_Click( object sender, EventArgs e )
        {
            // This close goes through FormClosing, which hides the form instead of closing it.
            this.Close( );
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
                // Because ordinary closes are cancelled in FormClosing, the form normally stays
                // undisposed after the user closes it.
                return !this.IsDisposed;
            }
        }

        /// <summary>
        /// 타겟 디바이스를 얻거나 설정한다.
        /// </summary>
        public IDevice Device
        {
            get
            {
                // Returns the stored Motion target, which is null when the selected device is not
                // a Motion.
                return this.m_TargetDevice;
            }
            set
            {
                // Does not assign the field directly. It asks the selector to select the device,
                // and the field changes only when ChangeTargetDevice runs.
                this.controlTarget.SelectTarget( value );
            }
        }
        #endregion

        /// <summary>
        /// NetworkManager 에 온라인 되어 있는 디바이스의 목록을 받아 컨트롤의 콤보박스에 설정한다.
        /// </summary>
        public void UpdateDeviceList()
        {
            // Delegates to the target selector, which holds the device list.
            controlTarget.UpdateDeviceList();
        }

        /// <summary>
        /// 선택 대상을 바꾼다.
        /// </summary>
        /// <param name="device"></param>
        public bool ChangeTargetDevice( IDevice device )
        {
            // A non-Motion or null device becomes null here, and that null is still passed to
            // every sub-control below.
            this.m_TargetDevice = device as Motion;

            if( this.m_TargetDevice != null )
            {
                // Parameters are loaded through the shared Assistance only while the device
                // reports ParameterLoaded as false.
                if( this.m_TargetDevice.ParameterLoaded == false )
                {
                    this.m_Assistance.OnParametersLoading( this.m_TargetDevice );
                }
            }

            // Every sub-control is re-targeted before InitializeViewData resets their views.
            this.controlMovePosition.SelectTarget( this.m_TargetDevice );
            this.controlMoveJog.SelectTarget( this.m_TargetDevice );
            this.controlMoveOrigin.SelectTarget( this.m_TargetDevice );
            this.controlPositionStatus.SelectTarget( this.m_TargetDevice );
            this.controlAxisStatus.SelectTarget( this.m_TargetDevice );

            if (this.m_TargetDevice != null)
            {
                // Step drives get the ST images and captions, and others get the SV ones. With no
                // target, the previous images and captions are kept.
                if (this.m_TargetDevice.IsSTEPDrive)
                {
                    imageON = Properties.Resources.STON;
                    imageOFF = Properties.Resources.STOFF;

                    this.buttonON.Text = Properties.Resources.StringText_MotionTest_STON;
                    this.buttonOFF.Text = Properties.Resources.StringText_MotionTest_STOFF;
                }
                else
                {
                    imageON = Properties.Resources.SVON;
                    imageOFF = Properties.Resources.SVOFF;

                    this.buttonON.Text = Properties.Resources.StringText_MotionTest_SVON;
                    this.buttonOFF.Text = Properties.Resources.StringText_MotionTest_SVOFF;
                }
            }

            return this.InitializeViewData( );
        }

        /// <summary>
        /// 뷰를 초기화한다.
        /// </summary>
        public bool InitializeViewData( )
        {
            this.controlMovePosition.InitializeViewData( );
            this.controlMoveJog.InitializeViewData( );
            this.controlMoveOrigin.InitializeViewData( );
            this.controlPositionStatus.InitializeViewData( false );
            this.controlAxisStatus.InitializeViewData( );

            // Always returns true, so ChangeTargetDevice also always returns true.
            return true;
        }

        /// <summary>
        /// 특정 디바이스의 데이터가 변경된 경우 호출된다.
        /// NetworkManager 에서 설정값을 읽어온 경우 드라이버에게 값이 전달되었을 때
        /// </summary>
        /// <param name="evt"></param>
        public void UpdateDataofDevice( ITargetUpdateEvent evt )
        {
            // Only parameter updates are handled, and the cast relies on ParamUpdated events being
            // ParameterEventArgs. Only the three move controls receive the parameter number; the
            // two status views are not notified.
            if( evt.EventType == EventType.ParamUpdated )
            {
                ParameterEventArgs   e = (ParameterEventArgs)evt;

                this.controlMovePosition.UpdateParameterValue( e.Target, e.ParamNo );
                this.controlMoveJog.UpdateParameterValue( e.Target, e.ParamNo );
                this.controlMoveOrigin.UpdateParameterValue( e.Target, e.ParamNo );
            }
        }

        /// <summary>
        /// 뷰 데이터를 갱신한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CyclicUpdate_OnUpdateViewData( Object sender, EventArgs e )
        {
            // The selector and all five sub-controls refresh every cycle, even with no target. The
            // picture and buttons below are updated only when a target exists.
            this.controlTarget.OnUpdateViewData( false );
            this.controlMovePosition.OnUpdateViewData( );
            this.controlMoveJog.OnUpdateViewData( );
            this.controlMoveOrigin.OnUpdateViewData();
            this.controlPositionStatus.OnUpdateViewData( );
            this.controlAxisStatus.OnUpdateViewData( );
            
            if( this.m_TargetDevice != null )
            {
                Image   image = this.m_TargetDevice.IsDriveEnabled ? imageON : imageOFF;

                // Comparing image references means the picture box is reassigned only when the
                // enable state changes, not on every cycle.
                if( ( this.pictureBoxONOFF.Image != image ) )
                {
                    this.pictureBoxONOFF.Image = image;
                }
                
                // While the device is busy, the ON, OFF and alarm-reset buttons are disabled. Stop
                // and emergency stop are never disabled here, so they stay clickable during a
                // move.
                bool    enabled = !this.m_TargetDevice.IsBusy;

                this.buttonOFF.Enabled = enabled;
                this.buttonON.Enabled = enabled;
                this.buttonAlarmReset.Enabled = enabled;
            }
        }


        /// <summary>
        /// Target 이 선택된 경우
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlTarget_TargetChanged( object sender, DeviceEventArgs e )
        {
            // The selector's device is narrowed to Motion; anything else reaches
            // ChangeTargetDevice as null.
            this.ChangeTargetDevice( e.Device as Motion );
        }

        /// <summary>
        /// Target 을 잃었을 경우
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlTarget_TargetLost( object sender, DeviceEventArgs e )
        {
            // FormClosing cancels this close, so losing the target hides the form rather than
            // disposing it.
            this.Close( );
        }

        #region Windows Form Designer generated code
        
        private IContainer components = null;

        private UCAxisStatus controlAxisStatus;
        private System.Windows.Forms.GroupBox groupBoxControl;
        private System.Windows.Forms.Button buttonOFF;
        private System.Windows.Forms.PictureBox pictureBoxONOFF;
        private System.Windows.Forms.Button buttonAlarmReset;
        private System.Windows.Forms.Button buttonON;
        private System.Windows.Forms.GroupBox groupBoxStop;
        private System.Windows.Forms.Button buttonESTOP;
        private System.Windows.Forms.Button buttonClose;
        private UCTarget controlTarget;
        private UCMovePosition controlMovePosition;
        private UCMoveJog controlMoveJog;
        private UCPositionStatus controlPositionStatus;
        private UCMoveOrigin controlMoveOrigin;
        private System.Windows.Forms.Button buttonSTOP;

        /// <summary>
        /// 폼 디자이너에서 사용되는 메서드
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Releases the designer component container if one exists, then lets the base form
            // dispose its controls.
            if( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// 화면 구성
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMotion));
            this.groupBoxControl = new System.Windows.Forms.GroupBox();
            this.buttonAlarmReset = new System.Windows.Forms.Button();
            this.buttonON = new System.Windows.Forms.Button();
            this.buttonOFF = new System.Windows.Forms.Button();
            this.pictureBoxONOFF = new System.Windows.Forms.PictureBox();
            this.groupBoxStop = new System.Windows.Forms.GroupBox();
            this.buttonSTOP = new System.Windows.Forms.Button();
            this.buttonESTOP = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.controlMoveOrigin = new MainGUI.UCMoveOrigin();
            this.controlPositionStatus = new MainGUI.UCPositionStatus();
            this.controlMoveJog = new MainGUI.UCMoveJog();
            this.controlMovePosition = new MainGUI.UCMovePosition();
            this.controlTarget = new MainGUI.UCTarget();
            this.controlAxisStatus = new MainGUI.UCAxisStatus();
            this.groupBoxControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxONOFF)).BeginInit();
            this.groupBoxStop.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxControl
            // 
            resources.ApplyResources(this.groupBoxControl, "groupBoxControl");
            this.groupBoxControl.Controls.Add(this.buttonAlarmReset);
            this.groupBoxControl.Controls.Add(this.buttonON);
            this.groupBoxControl.Controls.Add(this.buttonOFF);
            this.groupBoxControl.Controls.Add(this.pictureBoxONOFF);
            this.groupBoxControl.Name = "groupBoxControl";
            this.groupBoxControl.TabStop = false;
            // 
            // buttonAlarmReset
            // 
            resources.ApplyResources(this.buttonAlarmReset, "buttonAlarmReset");
            this.buttonAlarmReset.Name = "buttonAlarmReset";
            this.buttonAlarmReset.UseVisualStyleBackColor = true;
            this.buttonAlarmReset.Click += new System.EventHandler(this.buttonAlarmReset_Click);
            // 
            // buttonON
            // 
            resources.ApplyResources(this.buttonON, "buttonON");
            this.buttonON.Name = "buttonON";
            this.buttonON.UseVisualStyleBackColor = true;
            this.buttonON.Click += new System.EventHandler(this.buttonON_Click);
            // 
            // buttonOFF
            // 
            resources.ApplyResources(this.buttonOFF, "buttonOFF");
            this.buttonOFF.Name = "buttonOFF";
            this.buttonOFF.UseVisualStyleBackColor = true;
            this.buttonOFF.Click += new System.EventHandler(this.buttonOFF_Click);
            // 
            // pictureBoxONOFF
            // 
            resources.ApplyResources(this.pictureBoxONOFF, "pictureBoxONOFF");
            this.pictureBoxONOFF.Name = "pictureBoxONOFF";
            this.pictureBoxONOFF.TabStop = false;
            // 
            // groupBoxStop
            // 
            resources.ApplyResources(this.groupBoxStop, "groupBoxStop");
            this.groupBoxStop.Controls.Add(this.buttonSTOP);
            this.groupBoxStop.Controls.Add(this.buttonESTOP);
            this.groupBoxStop.Name = "groupBoxStop";
            this.groupBoxStop.TabStop = false;
            // 
            // buttonSTOP
            // 
            resources.ApplyResources(this.buttonSTOP, "buttonSTOP");
            this.buttonSTOP.Name = "buttonSTOP";
            this.buttonSTOP.UseVisualStyleBackColor = true;
            this.buttonSTOP.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonESTOP
            // 
            resources.ApplyResources(this.buttonESTOP, "buttonESTOP");
            this.buttonESTOP.Name = "buttonESTOP";
            this.buttonESTOP.UseVisualStyleBackColor = true;
            this.buttonESTOP.Click += new System.EventHandler(this.buttonEStop_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // controlMoveOrigin
            // 
            resources.ApplyResources(this.controlMoveOrigin, "controlMoveOrigin");
            this.controlMoveOrigin.Name = "controlMoveOrigin";
            // 
            // controlPositionStatus
            // 
            resources.ApplyResources(this.controlPositionStatus, "controlPositionStatus");
            this.controlPositionStatus.Name = "controlPositionStatus";
            // 
            // controlMoveJog
            // 
            resources.ApplyResources(this.controlMoveJog, "controlMoveJog");
            this.controlMoveJog.Name = "controlMoveJog";
            // 
            // controlMovePosition
            // 
            resources.ApplyResources(this.controlMovePosition, "controlMovePosition");
            this.controlMovePosition.Name = "controlMovePosition";
            // 
            // controlTarget
            // 
            resources.ApplyResources(this.controlTarget, "controlTarget");
            this.controlTarget.Name = "controlTarget";
            this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
            this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
            // 
            // controlAxisStatus
            // 
            resources.ApplyResources(this.controlAxisStatus, "controlAxisStatus");
            this.controlAxisStatus.Name = "controlAxisStatus";
            // 
            // FormMotion
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.controlMoveOrigin);
            this.Controls.Add(this.controlPositionStatus);
            this.Controls.Add(this.controlMoveJog);
            this.Controls.Add(this.controlMovePosition);
            this.Controls.Add(this.controlTarget);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBoxStop);
            this.Controls.Add(this.groupBoxControl);
            this.Controls.Add(this.controlAxisStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMotion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMotion_FormClosing);
            this.Load += new System.EventHandler(this.FormMotion_Load);
            this.groupBoxControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxONOFF)).EndInit();
            this.groupBoxStop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
