/*
 * Event data that the server raises: a client connecting or leaving (with its ID and the server
 * port), and a packet received from a client.
 */
namespace TcpIpLib
{
	using System;

	/// <summary>
	/// What happened to a client connection.
	/// </summary>
	public class ConnectType
	{
		public enum Action
		{
			Unknown = 0,
			Connect,
			Disconnect,
			Connected,
			Disconnected,
			Reconnect,
		}
	}

	/// <summary>
	/// A client connected to or left the server.
	/// </summary>
	public class ClientConnectionEventArgs : EventArgs
	{
		public ClientConnectionEventArgs(ConnectType.Action action, Int32 iClientId, Int32 iPort)
		{
			this.Action = action;
			this.ClientId = iClientId;
			this.Port = iPort;
		}

		public ConnectType.Action Action { get; private set; }
		public Int32 ClientId { get; private set; }
		public Int32 Port { get; private set; }
	}

	/// <summary>
	/// A packet arrived from a client.
	/// </summary>
	public class PacketEventArgs : EventArgs
	{
		public PacketEventArgs(TcpIpPacket packet)
		{
			this.Packet = packet;
		}

		public TcpIpPacket Packet { get; private set; }
	}
}
