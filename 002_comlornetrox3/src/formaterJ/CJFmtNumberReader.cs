/*
 * Parses raw numeric text into a CJFmtNumber in one left-to-right pass, using the context's
 * thousand and decimal separators, and posts failures through errorPostNum with a 1-based
 * position. Two shared instances exist: newReader returns the X3 one for stored data and the plain
 * one otherwise.
 */
using System;
using System.Text;

namespace com.lornetro.x3.formaterJ
{
	
	
	/// <summary>
	/// Reads raw stored or typed numeric text: digits, one separator ('.', unless it is the thousand
	/// separator, or the context one), a leading sign, blanks, thousand separators, and comments in
	/// [ ] which are ignored.
	/// </summary>
	public class CJFmtNumberReader : CJFmtObject
	{		
		public static readonly CJFmtNumberReader FMT_NUMX3_READER = new CJFmtDecimalReaderX3();
		public static readonly CJFmtNumberReader FMT_NUM_READER = new CJFmtNumberReader();
		
		public CJFmtNumberReader()
		{
		}
		
		public virtual CJFmtNumber read(IJFmtContext aCtx, System.String aInputData)
		{
			// Null or empty input reads as zero rather than failing.
			if ((aInputData == null) || (aInputData.Length == 0))
                return CJFmtNumber.getZero();

			// ----------------
			// Better -X.XX version
			CJFmtNumber lFmtNum = new CJFmtNumber();
			bool lIsDecimalPart = false;
			char lChrTH = aCtx.fmtCtxThousandSep();
			bool lHasThousSep = lChrTH != NULL_CHAR;

			char lDecSep = aCtx.fmtCtxDecimalSep();
			
			int lInputDataLength = aInputData.Length;
			bool lSkipCommentChars = false;
			for (int i = 0; i < lInputDataLength; i++)
			{
				char lChar = aInputData[i];

				// ----------------
				// comment management
				if (lSkipCommentChars)
				{
					// Bracketed text is skipped up to the first ']', and brackets do not nest.
					if (lChar == ']') lSkipCommentChars = false;
				} 
				else if (lChar == '[')
				{
					lSkipCommentChars = true;
				} 
				else if (isDigit(lChar))
				{
					if (lIsDecimalPart)
						lFmtNum.readDecPartAdd(lChar);
					else
						lFmtNum.readIntPartAdd(lChar);
				}
				else if (lChar == lDecSep || (lChar == '.' && lChar != lChrTH))
				{
					if (lIsDecimalPart)
						errorPostNum("Unexpected decimal separator", lChar, i);
					else
					{
                        lFmtNum.readDecimalSep();
                        lIsDecimalPart = true;
					}
				}
				else if ((lChar == '-') || (lChar == '+'))
				{
					// A sign is accepted only before any stored digit and only once, so '-12'
					// reads but '1-2' and '--1' fail.
					if (lFmtNum.readHasSign() || lFmtNum.readHasIntPart() || lFmtNum.readHasDecPart())
						errorPostNum("Unexpected sign character", lChar, i);
					else
						lFmtNum.readSetSign(lChar);
				}
				else if (lChar == ' ')
				{
					// Blank = Accept
				}
				else if (lHasThousSep && (lChar == lChrTH))
				{
					// pThousSep = Accept
				}
				else
				{
					errorPostNum("Unexpected character", lChar, i);
				}
			}
			
			return lFmtNum;
		}


		public virtual void errorPostNum(System.String aText, char aChar, int aIdx)
		{
			StringBuilder lErrMsg = new StringBuilder();
			// The message ends with the character and its 1-based position, such as ' - Char[x]-
			// Pos[3]'.
			lErrMsg.Append(aText).Append(" - Char[").Append(aChar).Append("]- Pos[").Append(aIdx + 1).Append(']');
			errorPost(lErrMsg.ToString());
		}


		// ----------------
		// New Reader
		public static CJFmtNumberReader newReader(bool aX3Reader)
		{
			if (aX3Reader)
				return CJFmtNumberReader.FMT_NUMX3_READER;
			
			return CJFmtNumberReader.FMT_NUM_READER;
		}
	}
}
