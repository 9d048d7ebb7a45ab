/*
 * Holds a 9-byte version record. Copyfrom zero-pads or truncates its input, and the getters read
 * fixed offsets, so they work before any copy.
 */
using System;

namespace PELRELIX {
	public class STEP_VERSION {
		public const int BUFFER_SIZE = 9;
		private byte[] buffer;

		public STEP_VERSION () {
			buffer = new byte[BUFFER_SIZE];
		}

		public byte[] Buffer {
			get {
				return buffer;
			}
		}

		public int Copyfrom (byte[] source) {
			int writecnt;
			for (int i = 0; i < BUFFER_SIZE; i++) {
				buffer[i] = 0;
			}
			// The return value is the count actually copied, at most 9.
			writecnt = Math.Min (BUFFER_SIZE, source.Length);
			for (int i = 0; i < writecnt; i++) {
				buffer[i] = source[i];
			}
			return writecnt;
		}

		public byte Version0 {
			get {
				return buffer[0];
			}
		}
		public byte Version1 {
			get {
				return buffer[1];
			}
		}
		public byte Version2 {
			get {
				return buffer[2];
			}
		}
		/// <summary>
		/// Each date field is one raw byte, from 0 to 255.
		/// </summary>
		public int Year {
			get {
				return buffer[3];
			}
		}
		public int Month {
			get {
				return buffer[4];
			}
		}
		public int Day {
			get {
				return buffer[5];
			}
		}
		public char HWConfig {
			get {
				return (char)buffer[6];
			}
		}
		public UInt16 HWVer {
			get {
				// This takes the final two bytes, 7 and 8, in the machine's byte order.
				return BitConverter.ToUInt16 (buffer, 7);
			}
		}
	}
}
