/*
 * Event data for one I/O pin-to-logic assignment: the target, whether the pin is an output, the
 * pin number and the logic number, all set through properties after the empty constructor.
 */
using System;

namespace NetworkModule
{
    public class IOAssignMapEventArgs : EventArgs, ITargetUpdateEvent
    {
        private TARGET_ID target;
        private bool bOutput;
        private byte iPinNo;
        private byte iLogicNo;

        #region ITargetUpdateEvent [Members]

        public TARGET_ID Target { get { return target; } set { target = value; } }

        /// <summary>
        /// Fixed whatever the contents, so handlers can switch on this one value to tell these args
        /// apart.
        /// </summary>
        public EventType EventType { get { return NetworkModule.EventType.TYPE_IOASSIGNMAP; } }

        #endregion

        public bool IsOutputPin { get { return this.bOutput; } set { this.bOutput = value; } }

        public byte PinNo { get { return this.iPinNo; } set { this.iPinNo = value; } }

        public byte LogicNo { get { return this.iLogicNo; } set { this.iLogicNo = value; } }

        public IOAssignMapEventArgs()
        {
        }

    }
}
