/*
 * Defines the command messages that travel as byte arrays: each packet type carries a
 * Commands/SubCommands pair plus its own fields, and MantisPacket bundles a list of them with a
 * sequence number and a tournament GUID. Integer fields start at FIELD_NO_CHANGE rather than 0
 * until a caller sets them. CommandToByteArray serializes a whole MantisPacket with
 * BinaryFormatter, and ByteArrayToCommand reverses it, resolving every type name through
 * MantisPacketBinder. Each packet type has a copy constructor, which the MantisPacket copy
 * constructor uses to rebuild its list.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Mantis
{
	#region Commands
	public enum Commands { PlayerUpdate, PenaltyRequest, PenaltyUpdate, MaxCommand }
	public enum SubCommands { Add, Delete, Update, MaxCommand }
	#endregion

	#region Base Packet
	[Serializable]
	public class GenericCommandPacket
	{
		/// <summary>
		/// Both fields hold MaxCommand, the last member of each enum, until a constructor assigns
		/// them.
		/// </summary>
		public Commands command		= Commands.MaxCommand;
		public SubCommands sub_command	= SubCommands.MaxCommand;
	}
	#endregion

	#region Player Packet
	[Serializable]
	public class PlayerPacket : GenericCommandPacket
	{
		public string ude				= null;
		public string last_name			= null;
		public string first_name		= null;
		public string new_ude			= null;
		/// <summary>
		/// These three stay at FIELD_NO_CHANGE unless set after construction, because no
		/// constructor here takes them.
		/// </summary>
		public int draft_pod			= MantisPacket.FIELD_NO_CHANGE;
		public int draft_seat			= MantisPacket.FIELD_NO_CHANGE;
		public int drop_round			= MantisPacket.FIELD_NO_CHANGE;

		public PlayerPacket(Commands cmd, SubCommands subcmd, string ude)
		{
			command					= cmd;
			sub_command				= subcmd;
			this.ude				= ude;
		}

		public PlayerPacket(Commands cmd, SubCommands subcmd, string ude, string first, string last) 
		{
			command					= cmd;
			sub_command				= subcmd;
			this.ude				= ude;
			first_name				= first;
			last_name				= last;
		}

		public PlayerPacket(PlayerPacket source)
		{
			command					= source.command;
			sub_command				= source.sub_command;
			draft_pod				= source.draft_pod;
			draft_seat				= source.draft_seat;
			first_name				= source.first_name;
			last_name				= source.last_name;
			new_ude					= source.new_ude;
			ude						= source.ude;
			drop_round				= source.drop_round;
		}
	}
	#endregion

	#region Penalty Packet
	[Serializable]
	public class PenaltyPacket : GenericCommandPacket
	{
		public string player_ude		= null;
		public string judge_ude			= null;
		public Penalty penalty			= null;

		/// <summary>
		/// A fresh Penalty is created so penalty is never null after this constructor; player_ude
		/// and judge_ude stay null until assigned.
		/// </summary>
		public PenaltyPacket(Commands cmd, SubCommands subcmd) 
		{
			command					= cmd;
			sub_command				= subcmd;
			penalty					= new Penalty();
		}

		/// <summary>
		/// The new packet gets its own Penalty instance, filled by Penalty.Copy, instead of holding
		/// the same reference as the source.
		/// </summary>
		public PenaltyPacket(PenaltyPacket source)
		{
			command					= source.command;
			sub_command				= source.sub_command;
			player_ude				= source.player_ude;
			judge_ude				= source.judge_ude;
			penalty					= new Penalty();
			penalty.Copy			(source.penalty);
		}
	}
	#endregion

	#region Match Packet
	[Serializable]
	public class MatchPacket : GenericCommandPacket
	{
		public int round				= MantisPacket.FIELD_NO_CHANGE;
		public int table				= MantisPacket.FIELD_NO_CHANGE;
		public string p_1_ude			= null;
		public string p_2_ude			= null;
		public int p_1_games_won		= MantisPacket.FIELD_NO_CHANGE;
		public int p_2_games_won		= MantisPacket.FIELD_NO_CHANGE;

		/// <summary>
		/// The player IDs stay null and the games-won counts stay at FIELD_NO_CHANGE; the longer
		/// constructor below also sets the IDs.
		/// </summary>
		public MatchPacket(Commands cmd, SubCommands subcmd, int round, int table)
		{
			command						= cmd;
			sub_command					= subcmd;
			this.round					= round;
			this.table					= table;
		}

		public MatchPacket(Commands cmd, SubCommands subcmd, 
						   int round, int table,
						   string player_1_ude, string player_2_ude)
		{
			command						= cmd;
			sub_command					= subcmd;
			this.round					= round;
			this.table					= table;
			p_1_ude						= player_1_ude;
			p_2_ude						= player_2_ude;
		}

		public MatchPacket(MatchPacket source)
		{
			command						= source.command;
			sub_command					= source.sub_command;
			p_1_games_won				= source.p_1_games_won;
			p_1_ude						= source.p_1_ude;
			p_2_games_won				= source.p_2_games_won;
			p_2_ude						= source.p_2_ude;
			round						= source.round;
			table						= source.table;
		}
	}
	#endregion

	#region Tournament Packet
	[Serializable]
	public class TournamentPacket : GenericCommandPacket
	{
		public string	TournamentName	= "";
		public string	TournamentGuid	= "";
		public int		ActiveRound		= 0;
		/// <summary>
		/// TableOffset and TournamentTypeID default to 1, while the other numeric fields default to
		/// 0.
		/// </summary>
		public int		TableOffset		= 1;
		public bool		IsOpen			= true;
		public bool		IsSanctioned	= false;
		public string	SanctionID		= "";
		public int		outstandingMatches = 0;
		public string	DateHeld		= "";
		public int		PlayoffCount	= 0;
		public int      PodCount        = 0;
		public int      PodGroupCount   = 0;
		public int      CurrentPodGroup = 0;
		public string   Game            = "";
		public int      Format          = 0;
		public string	OrganizerID		= "";
		public int		StartTime_ID	= 0;
		public int		TournamentTypeID = 1;

		/// <summary>
		/// The Tournament-based constructor leaves this false, Copy carries it over, and
		/// ToTournamentObject does not write it.
		/// </summary>
		public bool		HigherLevelRequested = false;	

		public TournamentPacket(Commands cmd, SubCommands subcmd, Tournament source) 
		{
			command							= cmd;
			sub_command						= subcmd;
			TournamentName					= source.TournamentName;
			TournamentGuid					= source.TournamentGuid;
			ActiveRound						= source.ActiveRound;
			TableOffset						= source.TableOffset;
			IsOpen							= source.IsOpen;
			IsSanctioned					= source.IsSanctioned;
			SanctionID						= source.SanctionID;
			outstandingMatches				= source.outstandingMatches;
			DateHeld						= source.DateHeld;
			PlayoffCount					= source.PlayoffCount;
			PodCount						= source.PodCount;
			PodGroupCount					= source.PodGroupCount;
			CurrentPodGroup					= source.CurrentPodGroup;
			Game							= source.Game;
			Format							= source.Format;
			OrganizerID						= source.OrganizerID;
			StartTime_ID					= source.StartTime_ID;
			TournamentTypeID				= source.TournamentTypeID;
		}

		public TournamentPacket(TournamentPacket source)
		{
			// Delegating to Copy keeps this constructor and Copy setting the same fields.
			Copy(source);
		}

		public void Copy(TournamentPacket source)
		{
			command							= source.command;
			sub_command						= source.sub_command;
			TournamentName					= source.TournamentName;
			TournamentGuid					= source.TournamentGuid;
			ActiveRound						= source.ActiveRound;
			TableOffset						= source.TableOffset;
			IsOpen							= source.IsOpen;
			IsSanctioned					= source.IsSanctioned;
			SanctionID						= source.SanctionID;
			outstandingMatches				= source.outstandingMatches;
			DateHeld						= source.DateHeld;
			PlayoffCount					= source.PlayoffCount;
			PodCount						= source.PodCount;
			PodGroupCount					= source.PodGroupCount;
			CurrentPodGroup					= source.CurrentPodGroup;
			Game							= source.Game;
			Format							= source.Format;
			OrganizerID						= source.OrganizerID;
			HigherLevelRequested			= source.HigherLevelRequested;
			StartTime_ID					= source.StartTime_ID;
			TournamentTypeID				= source.TournamentTypeID;
		}

		/// <summary>
		/// Builds a new Tournament from the packet's values; command and sub_command have no
		/// counterpart there and are dropped.
		/// </summary>
		public Tournament ToTournamentObject()
		{
			Tournament t					= new Tournament();

			t.ActiveRound					= ActiveRound;
			t.CurrentPodGroup				= CurrentPodGroup;
			t.DateHeld						= DateHeld;
			t.Format						= Format;
			t.Game							= Game;
			t.IsOpen						= IsOpen;
			t.IsSanctioned					= IsSanctioned;
			t.OrganizerID					= OrganizerID;
			t.outstandingMatches			= outstandingMatches;
			t.PlayoffCount					= PlayoffCount;
			t.PodCount						= PodCount;
			t.PodGroupCount					= PodGroupCount;
			t.SanctionID					= SanctionID;
			t.StartTime_ID					= StartTime_ID;
			t.TableOffset					= TableOffset;
			t.TournamentGuid				= TournamentGuid;
			t.TournamentName				= TournamentName;
			t.TournamentTypeID				= TournamentTypeID;

			return t;
		}
	}
	#endregion

	#region Mantis Packet
	[Serializable]
	public class MantisPacket
	{
		public static int FIELD_NO_CHANGE	= -5;
		public static double VERSION_2_0	= 2.0;

		/// <summary>
		/// No constructor assigns this, so every instance, copies included, holds 2.0 unless
		/// deserialization restores a stored value.
		/// </summary>
		private double version				= 2.0;
		private int SequenceId				= -1;
		private ArrayList command_packets	= null;
		private string tournamentGuid		= null;

		public double Version
		{
			get { return version; }
		}

		public int Sequence
		{
			get { return SequenceId; }
		}

		public ArrayList Packets
		{
			get { return command_packets; }
		}

		public int PacketCount
		{
			get
			{
				// Both constructors create the list, so this guard only matters if the field is
				// null after deserialization.
				if (command_packets == null)
					return 0;

				return command_packets.Count;
			}
		}

		public string TournamentGuid
		{
			get {return tournamentGuid;}
		}

		public MantisPacket(int iSequenceId, string TournamentGuid)
		{
			SequenceId = iSequenceId;
			command_packets = new ArrayList();
			tournamentGuid = TournamentGuid;
		}

		/// <summary>
		/// The list is rebuilt by exact runtime type: PlayerPacket, TournamentPacket, MatchPacket
		/// and Matchup entries are copied through their copy constructors, while any other type,
		/// PenaltyPacket and subclasses included, is added as the same reference.
		/// </summary>
		public MantisPacket(MantisPacket source)
		{
			SequenceId				= source.SequenceId;
			command_packets			= new ArrayList();
			tournamentGuid			= source.TournamentGuid;

			foreach (object o in source.command_packets)
			{
				if (o.GetType() == typeof(PlayerPacket))
				{
					PlayerPacket pp = (PlayerPacket) o;
					command_packets.Add(new PlayerPacket(pp));
				}
				else if (o.GetType() == typeof(TournamentPacket))
				{
					TournamentPacket tp = (TournamentPacket) o;
					command_packets.Add(new TournamentPacket(tp));
				}
				else if (o.GetType() == typeof(MatchPacket))
				{
					MatchPacket mp = (MatchPacket) o;
					command_packets.Add(new MatchPacket(mp));
				}
				else if (o.GetType() == typeof(Matchup))
				{
					Matchup m = (Matchup) o;
					command_packets.Add(new Matchup(m));
				}
				else
					command_packets.Add(o);
			}
		}
		#region Byte package helpers

		/// <summary>
		/// Serializes the whole object graph reachable from command, including every entry in its
		/// packet list.
		/// </summary>
		public static byte[] CommandToByteArray(MantisPacket command)
		{
			byte[] retval = null;
			try
			{
				MemoryStream ms					= null;
				BinaryFormatter bf				= null;
	
				ms								= new MemoryStream();
				bf								= new BinaryFormatter();
		
				bf.Serialize(ms, command);
				// Serialize leaves the stream positioned at its end, so it is rewound before the
				// bytes are read back into a buffer of exactly ms.Length bytes.
				ms.Seek(0, SeekOrigin.Begin);

				retval							= new byte[ms.Length];
				ms.Read(retval, 0, (int) ms.Length);
			}
			catch (Exception e)
			{
				// Just throw the error, the app level should catch this error
				throw e;
			}

			return retval;
		}

		/// <summary>
		/// A null array fails at byteArray.Length, and like every other failure the exception is
		/// rethrown to the caller.
		/// </summary>
		public static MantisPacket ByteArrayToCommand(byte[] byteArray)
		{
			MantisPacket retval				= null;
		
			try
			{
				MemoryStream ms					= null;
				BinaryFormatter bf				= null;


				ms								= new MemoryStream();
				bf								= new BinaryFormatter();
				
				// The binder must be set before Deserialize so that each type name found in the
				// stream goes through BindToType.
				bf.Binder						= new MantisPacketBinder();
				
				ms.Write(byteArray, 0, byteArray.Length);
				ms.Seek(0, SeekOrigin.Begin);

				// If the root object in the stream is not a MantisPacket, the cast throws an
				// InvalidCastException, which is rethrown.
				retval							= (MantisPacket) bf.Deserialize(ms);
			}
			catch (Exception e)
			{
				// Just throw the error, the app level should catch this error
				throw e;
			}
			return retval;
		}
		#endregion
	}

	/// <summary>
	/// Restricts packet de-serialization to this program's own types and the list that holds them
	/// </summary>
	internal sealed class MantisPacketBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// assemblyName is not consulted: the name is matched against ArrayList's full name,
			// and otherwise looked up in the assembly that defines MantisPacket, where
			// Assembly.GetType returns null for unknown names.
			Type type = typeName == typeof(ArrayList).FullName ? typeof(ArrayList) : typeof(MantisPacket).Assembly.GetType(typeName);
			if (type == null)
				throw new SerializationException("Unexpected type in packet: " + typeName);
			return type;
		}
	}
	#endregion
}
