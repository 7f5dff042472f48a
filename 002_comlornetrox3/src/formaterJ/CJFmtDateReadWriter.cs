/*
 * Parses text into a CJFmtDate and writes one back, driven by a three-slot control array that
 * subclasses fill in MDY, DMY, YMD or fixed X3 year-month-day order. read walks the slots in
 * order, skipping separators and accumulating digits until the slot's control reports the field
 * complete or a separator appears. write lets each present slot's control append its part.
 * newReaderWriter picks the subclass from a date-order code, taking part lengths from the parser
 * context. The X3 variant is one shared instance that also demands all three parts once any part
 * was read.
 */
namespace com.lornetro.x3.formaterJ
{
	using System;
	using CJFmtCtrl = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrl;
	using CJFmtCtrlDate = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrlDate;
	using CJFmtCtrlDateDay = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrlDateDay;
	using CJFmtCtrlDateMonth = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrlDateMonth;
	using CJFmtCtrlDateYear = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrlDateYear;

	public abstract class CJFmtDateReadWriter:CJFmtObject
	{
		/// <summary>
		/// Slot order is field order. A null slot means the format has no such part, and both read
		/// and write skip it.
		/// </summary>
		protected internal CJFmtCtrlDate[] pCtrArray = new CJFmtCtrlDate[3];
		
		/// <summary>
		/// A single shared instance, so every caller of getX3ReadWriter uses the same control
		/// array.
		/// </summary>
		public static readonly CJFmtDateReadWriter FMT_DATEX3_READWRITER = new CJFmtDateReadWriterX3();

		public CJFmtDateReadWriter()
		{
		}

		// ********************************************************************
		// R E A D E R
		// *******************************************************************
		public virtual bool isX3Reader()
		{
			return false;
		}
		
		public virtual CJFmtDate read(IJFmtContext aCtx, System.String aValue)
		{
			CJFmtDate ret = new CJFmtDate();
			// Null, empty or blank input becomes "", so the loop never runs and an empty date is
			// returned.
			System.String date = strIsNullEmptyOrSpaceOnly(aValue)?"":aValue;
			
			int len = date.Length;
			int i = 0;
			char sep = aCtx.fmtCtxDateSep();
			
			for (int j = 0; j < 3 && i < len; j++)
			{
				CJFmtCtrlDate ctrl = pCtrArray[j];
				if (ctrl == null)
					continue;
				
				// True when this is the last slot or the next slot is null. It is passed to
				// checkFormat for this field.
				bool lastChar = (j == 2 || pCtrArray[j + 1] == null);
				
				char c = aValue[i];
				
				// Saute les separateurs:
				if (sep != NULL_CHAR || c == '/')
					while ((c == sep || c == '/') && i < len)
					{
						i++;
						if (i < len)
							c = aValue[i];
					}
				
				if (i < len)
				{
					int value = 0;
					int nbChars = 0;
					bool done = false;
					
					// Digits accumulate left to right: "12" yields 1, then 12. The loop ends when
					// checkFormat returns true, at the end of input, or at a separator, which is
					// left for the next field's skip. Any other character goes to errorPost with
					// its 1-based position.
					while (!done && i < len)
					{
						c = aValue[i];
						if (isDigit(c))
						{
							value = value * 10 + (int) (Char.GetNumericValue(c));
							nbChars++;
							done = ctrl.checkFormat(value, nbChars, isX3Reader(), lastChar);
							i++;
						}
						else if (c == sep || c == '/')
							done = true;
						else
							errorPost("Bad character [" + c + "] - Pos[" + (i + 1) + "]");
					}
					
					// The value goes through the matching setter, so an out-of-range value such as
					// month 13, or "00" for a day, leaves that part NULL_INT instead of failing
					// here.
					if (ctrl.isDay())
						ret.setDay(value);
					else if (ctrl.isMonth())
						ret.setMonth(value);
					else if (ctrl.isYear())
						ret.setYear(value);
				}
			}
			
			return ret;
		}
		
		// ********************************************************************
		// W R I T E R
		// *******************************************************************
		public virtual System.String write(CJFmtDate aDate, IJFmtContext aCtx)
		{
			System.Text.StringBuilder ret = new System.Text.StringBuilder();
			
			// The output is only what the controls append, in slot order.
			for (int i = 0; i < 3; i++)
			{
				CJFmtCtrlDate ctrl = pCtrArray[i];
				if (ctrl != null)
					pCtrArray[i].dateToUnFormat(aDate, aCtx, ret);
			}
			return ret.ToString();
		}
		
		/// <summary>
		/// An unknown order code posts an error, and ret stays null.
		/// </summary>
		public static CJFmtDateReadWriter newReaderWriter(int aSensLecture, CJFmtParserCtxDate aCtx)
		{
			CJFmtDateReadWriter ret = null;
			if (aSensLecture == FTM_X3DATE_MDY)
				ret = new CJFmtDateReadWriterMDY(aCtx);
			else if (aSensLecture == FTM_X3DATE_DMY)
				ret = new CJFmtDateReadWriterDMY(aCtx);
			else if (aSensLecture == FTM_X3DATE_YMD)
				ret = new CJFmtDateReadWriterYMD(aCtx);
			else
				errorPostStatic("Unknown date order [" + aSensLecture + "]");
			
			return ret;
		}
		
		/// <summary> Retourne CJFmtDateReadWriterX3 </summary>
		public static CJFmtDateReadWriter getX3ReadWriter()
		{
			return FMT_DATEX3_READWRITER;
		}
	}
	
	
	/// <summary> CJFmtDateReadWriter MDY</summary>
	internal class CJFmtDateReadWriterMDY:CJFmtDateReadWriter
	{
		/// <summary>
		/// A part the context lacks gets a null slot. Each present part's length comes from the
		/// context.
		/// </summary>
		public CJFmtDateReadWriterMDY(CJFmtParserCtxDate aCtx)
		{
			// MM
			pCtrArray[0] = aCtx.hasMonth() ? (CJFmtCtrlDate) new CJFmtCtrlDateMonth(aCtx.getLengthMonth()): null;
			// DD
			pCtrArray[1] = aCtx.hasDay() ? (CJFmtCtrlDate) new CJFmtCtrlDateDay(aCtx.getLengthDay()): null;
			// YY
			pCtrArray[2] = aCtx.hasYear() ? (CJFmtCtrlDate) new CJFmtCtrlDateYear(aCtx.getLengthYear()): null;
		}
	}
	
	/// <summary> CJFmtDateReadWriter DMY</summary>
	internal class CJFmtDateReadWriterDMY:CJFmtDateReadWriter
	{
		public CJFmtDateReadWriterDMY(CJFmtParserCtxDate aCtx)
		{
			// DD
			pCtrArray[0] = aCtx.hasDay() ? (CJFmtCtrlDate) new CJFmtCtrlDateDay(aCtx.getLengthDay()): null;
			// MM
			pCtrArray[1] = aCtx.hasMonth() ? (CJFmtCtrlDate) new CJFmtCtrlDateMonth(aCtx.getLengthMonth()): null;
			// YY
			pCtrArray[2] = aCtx.hasYear() ? (CJFmtCtrlDate) new CJFmtCtrlDateYear(aCtx.getLengthYear()): null;
			
		}
	}
	
	internal class CJFmtDateReadWriterYMD:CJFmtDateReadWriter
	{
		public CJFmtDateReadWriterYMD(CJFmtParserCtxDate aCtx)
		{
			// YY
			pCtrArray[0] = aCtx.hasYear() ? (CJFmtCtrlDate) new CJFmtCtrlDateYear(aCtx.getLengthYear()): null;
			
			// MM
			pCtrArray[1] = aCtx.hasMonth() ? (CJFmtCtrlDate) new CJFmtCtrlDateMonth(aCtx.getLengthMonth()): null;
			
			// DD
			pCtrArray[2] = aCtx.hasDay() ? (CJFmtCtrlDate) new CJFmtCtrlDateDay(aCtx.getLengthDay()): null;
		}
	}
	
	/// <summary> CJFmtDateReadWriterX3 -
	/// 
	/// Objectif: Effectue des controles supplementaires (X3). </summary>
	internal class CJFmtDateReadWriterX3:CJFmtDateReadWriter
	{
		/// <summary>
		/// All three slots are always present with fixed widths, so every field is read in
		/// year-month-day order.
		/// </summary>
		public CJFmtDateReadWriterX3()
		{
			// YYYY
			pCtrArray[0] = new CJFmtCtrlDateYear(FMT_DATE_YEAR_YYYY);
			// MM
			pCtrArray[1] = new CJFmtCtrlDateMonth(FMT_DATE_MONTH_MM);
			// DD
			pCtrArray[2] = new CJFmtCtrlDateDay(FMT_DATE_DAY_DD);
		}
		
		//********************************************************************
		// R E A D E R (redefinition)
		//*******************************************************************
		public  override bool isX3Reader()
		{
			// Passed to checkFormat as the X3 flag during read.
			return true;
		}
		
		public  override CJFmtDate read(IJFmtContext aCtx, System.String aValue)
		{
			CJFmtDate ret = base.read(aCtx, aValue);
			// An empty result is accepted. A partial one is reported with the missing parts joined
			// by a backslash: input "2020" yields only a year, giving "Can't read X3 date
			// [Day\Month not found]".
			if (!ret.isEmpty())
			{
				System.String errorStr = null;
				if (!ret.hasDay())
					errorStr = "Day";
				if (!ret.hasMonth())
					errorStr += (errorStr != null)?"\\Month":"Month";
				if (!ret.hasYear())
					errorStr += (errorStr != null)?"\\Year":"Year";
				
				if (errorStr != null)
					errorPost("Can't read X3 date [" + errorStr + " not found]");
			}
			
			return ret;
		}
	}
}
