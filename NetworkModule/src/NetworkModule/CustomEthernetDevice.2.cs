/*
 * Represents a device at one IP address and tracks its connection state while probing it with ICMP
 * ping. Ping sets the state to STATE_TRY_PING, then either blocks for a reply or starts an
 * asynchronous send whose result PingCompletedCallback records. In both paths a successful reply
 * moves the state to STATE_PING_RECEIVED and calls the overridable OnPingReceived hook, and any
 * other result moves it to STATE_NO_CONNECT.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace NetworkModule
{
    public class CustomEthernetDevice
    {
        public enum CONNECTIONSTATE
        {
            STATE_IDLE,
            STATE_TRY_PING,
            STATE_PING_RECEIVED,
            STATE_TRY_CONNECT,
            STATE_NO_CONNECT,
            STATE_CONNECTED
        }

        /// <summary>
        /// Set to IPAddress.Any by the parameterless constructor; read-only after construction, so
        /// it is the only target Ping uses.
        /// </summary>
        public readonly IPAddress m_IPAddress;
        protected CONNECTIONSTATE m_connectionstate;
        public CONNECTIONSTATE ConnectionState { get { return m_connectionstate; } }
        /// <summary>
        /// Timeout in milliseconds passed to both Ping.Send and Ping.SendAsync; 100 by default.
        /// </summary>
        public int m_nPingTimeOut = 100;

        public CustomEthernetDevice()
        {
            m_IPAddress = IPAddress.Any;
        }

        public CustomEthernetDevice(IPAddress addr)
        {
            m_IPAddress = addr;
        }

        protected bool Ping(bool bAsync = false)
        {
            // Starts pessimistic so that an exception thrown from Send leaves the device marked
            // STATE_NO_CONNECT.
            CONNECTIONSTATE state = CONNECTIONSTATE.STATE_NO_CONNECT;
            m_connectionstate = CONNECTIONSTATE.STATE_TRY_PING;
            
            try
            {
                if(bAsync)
                {
                    AutoResetEvent waiter = new AutoResetEvent(false);
                    Ping pingSender = new Ping();
                    // When the PingCompleted event is raised, the PingCompletedCallback method is called.
                    pingSender.PingCompleted += new PingCompletedEventHandler(PingCompletedCallback);
                    // Send the ping asynchronously.
                    // Use the waiter as the user token.
                    PingOptions options = new PingOptions();

                    // Use the default Ttl value which is 128,
                    // but change the fragmentation behavior.
                    options.DontFragment = true;
                    pingSender.SendAsync(m_IPAddress, m_nPingTimeOut, waiter);
                    // Returns false at once, and m_connectionstate stays STATE_TRY_PING until
                    // PingCompletedCallback runs and overwrites it.
                    return false;
                }
                else
                {
                    Ping pingSender = new Ping();
                    
                    PingReply reply = pingSender.Send(m_IPAddress, m_nPingTimeOut);
                    
                    if(reply.Status == IPStatus.Success)
                    {
                        Console.WriteLine("Ping found {0}", m_IPAddress.ToString());

                        state = CONNECTIONSTATE.STATE_PING_RECEIVED;

                        OnPingReceived();
                    }
                    else
                    {
                        state = CONNECTIONSTATE.STATE_NO_CONNECT;
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            m_connectionstate = state;
            // True only when a synchronous reply arrived with IPStatus.Success, because every
            // other path leaves state at STATE_NO_CONNECT.
            return m_connectionstate != CONNECTIONSTATE.STATE_NO_CONNECT;
        }

        private void PingCompletedCallback(object sender, PingCompletedEventArgs e)
        {
            
            // The null check lets a completion that carries no reply fall through to
            // STATE_NO_CONNECT instead of dereferencing it.
            if(e.Reply != null && e.Reply.Status == IPStatus.Success)
            {
                Console.WriteLine("Ping found {0}", m_IPAddress.ToString());

                m_connectionstate = CONNECTIONSTATE.STATE_PING_RECEIVED;

                OnPingReceived();
            }
            else
            {
                m_connectionstate = CONNECTIONSTATE.STATE_NO_CONNECT;
            }
        }

        /// <summary>
        /// Hook called right after the state becomes STATE_PING_RECEIVED, from Ping for synchronous
        /// probes and from PingCompletedCallback for asynchronous ones; subclasses override it to
        /// react to a found device.
        /// </summary>
        virtual protected void OnPingReceived()
        {
            Console.WriteLine("virtual OnPingReceived()");
        }


    }
}
