/*
 * Fills a fixed 133-byte block: a four-byte start address, a one-byte word size, then 128 data
 * bytes, zero-padded.
 */
using System;
namespace NetworkModule
{
	public class ROM_BLOCK
	{
		public			ROM_BLOCK	()
		{
			this.buffer 	= new byte [BUFF_SIZE];
		}

		public byte [] _Buffer {
			get { return this.buffer; }
		}

		public uint StartAddress {
			set {
				byte [] AddrBuff;

				AddrBuff = BitConverter.GetBytes (value);
				// Bytes 0-3 hold the address in the machine's byte order, as BitConverter returns
				// it.
				Buffer.BlockCopy (AddrBuff, 0, buffer, 0, sizeof(uint));
			}
		}
		public byte WordSize {
			set {
				buffer [4] = value;
			}
		}
		
		public const int BUFF_SIZE = 133;
		
		public byte [] buffer;

		public void CopyData (byte [] buff)
		{
			int		Counter;
			int		Offset;
			
			Offset	= 5;
			for (Counter = 0; Counter < buff.Length; Counter ++) {
				buffer [Counter + Offset] = buff [Counter];
			}
			// Clears data left from an earlier copy, e.g. 100 bytes fill offsets 5-104 and offsets
			// 105-132 become zero.
			if (buff.Length < 128) {
				for (Counter = buff.Length; Counter < 128; Counter ++) {
					buffer [Counter + Offset] = 0;
				}
			}
		}
	}
}
