/*
 * Builds the option lists for month, day and year pickers. Each static method loops over a range
 * of numbers and wraps every number in a small holder that keeps a display name and a value
 * string. Month and day values are zero-padded to two digits, while a year's name and value are
 * the same four-digit text. Each holder's ToString returns the value, so a list control showing
 * these items without a display member shows the value rather than the name.
 */
using System;
using System.Collections;

namespace Mantis
{
	/// <summary>
	/// Pseudo-class for Date handling.
	/// </summary>
	public class Date
	{
		/// <summary>
		/// Builds a list of months
		/// </summary>
		/// <param name="NumberMos">Number of months to build into the list</param>
		public static ArrayList MonthList(int NumberMos) 
		{
			ArrayList outList = new ArrayList();
			DateTime dtMonthYear;
			char leadChar='0';

			for(int i=1;i<=NumberMos;i++)
			{
				// The year 2004 is used only to build a valid date whose month abbreviation can be
				// formatted. A NumberMos above 12 makes the DateTime constructor throw, and zero
				// or less returns an empty list.
				dtMonthYear = new DateTime(2004,i,1);
				// For i = 3, the name is the current culture's short month name, such as Mar, and
				// the value is 03.
				outList.Add(new Date.Month(dtMonthYear.ToString("MMM"),(i.ToString()).PadLeft(2,leadChar)));  
			}
			return outList;
		}


		/// <summary>
		/// Builds a list of days
		/// </summary>
		/// <param name="NumberDays">Number of days to build into the list</param>
		public static ArrayList DayList(int NumberDays) 
		{
			ArrayList outList = new ArrayList();
			char leadChar='0';

			for(int i=1;i<=NumberDays;i++)
			{
				// Day 7 gets the name 7 and the value 07. Nothing caps NumberDays at the length of
				// any month.
				outList.Add(new Date.Day(i.ToString(),(i.ToString()).PadLeft(2,leadChar)));  
			}
			return outList;
		}


		/// <summary>
		/// Builds a list of years
		/// </summary>
		/// <param name="NumberYears">Number of years to build into the list, working back from this year</param>
		/// <param name="Ascending">Set the sort direction to Ascending</param>
		public static ArrayList YearList(int NumberYears, bool Ascending) 
		{
			//Find out what year it is
			DateTime timeToday = System.DateTime.Today;
			int StopYear = 	timeToday.Year;
			// Both ends are inclusive, so the list holds NumberYears + 1 entries. With NumberYears
			// 2 and current year Y, it holds Y-2, Y-1 and Y. Zero gives just Y, and a negative
			// count gives an empty list.
			int StartYear = StopYear - NumberYears;
			ArrayList outList = new ArrayList();

			//Build the List in the sort order requested
			if (Ascending) {
				// Build the ArrayList from Start to Stop
				for(int i=StartYear;i<=StopYear;i++)
				{
					outList.Add(new Date.Year(i.ToString(),i.ToString()));  
				}
			} 
			else 
			{
				// Build the ArrayList from Stop to Start
				for(int i=StopYear;i>=StartYear;i--)
				{
					outList.Add(new Date.Year(i.ToString(),i.ToString()));  
				}
			}
			return outList;
		}




		/// <summary>
		/// Psudo-Class for Month holding
		/// </summary>
		public class Month 
		{
			private string theMonthValue; 
			private string theMonthName; 
			
			/// <summary>
			/// To call the constructor, Month month = new Month("Jan","1");
			/// </summary>
			/// <param name="strMonthName">String Name (of Month)</param>
			/// <param name="strMonthValue">String Value (of Month)</param>
			public Month(string strMonthName, string strMonthValue) 
			{
				theMonthValue = strMonthValue;
				theMonthName  = strMonthName;
			}
			
			/// <summary>
			/// Value of Month 
			/// </summary>
			public string MonthValue {
				get {
					return theMonthValue;
				}
			}

			/// <summary>
			/// Name of Month
			/// </summary>
			public string MonthName {
				get {
					return theMonthName;
				}
			}

			///<summary>
			///to cast for output
			///</summary>
			public override string ToString()
			{
				return this.MonthValue;
			}

		}

		/// <summary>
		/// Psudo-Class for Day holding
		/// </summary>
		public class Day 
		{
			private string theDayValue; 
			private string theDayName; 
			
			public Day(string strDayName, string strDayValue) 
			{
				theDayValue = strDayValue;
				theDayName  = strDayName;
			}
			
			public string DayValue {
				get {
					return theDayValue;
				}
			}
			public string DayName {
				get {
					return theDayName;
				}
			}
			public override string ToString()
			{
				return this.DayValue;
			}
		}


		/// <summary>
		/// Pseudo-Class for Year holding
		/// </summary>
		public class Year 
		{
			private string theYearValue; 
			private string theYearName; 
			
			public Year(string strYearName, string strYearValue) 
			{
				theYearValue = strYearValue;
				theYearName  = strYearName;
			}
			
			public string YearValue 
			{
				get {	return theYearValue;	}
			}
			
			public string YearName 
			{
				get {	return theYearName;		}
			}

			public override string ToString()
			{
				return this.YearValue;
			}
		}
}
}
