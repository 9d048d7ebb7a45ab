/*
 * Defines three small shared types with no shared state. TARGET_ID wraps an unsigned 32-bit
 * identifier, converts implicitly to and from UInt32, and compares by value. PROGRESS tracks a
 * position inside a min–max range and moves it by a fixed step. DeviceEventArgs carries an IDevice
 * reference with device events.
 */
using System;

namespace NetworkModule
{
    public struct TARGET_ID
    {
        private UInt32 id_value;

        public TARGET_ID(UInt32 value)
        {
            id_value = value;
        }

        static public implicit operator TARGET_ID(UInt32 value)
        {
            return new TARGET_ID(value);
        }

        static public implicit operator UInt32(TARGET_ID target)
        {
            return target.id_value;
        }

        static public explicit operator int(TARGET_ID target)
        {
            return (int)target.id_value;
        }

        /// <summary>
        /// Subtracts as unsigned and reinterprets the 32-bit result as int, so in an unchecked
        /// context 3 - 5 wraps and comes back as -2.
        /// </summary>
        static public int operator -(TARGET_ID t1, TARGET_ID t2)
        {
            return (int)(t1.id_value - t2.id_value);
        }

        public override bool Equals(object o)
        {
            return (o is TARGET_ID) && ((TARGET_ID)o).id_value == this.id_value;
        }

        public override int GetHashCode()
        {
            return id_value.GetHashCode();
        }

    };


    public class PROGRESS
    {

        private int m_min;     
        private int m_max;
        private int m_step;
        private int m_pos;

        public PROGRESS()
        {
            this.m_min = this.m_pos = 0;
            this.m_max = 100;
            this.m_step = 1;
        }

        public int min
        {
            get { return m_min; }
        }
        public int max
        {
            get { return m_max;}
        }
        public int pos
        {
            get { return m_pos; }
        }
        public float percent
        {
            get {
                // The arithmetic is integer and is converted to float only at the end. With min 0,
                // max 200 and pos 50 this gives 5000 / 200 = 25, and pos 1 in 0–3 gives 33, not
                // 33.3.
                return ((this.m_pos - m_min) * 100) / (m_max - m_min);
            }
        }

        public void SetRange(int min, int max, int step)
        {
            // Setting a new range also moves the position back to min.
            this.m_min = this.m_pos = min;
            this.m_max = max;
            this.m_step = step;
        }

        public void SetRange(int max)
        {
            this.m_min = this.m_pos = 0;
            this.m_max = max;
            this.m_step = 1;
        }

        public void SetPos(int pos)
        {
            this.m_pos = pos;
        }

        /// <summary>
        /// Advances by m_step and clamps at max. With range 0–10 and step 4, the positions go 4, 8,
        /// 10, 10.
        /// </summary>
        public void Step()
        {
            int newpos = (this.m_pos + this.m_step);
            if (newpos > max)
            {
                newpos = max;
            }
            this.m_pos = newpos;
        }
    }

    public class DeviceEventArgs : System.EventArgs
    {
        IDevice device;

        public IDevice Device
        {
            get
            {
                return this.device;
            }
            set
            {
                this.device = value;
            }
        }

        public DeviceEventArgs() { }
    }    
}
