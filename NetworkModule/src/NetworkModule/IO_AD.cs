/*
 * Holds AD readings copied from other forms into fixed-size managed arrays. IO_AD_RESULT keeps a
 * range character, a raw Int16 and a converted float for each of 16 channels, filled from a packed
 * byte array or from one of two library AD_RESULT structures. IO_AD_BUFFER keeps eight raw Int16
 * channel values and is what IOGateAnalogIn.ReadIOStatus receives in its per-drive path.
 */
using System;

namespace NetworkModule
{
    public class IO_AD_RESULT
    {
        char[] range;
        Int16[] rawdata;
        float[] converted;

        /// <summary>
        /// Each channel record is 7 bytes: a range byte, an Int16 raw value and a float converted
        /// value, so 16 records take 112 bytes.
        /// </summary>
        public const int BUFF_SIZE = 16 * 7;
        /// <summary>
        /// An instance field initialised before each constructor body runs, so all three arrays are
        /// 16 long.
        /// </summary>
        public int MAX_CHANNEL_COUNT = 16;

        public IO_AD_RESULT()
        {
            range = new char[MAX_CHANNEL_COUNT];
            rawdata = new Int16[MAX_CHANNEL_COUNT];
            converted = new float[MAX_CHANNEL_COUNT];
        }

        public IO_AD_RESULT(byte[] data)
        {
            range = new char[MAX_CHANNEL_COUNT];
            rawdata = new Int16[MAX_CHANNEL_COUNT];
            converted = new float[MAX_CHANNEL_COUNT];
            this.copyfrom(data);
        }

        public IO_AD_RESULT(PELRELIX.EziMOTIONPlusELib.AD_RESULT result)
        {
            range = new char[MAX_CHANNEL_COUNT];
            rawdata = new Int16[MAX_CHANNEL_COUNT];
            converted = new float[MAX_CHANNEL_COUNT];
            for (int i = 0; i < this.MAX_CHANNEL_COUNT; i++)
            {
                this.range[i] = result.Range[i];
                this.rawdata[i] = result.RawData[i];
                this.converted[i] = result.Converted[i];
            }
        }

        public IO_AD_RESULT(PELRELIX.EziMOTIONPlusRLib.AD_RESULT result)
        {
            range = new char[MAX_CHANNEL_COUNT];
            rawdata = new Int16[MAX_CHANNEL_COUNT];
            converted = new float[MAX_CHANNEL_COUNT];
            for (int i = 0; i < this.MAX_CHANNEL_COUNT; i++)
            {
                this.range[i] = result.Range[i];
                this.rawdata[i] = result.RawData[i];
                this.converted[i] = result.Converted[i];
            }
        }

        /// <summary>
        /// Copies at most 112 bytes into a zeroed buffer, so short input leaves the remaining
        /// channels at zero and extra bytes are ignored. Channel 2, for example, takes its range
        /// from byte 14, its raw value from bytes 15–16 and its float from bytes 17–20, in the
        /// machine's byte order.
        /// </summary>
        private void copyfrom(byte[] data)
        {
            byte[] buff = new byte[IO_AD_RESULT.BUFF_SIZE];
            int len = (data.GetLength(0) < IO_AD_RESULT.BUFF_SIZE ? data.GetLength(0) : IO_AD_RESULT.BUFF_SIZE);
            System.Buffer.BlockCopy(data, 0, buff, 0, len);
            for (int i = 0; i < this.MAX_CHANNEL_COUNT; i++)
            {
                this.range[i] = (char)buff[i * 7];
                this.rawdata[i] = System.BitConverter.ToInt16(buff, i * 7 + 1);
                this.converted[i] = System.BitConverter.ToSingle(buff, i * 7 + 3);
            }
        }

        public char[] Range
        {
            get { return this.range; }
        }

        public Int16[] RawData
        {
            get { return this.rawdata; }
        }

        public float[] Converted
        {
            get { return this.converted; }
        }
    }


    public class IO_AD_BUFFER
    {
        Int16[] channel;

        public int MAX_CHANNEL_COUNT = 8;

        public IO_AD_BUFFER()
        {
            channel = new Int16[MAX_CHANNEL_COUNT];
        }

        public IO_AD_BUFFER(byte[] buffer)
        {
            channel = new Int16[MAX_CHANNEL_COUNT];
            // Only an input of exactly 16 bytes is decoded; any other length leaves all eight
            // channels at zero.
            if (buffer.Length == MAX_CHANNEL_COUNT * 2)
            {
                for (int i = 0; i < MAX_CHANNEL_COUNT; i++)
                {
                    this.channel[i] = System.BitConverter.ToInt16(buffer, i * 2);
                }
            }
        }
        public IO_AD_BUFFER(PELRELIX.EziMOTIONPlusELib.AD_BUFFER buffer)
        {
            channel = new Int16[MAX_CHANNEL_COUNT];
            // Copies the first eight entries of the library buffer into a new array.
            System.Array.Copy(buffer.Channel, channel, MAX_CHANNEL_COUNT);
        }

        public IO_AD_BUFFER(PELRELIX.EziMOTIONPlusRLib.AD_BUFFER buffer)
        {
            channel = new Int16[MAX_CHANNEL_COUNT];
            System.Array.Copy(buffer.Channel, channel, MAX_CHANNEL_COUNT);
        }

        public Int16[] Channel
        {
            get { return this.channel; }
        }
    }
}
