/*
 * Runs the main form's enrollment, printing, networking, tournament lookup, export, result entry,
 * background painting and pod work. Players and teams are saved, enrolled in the given tournament,
 * and then mirrored in LocalPlayerList and in the checked list boxes. network_mode, network_module
 * and network_packets are shared by the networking handlers. Networking_Start_Stop(true) must run
 * before any packet is created, because it is the step that builds network_packets. Temporary
 * player IDs are refused both when a player is enrolled while networked and when a server station
 * starts with temps enrolled. Printing and match entry both work from EffectiveRound, the round
 * currently in view.
 */
namespace Mantis
{
    #region using statements
    using System;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Collections;
    using System.Diagnostics;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using DBTools;
    using TcpIpLib;
    using PriraTor.Networking;
    using static Utility;
    using Drawing2D = System.Drawing.Drawing2D;
    #endregion

    public partial class MantisMainForm : System.Windows.Forms.Form
    {
        #region Methods that Add/Remove from the Player/Team Data

        /// <summary>
        /// Tells the operator that temporary players exist, using the singular text for exactly one
        /// and the plural text for two or more, for example "main_msg_tmp_player" for a count of 1
        /// and "main_msg_tmp_players" for 3.
        /// </summary>
        private void TemporaryPlayerReminder()
        {
            // Display temp player reminder.
            if (PlayerClass.GetTempPlayerIdCount() > 0)
            {
                string strTempPlayersLocalized;
                // The count is known to be at least 1 here, so "less than 2" means exactly one
                // temporary player.
                if (PlayerClass.GetTempPlayerIdCount() < 2)
                    strTempPlayersLocalized = objGlobal.GetString("main_msg_tmp_player");
                else
                    strTempPlayersLocalized = objGlobal.GetString("main_msg_tmp_players");

                string reminderMessagePrefix = objGlobal.GetString("main_msg_tmp_player_reminder");
                string reminderMessageSuffix = objGlobal.GetString("main_msg_tmp_player_suffix");
                string reminderTitle = objGlobal.GetString("main_msg_text_reminder");
                MessageBox.Show(String.Format("{0}\r\n{1}\r\n{2}", reminderMessagePrefix, strTempPlayersLocalized, reminderMessageSuffix), reminderTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Saves the player, enrolls or re-enrolls them in tourn, then syncs the checked list and
        /// LocalPlayerList. It returns false right away if the database save fails, or if a
        /// temporary player is offered while networked. Otherwise it returns true when the player
        /// entered the tournament, was re-enrolled, or was newly added to LocalPlayerList.
        /// </summary>
        public bool AddToLocalPlayers(simplePlayerInfo newPlayer, Tournament tourn)
        {
            // Add the new player to the database
            if (!newPlayer.SaveToDatabase())
                return false;

            // Starts false and is set true by any later step that actually adds or re-enrolls the
            // player. Its final value also picks the checkbox state.
            bool wasNewPlayerAdded = false;

            // Add the player to the tournament
            if ((tourn != null) && (! tourn.IsEnrolled(newPlayer.ude)))
            {
                // Temporary IDs are refused in any network mode other than None, the same rule the
                // server applies when it refuses to start with temp players enrolled.
                if (Globals.PID.IsTempID(newPlayer.ude) && (network_mode != Communication.NetworkMode.None))
                {
                    MessageBox.Show(objGlobal.GetString("network_cannot_add_temp_players"), Text);
                    return false;
                }

                // Add to tournament
                wasNewPlayerAdded = tourn.AddPlayer(newPlayer);

                // Display error message if unable to add player to the tournament
                if (!wasNewPlayerAdded)
                {
                    // When AddPlayer fails, the reason is checked in order: the player is a judge,
                    // then the player is the organizer, and otherwise a generic message is shown.
                    if (tourn.FindJudge(newPlayer.ude) != -1)
                        MessageBox.Show(objGlobal.GetString("enroll_player_error_is_judge"), Text);
                    else if (newPlayer.ude == tourn.OrganizerID)
                        MessageBox.Show(objGlobal.GetString("enroll_player_error_is_t_o"), Text);
                    else
                        MessageBox.Show(objGlobal.GetString("unable_to_add_player"), Text);

                    // The player stays in the checked list but is shown unchecked, so the list
                    // matches the failed enrollment.
                    SetCheckedPlayerState(newPlayer, CheckState.Unchecked);
                }
            }
            else if (tourn != null)
            {
                // The player is already enrolled, so the existing tournament record is reused
                // rather than a new one being added.
                PlayerClass plyr = tourn.players.Find(newPlayer.ude);
                if (plyr != null)
                {
                    // A DropRound of 0 clears any drop, so a dropped player comes back into play.
                    plyr.DropRound = 0;
                    // The pod is reset only when the tournament uses draft pods; with PodCount 0
                    // the player's pod is left untouched.
                    if (tourn.PodCount > 0)
                        plyr.DraftPod = Globals.UNASSIGNED_DRAFT_POD;
                    plyr.SaveToDB(); // will effectively perform a soft add if the player was soft dropped

                    wasNewPlayerAdded = true;
                }
            }

            // Add to checked player list
            int PlayerLocalIndex = FindCheckedPlayerIndex(newPlayer.ude);
            // A negative index means the player is not in the checked list yet, so they are
            // inserted in name order. Otherwise only the existing entry's check state changes.
            if (PlayerLocalIndex < 0)
            {
                CheckedEnrolledPlayers.SelectedIndex = AddToCheckedPlayerList(newPlayer, wasNewPlayerAdded	? CheckState.Checked : CheckState.Unchecked);
            }
            else
            {
                SetCheckedPlayerState(newPlayer, wasNewPlayerAdded ? CheckState.Checked : CheckState.Unchecked);
            }

            // An empty list needs no search, so the player is added directly and counts as newly
            // added.
            if (LocalPlayerList.Count == 0)
            {
                wasNewPlayerAdded = true;
                LocalPlayerList.Add(newPlayer);
            }
            else
            {
                // BinarySearch needs the list ordered by the same comparer it is given, so the
                // list is sorted by ude before searching.
                LocalPlayerList.Sort(new simplePlayerInfo.IComparerUde());
                if (LocalPlayerList.BinarySearch(newPlayer, new simplePlayerInfo.IComparerUde()) < 0)
                {
                    wasNewPlayerAdded = true;
                    LocalPlayerList.Add(newPlayer);
                    // After an insert the list goes back to last-name order. When nothing is
                    // added, it stays in ude order.
                    LocalPlayerList.Sort(new simplePlayerInfo.IComparerLastName());
                }
            }

            UpdateStatusbar();
            return wasNewPlayerAdded;
        }

        /// <summary>
        /// Validates every team member, saves the team, and enrolls it as a new team or re-enrolls
        /// it as an existing one. Local player and team lists are updated to match. Returns false
        /// when any member is a judge or the organizer, or is already enrolled under another team.
        /// With no tournament, it only saves the team and returns true.
        /// </summary>
        public bool AddToLocalTeams(TeamClass new_team, Tournament tourn)
        {
            bool wasNewTeamAdded = true;
            if (tourn != null)
            {
                //check that all team members are valid for tournament
                for (int i = 0; i < new_team.PlayerCount; i ++)
                {
                    // First pass: no member may be a judge or the organizer of tourn. The first
                    // offender stops the pass.
                    PlayerClass player = new_team.GetPlayer(i);
                    if (tourn.FindJudge(player.ID) != -1)
                    {
                        MessageBox.Show(objGlobal.GetString("team_enroll_player_error_is_judge"), Text);
                        wasNewTeamAdded = false;
                        break;
                    }
                    if (player.ID == tourn.OrganizerID)
                    {
                        MessageBox.Show(objGlobal.GetString("team_enroll_player_error_is_t_o"), Text);
                        wasNewTeamAdded = false;
                        break;
                    }
                }

                // Second pass: a member who is already enrolled must belong to this same team.
                // Re-enrolling a team is allowed, but moving a player from another team is not.
                for (int i = 0; i < new_team.PlayerCount; i ++)
                {
                    PlayerClass player = new_team.GetPlayer(i);
                    if (tourn.IsEnrolled(player.ID))
                    {
                        TeamClass enrolled_team = tourn.GetTeamByPlayer(player.ID);
                        if (enrolled_team.ID != new_team.ID)
                        {
                            MessageBox.Show(objGlobal.GetString("team_enroll_player_is_in_tournament"), Text);
                            wasNewTeamAdded = false;
                            break;
                        }
                    }
                }

                // The team is saved before it is looked up, so the stored record exists whether
                // the team turns out to be new or already enrolled.
                if (wasNewTeamAdded)
                {
                    new_team.SaveToDB();
                    // Teams is sorted first because BinarySearch needs an ordered list. A
                    // non-negative pos means this team is already enrolled.
                    tourn.Teams.Sort();
                    int pos = tourn.Teams.BinarySearch(new_team);
                    if (pos >= 0)
                    {
                        // The enrolled entry is replaced by the new object, and its DropRound is
                        // cleared and saved again so a dropped team is back in play.
                        tourn.Teams[pos] = new_team;
                        new_team.DropRound = 0; // ReEnroll Dropped player.
                        new_team.SaveToDB();
                    }
                    else
                    {
                        // New team: each member is inserted into the tournament. A member is
                        // added, checked, to the local and checked lists only if neither one
                        // already holds them.
                        LocalPlayerList.Sort(new simplePlayerInfo.IComparerUde());
                        // add players from team into tourn_players
                        for (int i = 0; i < new_team.PlayerCount; i ++)
                        {
                            PlayerClass player = new_team.GetPlayer(i);
                            tourn.InsertPlayer(player);
                            simplePlayerInfo expInfo = new simplePlayerInfo(player);
                            if ((LocalPlayerList.BinarySearch(expInfo) < 0) && (FindCheckedPlayerIndex(expInfo.ude) < 0))
                            {
                                LocalPlayerList.Add(expInfo);
                                LocalPlayerList.Sort(new simplePlayerInfo.IComparerUde());
                                CheckedEnrolledPlayers.Items.Add(expInfo, CheckState.Checked);
                            }
                        }
                        // The team is added only after all its players have been inserted, and
                        // then the team list is saved.
                        tourn.AddTeam(new_team, true);
                        tourn.SaveTeams();
                    }
                }
            }
            else
            {
                new_team.SaveToDB();
            }

            // Inside the wasNewTeamAdded branch the ternaries always yield Checked. The team is
            // added to chkTeamList if it is missing, or its existing row is checked.
            int team_local_index = FindTeamPosition(new_team);
            if (wasNewTeamAdded)
            {
                if (team_local_index < 0)
                {
                    chkTeamList.SelectedIndex = AddTeamToCheckedList(new_team, wasNewTeamAdded ? CheckState.Checked : CheckState.Unchecked);
                }
                else
                {
                    chkTeamList.SetItemCheckState(team_local_index, wasNewTeamAdded ? CheckState.Checked : CheckState.Unchecked);
                }
            }

            UpdateStatusbar();
            return wasNewTeamAdded;
        }

        #endregion

        #region Player page methods

        /// <summary>
        /// Opens the print queue dialog on the round currently in view.
        /// </summary>
        private void btnPrintQueue_Click(object sender, System.EventArgs e)
        {
            ShowPrintDialog();
        }

        // Call this routine to print one round of pairings.
        // If Copies is 2 then the pairings sheet is printed twice.
        private void PrintPairings(int Copies)
        {
            // Nothing prints when there are no pairings or Copies is zero or less. Any Copies
            // above 1 prints exactly twice, so Copies 3 also gives two sets.
            if ((Globals.CurTournament.pairings.Length>0)&&(Copies>0))
            {
                // Print a sheet for each individual player
                printQueue.MyTournament = new Tournament(Globals.CurTournament.TournamentID);
                printQueue.MyTournament.Load();
                printQueue.selectedRound = EffectiveRound();
                // The page handler reads its texts through the queue's objGlobal, which only
                // GlobalizeForm creates; a quick print may come before the queue was ever shown.
                printQueue.GlobalizeForm();

                printQueue.PrintByPlayer();
                if (Copies>1)
                {
                    printQueue.PrintByPlayer();
                }
            }
        }

        #region Batch printing methods
        /// <summary>
        /// Builds one PrintDialog on first use and gives it to printQueue, then asks the user to
        /// pick a printer. On OK it sets the fonts, the printer name and the settings on
        /// printQueue. On cancel, printer becomes null, so the next call starts again with new
        /// default settings.
        /// </summary>
        private void SelectPrinter()
        {
            // Select a printer for this tournament.
            if (printer == null)
            {
                printer = new PrintDialog();
                printer.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
                printQueue.printer = printer;
            }

            if (printer.ShowDialog() == DialogResult.OK)
            {
                printQueue.printFont10 = new Font("Arial", 10f);
                printQueue.printFont10Itl = new Font("Arial", 10f, FontStyle.Bold | FontStyle.Italic);
                printQueue.printFont12Bold = new Font("Arial", 12f, FontStyle.Bold);
                printQueue.printerName = printer.PrinterSettings.PrinterName;
                printQueue.SetPrinterSettings(printer.PrinterSettings);
            }
            else
                printer = null;
        }

        /// <summary>
        /// GlobalizeForm runs before the dialog is shown so its text is localized, and
        /// selectedRound is set so the dialog opens on the round in view.
        /// </summary>
        private void ShowPrintDialog()
        {
            printQueue.GlobalizeForm();
            printQueue.selectedRound = EffectiveRound();

            printQueue.ShowDialog();
        }


        #endregion

        #region Navigation buttons
        /// <summary>
        /// Toggles networking: with no module it starts listening, and with a module it shuts it
        /// down.
        /// </summary>
        private void menuItemNetworkingStartStop_Click(object sender, System.EventArgs e)
        {
            Networking_Start_Stop(network_module == null);
            EnableControls();
        }
        #endregion

        #endregion

        #region Networking methods
        // returns false for some fatal error
        private bool Networking_Start_Stop(bool start)
        {
            // Start mode sets network_mode to Listen and attaches the connect, client, data and
            // disconnect handlers before Start, so events raised during startup are handled. It
            // also creates the synchronized packet list that Networking_Create_Mantis_Packet later
            // locks on.
            if (start)
            {
                network_mode = Communication.NetworkMode.Listen;
                if (network_module == null)
                {
                    network_module = new Communication();
                }
                network_module.OnConnect += new Communication.Connected(Networking_Local_Connect);
                network_module.OnClientConnectionEvent += new Communication.ClientConnectionEventHandler(Networking_Client_Connected);
                network_module.OnDataObjectReceived += new Communication.DataObjectReceivedHandler(Networking_Data_Object_Received);
                network_module.OnDisconnect += new Communication.Disconnected(Networking_Local_Disconnect);
                network_module.Start();
                network_packets = ArrayList.Synchronized(new ArrayList());
            }
            else
            {
                // Stopping shuts the module down and sets it to null. That null is what the menu
                // handler tests to choose between start and stop.
                if (network_module != null)
                {
                    network_module.ShutDown();
                    network_module = null;
                }
            }
            EnableControls();
            UpdateStatusbar();
            // Every path returns true.
            return true;
        }

        /// <summary>
        /// Handles the outcome of starting networking and records the resulting mode and server
        /// address. The user sees a message, and controls and the status bar are refreshed.
        /// </summary>
        private void Networking_Local_Connect(object sender, Communication.LocalConnectionEventArgs e)
        {
            string message = "";
            network_mode = e.LocalNetworkMode;
            switch (e.LocalNetworkMode)
            {
                case PriraTor.Networking.Communication.NetworkMode.Inbound: // Server
                    // A station may act as server only with a tournament loaded that holds no
                    // temporary players. For example, 12 players with one temp ID gives temp_count
                    // 1, so networking is shut down and the reason is shown.
                    if (Globals.CurTournament != null)  // Server has a tournament
                    {
                        int temp_count = 0;
                        if (Globals.CurTournament.PlayerCountTotal > 0)
                        {
                            // Find out if any temp players
                            foreach (PlayerClass p in Globals.CurTournament.players.playerList)
                            {
                                if (Globals.PID.IsTempID(p.ID))
                                    temp_count ++;
                            }
                        }
                        if (temp_count == 0)
                        {
                            network_server_ip = e.ServerIP;
                            message = String.Format("{0} {1}", objGlobal.GetString("network_server_start"), e.ServerIP);
                        }
                        else
                        {
                            network_server_ip = "";
                            network_mode = PriraTor.Networking.Communication.NetworkMode.None;
                            message = objGlobal.GetString("network_cannot_server_tourn_with_temps");
                            // Shuts the module down through the normal stop path, which also nulls
                            // network_module, so the menu offers start again.
                            Networking_Start_Stop(false);
                        }
                    }
                    else // Server does not have a tournament loaded
                    {
                        network_server_ip = "";
                        network_mode = PriraTor.Networking.Communication.NetworkMode.None;
                        message = objGlobal.GetString("network_server_none");
                        Networking_Start_Stop(false);
                    }
                    break;
                // A client records the address of the server it reached.
                case PriraTor.Networking.Communication.NetworkMode.Outbound: // Client
                    network_server_ip = e.ServerIP;
                    message = String.Format("{0} {1}", objGlobal.GetString("network_client_start"), e.ServerIP);
                    break;
                case PriraTor.Networking.Communication.NetworkMode.None: // Local Only
                    network_server_ip = "";
                    message = objGlobal.GetString("network_none");
                    break;
                default:
                    network_server_ip = "";
                    message = objGlobal.GetString("network_unknown_error");
                    break;
            }
            EnableControls();
            UpdateStatusbar();
            MessageBox.Show(message, Text);
        }

        /// <summary>
        /// Returns the form to local-only mode after the module reports a disconnect.
        /// </summary>
        private void Networking_Local_Disconnect(object sender, string e)
        {
            network_mode = Communication.NetworkMode.None;
            UpdateStatusbar();
            EnableControls();
            string message = objGlobal.GetString("network_shut_down");
            MessageBox.Show(message, Text);
        }

        /// <summary>
        /// Unpacks the MantisPacket that came over the network and passes each penalty in it to
        /// the request or update handler that its command names.
        /// </summary>
        private void Networking_Data_Object_Received(object sender, Communication.DataObjectEventArgs e)
        {
            foreach (object o in MantisPacket.ByteArrayToCommand(e.Data).Packets)
            {
                PenaltyPacket p = o as PenaltyPacket;
                if (p != null && p.command == Commands.PenaltyRequest)
                    Networking_Penalty_Request(p);
                else if (p != null && p.command == Commands.PenaltyUpdate)
                    Networking_Penalty_Update(p);
            }
        }

        /// <summary>
        /// Only the server (Inbound) acts on a penalty request. On Add it stores a copy of the
        /// penalty with penalty_id set to -1, wraps the copy in a PenaltyUpdate packet tagged with
        /// the tournament id, and sends it with the overload that takes no client number.
        /// </summary>
        private void Networking_Penalty_Request(PenaltyPacket p)
        {
            if (network_mode == Communication.NetworkMode.Inbound)
            {
                switch (p.sub_command)
                {
                    case SubCommands.Add:
                        Penalty penalty_to_return = new Penalty(p.penalty);
                        penalty_to_return.penalty_id = -1;
                        penalty_to_return.Save();
                        MantisPacket return_packet = Networking_Create_Mantis_Packet(penalty_to_return.tourn_id.ToString());

                        PenaltyPacket returning_packet = new PenaltyPacket(Commands.PenaltyUpdate, SubCommands.Add);
                        returning_packet.penalty = penalty_to_return;
                        return_packet.Packets.Add(returning_packet);

                        Networking_Send_Packet(return_packet);
                        break;
                    case SubCommands.Delete:
                        break;
                }
            }
        }

        /// <summary>
        /// Applies a penalty change sent by the server: Delete removes the given penalty and Add
        /// saves a copy with penalty_id set to -1. It does not check network_mode.
        /// </summary>
        private void Networking_Penalty_Update(PenaltyPacket p)
        {
            switch (p.sub_command)
            {
                case SubCommands.Delete:
                    Penalty penalty_to_delete = new Penalty(p.penalty);
                    penalty_to_delete.Delete();
                    break;
                case SubCommands.Add:
                    Penalty penalty_to_save = new Penalty(p.penalty);
                    penalty_to_save.penalty_id = -1;
                    penalty_to_save.Save();
                    break;
            }
        }

        /// <summary>
        /// Only a Reconnect causes work: the full current tournament is sent to that client's id.
        /// Every action then refreshes the status bar and controls.
        /// </summary>
        private void Networking_Client_Connected(object sender, ClientConnectionEventArgs args)
        {
            switch (args.Action)
            {
                case ConnectType.Action.Connected:
                    break;
                case ConnectType.Action.Disconnected:
                    break;
                case ConnectType.Action.Reconnect:
                    Networking_Send_Tournament(Globals.CurTournament, args.ClientId, false);
                    break;
                case ConnectType.Action.Unknown:
                    break;
            }
            UpdateStatusbar();
            EnableControls();
        }

        private bool Networking_Update_Match(string guid, MatchPacket command)
        {
            bool ret_val = false;

            return ret_val;
        }

        private bool Networking_Attempt_Table_Result(string guid, MatchPacket command)
        {
            return true;
        }

        private bool Networking_Attempt_Player_Update(string guid, PlayerPacket command)
        {
            return true;
        }

        private bool Networking_Update_Player(string guid, PlayerPacket command)
        {
            return true;
        }
        #endregion

        #region Form Delegate Functions
        /// <summary>
        /// Each of these methods re-invokes itself on the list's UI thread when called from another
        /// thread. The delegate types match the method signatures for that Invoke.
        /// </summary>
        public void RemovePlayerFromCheckedList(simplePlayerInfo player)
        {
            if (CheckedEnrolledPlayers.InvokeRequired)
            {
                CheckedEnrolledPlayers.Invoke(new Multithread_RemovePlayerFromCheckedList(RemovePlayerFromCheckedList), new object[]{player});
                return;
            }
            CheckedEnrolledPlayers.Items.Remove(player);
        }

        /// <summary>
        /// Sets the check state of the player's row, found by ude, and does nothing when the player
        /// is not listed.
        /// </summary>
        public void SetCheckedPlayerState(simplePlayerInfo player, CheckState state)
        {
            if (CheckedEnrolledPlayers.InvokeRequired)
            {
                CheckedEnrolledPlayers.Invoke(new Multithread_SetCheckedPlayerState(SetCheckedPlayerState), new object[]{player, state});
                return;
            }
            int pos = FindCheckedPlayerIndex(player.ude);
            if (pos >= 0)
            {
                // The SelectedIndexChanged handler is detached while the state is set from code
                // and then reattached, so it does not run for this change.
                CheckedEnrolledPlayers.SelectedIndexChanged -= new EventHandler(CheckedEnrolledPlayers_SelectedIndexChanged);
                CheckedEnrolledPlayers.SetItemCheckState(pos, state);
                CheckedEnrolledPlayers.SelectedIndexChanged += new EventHandler(CheckedEnrolledPlayers_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Inserts the player in name order and sets its check state, returning the row index. Any
        /// existing entry for the player is removed first, so the list never holds the same player
        /// twice.
        /// </summary>
        public int AddToCheckedPlayerList(simplePlayerInfo player, CheckState state)
        {
            if (CheckedEnrolledPlayers.InvokeRequired)
            {
                return (int)CheckedEnrolledPlayers.Invoke(new MultiThread_AddToCheckedPlayerList(AddToCheckedPlayerList), new object[]{player, state});
            }
            RemovePlayerFromCheckedList(player);

            int indexToInsert = 0;
            // Linear scan to the first row whose name compares equal to or after the new player.
            // With rows Adams, Baker and Clark, inserting Brown stops at Clark and returns index
            // 2.
            foreach (simplePlayerInfo s in CheckedEnrolledPlayers.Items)
            {
                if (s.CompareName(player) >= 0)
                    break;
                indexToInsert ++;
            }
            CheckedEnrolledPlayers.Items.Insert(indexToInsert, player);
            SetCheckedPlayerState(player, state);

            return indexToInsert;
        }
        #endregion

        #region Refresh Commands Networking
        // send the complete tournament's information across the network to client connection(s)
        private void Networking_Send_Tournament(Tournament tourn, int client_id, bool tourn_only)
        {
        }

        // send the pairings to the tournament's client(s)
        private void Networking_Send_New_Pairings(Tournament tourn)
        {
            // This overload sends pairings without asking clients to delete old ones.
            Networking_Send_New_Pairings(tourn, false);
        }

        private void Networking_Send_New_Pairings(Tournament tourn, bool delete_old)
        {
        }

        #region Tournament Networking Maintenance
        public void Networking_Update_Tournament(TournamentPacket command)
        {
        }
        #endregion

        #region MantisPacket Send / Receive Methods
        /// <summary>
        /// Creates a packet numbered by the current count of packets and records it, so numbers run
        /// 0, 1, 2 in order of creation. With two packets already created, the new one gets 2. The
        /// lock keeps the count and the add together when several threads create packets.
        /// </summary>
        private MantisPacket Networking_Create_Mantis_Packet(string guid)
        {
            lock (network_packets)
            {
                MantisPacket pkt = new MantisPacket(network_packets.Count, guid);
                network_packets.Add(pkt);
                return pkt;
            }
        }

        // send a mantis packet, sets up a packet object to done state
        private void Networking_Send_Packet(MantisPacket pkt)
        {
            // A copy of the packet is serialized with CommandToByteArray and sent through the
            // network module. This overload passes no client number.
            MantisPacket local_copy = new MantisPacket(pkt);
            network_module.SendObject(MantisPacket.CommandToByteArray(local_copy));
        }

        private void Networking_Send_Packet(MantisPacket pkt, int client)
        {
            MantisPacket local_copy = new MantisPacket(pkt);
            // Same as the overload above, but sends to the one client number given.
            network_module.SendObject(MantisPacket.CommandToByteArray(local_copy), client);
        }
        #endregion
        #endregion

        #region Tournament Selection Code
        /// <summary>
        /// Finds a Tournament in the tournament combo by guid, ignoring case. Entries that are not
        /// Tournament objects are skipped. Returns the first match or null.
        /// </summary>
        private Tournament FindTournament(string tourn_guid)
        {
            string lowered_guid = tourn_guid.ToLower();
            foreach (object obj in cboTournamentList.Items)
            {
                if (obj.GetType() == typeof(Tournament))
                {
                    Tournament cmp = (Tournament)obj;
                    if (cmp.TournamentGuid.ToLower() == lowered_guid)
                        return cmp;
                }
            }
            return null;
        }

        private void RemoveTournamentFromDDL(string tourn_guid)
        {
            // Matches are collected first and removed afterwards, because removing items while a
            // foreach walks the same collection throws. Every entry with the guid is removed, not
            // just the first.
            ArrayList arTremove = new ArrayList();

            string lowered_guid = tourn_guid.ToLower();
            foreach (object obj in cboTournamentList.Items)
            {
                if (obj.GetType() == typeof(Tournament))
                {
                    Tournament cmp = (Tournament)obj;
                    if (cmp.TournamentGuid.ToLower() == lowered_guid)
                        arTremove.Add(cmp);
                }
            }

            foreach (Tournament deleteTourn in arTremove)
                cboTournamentList.Items.Remove(deleteTourn);
        }

        /// <summary>
        /// Selects the combo entry whose guid equals tourn_guid and returns its index, or -1 when
        /// there is none. Unlike the two methods above, this comparison is case-sensitive. Off the
        /// UI thread it runs through Invoke and unboxes the returned index.
        /// </summary>
        private int SelectTournament(string tourn_guid)
        {
            if (cboTournamentList.InvokeRequired)
                return (int)cboTournamentList.Invoke(new Multithread_SelectTournament(SelectTournament), new object[]{tourn_guid});

            for (int i = 0; i < cboTournamentList.Items.Count; i++)
            {
                if (cboTournamentList.Items[i].GetType() == typeof(Tournament))
                {
                    Tournament tourn = (Tournament)cboTournamentList.Items[i];
                    if (tourn.TournamentGuid == tourn_guid)
                    {
                        cboTournamentList.SelectedIndex = i;
                        return i;
                    }
                }
            }
            return -1;
        }
        #endregion

        #region Tournament Export Menu Items
        /// <summary>
        /// Writes standings as web pages with the wait cursor shown. The cursor is restored before
        /// any dialog appears. On success it offers to open the HTML export folder in Explorer, or
        /// otherwise shows that folder's path for later.
        /// </summary>
        private void menuExportStandings_Click(object sender, System.EventArgs e)
        {
            Cursor oCursor = Cursor;
            Cursor = Cursors.WaitCursor;

            WebTools objHTML = new WebTools();
            bool success = objHTML.CreateWebStandings();

            Cursor = oCursor;

            if (success)
            {
                string folder = Globals.GetPath(Globals.CONST.PathObject.HtmlExportFolder);
                string webPath = String.Format("{0}\n\n{1}", objGlobal.GetString("export_html_view_files"), objGlobal.GetString("export_html_view_files1"));

                DialogResult displayWebpage = MessageBox.Show(webPath, objGlobal.GetString("export_html_complete"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (displayWebpage == DialogResult.Yes)
                {
                    Process process = new Process();
                    process.EnableRaisingEvents = false; // no event handler
                    Process.Start("explorer.exe", folder);
                    process.Close();
                }
                else
                {
                    string message = String.Format("{0}\n\n{1}", objGlobal.GetString("export_html_view_later"), folder);
                    MessageBox.Show(message, objGlobal.GetString("export_html_complete"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Same flow as the HTML export, but writes XML standings and points at the XML export
        /// folder.
        /// </summary>
        private void menuItemTournamentXmlExport_Click(Object sender, EventArgs e)
        {
            Cursor oCursor = Cursor;
            Cursor = Cursors.WaitCursor;

            WebTools objHTML = new WebTools();
            bool success = objHTML.CreateXmlStandings();

            Cursor = oCursor;

            if (success)
            {
                string folder = Globals.GetPath(Globals.CONST.PathObject.XmlExportFolder);
                string webPath = String.Format("{0}\n\n{1}", objGlobal.GetString("export_html_view_files"), objGlobal.GetString("export_html_view_files1"));

                DialogResult displayWebpage = MessageBox.Show(webPath, objGlobal.GetString("export_html_complete"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (displayWebpage == DialogResult.Yes)
                {
                    Process process = new Process();
                    process.EnableRaisingEvents = false; // no event handler
                    Process.Start("explorer.exe", folder);
                    process.Close();
                }
                else
                {
                    string message = String.Format("{0}\n\n{1}", objGlobal.GetString("export_html_view_later"), folder);
                    MessageBox.Show(message, objGlobal.GetString("export_html_complete"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region Table/Match Result handling

        /// <summary>
        /// Records a match result and refreshes the pairing display. For the current tournament,
        /// when the active round differs from the round in view, the user must confirm editing an
        /// existing result or nothing is recorded.
        /// </summary>
        public void EnterMatchResult(Tournament tourn, int round, Matchup matchup, int games_won, int games_lost)
        {
            if ((tourn.TournamentID == Globals.CurTournament.TournamentID) && (tourn.ActiveRound != EffectiveRound()))
            {
                if (MessageBox.Show(objGlobal.GetString("verify_modify_existing_result"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }

            // A null result means the pairings were rebuilt. The whole pairing view is reloaded
            // instead of one row, and a single-elimination server sends clients the new pairings
            // with delete_old set.
            Matchup displayedMatchup = tourn.TableResult(round, matchup, games_won, games_lost, false);

            if (displayedMatchup == null)
            {
                LoadPairing(); // tournament is SE and recalculation of pairings destroyed the old pairings
                if (tourn.IsSingleElim && (network_mode == Communication.NetworkMode.Inbound))
                {
                    Networking_Send_New_Pairings(tourn, true);
                }
                HighlightTableNo();
                UpdateStatusbar();
                return;
            }

            UpdateDisplayString(matchup, tourn == Globals.CurTournament);

            // In by-name view the same table has a second row for the opponent. Find with true or
            // false picks one of the two rows. If the row found is the one just edited, the other
            // is taken instead. The opponent's row gets the mirrored score, so 2-1 entered for one
            // side records 1-2 for the other.
            if (rdoByName.Checked)
            {
                // Try to unde the other item.
                Matchup otherSide;
                otherSide = tourn.pairings.Find(matchup.table, true);
                if (otherSide.CompareTable(matchup) == 0)
                    otherSide = tourn.pairings.Find(matchup.table, false);

                tourn.TableResult(round, otherSide, games_lost, games_won, true);
                UpdateDisplayString(otherSide, tourn == Globals.CurTournament, false);
            }

            // The edited row is reselected and the table number highlighted after both sides are
            // updated, so the selection shows the final state.
            SelectDataGridRow(matchup);

            HighlightTableNo();

            UpdateStatusbar();
        }
        #endregion

        #region Graphical gradient background handlers
        /// <summary>
        /// Each page handler fills its page's display rectangle with a vertical gradient from
        /// GRADIANT_COLOR_DARK to GRADIANT_COLOR_LIGHT. The brush is disposed after each paint
        /// because a new brush is built on every call.
        /// </summary>
        private void PlayerPage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle rectPlayerPage = PlayerPage.DisplayRectangle;

            // Create gradiant background for Player Page.
            Drawing2D.LinearGradientBrush playerPageBrush = new Drawing2D.LinearGradientBrush(rectPlayerPage,
                Globals.GRADIANT_COLOR_DARK, Globals.GRADIANT_COLOR_LIGHT,Drawing2D.LinearGradientMode.Vertical);

            Graphics blackBackground = e.Graphics;
            blackBackground.FillRectangle(playerPageBrush, 0, 0, rectPlayerPage.Width, rectPlayerPage.Height);

            playerPageBrush.Dispose();
        }

        private void TimerPage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle rectTimerPage = TimerPage.DisplayRectangle;

            // Create gradiant background for Timer Page.
            Drawing2D.LinearGradientBrush timerPageBrush = new Drawing2D.LinearGradientBrush(rectTimerPage,
                Globals.GRADIANT_COLOR_DARK, Globals.GRADIANT_COLOR_LIGHT,Drawing2D.LinearGradientMode.Vertical);

            Graphics blackBackground = e.Graphics;
            blackBackground.FillRectangle(timerPageBrush, 0, 0, rectTimerPage.Width, rectTimerPage.Height);

            timerPageBrush.Dispose();
        }

        private void panelTimerTournList_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle rectTimerTournList = panelTimerTournList.DisplayRectangle;

            // Create gradiant background for panelTimerTournList.
            Drawing2D.LinearGradientBrush timerTournListBrush = new Drawing2D.LinearGradientBrush(rectTimerTournList,
                Globals.GRADIANT_COLOR_DARK, Globals.GRADIANT_COLOR_LIGHT,Drawing2D.LinearGradientMode.Vertical);

            Graphics timerTournListBackground = e.Graphics;
            timerTournListBackground.FillRectangle(timerTournListBrush, 0, 0, rectTimerTournList.Width, rectTimerTournList.Height);

            timerTournListBrush.Dispose();
        }

        /// <summary>
        /// The form itself uses the reverse gradient, from light at the top to dark at the bottom,
        /// unlike the pages.
        /// </summary>
        private void MantisMainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle rect = this.DisplayRectangle;

            // Create gradiant background for full form.
            Drawing2D.LinearGradientBrush background = new Drawing2D.LinearGradientBrush(rect,
                Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, Drawing2D.LinearGradientMode.Vertical);

            Graphics blackBackground = e.Graphics;
            blackBackground.FillRectangle(background, 0, 0, rect.Width, rect.Height);

            background.Dispose();
        }

        private void TournamentPage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle rectTournamentPage = TournamentPage.DisplayRectangle;

            // Create gradiant background for Tournament Page.
            Drawing2D.LinearGradientBrush tournamentPageBrush = new Drawing2D.LinearGradientBrush(rectTournamentPage,
                Globals.GRADIANT_COLOR_DARK, Globals.GRADIANT_COLOR_LIGHT,Drawing2D.LinearGradientMode.Vertical);

            Graphics whiteBackground = e.Graphics;
            whiteBackground.FillRectangle(tournamentPageBrush, 0, 0, rectTournamentPage.Width, rectTournamentPage.Height);

            tournamentPageBrush.Dispose();
        }

        private void DocumentPage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle rectDocumentPage = DocumentPage.DisplayRectangle;

            // Create gradiant background for Document Page.
            Drawing2D.LinearGradientBrush documentPageBrush = new Drawing2D.LinearGradientBrush(rectDocumentPage,
                Globals.GRADIANT_COLOR_DARK, Globals.GRADIANT_COLOR_LIGHT,Drawing2D.LinearGradientMode.Vertical);

            Graphics whiteBackground = e.Graphics;
            whiteBackground.FillRectangle(documentPageBrush, 0, 0, rectDocumentPage.Width, rectDocumentPage.Height);

            documentPageBrush.Dispose();
        }

        private void Add_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle rectAddPage = Add.DisplayRectangle;

            // Create gradiant background for Add Page.
            Drawing2D.LinearGradientBrush addPageBrush = new Drawing2D.LinearGradientBrush(rectAddPage,
                Globals.GRADIANT_COLOR_DARK, Globals.GRADIANT_COLOR_LIGHT,Drawing2D.LinearGradientMode.Vertical);

            Graphics whiteBackground = e.Graphics;
            whiteBackground.FillRectangle(addPageBrush, 0, 0, rectAddPage.Width, rectAddPage.Height);

            addPageBrush.Dispose();
        }

        private void tabHistoric_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle rectHistoricPage = tabHistoric.DisplayRectangle;

            // Create gradiant background for Historic Page.
            Drawing2D.LinearGradientBrush historicPageBrush = new Drawing2D.LinearGradientBrush(rectHistoricPage,
                Globals.GRADIANT_COLOR_DARK, Globals.GRADIANT_COLOR_LIGHT,Drawing2D.LinearGradientMode.Vertical);

            Graphics whiteBackground = e.Graphics;
            whiteBackground.FillRectangle(historicPageBrush, 0, 0, rectHistoricPage.Width, rectHistoricPage.Height);

            historicPageBrush.Dispose();
        }
        #endregion

        #region Pods
        private void menuPodMaint_Click(object sender, System.EventArgs e)
        {
            // The pod dialog opens only when at least one player is active. Otherwise a warning is
            // shown instead.
            if (Globals.CurTournament.PlayerCountActive < 1)
                MessageBox.Show(objGlobal.GetString("tab2_error_01"), objGlobal.GetString("restore_alert"));
            else
            {
                PodForm pods = new PodForm();

                if (pods.ShowDialog(this) == DialogResult.OK)
                {
                    if (network_mode == Communication.NetworkMode.Inbound)
                    {
                        MantisPacket mp = Networking_Create_Mantis_Packet(Globals.CurTournament.TournamentGuid);

                        foreach (PlayerClass p in Globals.CurTournament.players.playerList)
                        {
                            PlayerPacket pp = new PlayerPacket(Commands.PlayerUpdate, SubCommands.Update, p.ID, p.FirstName, p.LastName);
                            pp.draft_pod = p.DraftPod;
                            pp.draft_seat = p.DraftSeat;
                            mp.Packets.Add(pp);
                        }
                        Networking_Send_Packet(mp);
                    }
                    // Pairings, controls and the status bar are refreshed only when the pod dialog
                    // returns OK. Cancel leaves the display as it was.
                    LoadPairing();
                    EnableControls();
                    UpdateStatusbar();
                }
                pods.Dispose();
            }
        }
        #endregion
    } // end class definition
} // end namespace Mantis
