/*
 * Wraps a fixed 32-byte block of motion options: flag bits and 16-bit times are read and written
 * at fixed byte offsets, and copyto copies the raw bytes out. dwOptionFlag spans bytes 0-3, so it
 * overlaps the three flag bits kept in byte 0.
 */
using System;
using System.Text;

namespace NetworkModule
{
    public class MOTION_OPTION_EX
    {
        private byte[] buffer;
        public const int BUFF_SIZE = 32;
        public MOTION_OPTION_EX()
        {
            this.buffer = new byte[BUFF_SIZE];
        }

        public void copyto(byte[] data)
        {
            // Copies at most 32 bytes; a shorter destination gets only its own length, e.g. a
            // 10-byte array receives bytes 0..9.
            int size = (data.GetLength(0) < BUFF_SIZE) ? data.GetLength(0) : BUFF_SIZE;

            Buffer.BlockCopy(this.buffer, 0, data, 0, size);
        }

        public void Clear()
        {
            for (int i = 0; i < BUFF_SIZE; i++)
            {
                this.buffer[i] = 0;
            }
        }


        public Int32 dwOptionFlag
        {
            get { return BitConverter.ToInt32(this.buffer, 0); }
            set
            {
                // Written in the machine's byte order, so this also overwrites the three flag bits
                // in byte 0.
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, this.buffer, 0, 4);
            }
        }

        public bool BIT_IGNOREEXSTOP
        {
            get { return (this.buffer[0] & 0x01) != 0; }
            set
            {
                // Sets or clears bit 0 alone, leaving the other bits of byte 0 and the rest of
                // dwOptionFlag as they were.
                byte temp = (value == true) ? (byte)(this.buffer[0] | 0x01) : (byte)(this.buffer[0] & ~0x01);
                this.buffer[0] = temp;
            }
        }

        public bool BIT_USE_CUSTOMACCEL
        {
            get { return (this.buffer[0] & 0x02) != 0; }
            set
            {
                byte temp = (value == true) ? (byte)(this.buffer[0] | 0x02) : (byte)(this.buffer[0] & ~0x02);
                this.buffer[0] = temp;
            }
        }

        public bool BIT_USE_CUSTOMDECEL
        {
            get { return (this.buffer[0] & 0x04) != 0; }
            set
            {
                byte temp = (value == true) ? (byte)(this.buffer[0] | 0x04) : (byte)(this.buffer[0] & ~0x04);
                this.buffer[0] = temp;
            }
        }

        public UInt16 wCustomAccelTime
        {
            get { return BitConverter.ToUInt16(this.buffer, 4); }
            set
            {
                // Bytes 4-5 in machine byte order, with the decel time following at 6-7.
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, this.buffer, 4, 2);
            }
        }

        public UInt16 wCustomDecelTime
        {
            get { return BitConverter.ToUInt16(this.buffer, 6); }
            set
            {
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, this.buffer, 6, 2);
            }
        }
    }
}
