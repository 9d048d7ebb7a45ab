/*
 * Networking between copies of the tournament program through its own Communication and packets,
 * on loopback, on ports 47310-47350 that no other test uses.
 */
namespace MantisTests
{
	using System.Net.Sockets;
	using System.Threading;
	using Mantis;
	using PriraTor.Networking;
	using Xunit;

	public class NetworkTests
	{
		/// <summary>
		/// OnConnect is subscribed before Start, and the arguments it captured are returned. This
		/// gives a result only if Start raises OnConnect before it returns; otherwise reached is
		/// still null when it is returned.
		/// </summary>
		static Communication.LocalConnectionEventArgs Start(Communication station)
		{
			Communication.LocalConnectionEventArgs reached = null;
			station.OnConnect += (s, e) => reached = e;
			station.Start();
			return reached;
		}

		[Fact]
		public void PenaltyEnteredOnAClientReachesTheServerWhole()
		{
			Communication server = new Communication { ServerAddress = "", Port = 47310 };
			Communication client = new Communication { ServerAddress = "127.0.0.1", Port = 47310 };
			byte[] received = null;
			ManualResetEvent arrived = new ManualResetEvent(false);
			// The handler may run on another thread, so it stores the bytes and sets arrived; the
			// test thread waits up to 5 seconds for that signal before reading received.
			server.OnDataObjectReceived += (s, e) => { received = e.Data; arrived.Set(); };
			try
			{
				Assert.Equal(Communication.NetworkMode.Server, Start(server).LocalNetworkMode);
				Communication.LocalConnectionEventArgs joined = Start(client);
				Assert.Equal(Communication.NetworkMode.Client, joined.LocalNetworkMode);
				Assert.Equal("127.0.0.1", joined.ServerIP);

				// One MantisPacket carries a list of inner packets. The round trip through
				// CommandToByteArray and ByteArrayToCommand is expected to keep the tournament
				// guid, the command and each of the six penalty fields.
				MantisPacket packet = new MantisPacket(0, "guid-7");
				PenaltyPacket request = new PenaltyPacket(Commands.PenaltyRequest, SubCommands.Add);
				request.penalty.tourn_id = 7;
				request.penalty.round = 2;
				request.penalty.player_ude = "100000009";
				request.penalty.judge_ude = "200000001";
				request.penalty.infraction_id = 3;
				request.penalty.penalty_note = "late";
				packet.Packets.Add(request);
				client.SendObject(MantisPacket.CommandToByteArray(packet));

				Assert.True(arrived.WaitOne(5000));
				MantisPacket back = MantisPacket.ByteArrayToCommand(received);
				PenaltyPacket got = (PenaltyPacket)Assert.Single(back.Packets);
				Assert.Equal("guid-7", back.TournamentGuid);
				Assert.Equal(Commands.PenaltyRequest, got.command);
				Assert.Equal(new object[] { 7, 2, "100000009", "200000001", 3, "late" },
					new object[] { got.penalty.tourn_id, got.penalty.round, got.penalty.player_ude, got.penalty.judge_ude, got.penalty.infraction_id, got.penalty.penalty_note });

				// a packet carrying any type but the program's own is refused
				packet.Packets.Add(new System.Text.StringBuilder("late"));
				// The same packet, now holding a StringBuilder as well, is expected to fail to
				// read back with a SerializationException.
				Assert.Throws<System.Runtime.Serialization.SerializationException>(() => MantisPacket.ByteArrayToCommand(MantisPacket.CommandToByteArray(packet)));
			}
			finally
			{
				// Both stations are shut down in finally, so the port is released even when an
				// assert fails.
				server.ShutDown();
				client.ShutDown();
			}
		}

		[Fact]
		public void StationsThatLeaveAtOnceLeaveTheServerOpenToTheNext()
		{
			Communication server = new Communication { ServerAddress = "", Port = 47350 };
			Communication client = new Communication { ServerAddress = "127.0.0.1", Port = 47350 };
			ManualResetEvent arrived = new ManualResetEvent(false);
			server.OnDataObjectReceived += (s, e) => arrived.Set();
			Start(server);
			try
			{
				// each resets its connection before the server's welcome reaches it
				for (int i = 0; i < 5; i++)
				{
					// Turning linger on with a zero timeout makes Close reset the connection
					// instead of ending it normally. Each of the five sockets therefore drops away
					// abruptly right after connecting.
					Socket gone = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { LingerState = new LingerOption(true, 0) };
					gone.Connect("127.0.0.1", 47350);
					gone.Close();
				}
				// After the five resets, a real client is still expected to join as a client, and
				// its packet is expected to arrive within 5 seconds.
				Assert.Equal(Communication.NetworkMode.Client, Start(client).LocalNetworkMode);
				client.SendObject(MantisPacket.CommandToByteArray(new MantisPacket(0, "guid-7")));
				Assert.True(arrived.WaitOne(5000));
			}
			finally
			{
				server.ShutDown();
				client.ShutDown();
			}
		}

		[Fact]
		public void ServerThatShutsDownLeavesItsClientLocal()
		{
			Communication server = new Communication { ServerAddress = "", Port = 47330 };
			Communication client = new Communication { ServerAddress = "127.0.0.1", Port = 47330 };
			ManualResetEvent left = new ManualResetEvent(false);
			// The client's OnDisconnect is expected within 5 seconds of the server's ShutDown.
			// This test shuts down only the server.
			client.OnDisconnect += (s, e) => left.Set();
			Start(server);
			Assert.Equal(Communication.NetworkMode.Client, Start(client).LocalNetworkMode);
			server.ShutDown();
			Assert.True(left.WaitOne(5000));
		}

		[Fact]
		public void SecondServerOnATakenPortFailsToStart()
		{
			Communication first = new Communication { ServerAddress = "", Port = 47340 };
			Communication second = new Communication { ServerAddress = "", Port = 47340 };
			Start(first);
			try
			{
				// Port 47340 is already held by the first server, so the second one is expected to
				// report FailedToStart instead of Server.
				Assert.Equal(Communication.NetworkMode.FailedToStart, Start(second).LocalNetworkMode);
			}
			finally
			{
				first.ShutDown();
			}
		}

		[Fact]
		public void ClientThatFindsNoServerStaysLocal()
		{
			// Nothing listens on 47320. AnswerTimeout of 300 keeps the wait short, and the client
			// is expected to fall back to None with an empty ServerIP.
			Communication client = new Communication { ServerAddress = "127.0.0.1", Port = 47320, AnswerTimeout = 300 };
			Communication.LocalConnectionEventArgs reached = Start(client);
			Assert.Equal(Communication.NetworkMode.None, reached.LocalNetworkMode);
			Assert.Equal("", reached.ServerIP);
		}
	}
}
