/*
 * Holds the state of one on-screen tournament timer: its remaining time, its game's alert options,
 * its running flag and the controls in its row. It also defines fixed pixel positions for laying
 * out such a row. Starting or stopping only changes the flag and the button caption; nothing here
 * decrements spanTimeRemaining.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace Mantis
{
	/// <summary>
	/// This class is used to store attributes related to individual timers that
	/// Mantis is to control.
	/// </summary>
	public class TimerData
	{
		//reminaing timer vars
		private Globalize objGlobal;
		/// <summary>
		/// Localized button captions, looked up once when the timer is created.
		/// </summary>
		private string strStart;
		private string strStop;

		//simple remainder without epoch time
		public TimeSpan spanTimeRemaining;
	
		/// <summary>
		/// Hours are folded into minutes and seconds get two digits: 1 h 5 m 3 s gives 65:03. For a
		/// negative span, each part is made absolute and a single minus goes in front, so -1 h -2 m
		/// -5 s gives -62:05 and -30 s gives -0:30.
		/// </summary>
		public string ReadableTimeSpan
		{
			get
			{
				if (spanTimeRemaining < new TimeSpan(0))
				{
					return String.Format("-{0}:{1}", 
						Math.Abs(spanTimeRemaining.Minutes + (spanTimeRemaining.Hours * 60)),
						Math.Abs(spanTimeRemaining.Seconds).ToString("00"));
				}
				else
				{
					return String.Format("{0}:{1}", 
						spanTimeRemaining.Minutes + (spanTimeRemaining.Hours * 60),  
						spanTimeRemaining.Seconds.ToString("00"));
				}
			}
		}

		//options
		public TimerOptions Options;

		//timer data
		public string TournamentID = "";
		public string TournamentName = "";
		public bool IsActive = false;
		public int TimerID = -1;

		//control members
		public Control UIProgressbar = null;
		public Control UITournamentName = null;
		public Control UITimeSpan = null;
		public Control UIStartButton = null;
		public Control UINumericUpDown = null;
		public Control UISetButton = null;
		public Control UIDeleteButton = null;

		public TimerData(int id, string game_id)
		{
			ResourceManager appResManager =
				new ResourceManager ("Mantis.resources.mantislang",
				typeof(MantisMainForm).Assembly);

			//create our object
			objGlobal = new Globalize(appResManager);

			strStart = objGlobal.GetString("tab_timer_start");
			strStop = objGlobal.GetString("tab_timer_stop");

			this.TimerID = id;
			// Each timer reads its game's settings from the registry when it is created.
			Options = new TimerOptions(game_id);
		}

		/// <summary>
		/// Sets the running flag and shows the opposite action on the button: Stop while running,
		/// Start while stopped. UIStartButton must already be assigned. Always returns true.
		/// </summary>
		public bool StartStopTimer(bool start)
		{
			this.IsActive = start;
			this.UIStartButton.Text = start ? strStop : strStart;
			return true;
		}

		/// <summary>
		/// Starts the count again from the minutes set in the row's up/down, and shows the full
		/// span on the countdown label and the progress bar.
		/// </summary>
		public void ResetTimer()
		{
			spanTimeRemaining = new TimeSpan(0, (int)((NumericUpDown)UINumericUpDown).Value, 0);
			UITimeSpan.Text = ReadableTimeSpan;
			ProgressBar bar = (ProgressBar)UIProgressbar;
			bar.Maximum = Math.Max(0, (int)spanTimeRemaining.TotalMinutes);
			bar.Value = bar.Maximum;
		}
	}

	/// <summary>
	/// This class provides constant for the timer control layout.
	/// </summary>
	public class TimerPositionConsts
	{
		public TimerPositionConsts()
		{}

		//left margin of first column
		private const int _LEFT_MARGIN		= 8;
		//gap between controls
		private const int _CONTROL_GAP		= 16;
		//row height
		public const int _ITEM_HEIGHT		= 30;
		//margin between top of row and top of controls
		public const int _ROW_UPPER_MARGIN	= 15;

		//progress bar
		public const int PROGRESS_LEFT		= 16;
		/// <summary>
		/// Each column starts one gap after the previous one ends: name at 120, time at 356, start
		/// at 412, round length at 503, set at 559 and delete at 635.
		/// </summary>
		public const int PROGRESS_WIDTH		= 88;

		//name control
		public const int NAME_LEFT			= PROGRESS_LEFT + PROGRESS_WIDTH + _CONTROL_GAP;
		public const int NAME_WIDTH			= 220;
		//time span control
		public const int TIMER_LEFT			= NAME_LEFT + NAME_WIDTH + _CONTROL_GAP;
		public const int TIMER_WIDTH		= 40;
		//start button
		public const int START_LEFT			= TIMER_LEFT + TIMER_WIDTH + _CONTROL_GAP;
		public const int START_WIDTH		= 75;
		//round length
		public const int INTERVAL_LEFT		= START_LEFT + START_WIDTH + _CONTROL_GAP;
		public const int INTERVAL_WIDTH		= 40;
		//set button
		public const int SET_LEFT			= INTERVAL_LEFT + INTERVAL_WIDTH + _CONTROL_GAP;
		public const int SET_WIDTH			= 60;
		//delete button
		public const int DELETE_LEFT		= SET_LEFT + SET_WIDTH + _CONTROL_GAP;
		public const int DELETE_WIDTH		= 75;
	}
}
