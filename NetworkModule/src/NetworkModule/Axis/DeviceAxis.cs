/*
 * Models one motion axis on top of DeviceBase. Boolean flags describe the drive kind, and only
 * derived types set them through protected setters. Names and every command go through the
 * inherited _command object. DriveAlarmReset reads the SERVO and network-based flags to choose
 * between a single servo reset and a two-call stepping reset. MoveStop sends a stop and returns
 * false when there is no command object.
 */
using System;

namespace NetworkModule.Axis
{
    public class DeviceAxis : DeviceBase
    {
        #region Fields

        // SERVO 인지 여부
        private bool m_bSERVODrive = false;

        // STEP 인지 여부
        private bool m_bSTEPDrive = false;

        // POS 인지 여부
        private bool m_bPOSDrive = false;

        // SPEED 방식인지 여부
        private bool m_bSPEEDDrive = false;

        /// <summary>
        /// Network-based drives take the same single-call alarm reset as SERVO drives.
        /// </summary>
        private bool m_bNetBaseDrive = false;

        private bool m_bMotorIncluded = false;

        // SERVO 구동 형태( Protocol Type )
        protected readonly string DriveTypeServo = "SERVO";
        protected readonly string DriveTypeServo2 = "SERVO2";
        protected readonly string DriveTypeStep = "STEP";
        protected readonly string DriveTypeStep2 = "STEP2";
        protected readonly string DriveTypeMotionLink = "MOTIONLINK";

        protected readonly string DriveTypePos = "POS";

        protected readonly string DriveTypeSpeed = "SPEED";

        // 모터 Encoder Resoltuion
        protected uint m_uMotorResolution = 10000;

        #endregion

        #region Extend Properties

        /// <summary>
        /// SERVO 제어 XXX 인지 여부를 반환함.
        /// </summary>
        public virtual bool IsSERVODrive
        {
            get
            {
                return m_bSERVODrive;
            }
            protected set
            {
                m_bSERVODrive = value;
            }
        }
        /// <summary>
        /// Like the other drive flags, this starts false and only a derived type can set it.
        /// </summary>
        public virtual bool IsSTEPDrive
        {
            get
            {
                return m_bSTEPDrive;
            }
            protected set
            {
                m_bSTEPDrive = value;
            }
        }
        public virtual bool IsPOSDrive
        {
            get
            {
                return m_bPOSDrive;
            }
            protected set
            {
                m_bPOSDrive = value;
            }
        }
        public virtual bool IsSpeedDrive
        {
            get
            {
                return m_bSPEEDDrive;
            }
            protected set
            {
                m_bSPEEDDrive = value;
            }
        }
        public virtual bool IsNetBaseDrive
        {
            get
            {

                return m_bNetBaseDrive;

            }
            protected set
            {
                m_bNetBaseDrive = value;
            }
        }

        public virtual bool HasMotor
        {
            get
            {
                return m_bMotorIncluded;
            }
            protected set
            {
                m_bMotorIncluded = value;
            }
        }
        /// <summary>
        /// IP, Object ID,S Port Num 등이 결합된 이름을 반환함
        /// </summary>
        public string MotorName
        {
            get
            {
                // The name is read from the command object each time and is not stored on the
                // axis.
                return _command.MotorName;
            }
        }
        public string MotorNameFull
        {
            get
            {
                return _command.MotorNameFull;
            }
        }

        /// <summary>
        /// Motor의 Encoder 수량을 반환함
        /// </summary>
        public uint MotorResolution
        {
            get
            {
                // This is 10000 unless a derived type assigns another value.
                return m_uMotorResolution;
            }
            protected set
            {
                m_uMotorResolution = value;
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Axis Drive 장치에 통신을 수행하여 결과를 반환함.
        /// </summary>
        /// <returns></returns>
        public bool DriveAlarmReset()
        {
            bool bSTS;
            // When every flag is false, or only STEP, POS or SPEED is set, control goes to the
            // two-call stepping reset. For example, a POS axis with IsSERVODrive false takes the
            // else branch.
            if (IsSERVODrive || IsNetBaseDrive)
                bSTS = _command.CmdServoAlarmReset();
            else
            {
                // STEPPING 또는 SPEED 형태의 Servo는 2 회 클리어 필요함
                bSTS = _command.CmdStepAlarmReset(true);
                // The reset sends true first and then false, and that order is kept. The method
                // returns only this second call's status.
                bSTS = _command.CmdStepAlarmReset(false);
            }

            return bSTS;
        }

        public bool MoveStop()
        {
            // When _command is null, no command is sent and the method returns false.
            bool bSTS = _command?.CmdMoveStop() ?? false;
            return bSTS;
        }
        #endregion
        /// <summary>
        /// The constructor does nothing beyond the base call, so all flags stay false until a
        /// derived type sets them.
        /// </summary>
        public DeviceAxis(ICommand target) : base(target)
        {
        }
    }
}
