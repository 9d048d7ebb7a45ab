/*
 * Defines the packet that travels between server and clients, its binary serialization, and
 * TcpIpServerClient, which owns one accepted socket and its receive thread. A TcpIpPacket carries
 * a port, a client ID, a packet ID, bit flags and a byte buffer. TcpIpPacketHelper turns it into
 * bytes with BinaryFormatter and back, and TcpIpPacketBinder limits which type can be rebuilt.
 * TcpIpServerClient frames each packet as a 4-byte length followed by those bytes. It reads
 * incoming frames on its own thread, hands each decoded packet to the owning Server and answers
 * with an acknowledgement. When the connection ends or an exception escapes, the thread reports to
 * the Server, which removes the client.
 */
namespace TcpIpLib
{
	using System;
	using System.IO;
	using System.Text;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	

	/// <summary>
	/// Exception base class for this class library
	/// </summary>
	public class TcpIpException : Exception 
	{	
		/// <summary>
		/// The id becomes the exception's HResult, so callers read the error code, or for
		/// TcpIpGeneralExc the byte count, from there.
		/// </summary>
		public TcpIpException(string msg, int id) : base(msg)
		{
			base.HResult = id;
		}
	}

	/// <summary>
	/// Exception class for threading based errors
	/// </summary>
	public class TcpIpThreadExc : TcpIpException
	{
		// Message, Error id
		public TcpIpThreadExc(string msg) : base(msg, -2)
		{
		}
	}

	/// <summary>
	/// Exception for general network send/receive buffer based errors
	/// </summary>
	public class TcpIpGeneralExc : TcpIpException
	{
		// Message, Number Bytes sent
		public TcpIpGeneralExc(string msg, int iErr) : base(msg, iErr)
		{
		}
	} 

	/// <summary>
	/// Encapsulates an event that's received by the client receiving thread; used to notify
	/// the receiving thread's consumer
	/// </summary>
	public class WorkerThreadEventArgs : System.EventArgs 
	{
		/// <summary>
		/// Used to distiguish between both terminating threads 
		/// </summary>
		public enum ThreadSource
		{
			/// <summary>
			/// Set to Server by the listening thread and to Client by a client receive thread.
			/// </summary>
			Unknown,
			Server,
			Client
		}

		private Exception exc = null;
		private string strMsg = null;
		private ThreadSource source = ThreadSource.Unknown;

		public WorkerThreadEventArgs(string strMsg, Exception exc, ThreadSource source) 
		{
			this.strMsg = strMsg;
			this.exc = exc;
			this.source = source;
		}

		public Exception TcpIpExc
		{
			get{return exc;}
		}

		public string Message
		{
			get{return strMsg;}
		}

		public ThreadSource Source
		{
			get{return this.source;}
		}
	}

	/// <summary>
	/// Packet class contains TCP/IP packet information and techniques 
	/// for sending/receiving packets of data over TCP/IP.
	/// </summary>
	[Serializable()]
	public class TcpIpPacket
	{
		/// <summary>
		/// Endpoint port
		/// </summary>
		private Int32		iPort = 0;
		/// <summary>
		/// Packet flags
		/// </summary>
		private Int32		iPacketFlags = 0;
		/// <summary>
		/// auto-numbering client ID
		/// </summary>
		private Int32		iClientId = -1;
		/// <summary>
		/// auto-numbering packet ID
		/// </summary>
		private long		lPacketId = -1; 
		/// <summary>
		/// Data buffer
		/// </summary>  
		private byte []		byteBuf = null;
		
 
		/// <summary>
		/// Flags default to 0 (PACKET_FLAG_NONE) and the buffer starts null; the acknowledgement
		/// packet is built with this constructor.
		/// </summary>
		public TcpIpPacket(Int32 iPort, Int32 iClientId, long lPacketId)
		{
			this.iPort = iPort;
			this.iPacketFlags = 0;
			this.iClientId = iClientId;
			this.lPacketId = lPacketId;
			this.byteBuf = null;
		}

		public TcpIpPacket(Int32 iPort, Int32 iClientId, long lPacketId, Int32 PacketFlags)
		{
			this.iPort = iPort;
			this.iPacketFlags = PacketFlags;
			this.iClientId = iClientId;
			this.lPacketId = lPacketId;
			this.byteBuf = null;
		}

		public Int32 Port 
		{
			get{return iPort;}
		}
		
		public Int32 ClientId 
		{
			get{return iClientId;}
		}

		public long PacketId
		{
			get{return lPacketId;}
		}

		/// <summary>
		/// The setter stores the array reference without copying it, so several packets can share
		/// one buffer, as SendPacketToAllClients does.
		/// </summary>
		public byte [] ByteBuf
		{
			get { return byteBuf; }
			set { byteBuf = value; }
		}

		public int PacketFlags
		{
			get { return iPacketFlags; }
		}
	}

	/// <summary>
	/// Restricts packet de-serialization to the packet type only
	/// </summary>
	internal sealed class TcpIpPacketBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Only the exact full name of TcpIpPacket is accepted, whatever the assembly name; any
			// other type makes deserialization fail with SerializationException.
			if(typeName == typeof(TcpIpPacket).FullName)
				return typeof(TcpIpPacket);

			throw new SerializationException("Unexpected type in packet: " + typeName);
		}
	}

	/// <summary>
	/// Static packet helper class that performs static utility methods like serializing and 
	/// de-serializing packet byte arrays.
	/// </summary>
	public class TcpIpPacketHelper
	{
		/// <summary>
		/// The flags are distinct powers of two, so they combine by addition or OR and are tested
		/// bit by bit. For example, 3 means NEWCLIENT plus BACKUPSERVER_IP.
		/// </summary>
		public const int	PACKET_FLAG_NONE			= 0;
		public const int	PACKET_FLAG_NEWCLIENT		= 1;
		public const int	PACKET_FLAG_BACKUPSERVER_IP	= 2;
		public const int	PACKET_FLAG_SERVER_SHUTDOWN	= 4;
		public const int	PACKET_FLAG_MESSAGE			= 8;
		public const int	PACKET_FLAG_DATAOBJECT		= 16;

		public static byte[] StreamToByteArray(Stream strm)
		{
			// Reads from the stream's current position with a single Read into an array one byte
			// longer than Length; the last byte stays zero.
			byte[] arr = null;
			arr = new byte[strm.Length + 1];
			strm.Read(arr, 0, (int)strm.Length);
			return arr;
		}

		public static Stream ByteArrayToStream(Byte[] byteArray)
		{
			MemoryStream memStrm = null;
			memStrm = new MemoryStream(byteArray);
			return memStrm;
		}

		public static byte[] PacketToByteArray(TcpIpPacket pack)
		{
			byte[] byteArray = null;

			try 
			{
				// serialize the packet object to a stream
				MemoryStream   memStrm = null;
				BinaryFormatter bf = null;
				memStrm = new MemoryStream();
				bf = new BinaryFormatter();
				bf.Serialize(memStrm, pack);
				// Rewinds the stream so the Read below copies the serialized data from its start.
				memStrm.Seek(0, SeekOrigin.Begin);

				// convert the memory stream to a byte array and return it
				byteArray = new byte[memStrm.Length + 1]; 
				// The target array is one byte longer than the serialized data, and the extra byte
				// stays zero. Senders put the full array length, including that byte, in the
				// 4-byte prefix.
				memStrm.Read(byteArray,0, (int)memStrm.Length);
			}
			catch(Exception exc)
			{
				throw exc;
			}

			return byteArray;
		}

		/// <summary>
		/// Rebuilds a packet from the bytes that follow a length prefix. Deserialize stops at the
		/// end of the serialized object, so the trailing zero byte added by PacketToByteArray is
		/// left unread.
		/// </summary>
		public static TcpIpPacket ByteArrayToPacket(byte[] byteArray)
		{

			/**
			 * This de-serializes the packet object
			 **/

			TcpIpPacket pack = null;

			try
			{
				MemoryStream memStrm = null;
				BinaryFormatter bf = null;
				memStrm = new MemoryStream();
				bf = new BinaryFormatter();
				bf.Binder = new TcpIpPacketBinder();
				// The whole array is copied into a fresh stream, which is rewound before
				// deserializing.
				memStrm.Write(byteArray, 0, byteArray.Length);
				memStrm.Seek(0, SeekOrigin.Begin);
				pack = (TcpIpPacket)bf.Deserialize(memStrm);
			}
			catch(Exception exc)
			{
				throw exc;
			}

			return pack;
		}

		/// <summary>
		/// Same steps and same binder as ByteArrayToPacket.
		/// </summary>
		public static TcpIpPacket ByteArrayToPacket2(byte[] byteArray)
		{

			/**
			 * This de-serializes the packet object using the .Net format
			 **/

			TcpIpPacket pack = null;

			try
			{
				MemoryStream memStrm = null;
				BinaryFormatter bf = null;
				memStrm = new MemoryStream();
				bf = new BinaryFormatter();
				bf.Binder = new TcpIpPacketBinder();
				memStrm.Write(byteArray, 0, byteArray.Length);
				memStrm.Seek(0, SeekOrigin.Begin);
				pack = (TcpIpPacket)bf.Deserialize(memStrm);
			}
			catch(Exception exc)
			{
				throw exc;
			}

			return pack;
		}

		public static byte[] StringToByteArray(string str)
		{
			byte[] arr = null;  
			System.Text.ASCIIEncoding asen = new System.Text.ASCIIEncoding();
			// ASCII encoding turns any character above 127 into '?', so non-ASCII text does not
			// survive the round trip.
			arr = asen.GetBytes(str);
			return arr;
		}

		public static string ByteArrayToString(byte[] byteArray)
		{
			System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
			// Any byte above 127 decodes to '?'.
			String SVID = enc.GetString(byteArray);
			return SVID;

		}
	} 

	/// <summary>
	/// Server client reference class. This class is used to store
	/// client TCP/IP information.
	/// </summary>
	public class TcpIpServerClient
	{
		/// <summary>
		/// Owning server
		/// </summary>
		private Server		server = null;
		/// <summary>
		/// auto-numbering client ID
		/// </summary>
		private Int32		iClientId = 0;
		/// <summary>
		/// packet ID auto-numbering
		/// </summary>
		private long		lPacketId = 0;
		/// <summary>
		/// number total packets received
		/// </summary>
		private long		lPacketsReceived = 0;
		/// <summary>
		/// number total packets sent
		/// </summary>
		private long		lPacketsSent = 0;
		/// <summary>
		/// client socket handle
		/// </summary>
		private Socket		sockHandle = null;
        /// <summary>
		/// sync event 
		/// </summary>
		private AutoResetEvent eventStart = null;
		/// <summary>
		/// dedicated client socket listening thread
		/// </summary>
		private Thread		threadReceive = null;
		/// <summary>
		/// keeps the prefix and body of one frame together on the socket
		/// </summary>
		internal readonly object sendLock = new object();
		/// <summary>
		/// the client's host address, taken while it is connected, for when it becomes the backup
		/// server
		/// </summary>
		internal readonly string RemoteAddress;


		/// <summary>
		/// Wrapper class constructor
		/// </summary>
		/// <param name="iClientId">Client ID # assigned by the server</param>
		/// <param name="sockHandle">Client subscriber socket handle</param>
		internal TcpIpServerClient(Server server, Int32 iClientId, Socket sockHandle)
		{
			this.server = server;
			this.sockHandle = sockHandle;
			this.iClientId = iClientId;
			this.RemoteAddress = ((IPEndPoint)sockHandle.RemoteEndPoint).Address.ToString();
		}

		/// <summary>
		/// Client ID number, auto-numbering 
		/// </summary>
		internal Int32 ClientId 
		{
			get {return(this.iClientId);}
		}

		/// <summary>
		/// packet ID # auto-numbering
		/// </summary> 
		internal long PacketId
		{
			// Each read increments the counter before returning it, so the first read yields 1 and
			// merely reading the property uses up an ID.
			get {return(++this.lPacketId);}
		}

		/// <summary>
		/// Exposes packet statistics
		/// </summary>
		internal long PacketsReceived 
		{
			get {return(this.lPacketsReceived);}
		}

		/// <summary>
		/// Exposes packet statistics
		/// </summary>
		internal long PacketsSent 
		{
			get {return(this.lPacketsSent);}
		}

		internal void StartReceiving()
		{
			try
			{         
				this.eventStart = new AutoResetEvent(false);

				// start the client's receiver thread
				threadReceive = new Thread(new ThreadStart(ReceiveFunc)); 
				threadReceive.Start();

				// Blocks until ReceiveFunc signals; ReceiveFunc touches eventStart only before
				// that signal, so closing it in the finally is in order.
				eventStart.WaitOne();
			}
			finally
			{
				if(this.eventStart != null)
				{
					this.eventStart.Close();
					this.eventStart = null;
				}
			}
		}

		/// <summary>
		/// Sends a packet to this client.
		/// </summary>
		internal int Send(TcpIpPacket packet)
		{

			int n = 0;

			// Convert the packet object to a byte stream to transmit
			byte[] byteOut = TcpIpPacketHelper.PacketToByteArray(packet); 

			int numTotalBytes	= byteOut.Length;
			int numBytesToWrite	= numTotalBytes; // bytesize of data frame we need to send			
			int numBytes		= 0;


			// note: send the length of the byte array first
			byte [] bytArray = new byte[4];
			// The prefix holds the serialized size, including the trailing zero byte, in this
			// machine's byte order.
			bytArray = BitConverter.GetBytes(numTotalBytes);

			lock(sendLock)
			{
				numBytes = sockHandle.Send(bytArray);

				while(n < numTotalBytes)
				{
					// Loops until every byte is written, since each Send may take only part of the
					// remainder.
					numBytes = sockHandle.Send(byteOut, n, numBytesToWrite, SocketFlags.None);
					n += numBytes;
					numBytesToWrite -= numBytes;
				}
			}

			lPacketsSent++; 

			// Returns the body byte count only; the 4 prefix bytes are not included.
			return n;
		}

		internal int Close() 
		{
			int n = -1;
			// Shuts down both directions and releases the socket; ReceiveFunc's loop then ends
			// through its Connected check or an exception. A client that has already reset its
			// connection refuses the shutdown, and its socket is released all the same.
			try
			{
				this.sockHandle.Shutdown(SocketShutdown.Both);
			}
			catch(SocketException)
			{
			}
			this.sockHandle.Close();
			return n;
		}

		/// <summary>
		/// Client receiver worker thread
		/// </summary>
		private void ReceiveFunc()
		{
			// trigger the start event handle
			// after waithandle and close on the other thread
			// this will effectively dereference the handle 
			// the thread will nto exit until the
			// connection is terminated, dereferenced objects 
			// will remain live while this thread is running
			eventStart.Set();

			try
			{
				// Poll waits up to 100 microseconds for readable data. A readable socket with
				// nothing available means the peer closed, so the loop breaks and the client is
				// removed.
				while(sockHandle.Connected)
				{  
					//Poll checks for available stream data
					if(sockHandle.Poll(100, SelectMode.SelectRead))
					{
	
						// checks for data
						if(sockHandle.Available == 0)
							break;

						// Receive the packet into a byte array
						int n = 0;
						byte [] byteArray = null;
						TcpIpPacket pack = null;
						int nTotalBytesReceived = 0;

						byte [] bytArray = new byte[4];
						// Reads the 4-byte length prefix written by the peer. A negative value is
						// rejected before any buffer is sized from it.
						while(n < 4)
						{
							int r = sockHandle.Receive(bytArray, n, 4 - n, SocketFlags.None);
							if(r == 0)
								break;
							n += r;
						}
						if(n < 4)
							break;
						int numTotalBytes = BitConverter.ToInt32(bytArray,0);
						if(numTotalBytes < 0)
						{
							TcpIpGeneralExc lenExc = new TcpIpGeneralExc("Invalid packet length received", numTotalBytes);
							throw lenExc;
						}
                       
						int numTotalBytesToRead = numTotalBytes;
           
						// read the packet in chunks so memory grows only with the data actually received
						MemoryStream packetStream = new MemoryStream();
						// The chunk is the packet length capped at the socket's receive buffer
						// size, but at least 1 byte. For example, a 300-byte packet with an
						// 8192-byte receive buffer uses a 300-byte chunk.
						byte [] chunk = new byte[Math.Max(1, Math.Min(numTotalBytes, sockHandle.ReceiveBufferSize))];
						

						while(nTotalBytesReceived < numTotalBytes)
						{
							// Never asks for more than the bytes still owed, so the next frame's
							// prefix is not read into this packet. A 0 return means the peer
							// closed and ends the read early.
							n = sockHandle.Receive(chunk, 0, Math.Min(chunk.Length, numTotalBytesToRead), SocketFlags.None);
							if(n==0)
								break;
							packetStream.Write(chunk, 0, n);
							nTotalBytesReceived += n;
							numTotalBytesToRead -= n;
						}   

						byteArray = packetStream.ToArray();

						// got packets
						if (nTotalBytesReceived != 0) 
						{
							// Runs only when at least one body byte arrived, so a zero-length
							// frame produces no packet. A frame cut short by a close is still
							// deserialized, and that fails into the catch.
							pack = TcpIpPacketHelper.ByteArrayToPacket(byteArray);

							// notify the server class that a packet has been received
							this.server.ReceivedPacket(pack);

							// send an Acknowledgement
							this.SendAcknowledgement(pack);
							// Counts a packet only after the server callback and the
							// acknowledgement have both completed.
							lPacketsReceived++;
						}
					}
				}

				// Normal end of the loop: the server closes the socket, removes this client and
				// may pick a new backup.
				this.server.ClientClose(this.iClientId, false);
			}
			catch(Exception exc)
			{
				// Any exception, including a rejected length or bad packet data, is reported
				// first; then the client is removed the same way.
				this.server.ClientExceptionCaught(exc);
				this.server.ClientClose(this.iClientId, false);
			}
		}

		private void SendAcknowledgement(TcpIpPacket tmpPack)
		{
			TcpIpPacket pack = null;
			// The acknowledgement echoes the received port, client ID and packet ID with flag 0
			// and fixed ASCII text, so the peer can match it to the packet it sent.
			pack = new TcpIpPacket(tmpPack.Port, tmpPack.ClientId, tmpPack.PacketId);
			pack.ByteBuf = TcpIpPacketHelper.StringToByteArray("Received client packet Acknowledgement");
 
			byte[] byteOut = null;
			byteOut = TcpIpPacketHelper.PacketToByteArray(pack); 
                 
			int n = 0;
			int numTotalBytes = byteOut.Length;
			int numBytesToWrite = numTotalBytes;
			int numBytes = 0;
  
			// note: send the length of the byte array first
			byte [] bytArray = new byte[4];
			bytArray = BitConverter.GetBytes(numTotalBytes);
 
			// Uses the same length-prefixed framing as Send, but is not counted in lPacketsSent.
			int bytesSent = 0;

			lock(sendLock)
			{
				numBytes = sockHandle.Send(bytArray);

				// write byte stream
				while(n < numTotalBytes) 
				{
					numBytes = sockHandle.Send(byteOut, n, numBytesToWrite, SocketFlags.None);
					n += numBytes;
					numBytesToWrite -= numBytes;
				}
			}
			if (n < 1) 
			{
				TcpIpGeneralExc exc = null; 
				exc = new TcpIpGeneralExc("Client acknowledgement threw an exception", bytesSent);
				throw exc;
			}
		}

	} 
}
