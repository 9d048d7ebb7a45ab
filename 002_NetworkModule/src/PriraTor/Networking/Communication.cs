/*
 * The connection manager that the tournament program starts and stops from its networking menu.
 * NetworkMode tells the program's role; its default value, NotActive, means networking is off.
 * This version opens no connection: Start reports back, through OnConnect, that the station stays
 * local only, and there is no peer for SendObject to reach.
 */
namespace PriraTor.Networking
{
	using System;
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
		/// Reports the mode the station ends in: with no connection made, that is None.
		/// </summary>
		public void Start()
		{
			if (OnConnect != null)
				OnConnect(this, new LocalConnectionEventArgs(NetworkMode.None, ""));
		}

		public void ShutDown()
		{
		}

		public void SendObject(byte[] data)
		{
		}

		public void SendObject(byte[] data, int client_id)
		{
		}
	}
}
