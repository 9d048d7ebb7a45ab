/*
 * The connection manager that the tournament program starts and stops from its networking menu.
 * NetworkMode tells the program's role; its default value, NotActive, means networking is off.
 * The setting NetworkServer picks the role. Left empty, the station serves: a TcpIpLib.Server on
 * NetworkPort, and a UDPListener on the same port number that answers each query with the TCP
 * port. Otherwise the station is a client: it sends a UDP query to that address (the server's own,
 * or a broadcast address that reaches every station of the local network), connects over TCP to
 * the station that answers and reads the server's packets on its own thread. Start reports the
 * mode reached through OnConnect; a client that hears no answer stays local only (None). Events
 * from the network threads are posted to the synchronization context that Start ran on, so a
 * form's handlers run on its own thread.
 */
namespace PriraTor.Networking
{
	using System;
	using System.Configuration;
	using System.Net;
	using System.Net.Sockets;
	using System.Text;
	using System.Threading;
	using TcpIpLib;

	public class Communication
	{
		/// <summary>
		/// Several names stand for each role: None and NonNetwork are NotActive, Server is Inbound,
		/// and Client, NetworkClient and NODE are Outbound.
		/// </summary>
		public enum NetworkMode
		{
			NotActive = 0,
			None = NotActive,
			NonNetwork = NotActive,
			Listen,
			Inbound,
			Server = Inbound,
			Outbound,
			Client = Outbound,
			NetworkClient = Outbound,
			NODE = Outbound,
			FailedToStart
		}

		public class LocalConnectionEventArgs : EventArgs
		{
			private NetworkMode mode;
			private string server_ip;

			public LocalConnectionEventArgs(NetworkMode mode, string server_ip)
			{
				this.mode = mode;
				this.server_ip = server_ip;
			}

			public NetworkMode LocalNetworkMode
			{
				get { return mode; }
			}

			public string ServerIP
			{
				get { return server_ip; }
			}
		}

		public class DataObjectEventArgs : EventArgs
		{
			private byte[] data;

			public DataObjectEventArgs(byte[] data)
			{
				this.data = data;
			}

			/// <summary>
			/// The bytes as the sender passed them to SendObject.
			/// </summary>
			public byte[] Data
			{
				get { return data; }
			}
		}

		public delegate void Connected(object sender, LocalConnectionEventArgs e);
		public delegate void ClientConnectionEventHandler(object sender, ClientConnectionEventArgs args);
		public delegate void DataObjectReceivedHandler(object sender, DataObjectEventArgs e);
		public delegate void Disconnected(object sender, string e);

		public event Connected OnConnect;
		public event ClientConnectionEventHandler OnClientConnectionEvent;
		public event DataObjectReceivedHandler OnDataObjectReceived;
		public event Disconnected OnDisconnect;

		/// <summary>
		/// Where a client seeks the server (empty on the server itself), and the port number that
		/// the server listens on for TCP and for UDP queries; both come from the settings.
		/// </summary>
		public string ServerAddress = ConfigurationSettings.AppSettings["NetworkServer"];
		public int Port = Convert.ToInt32(ConfigurationSettings.AppSettings["NetworkPort"]);
		/// <summary>
		/// How long a client waits for the server's answer, in milliseconds.
		/// </summary>
		public int AnswerTimeout = 2000;

		private const string QUERY = "PriraTor.Networking.Communication";
		private NetworkMode mode = NetworkMode.NotActive;
		private SynchronizationContext context;
		private Server server;
		private UDPListener listener;
		private UDPSender answer;
		private Socket socket;
		private int client_id = -1;
		private long packet_id = 0;

		/// <summary>
		/// Serves or connects as the settings say and reports the mode reached through OnConnect:
		/// Inbound with this host's address, Outbound with the server's address, None for a client
		/// that found no server, FailedToStart for a server whose port is taken.
		/// </summary>
		public void Start()
		{
			context = SynchronizationContext.Current;
			string server_ip = "";
			bool serving = ServerAddress == null || ServerAddress.Length == 0;
			try
			{
				if (serving)
				{
					server_ip = Dns.GetHostByName(Dns.GetHostName()).AddressList[0].ToString();
					server = new Server(Port);
					server.OnClientConnectionEvent += new Server.ClientConnectionEventHandler(Server_OnClientConnectionEvent);
					server.OnReceivedClientPacket += new Server.ReceivedClientPacketHandler(Server_OnReceivedClientPacket);
					server.Start();
					answer = new UDPSender();
					listener = new UDPListener(Port);
					listener.OnDataIn += new OnDataInHandler(Listener_OnDataIn);
					listener.StartListening();
					mode = NetworkMode.Inbound;
				}
				else
				{
					IPEndPoint found = new IPEndPoint(IPAddress.Any, 0);
					int port;
					using (UdpClient query = new UdpClient())
					{
						query.EnableBroadcast = true;
						query.Client.ReceiveTimeout = AnswerTimeout;
						byte[] bytes = Encoding.Unicode.GetBytes(QUERY);
						query.Send(bytes, bytes.Length, ServerAddress, Port);
						port = Convert.ToInt32(Encoding.Unicode.GetString(query.Receive(ref found)));
					}
					socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					socket.Connect(found.Address, port);
					server_ip = found.Address.ToString();
					mode = NetworkMode.Outbound;
					new Thread(new ThreadStart(ReceiveFunc)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException)
			{
				mode = serving ? NetworkMode.FailedToStart : NetworkMode.None;
				server_ip = "";
			}
			if (OnConnect != null)
				OnConnect(this, new LocalConnectionEventArgs(mode, server_ip));
		}

		/// <summary>
		/// Closes the server (its clients are told) or the connection to it; a station that was
		/// connected reports OnDisconnect.
		/// </summary>
		public void ShutDown()
		{
			if (server != null)
				server.ShutDown();
			if (listener != null)
				listener.Close();
			Lost("ShutDown");
		}

		/// <summary>
		/// The server sends to the client numbered client_id, or to all of them for -1; a client
		/// sends to its server.
		/// </summary>
		public void SendObject(byte[] data)
		{
			SendObject(data, -1);
		}

		public void SendObject(byte[] data, int client_id)
		{
			if (server != null && client_id == -1)
				server.SendObjectToAllClients(data);
			else if (server != null)
				server.SendObjectToClient(client_id, data);
			else if (socket != null)
			{
				TcpIpPacket packet = new TcpIpPacket(Port, this.client_id, Interlocked.Increment(ref packet_id), TcpIpPacketHelper.PACKET_FLAG_DATAOBJECT);
				packet.ByteBuf = data;
				byte[] bytes = TcpIpPacketHelper.PacketToByteArray(packet);
				// The same framing as the server's: a 4-byte length, then the packet.
				lock (socket)
				{
					socket.Send(BitConverter.GetBytes(bytes.Length));
					socket.Send(bytes);
				}
			}
		}

		/// <summary>
		/// The server answers a client's query from the address it listens on, with its TCP port.
		/// </summary>
		private void Listener_OnDataIn(object sender, UdpDataInEventArgs e)
		{
			if (e.Datagram != QUERY)
				return;
			answer.RemoteHost = e.SourceAddress;
			answer.RemotePort = e.SourcePort;
			answer.Send(Port.ToString());
		}

		private void Server_OnClientConnectionEvent(object sender, ClientConnectionEventArgs args)
		{
			Raise(delegate { if (OnClientConnectionEvent != null) OnClientConnectionEvent(this, args); });
		}

		private void Server_OnReceivedClientPacket(object sender, PacketEventArgs args)
		{
			if ((args.Packet.PacketFlags & TcpIpPacketHelper.PACKET_FLAG_DATAOBJECT) != 0)
				Raise(delegate { if (OnDataObjectReceived != null) OnDataObjectReceived(this, new DataObjectEventArgs(args.Packet.ByteBuf)); });
		}

		/// <summary>
		/// The client's receive thread: reads framed packets until the server shuts down or the
		/// connection ends, keeps the ID the server gives it and passes on each data object.
		/// </summary>
		private void ReceiveFunc()
		{
			try
			{
				TcpIpPacket packet;
				while (((packet = TcpIpPacketHelper.ByteArrayToPacket(Read(BitConverter.ToInt32(Read(4), 0)))).PacketFlags & TcpIpPacketHelper.PACKET_FLAG_SERVER_SHUTDOWN) == 0)
				{
					if ((packet.PacketFlags & TcpIpPacketHelper.PACKET_FLAG_NEWCLIENT) != 0)
						client_id = packet.ClientId;
					byte[] data = packet.ByteBuf;
					if ((packet.PacketFlags & TcpIpPacketHelper.PACKET_FLAG_DATAOBJECT) != 0)
						Raise(delegate { if (OnDataObjectReceived != null) OnDataObjectReceived(this, new DataObjectEventArgs(data)); });
				}
			}
			catch (Exception)
			{
				// The connection closed: by ShutDown, or the server went away.
			}
			Lost("Server connection closed");
		}

		private byte[] Read(int count)
		{
			byte[] buffer = new byte[count];
			for (int n = 0, got; n < count; n += got)
			{
				if ((got = socket.Receive(buffer, n, count - n, SocketFlags.None)) == 0)
					throw new SocketException((int)SocketError.ConnectionReset);
			}
			return buffer;
		}

		/// <summary>
		/// Once only, for ShutDown or a lost server: the station goes local and reports OnDisconnect.
		/// </summary>
		private void Lost(string reason)
		{
			lock (this)
			{
				if (mode != NetworkMode.Inbound && mode != NetworkMode.Outbound)
					return;
				mode = NetworkMode.None;
			}
			if (socket != null)
				socket.Close();
			Raise(delegate { if (OnDisconnect != null) OnDisconnect(this, reason); });
		}

		private void Raise(SendOrPostCallback callback)
		{
			if (context != null)
				context.Post(callback, null);
			else
				callback(null);
		}
	}
}
