/*
 * Carries a parameter-simulation event with a settable target and parameter number, whose event
 * type is fixed to TYPE_PARAM. It also defines a fixed 32-byte option buffer. Named properties
 * read and write flags and values at fixed byte offsets, in the machine's byte order, and copyto
 * exports the bytes.
 */
using System;

namespace NetworkModule
{
    /// <summary>
    /// CPU 모듈 파라메터 시뮬레이션 인수.
    /// </summary>
    public class ParameterEventArgs : EventArgs, ITargetUpdateEvent
    {
        private TARGET_ID target = 0;
        private UInt32    iParamNo = 0x00000000;

        public TARGET_ID Target
        {
            get { return target; }
            set { target = value; }
        }

        public EventType EventType
        {
            // Always TYPE_PARAM, no matter how Target or ParamNo are set.
            get { return EventType.TYPE_PARAM; }
        }

        public UInt32 ParamNo
        {
            get { return iParamNo; }
            set { iParamNo = value; }
        }

        public ParameterEventArgs()
        {
        }
    }

    /// <summary>
    /// 속도지령 옵션 구조체.
    /// 모드 및 기본 파라메타 외에 세부 설정값.
    /// </summary>
    public class VELOCITY_OPTION_EX
    {
        /// <summary>
        /// Every accessor reads or writes this array at fixed offsets; it is allocated once and
        /// never resized.
        /// </summary>
        private byte[] buffer; /* 버퍼 사이즈 32 byte 유지 필요. 2020.02.24 */

        public const int BUFF_SIZE = 32;

        public VELOCITY_OPTION_EX()
        {
            buffer = new byte[VELOCITY_OPTION_EX.BUFF_SIZE];
        }

        public void copyto(byte[] data)
        {
            // Copies the smaller of the destination length and 32, so a 10-byte destination gets
            // only the first 10 bytes.
            int copySize = data.GetLength(0) < VELOCITY_OPTION_EX.BUFF_SIZE ? data.GetLength(0) : VELOCITY_OPTION_EX.BUFF_SIZE;
            
            Buffer.BlockCopy(this.buffer, 0, data, 0, copySize);
        }

        public void Clear()
        {
            for (int i = 0; i < VELOCITY_OPTION_EX.BUFF_SIZE; i++)
            {
                this.buffer[i] = 0;
            }
        }

        public int dwOptionFlag
        {
            // Overwrites bytes 0–3, so the two flag bits kept in byte 0 are replaced as well.
            set { Buffer.BlockCopy(BitConverter.GetBytes(value), 0, this.buffer, 0, 4); }
            get { return BitConverter.ToInt32(this.buffer, 0); }
        }

        public bool BIT_IGNOREEXSTOP
        {
            set {
                // Changes only bit 0 of byte 0 and keeps the other bits.
                byte temp = value == true ? (byte)(this.buffer[0] | 1 << 0) : (byte)(this.buffer[0] & ~(1 << 0));
                this.buffer[0] = temp;
            }
            get { return (this.buffer[0]>>0 & 1) == 1 ? true : false; }
        }

        public bool BIT_USE_CUSTOMACCDEC
        {
            set {
                // Bit 1 of byte 0; with byte 0 at 0x01, setting true gives 0x03.
                byte temp = value == true ? (byte)(this.buffer[0] | 1 << 1) : (byte)(this.buffer[0] & ~(1 << 1));
                this.buffer[0] = temp;
            }
            get { return (this.buffer[0] >> 1 & 1) == 1 ? true : false; }
        }

        public UInt16 wCustomAccDecTime
        {
            // Stored in bytes 4–5, just after the 4-byte flag field.
            set { Buffer.BlockCopy(BitConverter.GetBytes(value), 0, this.buffer, 4, 2); }
            get { return BitConverter.ToUInt16(this.buffer, 4); }
        }
    }
}
