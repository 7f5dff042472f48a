/*
 * Holds a date as three separate integer parts (day, month and year), any of which may be unset
 * (NULL_INT). The single-value setters range-check their input and store NULL_INT on rejection, so
 * the has* tests and isFullDate reflect only accepted values. Callers can test for a full, empty
 * or X3-null date. checkUnformat reports every missing part in one error, and ToString renders
 * year/month/day with asterisk placeholders for absent parts.
 */
namespace com.lornetro.x3.formaterJ
{
	using System;
	
	public class CJFmtDate:CJFmtObject
	{
		public CJFmtDate()
		{
		}
		/// <summary>
		/// Stores the three values as given, without the range checks that setDay, setMonth and
		/// setYear apply.
		/// </summary>
		public CJFmtDate(int aDay, int aMonth, int aYear)
		{
			pDay = aDay;
			pMonth = aMonth;
			pYear = aYear;
		}

		/// <summary>******************************************************************
		/// Description: Methodes Controle
		/// ****************************************************************
		/// </summary>
		public virtual bool isFullDate()
		{
			return pDay != NULL_INT && pMonth != NULL_INT && pYear != NULL_INT;
		}

		public virtual bool isX3DateNull()
		{
			return pDay == X3NULL_DAY && pMonth == X3NULL_MONTH && pYear == X3NULL_YEAR;
		}

		public virtual bool isDateNull()
		{
			// Both the X3 null marker and a fully unset date count as null; a date with only some
			// parts set is neither.
			return isX3DateNull() || isEmpty();
		}

		public virtual bool isEmpty()
		{
			return pDay == NULL_INT && pMonth == NULL_INT && pYear == NULL_INT;
		}

		public virtual bool setDay(int aDay)
		{
			// Days 1 to 31 are accepted whatever the month, so day 31 with month 2 is kept. Any
			// other value, including 0, clears the day to NULL_INT and returns false.
			pDay = aDay > 0 && aDay < 32?aDay:NULL_INT;
			return (pDay != NULL_INT);
		}

		public virtual bool setDay(ref int aDay)
		{
			// When the value is NULL_INT the ref overloads leave the existing part untouched
			// instead of clearing it, and return false.
			if (aDay != NULL_INT)return setDay(aDay);
			return false;
		}

		public virtual bool setMonth(int aMonth)
		{
			pMonth = aMonth > 0 && aMonth < 13?aMonth:NULL_INT;
			return (pMonth != NULL_INT);
		}

		public virtual bool setMonth(ref int aMonth)
		{
			if (aMonth != NULL_INT)return setMonth(aMonth);
			return false;
		}

		public virtual bool setYear(int aYear)
		{
			// Any non-negative year is accepted, including 0.
			pYear = aYear >= 0?aYear:NULL_INT;
			return (pYear != NULL_INT);
		}

		public virtual bool setYear(ref int aYear)
		{
			if (aYear != NULL_INT)return setYear(aYear);
			return false;
		}

		public virtual int getDay()
		{
			return pDay;
		}

		public virtual int getMonth()
		{
			return pMonth;
		}

		public virtual int getYear()
		{
			return pYear;
		}

		public virtual bool hasDay()
		{
			return (pDay != NULL_INT);
		}

		public virtual bool hasMonth()
		{
			return (pMonth != NULL_INT);
		}

		public virtual bool hasYear()
		{
			return (pYear != NULL_INT);
		}

		/// <summary>******************************************************************
		/// Description: 
		/// Genere une exception quand le format de la date n'est pas correct.
		/// ****************************************************************
		/// </summary>
		public virtual void  checkUnformat()
		{
			// Missing parts are joined with ", ". For example, no day and no year gives "Bad date
			// [No day, year found]".
			System.Text.StringBuilder errorStr = new System.Text.StringBuilder();
			if (!hasDay())errorStr.Append("day");
			if (!hasMonth())
				errorStr.Append((errorStr.Length == 0)?"":", ").Append("month");
			if (!hasYear())errorStr.Append((errorStr.Length == 0)?"":", ").Append("year");

			if (errorStr.Length != 0)
				errorPostStatic("Bad date [No " + errorStr.ToString() + " found]");
		}

		public  override System.String ToString()
		{
			System.Text.StringBuilder a = new System.Text.StringBuilder();

			if (hasYear())
			{
				// Pads the year to four digits: 7 becomes "0007" and 42 becomes "0042". Years
				// above 9999 are written unpadded.
				if (pYear < 10)
					a.Append(0);
				if (pYear < 100)
					a.Append(0);
				if (pYear < 1000)
					a.Append(0);
				a.Append(pYear);
			}
			else
				a.Append("****");

			if (hasMonth())
			{
				if (a.Length != 0)a.Append('/');
				if (pMonth < 10)a.Append(0);
				a.Append(pMonth);
			}
			else
				a.Append("**");

			if (hasDay())
			{
				if (a.Length != 0)a.Append('/');
				if (pDay < 10)a.Append(0);
				a.Append(pDay);
			}
			else
				a.Append("**");
			
			return a.ToString();
		}

		/// <summary>
		/// Returns the year of the current local time, as read through SupportClass.CalendarManager
		/// under a Gregorian calendar.
		/// </summary>
		public static int getCurrentYear(bool aCentury)
		{
			System.Globalization.Calendar cal = new System.Globalization.GregorianCalendar();
			System.DateTime dt = new System.DateTime(System.DateTime.Now.Ticks);
			
			SupportClass.CalendarManager.manager.SetDateTime( new System.Globalization.GregorianCalendar(), dt);

			return SupportClass.CalendarManager.manager.Get(cal, SupportClass.CalendarManager.YEAR);
		}
		/// <summary>
		/// These three parts together form the date that isX3DateNull matches.
		/// </summary>
		public const int X3NULL_DAY = 31;
		public const int X3NULL_MONTH = 12;
		public const int X3NULL_YEAR = 1599;
		public const System.String X3NULL_STR = "15991231";
		/// <summary>
		/// Parts start as NULL_INT, so a date built with the parameterless constructor is empty.
		/// </summary>
		private int pDay = NULL_INT;
		private int pMonth = NULL_INT;
		private int pYear = NULL_INT;
	}
}
