/*
 * Wraps UDP sockets for sending datagrams to one configured host and port, and for receiving
 * datagrams on a local port. UDPSender encodes strings as UTF-16, connects its socket to
 * RemoteHost and RemotePort on every send, and completes the send asynchronously. UDPListener
 * binds to a port on all interfaces and keeps one asynchronous receive outstanding. Each
 * completion decodes the buffer, raises OnDataIn with the sender's address and port, then starts
 * the next receive with a new buffer. Close sets ShuttingDown so the final callback returns
 * without starting another receive.
 */
namespace PriraTor.Networking
{
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;
    using System.Web;
    using System.Runtime.Serialization.Formatters.Binary;

	/// <summary>
	/// UDPSender wraps the underlying Winsock 
	/// datagram UDP socket with an easier to use class. 
	/// </summary>
	public class UDPSender
	{
		/// <summary>
		/// Socket object to communicate on.
		/// </summary>
		private Socket msocketSender;

		/// <summary>
		/// Remote host to send data to.
		/// </summary>
		private IPAddress mipaRemoteHost;

		/// <summary>
		/// Port to send data to.
		/// </summary>
		private int mintPort;

		/// <summary>
		/// Initializes the UDPSender instance with a new UDP socket.
		/// </summary>
		public UDPSender()
		{
			// IPv4 only; the same socket is reused for every send until Close.
			this.msocketSender = new Socket(AddressFamily.InterNetwork, 
				SocketType.Dgram, 
				ProtocolType.Udp);
		}

		/// <summary>
		/// Sets up and sends a Datagram string packet.
		/// </summary>
		/// <param name="Datagram">The Datagram string to send.</param>
		public void Send(string Datagram)
		{
			// retrieve the bytes to send.
			byte[] byps = Encoding.Unicode.GetBytes(Datagram);

			// set the endpoint where to send the packet
			this.SendData(byps);
		}
		/// <summary>
		/// Sends the bytes as given, with no encoding step.
		/// </summary>
		public void Send(byte[] Datagram)
		{
			// set the endpoint where to send the packet
			this.SendData(Datagram);
		}
		/// <summary>
		/// Disposes of the underlying Socket object.
		/// </summary>
		public void Close()
		{
			this.msocketSender.Shutdown(SocketShutdown.Both);
			while(this.msocketSender.Connected) ;
			this.msocketSender.Close();
			// After Close the field is null, so any later Send on this instance fails.
			this.msocketSender = null;
		}

		/// <summary>
		/// Sends the datagram bytes.
		/// </summary>
		/// <param name="Datagram">Bytes to send.</param>
		private void SendData(byte[] Datagram)
		{
			// RemoteHost must be set before the first send; with a null address the IPEndPoint
			// constructor throws ArgumentNullException.
			IPEndPoint ep = new IPEndPoint(this.mipaRemoteHost, this.mintPort);

			// On a UDP socket, Connect sends nothing; it only fixes the default destination that
			// BeginSend uses. Running it on every send picks up changes to RemoteHost or
			// RemotePort.
			this.msocketSender.Connect(ep);
			// The socket is passed as state so OnSend can finish the operation; Send returns
			// before the datagram goes out.
			this.msocketSender.BeginSend(Datagram, 0, 
				Datagram.Length, SocketFlags.None, 
				new AsyncCallback(this.OnSend), 
				this.msocketSender);
		}

		/// <summary>
		/// Callback for BeginSend.
		/// </summary>
		/// <param name="ar">IAsyncResult interface.</param>
		private void OnSend(IAsyncResult ar)
		{
			Socket sockInfo = (Socket) ar.AsyncState;
			// EndSend completes the operation on the callback thread, so any send error is raised
			// there rather than in Send.
			sockInfo.EndSend(ar);
		}

		// Remote host address to send to
		public string	RemoteHost
		{
			get
			{
				return this.mipaRemoteHost.ToString();
			}
			set
			{
				// IPAddress.Parse accepts only numeric addresses; a host name or malformed text
				// throws FormatException.
				this.mipaRemoteHost = IPAddress.Parse(value);
			}
		}

		/// <summary>
		/// Set default remote port (setter) and gets the current default 
		/// remote port (getter).
		/// </summary>
		public int RemotePort
		{
			get
			{
				return this.mintPort;
			}
			set
			{
				this.mintPort = value;
			}
		}
	}


	public delegate void OnDataInHandler(object sender, UdpDataInEventArgs e);
	/// <summary>
	/// UDPListener: Wrapper class for underlying Winsock 
	/// stream UDP socket.
	/// </summary>
	public class UDPListener
	{
		// Socket object to perform upderlying Winsock listen 
		// UDPListener methods and function on.
		private Socket msocketListener;

		// Port to listen on
		private int mintPort;

		/// <summary>
		/// Called when new data arrives or otherwise comes in.
		/// </summary>
		public event OnDataInHandler OnDataIn;
		/// <summary>
		/// End point for the socket listener to get the source of the datagrams from.
		/// </summary>
		private EndPoint remoteEP = new IPEndPoint(0, 0);

		/// <summary>
		/// Buffer to use for receiving data.
		/// </summary>
		private byte[] mbytBuffer;
		/// <summary>
		/// Buffer size to use for receiving the packages.
		/// </summary>
		int mintBufferSize = 1024;
		
		/// <summary>
		/// When closing down the control stop listening for UDP messages.
		/// </summary>
		public bool ShuttingDown = false;

		/// <summary>
		/// Only records the port; nothing is bound until StartListening.
		/// </summary>
		public UDPListener(int port)
		{
			mintPort = port;
			ShuttingDown = false;
		}

		/// <summary>
		/// Initializes and starts the underlying
		/// Socket. Binds to address and port,
		/// initializes data buffer and begins
		/// the listening. When the listen succeeds
		/// the callback method is called.
		/// </summary>
		public void StartListening()
		{
			this.msocketListener = new Socket(
				AddressFamily.InterNetwork, 
				SocketType.Dgram, 
				ProtocolType.Udp);

			IPEndPoint ep = new IPEndPoint(
				IPAddress.Any, mintPort);

			// Bind throws if another socket already holds the port.
			this.msocketListener.Bind(ep);

			// Datagrams are received into a new zero-filled 1024-byte buffer; that zero fill is
			// what lets OnReceive strip the unused tail.
			this.mbytBuffer = new byte[this.mintBufferSize];

			// remoteEP is a required ref argument; the sender's address is taken in OnReceive from
			// EndReceiveFrom instead.
			this.msocketListener.BeginReceiveFrom(this.mbytBuffer, 0, this.mintBufferSize, SocketFlags.None,
				ref remoteEP,  new AsyncCallback(this.OnReceive), this.msocketListener );
		}
		public void Close()
		{
            // Set before closing the socket, so the callback that the close completes sees it and
            // does not start another receive.
            ShuttingDown = true;
			msocketListener.Close();
		}

		/// <summary>
		/// Callback used with BeginReceiveFrom. When this 
		/// function is invoked data is currently returned
		/// via the receive data buffer.
		/// </summary>
		/// <param name="ar">IAsyncResult interface.</param>
		private void OnReceive(IAsyncResult ar)
		{
            if (ShuttingDown)
                return;

            Socket sockInfo = (Socket)ar.AsyncState;

            //endpoint
            IPEndPoint endpoint = new IPEndPoint(IPAddress.Any, mintPort);
            
            EndPoint epSender = (EndPoint)endpoint;
            
            try
            {
                // The byte count returned here is not used. A failed receive, such as a datagram
                // too large for the buffer, is dropped and the next one awaited; after Close no
                // new receive starts.
                sockInfo.EndReceiveFrom(ar, ref epSender);
            }
            catch
            {
                if (!ShuttingDown)
                    sockInfo.BeginReceiveFrom(this.mbytBuffer, 0, this.mintBufferSize, SocketFlags.None, ref remoteEP, new AsyncCallback(this.OnReceive), sockInfo);
                return;
            }

            endpoint = (IPEndPoint)epSender;
            string sourceIP = endpoint.Address.ToString();
            int sourcePort = endpoint.Port;

			// The whole buffer is decoded as UTF-16 and NUL characters are removed. For example,
			// "hello" arrives as 10 bytes followed by 1014 zero bytes, which decode to 512
			// characters; dropping the 507 NULs leaves "hello". NULs inside the text are removed
			// too.
			string Datagram = Encoding.Unicode.GetString(this.mbytBuffer).Replace("\0","");

			// DatagramB is the full 1024-byte buffer, not trimmed to the datagram's length.
			UdpDataInEventArgs udpDataInArgs = new UdpDataInEventArgs(sourceIP,sourcePort,Datagram,this.mbytBuffer);
			if (this.OnDataIn != null)
			{
				// Handlers run on the receive callback thread. A new buffer is allocated and the
				// next receive started only after they return, so the array a handler got is never
				// overwritten.
				this.OnDataIn(this, udpDataInArgs);
			}

			// Reset for next receive
			this.mbytBuffer = new byte[this.mintBufferSize];

			// start listening again...
			this.msocketListener.BeginReceiveFrom(this.mbytBuffer, 0, 
				this.mintBufferSize, 
				SocketFlags.None, 
				ref remoteEP, 
				new AsyncCallback(this.OnReceive), 
				sockInfo);
		}
	}

	/// <summary>
	/// EventArgs for UDPListener OnDataIn event.
	/// </summary>
	public class UdpDataInEventArgs
	{
		private string mstrSourceAddress;
		private int mintSourcePort;
		private string mstrDatagram;
		private byte[] mbytDatagramB;

		/// <summary>
		/// Values are fixed by the constructor. DatagramB refers to the listener's array, which the
		/// listener replaces rather than reuses, so its contents stay as received.
		/// </summary>
		public UdpDataInEventArgs(string SourceAddress, int SourcePort, string Datagram, byte[] DatagramB)
		{
			this.mstrSourceAddress = SourceAddress;
			this.mintSourcePort = SourcePort;
			this.mstrDatagram = Datagram;
			this.mbytDatagramB = DatagramB;
		}

		public string SourceAddress
		{
			get{return this.mstrSourceAddress;}
		}

		public int SourcePort
		{
			get{return this.mintSourcePort;}
		}

		public string Datagram
		{
			get{return this.mstrDatagram;}
		}

		public byte[] DatagramB
		{
			get{return this.mbytDatagramB;}
		}
	}
}
