/*
 * Defines I/O gate kinds as codes 1 to 7, and an event naming an updated target and its event
 * type.
 */
using NetworkModule;

namespace NetworkModule
{
	public enum IOGATE_TYPE
	{
		IO_INPUT = 0x01,
		IO_OUTPUT = 0x02,
		IO_INOUTPUT = 0x03,
		IO_BIDIRECT = 0x04,

		IO_ANALOG_IN = 0x05,
		IO_ANALOG_OUT = 0x06,
		IO_COUNTER = 0x07
	};

	public interface ITargetUpdateEvent
	{
		TARGET_ID Target { get; }
		EventType EventType { get; }
	}
}
