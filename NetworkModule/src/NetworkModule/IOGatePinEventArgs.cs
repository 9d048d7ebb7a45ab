/*
 * Event data holding a settable target identifier and pin number, which always reports its event
 * type as an IO gate event through ITargetUpdateEvent.
 */
using System;

namespace NetworkModule
{
    public class IOGatePinEventArgs : EventArgs, ITargetUpdateEvent
    {
        private TARGET_ID target;
        private UInt16 pinno;

        public TARGET_ID Target
        {
            get
            {
                return target;
            }

            set
            {
                target = value;
            }
        }

        /// <summary>
        /// Returns a constant, so setting Target or PinNo never changes the reported type.
        /// </summary>
        public EventType EventType
        {
            get
            {
                return EventType.TYPE_IOGATE;
            }
        }

        /// <summary>
        /// Stored unchecked, so any value from 0 to 65535 is accepted.
        /// </summary>
        public UInt16 PinNo
        {
            get
            {
                return pinno;
            }

            set
            {
                pinno = value;
            }
        }
    }
}
