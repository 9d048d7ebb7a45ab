/*
 * Runs a device's repeat routine on one background thread and stops it by flag. MoveRepeatedMotion
 * remembers the device and starts its Repeat.DoRepeatMotion on a new thread unless one is still
 * alive. StopRepeatedMotion sets that device's IsStopping flag and, when asked, also calls
 * MoveStop, without waiting for the thread to finish.
 */
using NLog;

namespace NetworkModule
{
    public class RepeatThread
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private Motion m_motiondevice;
        private System.Threading.Thread threadRepeat;

        public RepeatThread() { }

        /// <summary>
        /// True while the last started thread is still alive; poll this after a stop request,
        /// because a new run is refused until it turns false.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                if (threadRepeat != null && threadRepeat.IsAlive == true)
                    return true;
                return false;
            }
        }

        public virtual void MoveRepeatedMotion(Motion motiondevice)
        {
            if (motiondevice == null)
            {
                logger.Fatal("No device selected.");
                return;
            }
            if (threadRepeat != null && threadRepeat.IsAlive == true)
            {
                logger.Fatal("Repeat is already running!");
                return;
            }

            m_motiondevice = motiondevice;
            if (threadRepeat == null ||  threadRepeat.IsAlive == false)
            {
                threadRepeat = new System.Threading.Thread(new System.Threading.ThreadStart(motiondevice.Repeat.DoRepeatMotion));
                // A background thread does not keep the process alive when the application exits.
                threadRepeat.IsBackground = true;
            }
            threadRepeat.Start();
        }

        public virtual void StopRepeatedMotion(bool bStopImmediate = false)
        {
            if (m_motiondevice != null)
            {
                // This only raises the flag; the thread ends on its own schedule, and without
                // bStopImmediate no stop command is sent to the device.
                m_motiondevice.IsStopping = true;
                if (bStopImmediate)
                    m_motiondevice.MoveStop();
            }
        }
    }
}
