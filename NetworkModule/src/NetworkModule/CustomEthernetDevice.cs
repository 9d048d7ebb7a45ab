/*
 * Checks whether a network device answers an ICMP echo at a fixed address and records the outcome
 * in a connection-state field that derived classes read through ConnectionState. Ping either
 * blocks on a synchronous send and returns the outcome, or starts an asynchronous send and returns
 * false at once, leaving PingCompletedCallback to set the final state later. On a successful reply
 * both paths call the virtual OnPingReceived, which subclasses override to continue their own
 * work.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;


namespace NetworkModule
{
    public class CustomEthernetDevice
    {
        /// <summary>
        /// Target of every ping; the parameterless constructor sets it to IPAddress.Any.
        /// </summary>
        public readonly IPAddress m_IPAddress;

        public enum CONNECTIONSTATE
        {
            STATE_IDLE,
            STATE_TRY_PING,
            STATE_PING_RECEIVED,
            STATE_TRY_CONNECT,
            STATE_NO_CONNECT,
            STATE_CONNECTED,
        }

        /// <summary>
        /// Starts as STATE_IDLE, the enum's zero value; Ping and its completion callback set only
        /// STATE_TRY_PING, STATE_PING_RECEIVED and STATE_NO_CONNECT.
        /// </summary>
        protected CONNECTIONSTATE m_connectionstate;
        public CONNECTIONSTATE ConnectionState
        {
            get { return m_connectionstate; }
        }

        /// <summary>
        /// Timeout for try ping 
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

        /// <summary>
        /// Try PING Specified IP address
        /// </summary>
        /// <param name="bAsync"></param>
        /// <returns></returns>
        protected bool Ping(bool bAsync = false)
        {
            // Starting from STATE_NO_CONNECT means an exception ends with
            // that state and a false result.
            CONNECTIONSTATE tempstate = CONNECTIONSTATE.STATE_NO_CONNECT;

            // Set before the send so readers see STATE_TRY_PING while a synchronous ping blocks or
            // an asynchronous one is pending.
            this.m_connectionstate = CONNECTIONSTATE.STATE_TRY_PING;

            try
            {
                if (bAsync)
                {
                    // The event is never waited on here; it travels as the send's user state so
                    // the callback can dispose of it.
                    AutoResetEvent waiter = new AutoResetEvent(false);

                    var ping = new System.Net.NetworkInformation.Ping();
                    ping.PingCompleted += new PingCompletedEventHandler(PingCompletedCallback);
                    var options = new PingOptions();

                    options.DontFragment = true;

                    ping.SendAsync(this.m_IPAddress
                            , this.m_nPingTimeOut
                            , waiter);
                    // False here only means the result is not known yet; ConnectionState stays
                    // STATE_TRY_PING until PingCompletedCallback runs.
                    return false;
                }
                else
                {
                    var ping = new System.Net.NetworkInformation.Ping();
                    PingReply reply = ping.Send(
                            this.m_IPAddress
                            , this.m_nPingTimeOut
                            );
                    ping.Dispose();

                    if (reply.Status == IPStatus.Success)
                    {
                        Console.WriteLine("Ping found {0}", this.m_IPAddress.ToString());
                        tempstate = CONNECTIONSTATE.STATE_PING_RECEIVED;

                        // The hook runs while m_connectionstate still reads STATE_TRY_PING,
                        // because the field is assigned only after the try block, whereas the
                        // asynchronous path sets STATE_PING_RECEIVED before calling it.
                        OnPingReceived();
                    }
                    else
                    {
                        tempstate = CONNECTIONSTATE.STATE_NO_CONNECT;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());

            }

            this.m_connectionstate = tempstate;

            // True only for STATE_PING_RECEIVED, since tempstate takes no other value.
            return this.m_connectionstate != CONNECTIONSTATE.STATE_NO_CONNECT;
        }

        private void PingCompletedCallback(object sender, PingCompletedEventArgs e)
        {
            var ping = (System.Net.NetworkInformation.Ping)sender;
            // Unsubscribes and disposes both the sender and the event passed as user state, the
            // two objects the asynchronous branch of Ping created.
            ping.PingCompleted -= PingCompletedCallback;
            ping.Dispose();
            ((IDisposable)e.UserState).Dispose();

            // Reply is checked for null because a send that ends in an error completes without a
            // reply object.
            if (e.Reply != null && e.Reply.Status == IPStatus.Success)
            {
                Console.WriteLine("Ping found {0}", this.m_IPAddress.ToString());
                this.m_connectionstate = CONNECTIONSTATE.STATE_PING_RECEIVED;

                OnPingReceived();
            }
            else
            {
                this.m_connectionstate = CONNECTIONSTATE.STATE_NO_CONNECT;
            }
        }

        /// <summary>
        /// The base version only writes to the console; after an asynchronous ping an override runs
        /// on the thread that raises PingCompleted.
        /// </summary>
        protected virtual void OnPingReceived()
        {
            Console.WriteLine("virtual OnPingReceived()");
        }

    }

}
