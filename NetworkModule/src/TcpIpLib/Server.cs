/*
 * Runs a TCP listener on a worker thread that accepts clients and numbers them from 1 upward. Each
 * socket is wrapped in a TcpIpServerClient with its own receive thread and kept in a Hashtable
 * keyed by client ID. Every new client is first sent a packet with the NEWCLIENT and
 * BACKUPSERVER_IP flags and the backup server's address; the first client accepted while no backup
 * is set becomes that backup. Client receive threads call back into ReceivedPacket, ClientClose
 * and ClientExceptionCaught, which raise the public events. Every send uses the same framing: a
 * 4-byte length from BitConverter, then the binary-serialized packet.
 */
namespace TcpIpLib
{
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading;
	using System.Collections;

	/// <summary>
	/// Creates a TCP/IP host server
	/// </summary>
	public class Server
	{

		/// <summary>
		/// Holds a message number, a message and a value, all set once by the constructor and
		/// exposed read-only.
		/// </summary>
		public class ServerEventArgs
		{
			// Properties
			public enum ServerMessageNum
			{
				Undefined = 0,
				Message = 1,
				ServerShutDown = 2,
				AcceptClientConnection = 3,
				TCPConnectionTerminated = 4,
				Exception = 5,
				BackupServerIP = 6
			}

			private ServerMessageNum mServerMessageNum;
			private string mstrMessage;
			private string mstrValue;

			/// <summary>
			/// Initializes a new instance of the ServerEventArgs class.
			/// </summary>
			/// <param name="MsgNum">Message number</param>
			/// <param name="Message">Can be any string</param>
			/// <param name="Value">Can be any string</param>
			public ServerEventArgs(ServerMessageNum MsgNum, string Message, string Value)
			{
				this.mServerMessageNum = MsgNum;
				this.mstrMessage = Message;
				this.mstrValue = Value;
			}

			/// <summary>
			/// Returns a message associated with the sent event.
			/// </summary>
			public string Message
			{
				get { return mstrMessage; }
			}
				
			/// <summary>
			/// Returns a message number
			/// </summary>
			public ServerMessageNum MessageNum
			{
				get { return mServerMessageNum; }
			}

			/// <summary>
			/// Returns a string value associated with the server event.
			/// </summary>
			public string Value
			{
				get {return(mstrValue);}
			}

		}

		/// <summary>
		/// Delegate for notifying the host of client event notification
		/// </summary>
		public delegate void ClientConnectionEventHandler(object sender, ClientConnectionEventArgs args);
	
		/// <summary>
		/// Delegate for notifying the host of a newly received client packets
		/// </summary>
		public delegate void ReceivedClientPacketHandler(object sender, PacketEventArgs args);

		/// <summary>
		/// Delegate for notifying the host of a server's worker thread event 
		/// </summary>
		public delegate void WorkerThreadEventHandler(object sender, WorkerThreadEventArgs args);

		// Members

		private int						mintTCPPortNumber;
		/// <summary>
		/// Filled by the constructor from the first address that DNS returns for this host.
		/// </summary>
		private string					mstrLocalIPAddress;
		/// <summary>
		/// Non-null from Start until ShutDown; Start uses it to tell whether the server is already
		/// running.
		/// </summary>
		private TcpListener				socketListener = null;
		/// <summary>
		/// Lives only while Start runs: Start creates it, waits on it until ListenFunc signals,
		/// then closes it.
		/// </summary>
		private AutoResetEvent			evtStart = null;
		private Thread					threadStart = null;
		/// <summary>
		/// Client IDs are built as iServerId + iNextClientId. With iServerId at 0 and iNextClientId
		/// incremented before use, clients get 1, 2, 3 and so on, and an ID is not handed out again
		/// after a disconnect.
		/// </summary>
		private int						iServerId = 0;
		private int						iNextClientId = 0;
		/// <summary>
		/// Counts packets passed to OnReceivedClientPacket subscribers; it is only incremented
		/// inside the lock in ReceivedPacket.
		/// </summary>
		private long					lPacketsReceived = 0;

		// hash table of client objects
		private Hashtable				tcpServerClientColl = new Hashtable();

		/// <summary>
		/// -1 means no backup is chosen, and ListenFunc then makes the next accepted client the
		/// backup.
		/// </summary>
		private int						BackupServerClientID = -1;
		/// <summary>
		/// Sent to clients as ASCII text inside packets flagged BACKUPSERVER_IP; once a backup is
		/// picked it holds only the host part of that client's remote end point.
		/// </summary>
		private string					BackupServerIP = "255.255.255.255";

		/// <summary>
		/// Initializes a new instance of the Server class.
		/// </summary>
		/// <param name="PortNumber"></param>
		public Server(int PortNumber)
		{
			mintTCPPortNumber = PortNumber;

			// Only the first entry of the host's address list is kept, whatever its address
			// family.
			string strHostName = Dns.GetHostName();
			IPHostEntry myhost = Dns.GetHostByName(strHostName);
			mstrLocalIPAddress = myhost.AddressList[0].ToString() ;
		}

		/// <summary>
		/// Notifies all downstream consumers of a worker thread event.
		/// </summary>
		public event WorkerThreadEventHandler OnWorkerThreadEvent;

		/// <summary>
		/// Notifies all downstream consumers of a client connection.
		/// </summary>
		public event ClientConnectionEventHandler OnClientConnectionEvent;

		/// <summary>
		/// Notifies all downstream consumers of a packet that's received from a client.
		/// </summary>
		public event ReceivedClientPacketHandler OnReceivedClientPacket;

		/// <summary>
		/// Starts the Server listening for client requests more or less.
		/// </summary>
		public void Start()
		{
			// Calling Start again while the listener exists does nothing.
			if(socketListener == null)
			{
				try
				{
					// Binds to all local interfaces on the given port and listens; a port that is
					// taken throws here, to the caller, rather than on the worker thread.
					socketListener = new TcpListener(IPAddress.Any, mintTCPPortNumber);
					socketListener.Start();
						
					// Init the event object to signaled.
					this.evtStart = new AutoResetEvent(false);

					// start the lisener thread
					this.threadStart = new Thread(new ThreadStart(ListenFunc));

					if(threadStart == null)
					{
						TcpIpThreadExc exc = new TcpIpThreadExc("Failed to create listening thread.");
						throw exc;
					}  

					// Start then blocks on evtStart until ListenFunc signals, so it does not close
					// the event before the worker has used it.
					this.threadStart.Start();
					/**
					 * Wait till the thread lock is released by ListenFunc (), this is sort of like a semaphore. 
					 **/ 

					evtStart.WaitOne();
				}
				finally
				{
					// Runs even if creating or starting the thread throws, so the wait handle is
					// always released.
					if(this.evtStart != null)
					{
						// Release our resources used in the locking process
						// ListenFunc () will continue to run after we close this thread,
						// Dereferencing some objects won't cause them to be cleaned up
						// as long as another thread is referencing them.
						evtStart.Close();
						evtStart = null;
					}
				}
			}
		}

		/// <summary>
		/// Shuts down server close all socket listeners
		/// </summary>
		public void ShutDown()
		{
			this.threadStart = null;

			if(this.socketListener != null)
			{
				// Stopping the listener makes the blocked AcceptSocket in ListenFunc throw. That
				// ends the accept loop, and the exception is reported through OnWorkerThreadEvent.
				this.socketListener.Stop();
				this.socketListener = null;
			}

			// Each remaining client is sent a shutdown packet before its socket is closed and its
			// Disconnect event raised. The table is locked meanwhile, so a client's receive thread
			// that sees the close waits in ClientClose and then finds its ID gone.
			lock(this.tcpServerClientColl)
				this.CloseAllClients();
		}

		/// <summary>
		/// Worker thread that listens for client requests, establishes client connections and saves their TCP/IP information.
		/// </summary>
		private void ListenFunc()
		{

			// The listening thread sets the event to signaled, this
			// triggers the event to unlock the thread that spawned the listening thread
			// this allows him to continue and the latter will close the lock objects (handles) 
			// and will maybe dereference the lock objects, dereferencing won't matter
			// because this thread will continue to run
			evtStart.Set();

			try
			{

				Socket handlerSocket = null;
				// Loops until AcceptSocket throws; the catch below reports the exception and the
				// thread then ends.
				while ( ( handlerSocket = socketListener.AcceptSocket() ) != null )
				{
					TcpIpServerClient	client = null;
					TcpIpPacket			pack = null;

					iNextClientId++;
					// Example: the third accepted client gets 0 + 3 = 3.
					int newid = iServerId + iNextClientId;

					// A client that leaves at once fails here, in its address or its welcome; the loop
					// then goes on accepting others, and its receive thread, if started, removes it.
					try
					{
						// Only a client accepted while no backup exists becomes the backup; later
						// clients are just told its address.
						if(this.BackupServerClientID == -1)
						{
							this.BackupServerClientID = newid;
							this.BackupServerIP = handlerSocket.RemoteEndPoint.ToString();

							// RemoteEndPoint renders as host:port, so everything from the first colon
							// onward is cut and only the host is stored.
							if(this.BackupServerIP.IndexOf(":")>0)
							{
								this.BackupServerIP = this.BackupServerIP.Substring(0,this.BackupServerIP.IndexOf(":"));
							}
						}

						// get the Server Client object and start the receiving thread
						client = new TcpIpServerClient(this, newid, handlerSocket);
						// Hashtable.Add throws on a duplicate key; IDs come from the ever-increasing
						// counter, so each one is new.
						lock(tcpServerClientColl)
							tcpServerClientColl.Add(newid, client);
						// StartReceiving returns only after the receive thread is running, so this
						// client's packets can reach ReceivedPacket before the welcome packet below is
						// sent.
						client.StartReceiving();

						// construct the acknowledgment client packet to let the new client no which client ID
						// is assign to him and which server port is being communicated on
	                    int packetFlag = TcpIpPacketHelper.PACKET_FLAG_NEWCLIENT;

	                    // SendBackupServerInfo
	                    packetFlag += TcpIpPacketHelper.PACKET_FLAG_BACKUPSERVER_IP;

	                    // Flags add as bits: NEWCLIENT 1 + BACKUPSERVER_IP 2 = 3. The packet carries
	                    // the server port, the new client ID and packet ID 0, so the client learns its
	                    // ID and the backup address from it.
	                    pack = new TcpIpPacket(mintTCPPortNumber, newid, 0, packetFlag);
						pack.ByteBuf = TcpIpPacketHelper.StringToByteArray(BackupServerIP);
						byte[] byteOut = TcpIpPacketHelper.PacketToByteArray(pack); 
						int n				= 0;
						int numTotalBytes	= byteOut.Length;
						int numBytesToWrite	= numTotalBytes;
						int numBytes		= 0;

						// note: send the length of the byte array first
						byte [] bytArray = new byte[4];
						// The length prefix is the serialized size in this machine's byte order;
						// TcpIpServerClient.ReceiveFunc reads it back with BitConverter.ToInt32.
						bytArray = BitConverter.GetBytes(numTotalBytes);

						lock(client.sendLock)
						{
							numBytes = handlerSocket.Send(bytArray);

							// write byte stream
							while(n < numTotalBytes)
							{
								// Send may write less than asked, so the offset advances by what was
								// written and the remaining count shrinks until every byte is out.
								numBytes = handlerSocket.Send(byteOut, n, numBytesToWrite, SocketFlags.None);
								n += numBytes;
								numBytesToWrite -= numBytes;
							}
						}

						// If nothing was written, a TcpIpGeneralExc carrying the byte count is thrown
						// into the outer catch below, which ends the accept loop.
						if(n < 1)
						{
							TcpIpGeneralExc exc = new TcpIpGeneralExc("Client connection send", n);
							throw exc;
						}

						// notify downstream consumers of a client connection
						NotifyConsumer(client);
					}
					catch(Exception exc) when (exc is SocketException || exc is ObjectDisposedException)
					{
						// A backup place that it took without reaching the table goes to the next client.
						if(this.BackupServerClientID == newid && !tcpServerClientColl.ContainsKey(newid))
							this.BackupServerClientID = -1;
					}
				}
			}
			catch(Exception e)
			{
				// Any other exception here stops accepting new clients; subscribers learn of it
				// through OnWorkerThreadEvent with source Server.
				if(OnWorkerThreadEvent != null)
				{
					WorkerThreadEventArgs newargs = null;
					newargs = new WorkerThreadEventArgs("An exception was caught by the server's listening thread. The thread has been aborted", e, WorkerThreadEventArgs.ThreadSource.Server);  
					OnWorkerThreadEvent(this, newargs);
				}
			}
			this.threadStart = null;
		}

		/// <summary>
		/// Notifies the downstream consumer of a client connection through the OnClientConnectionEvent event mechanism
		/// </summary>
		/// <param name="client">TcpIpServerClient object</param>
		private void NotifyConsumer(TcpIpServerClient client)
		{
			// Raises a Connect event carrying the new client ID and the server port.
			if(OnClientConnectionEvent != null)
			{
				ClientConnectionEventArgs args = new ClientConnectionEventArgs(ConnectType.Action.Connect, client.ClientId, this.mintTCPPortNumber);     
				if(args!=null)
				{ 
					OnClientConnectionEvent(this, args);
				}
			}
		}

		/// <summary>
		/// Event handler for TcpIpServerClient class when a packet is received from 
		/// a client. 
		/// </summary>
		/// <param name="packet">arrived packet</param>
		internal void ReceivedPacket(TcpIpPacket packet)
		{
			// Client receive threads call this concurrently. The lock makes subscribers see one
			// packet at a time and lets the counter be updated without races.
			lock(this)
			{
				if(OnReceivedClientPacket != null)
				{
					//Notify the Server's subscribers of a new packet via an event mechanism
					PacketEventArgs args = new PacketEventArgs(packet);
					OnReceivedClientPacket(this, args);
					// Incremented only when a subscriber exists.
					lPacketsReceived++;
				}
			}
		}

		/// <summary>
		/// Event handler for TcpIpServerClient class when a client close it's connection 
		/// </summary>
		/// <param name="iClientId">client id</param>
		internal void ClientClose(Int32 iClientId, bool ServerShutDown)
		{
			// Called from a client's receive thread when it ends. An ID already removed, for
			// example by CloseAllClients, is ignored.
			lock(tcpServerClientColl)
			if(tcpServerClientColl.ContainsKey(iClientId))
			{
				TcpIpServerClient client = (TcpIpServerClient)tcpServerClientColl[iClientId];
				if(client!=null)
				{
					client.Close();
					tcpServerClientColl.Remove(iClientId);

					if(OnClientConnectionEvent != null)
					{
						//Notify the Server's subscribers of a client disconnection, if any
						ClientConnectionEventArgs args = new ClientConnectionEventArgs(ConnectType.Action.Disconnect, iClientId, this.mintTCPPortNumber);     
						if(args != null)
						{ 
							OnClientConnectionEvent(this, args);
						}
					}

					// During a shutdown the backup is left alone; otherwise losing the backup
					// client picks a new one from the clients still in the table.
					if(ServerShutDown == false && this.BackupServerClientID == iClientId)
					{						
						this.SelectNewBackupServer();
					}

				}
			}
		}

		/// <summary>
		/// Selects a new backup server whenever the current one shuts down. 
		/// Always selects the first one in the list.
		/// </summary>
		internal void SelectNewBackupServer()
		{
			// Reset first, so that if no clients are left the ID stays -1 and ListenFunc makes the
			// next accepted client the backup.
			this.BackupServerClientID = -1;

			//find the first one in the list 
			IDictionaryEnumerator myEnumerator = this.tcpServerClientColl.GetEnumerator();
			// Hashtable order is not insertion order, so the new backup is whichever key the
			// enumerator yields first, not necessarily the oldest client.
			if(myEnumerator.MoveNext())
			{
				int client = Convert.ToInt32(myEnumerator.Key);

				this.BackupServerClientID = client;
				this.BackupServerIP = ((TcpIpServerClient)myEnumerator.Value).RemoteAddress;

				// Announces the new backup's address to every client under the BACKUPSERVER_IP
				// flag.
				this.SendToAllClients(this.BackupServerIP, TcpIpPacketHelper.PACKET_FLAG_BACKUPSERVER_IP);
			}

		}

		
		/// <summary>
		/// Disconnects all clients.
		/// </summary>
		internal void CloseAllClients()
		{
						
			IDictionaryEnumerator myEnumerator = this.tcpServerClientColl.GetEnumerator();

			while (myEnumerator.MoveNext())
			{
				Int32 client = Convert.ToInt32(myEnumerator.Key);

				TcpIpServerClient client_obj = (TcpIpServerClient)tcpServerClientColl[client];

				if(client_obj!=null)
				{
					// send shutdown message to client; one that has just left is closed all the same
					try
					{
						this.SendToClient(client, "Server Shutdown", TcpIpPacketHelper.PACKET_FLAG_SERVER_SHUTDOWN);
					}
					catch(Exception exc) when (exc is SocketException || exc is ObjectDisposedException)
					{
					}
										
					client_obj.Close();
					client_obj = null;
					this.tcpServerClientColl.Remove(client);

					if(OnClientConnectionEvent != null)
					{
						//Notify the Server's subscribers of a client disconnection, if any
						ClientConnectionEventArgs args = new ClientConnectionEventArgs(ConnectType.Action.Disconnect, client, this.mintTCPPortNumber);     
						if(args != null)
						{ 
							OnClientConnectionEvent(this, args);
						}
					}
				}

				// Removing an entry invalidates a Hashtable enumerator, so a fresh one is taken
				// after each pass. The loop ends when the table is empty.
				myEnumerator = this.tcpServerClientColl.GetEnumerator();
			}
		}

		/// <summary>
		/// Reports a client receive-thread failure with source Client; the failing thread calls
		/// ClientClose itself afterwards.
		/// </summary>
		internal void ClientExceptionCaught(Exception exc)
		{
			if(OnWorkerThreadEvent != null)
			{
				// notify downstream objects (clients of this wrapper class) that the receiver thread has been aborted
				// due to an exception being cought internally; this is a client receiver thread.
				WorkerThreadEventArgs args = null;
				args = new WorkerThreadEventArgs("An exception was catch by a client's receiving thread. The thread has been aborted", exc, WorkerThreadEventArgs.ThreadSource.Client);  
				OnWorkerThreadEvent(this, args);
			}
		}

		// Notice that all methods or properties are public
		public int SendToClient(TcpIpPacket packet)
		{
			// The Hashtable indexer returns null for an unknown ID, so sending to a client that is
			// not connected throws NullReferenceException.
			int nBytesSent = ((TcpIpServerClient)tcpServerClientColl[packet.ClientId]).Send(packet);
			return nBytesSent;
		}

		public int SendToClient(int ClientID, string message, int PacketFlag)
		{
			// Packets built here always carry packet ID 1 and the server's port.
			TcpIpPacket packet = new TcpIpPacket(this.mintTCPPortNumber, ClientID, 1, PacketFlag);
			packet.ByteBuf = TcpIpPacketHelper.StringToByteArray(message);
			int nBytesSent = ((TcpIpServerClient)tcpServerClientColl[packet.ClientId]).Send(packet);
			return nBytesSent;
		}

		/// <summary>
		/// Sends bytes the caller has already serialized under the DATAOBJECT flag. They travel in
		/// ByteBuf and are serialized again as part of the packet.
		/// </summary>
		public int SendObjectToClient(int ClientID, byte[] byteBuf)
		{
			TcpIpPacket packet = new TcpIpPacket(this.mintTCPPortNumber, ClientID, 1, TcpIpPacketHelper.PACKET_FLAG_DATAOBJECT);
			packet.ByteBuf = byteBuf;
			int nBytesSent = ((TcpIpServerClient)tcpServerClientColl[packet.ClientId]).Send(packet);
			return nBytesSent;
		}

		/// <summary>
		/// used to replicate objects across all clients
		/// </summary>
		/// <param name="packet"></param>
		/// <param name="skipClientId"></param>
		/// <returns></returns>
		public int SendPacketToAllClients(TcpIpPacket packet, int skipClientId)
		{
			int nBytesSent = 0;

			IDictionaryEnumerator myEnumerator = this.tcpServerClientColl.GetEnumerator();

			while (myEnumerator.MoveNext())
			{
				Int32 client = Convert.ToInt32(myEnumerator.Key);

				TcpIpServerClient client_obj = (TcpIpServerClient)tcpServerClientColl[client];

				if(client_obj != null && (skipClientId == -1 || client != skipClientId))
				{
					// Each recipient gets its own packet, so ClientId matches the receiver. Only
					// the source packet's buffer is reused, and its flags are replaced by
					// DATAOBJECT.
					TcpIpPacket packetOut = new TcpIpPacket(this.mintTCPPortNumber, client, 1, TcpIpPacketHelper.PACKET_FLAG_DATAOBJECT);
					packetOut.ByteBuf = packet.ByteBuf;
					nBytesSent = this.SendToClient(packetOut);
				}
			}

			// Holds the byte count of the last send only, or 0 if nothing was sent.
			return nBytesSent;
		}

		/// <summary>
		/// sends a serialize object to all clients
		/// </summary>
		/// <param name="byteBuf"></param>
		/// <returns></returns>
		public int SendObjectToAllClients(byte[] byteBuf)
		{
			int nBytesSent = 0;

			IDictionaryEnumerator myEnumerator = this.tcpServerClientColl.GetEnumerator();

			while (myEnumerator.MoveNext())
			{
				Int32 client = Convert.ToInt32(myEnumerator.Key);

				TcpIpServerClient client_obj = (TcpIpServerClient)tcpServerClientColl[client];

				if(client_obj != null)
				{
					nBytesSent = this.SendObjectToClient(client, byteBuf);
				}
			}

			// As above, this is the last client's byte count, or 0 when the table is empty.
			return nBytesSent;

		}

		public int SendToClient(int ClientID, string message)
		{
			// Flag 0 is PACKET_FLAG_NONE.
			return SendToClient(ClientID, message, 0);
		}

		public void SendToAllClients(string message)
		{
			IDictionaryEnumerator myEnumerator = this.tcpServerClientColl.GetEnumerator();

			while (myEnumerator.MoveNext())
			{
				Int32 client = Convert.ToInt32(myEnumerator.Key);

				TcpIpServerClient client_obj = (TcpIpServerClient)tcpServerClientColl[client];

				if(client_obj!=null)
				{
					this.SendToClient(client, message);
				}
			}
		}

		public void SendToAllClients(string message, int PacketFlag)
		{
			IDictionaryEnumerator myEnumerator = this.tcpServerClientColl.GetEnumerator();

			while (myEnumerator.MoveNext())
			{
				Int32 client = Convert.ToInt32(myEnumerator.Key);

				TcpIpServerClient client_obj = (TcpIpServerClient)tcpServerClientColl[client];

				if(client_obj!=null)
				{
					int i = this.SendToClient(client, message, PacketFlag);
				}
			}
		}

		/// <summary>
		/// Number of clients currently in the table; a client is removed as soon as it closes.
		/// </summary>
		public int NumClients
		{
			get
			{
				if(this.tcpServerClientColl == null)
					return 0;
				else
					return this.tcpServerClientColl.Count;
			}
		}
	} 
} 
