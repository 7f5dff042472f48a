namespace com.lornetro.x3.formaterJ
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Helpers the formatter calls: a string tokenizer and a calendar field reader.
	/// </summary>
	public class SupportClass
	{
		/// <summary>
		/// Splits a string into the runs between delimiter characters; with aReturnDelims each
		/// delimiter also comes back as a one-character token.
		/// </summary>
		public class Tokenizer
		{
			private ArrayList pTokens = new ArrayList();
			private int pIdx = 0;

			public Tokenizer(String aSource) : this(aSource, " \t\n\r\f", false)
			{
			}

			public Tokenizer(String aSource, String aDelims) : this(aSource, aDelims, false)
			{
			}

			public Tokenizer(String aSource, String aDelims, bool aReturnDelims)
			{
				int wStart = 0;
				for (int i = 0; i <= aSource.Length; i++)
				{
					bool wIsDelim = i < aSource.Length && aDelims.IndexOf(aSource[i]) > -1;
					if (i < aSource.Length && !wIsDelim)
						continue;
					if (i > wStart)
						pTokens.Add(aSource.Substring(wStart, i - wStart));
					if (wIsDelim && aReturnDelims)
						pTokens.Add(aSource[i].ToString());
					wStart = i + 1;
				}
			}

			/// <summary>
			/// The number of tokens still to come.
			/// </summary>
			public int Count
			{
				get { return pTokens.Count - pIdx; }
			}

			public bool HasMoreTokens()
			{
				return pIdx < pTokens.Count;
			}

			public String NextToken()
			{
				return (String)pTokens[pIdx++];
			}
		}

		/// <summary>
		/// Keeps the date set on each calendar; a calendar with no date set reads the local clock.
		/// YEAR is the only field read.
		/// </summary>
		public class CalendarManager
		{
			public const int YEAR = 1;
			public static CalendarManager manager = new CalendarManager();
			private ConditionalWeakTable<Calendar, object> pDates = new ConditionalWeakTable<Calendar, object>();

			public void SetDateTime(Calendar aCalendar, DateTime aDate)
			{
				pDates.Remove(aCalendar);
				pDates.Add(aCalendar, aDate);
			}

			public int Get(Calendar aCalendar, int aField)
			{
				object wDate;
				DateTime wDateTime = pDates.TryGetValue(aCalendar, out wDate) ? (DateTime)wDate : DateTime.Now;
				return aCalendar.GetYear(wDateTime);
			}
		}
	}
}
