/*
 * Event data naming the target and PT item number that changed, always reporting the PT item event
 * type.
 */
using PELRELIX;
using System;

namespace NetworkModule
{
    public class PTItemEventArgs : EventArgs,ITargetUpdateEvent
    {                
        TARGET_ID target;
        ushort iPTNo;

        public TARGET_ID Target { get => target; set => target = value; }
        public EventType EventType { get => EventType.TYPE_PTITEM; }
        public ushort PTNo { get => iPTNo; set => iPTNo = value; }
    }
}
