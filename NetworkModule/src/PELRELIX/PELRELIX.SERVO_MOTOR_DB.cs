/*
 * Keeps a fixed 168-byte block and refills it from any caller array. Shorter input is zero-padded
 * and longer input is truncated, so the buffer never changes size.
 */
using System;

namespace PELRELIX {
	public class SERVO_MOTOR_DB {
		public const int BUFFER_SIZE = 168;
		public const int DRIVE_PARAM_SIZE = 60;
		public const int MOTOR_PARAM_SIZE = 40;
		public const int ENCODER_PARAM_SIZE = 66;

		private byte[] buffer;

		public SERVO_MOTOR_DB () {
			buffer = new byte[BUFFER_SIZE];
		}

		public byte[] Buffer {
			get {
				return buffer;
			}
		}

		public int Copyfrom (byte[] source) {
			int writecnt;
			// Clearing first keeps stale bytes from an earlier copy out of the tail.
			for (int i = 0; i < BUFFER_SIZE; i++) {
				buffer[i] = 0;
			}

			// For example, a 100-byte source returns 100 and leaves bytes 100–167 zero.
			writecnt = Math.Min (BUFFER_SIZE, source.Length);
			for (int i = 0; i < writecnt; i++) {
				buffer[i] = source[i];
			}

			return writecnt;
		}
	}
}
