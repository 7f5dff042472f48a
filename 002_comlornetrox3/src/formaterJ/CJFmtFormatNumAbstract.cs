/*
 * Converts numbers between stored text and display text for numeric formats, while subclasses
 * decide the slot lengths and when a decimal separator is used. formatField reads the value with
 * CJFmtNumberReader into a CJFmtNumber, then walks the parsed control list: it copies comment
 * characters, emits the context decimal separator and hands integer and decimal slots to
 * formatInteger and formatDecimal. unformatField works the other way: unformatReadValue matches
 * the input against the same control list, unFormatInteger and unFormatDecimal consume the digits,
 * and the collected number is rebuilt as plain text. The option flags set by parseOptions
 * (thousand separator, sign placement, padding character, positive-only) drive both directions.
 */
using System;
using System.Text;
using com.lornetro.util;
using com.lornetro.x3.formaterJ.ctrl;


namespace com.lornetro.x3.formaterJ
{
		
		
	public abstract class CJFmtFormatNumAbstract:CJFmtFormat
	{
		
		/// <summary>
		/// Padding for missing decimal digits; formatDecimal uses it, so '5' in a two-digit slot
		/// becomes '50'.
		/// </summary>
		public static readonly char NUM_ADJUST_DECIM = '0';
		/// <summary>
		/// Default integer padding; formatInteger drops it under VON and never puts thousand
		/// separators inside blank padding.
		/// </summary>
		public static readonly char NUM_ADJUST_INT_DEF = ' ';
		public static readonly char NUM_ADJUST_INT_0 = '0';
		public static readonly char NUM_ADJUST_INT_STAR = '*';
		
		public static readonly System.String NUM_EMPTY_STR = "";
		
		private bool pSepThousand = false;
		/// <summary>
		/// Set by option '-': positive values show '+', and unFormatCheckValue then requires an
		/// explicit sign on input.
		/// </summary>
		private bool pSignDisplayPlus = false;
		/// <summary>
		/// Set by option 'D': the sign follows the number, after the decimals when a separator is
		/// printed, otherwise after the integer part.
		/// </summary>
		private bool pSignDisplayRight = false;
		/// <summary>
		/// Set by option '+': formatField posts an error for negative values.
		/// </summary>
		private bool pPositiveNumber = false;
		
		private bool pVON = false;
		
		/// <summary>
		/// Padding for unused integer positions; options '0' and '*' replace the blank default.
		/// </summary>
		private char pAdjustInteger = NUM_ADJUST_INT_DEF;
		
		protected internal bool pDllDoNotCheckLength = true;
		
		protected internal CJFmtFormatNumAbstract(bool aIsVisible, System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
			// Null
		}

		protected internal abstract int formatGetTotalLength();

		public abstract int formatGetDecimalLength(CJFmtNumber aDecimal);

		public abstract int formatGetIntegerLength(CJFmtNumber aDecimal);

		protected internal abstract bool formatAddDecimalSep(CJFmtNumber aDecimal);

		protected internal abstract bool unFormatAddDecimalSep(CJFmtNumber aDecimal);

		/// <summary>
		/// VON is on if either the context or option 'v' turns it on; when on, formatInteger
		/// suppresses default blank padding.
		/// </summary>
		public virtual bool optIsVON(IJFmtContext aCtx)
		{
			return aCtx.fmtCtxIsVOn() || pVON;
		}

		public virtual bool optIsPositiveNumber()
		{
			return pPositiveNumber;
		}

		public virtual bool optSignDisplayRight()
		{
			return pSignDisplayRight;
		}

		public virtual bool optSignDisplayPlus()
		{
			return pSignDisplayPlus;
		}

		public virtual char optGetAdjustInteger()
		{
			return pAdjustInteger;
		}

		/// <summary>
		/// Returns NULL_CHAR when option '3' is off, which formatInteger and unFormatInteger treat
		/// as no separator.
		/// </summary>
		public virtual char optGetSepThousand(IJFmtContext aCtx)
		{
			return pSepThousand?aCtx.fmtCtxThousandSep():CJFmtObject.NULL_CHAR;
		}

        /// <summary>
        /// Mirror of optSignOnIntegerPart: true only when the separator is printed, the sign goes
        /// right and there is a sign to show (a negative value, or any value under option '-').
        /// </summary>
        public virtual bool optDecimalPartHasSignRight(CJFmtNumber aDecimal)
		{
			return formatAddDecimalSep(aDecimal) && pSignDisplayRight && (aDecimal.isNegative() || pSignDisplayPlus);
		}

		/// <summary>
		/// The sign belongs to the integer part unless a decimal separator will be printed and the
		/// sign goes right; in that case formatDecimal prints it after the decimals.
		/// </summary>
		public virtual bool optSignOnIntegerPart(CJFmtNumber aDecimal)
		{
			return !formatAddDecimalSep(aDecimal) || !pSignDisplayRight;
		}

		public virtual bool optIntegerPartHasSign(CJFmtNumber aDecimal)
		{
			return optSignOnIntegerPart(aDecimal) && (aDecimal.isNegative() || pSignDisplayPlus);
		}

		public virtual bool optIntegerPartHasSignRight(CJFmtNumber aDecimal)
		{
			return optIntegerPartHasSign(aDecimal) && pSignDisplayRight;
		}

		public virtual bool optIntegerPartHasSignLeft(CJFmtNumber aDecimal)
		{
			return optIntegerPartHasSign(aDecimal) && !pSignDisplayRight;
		}

		/// <summary>
		/// With digit padding the sign goes before the padding, as in '-001,234', so the zeros stay
		/// next to the number.
		/// </summary>
		public virtual bool optIntegerPartHasSignLeftFirst(IJFmtContext aCtx, CJFmtNumber aDecimal)
		{
			return optIntegerPartHasSignLeft(aDecimal) && pAdjustInteger != CJFmtObject.NULL_CHAR && isDigit(pAdjustInteger);
		}

		/// <summary>
		/// With non-digit padding the sign sits right before the first digit, as in '  -1,234' in a
		/// six-position blank slot.
		/// </summary>
		public virtual bool optIntegerPartHasSignLeftNotFirst(IJFmtContext aCtx, CJFmtNumber aDecimal)
		{
			return optIntegerPartHasSignLeft(aDecimal) && (pAdjustInteger == CJFmtObject.NULL_CHAR || !isDigit(pAdjustInteger));
		}


		public override System.String formatField(IJFmtContext aCtx, System.String aValue, bool aX3Data)
		{
			System.String lRetVal = null;
			try
			{
				// ----------------
				// Read input value
				CJFmtNumber lDecimal = CJFmtNumberReader.newReader(aX3Data).read(aCtx, aValue);
                // Empty means no real value was read; with optNoValueIfEmpty the field stays
                // blank, otherwise it prints as zero.
                if (checkDecimalEmpty(lDecimal))
                {
                    if (optNoValueIfEmpty(aCtx))
                        return ("");
					
                    lDecimal = CJFmtNumber.getZero();
                }
				
				// ----------------
				// check max digits
				if (lDecimal.getTotalLen() > formatGetTotalLength())
				{
					errorPost("Number of digit overflow - MaxDigits[" + formatGetTotalLength() + "] - ReadDigits(" + lDecimal.getTotalLen() + "]");
				}
				
				if (pPositiveNumber && !lDecimal.isPositive())
				{
					errorPost("Positive number expected");
				}
				
				// ----------------
				// build output
				StringBuilder lBufNum = new StringBuilder();
				// Controls are emitted in format order, so literal characters and the separator
				// land where the format placed them.
				int lNbCtrl = this.getFmtCtrlList().getSize();
				for (int i = 0; i < lNbCtrl; i++)
				{
					CJFmtCtrl lCtrl = this.getFmtCtrlList().getFmtCtrl(i);
					if (lCtrl.isComment())
					{
						lBufNum.Append(((CJFmtCtrlComment) lCtrl).getChar());
					}
					else if (lCtrl.isDecimalSeparator())
					{
						// The subclass decides whether to print the separator; the float format,
						// for example, omits it when the decimal part is zero.
						if (formatAddDecimalSep(lDecimal))
							lBufNum.Append(aCtx.fmtCtxDecimalSep());
					}
					else
					{
						CJFmtCtrlNum lCtrlNum = (CJFmtCtrlNum) lCtrl;

                        if (lCtrlNum.isIntegerPart())
                        {
                            formatInteger(lDecimal, aCtx, lBufNum);
                        }
						else if (lCtrlNum.isDecimalPart())
						{
							formatDecimal(lDecimal, lBufNum);
						}
					}
				}
				
				lRetVal = lBufNum.ToString();
			}
			catch (System.Exception e)
			{
                // Any failure, including errors posted while building, is reported with the reader
                // kind and the raw input; if errorPostFormat returns, the method returns null.
                System.String lMsgE = (e.Message != null) ? e.Message : e.GetType().FullName;


                errorPostFormat("FormatField - " + lMsgE + " - isX3Data[" + aX3Data + "] - Input[" + aValue + "]");
			}
			
			return lRetVal;
		}

		// ----------------
		// Message construction et manip
		// -" Format [######] - FormatListe[[PDecimal]:2[#####]:6] - FormatedVal[     123.45]
		// -" Decimal [123.45]
		// -" IntegerPart [123]
		// -" DecimalPart [45]
		// 
		protected internal virtual StringBuilder formatInteger(CJFmtNumber aDecimal, IJFmtContext aCtx, StringBuilder aBufNum)
		{
			// Writes the integer slot: an optional leading sign, then lGetIntLen positions filled
			// right-aligned with digits, padding and thousand separators, then an optional
			// trailing sign. With six positions, option '3', padding '0' and value 1234, the
			// result is '001,234'.
			char lChrTH = optGetSepThousand(aCtx);
			
			
			// ----------------
			// Negative sign on left ?
			if (optIntegerPartHasSignLeftFirst(aCtx, aDecimal))
				aBufNum.Append(aDecimal.getSign());
			
			int lGetIntLen = formatGetIntegerLength(aDecimal);
			
			// A zero-length slot prints no digits, only a sign if one is due.
			if (lGetIntLen > 0)
			{
				bool lAdjustIntegerWithChar = !(pAdjustInteger == CJFmtObject.NULL_CHAR);
				if (lAdjustIntegerWithChar && pAdjustInteger == NUM_ADJUST_INT_DEF)
				{
					// With blank padding under VON the slot shrinks to the digits actually read.
					lAdjustIntegerWithChar = !optIsVON(aCtx);
				}
				
				// Only non-blank padding gets thousand separators inside the padded area; with
				// blank padding they appear only between real digits.
				bool lAdjustIgnThousSep = lAdjustIntegerWithChar && !(pAdjustInteger == NUM_ADJUST_INT_DEF);


                System.String lIntegerStr = aDecimal.getIntegerPartStr();
				if (lIntegerStr.Length > lGetIntLen)
				{
					errorPost("Number of integer part digit overflow - Max=[" + lGetIntLen + "] - Read[" + lIntegerStr.Length + "]");
				}
				
				// ----------------
				// Valido integerpart chars
				int lStrLenInt = lIntegerStr.Length;
				// The loop runs from the leftmost position to the right, and lCpt is the position
				// counted from the right; a separator goes before every multiple of three except
				// the leftmost position.
				int lItLen = (lAdjustIntegerWithChar)?lGetIntLen:lStrLenInt;
				for (int i = lItLen - 1; i >= 0; --i)
				{
					int lCpt = i + 1;
					// With blank padding and value 123 in six positions, position 3 is not below
					// the three digits read, so no separator is printed and the result is '
					// 123'.
					if (lChrTH != NULL_CHAR && lCpt >= 3 && (lCpt % 3) == 0 && lCpt != lItLen)
						if (lAdjustIgnThousSep || lCpt < lStrLenInt)
							aBufNum.Append(lChrTH);
					
					if (i < lStrLenInt)
					{
						if (i == lStrLenInt - 1 && optIntegerPartHasSignLeftNotFirst(aCtx, aDecimal))
						{
							// SIGN LEFT
							aBufNum.Append(aDecimal.getSign());
						}

						// Maps right-aligned position i to a string index: with four digits, i=3
						// picks the first digit and i=0 the last.
						aBufNum.Append(lIntegerStr[lStrLenInt - i - 1]);
					}
					else if (lAdjustIntegerWithChar)
						aBufNum.Append(pAdjustInteger);
				}
			}
			
			// ----------------
			// Negative sign on right ?
			if (optIntegerPartHasSignRight(aDecimal))
				aBufNum.Append(aDecimal.getSign());
			
			return aBufNum;
		}

		protected internal virtual StringBuilder formatDecimal(CJFmtNumber aDecimal, StringBuilder aBufNum)
		{
			// Extra decimal digits are cut without rounding and short parts are padded, so with
			// two positions '456' gives '45' and '5' gives '50'.
			int lGetDecLen = formatGetDecimalLength(aDecimal);
			
			if (lGetDecLen > 0)
			{
				System.String lDecimal = aDecimal.getDecimalPartStr();
				int lReadUpToLen = lDecimal.Length;
				if (lReadUpToLen > lGetDecLen)
				{
					aBufNum.Append(lDecimal.Substring(0, lGetDecLen));
				}
				else
				{
					aBufNum.Append(lDecimal);
					if (lReadUpToLen < lGetDecLen)
					{
						int lNbCharToFill = lGetDecLen - lReadUpToLen;
						for (int i = 0; i < lNbCharToFill; i++)
							aBufNum.Append(NUM_ADJUST_DECIM);
					}
				}
			}
			
			// ----------------
			// Negative sign on right ?
			if (optDecimalPartHasSignRight(aDecimal))
				aBufNum.Append(aDecimal.getSign());
			
			return aBufNum;
		}


		public override System.String unformatField(IJFmtContext aCtx, System.String aValue, bool aX3Data)
		{
			System.String retVal = null;
			try
			{
				// With a thousand separator and two decimals, '-1,234.50' ends as '-1234.5',
				// because trailing decimal zeros are never stored.
				CJFmtNumber lDecimal = unformatReadValue(aCtx, aValue, aX3Data);
				if (checkDecimalEmpty(lDecimal))
				{
					return "0";
				}
				
				// ----------------
				// Valid value ?        
				unFormatCheckValue(aCtx, lDecimal);

				// ----------------
				// Build return value
				if (lDecimal.isZero())
				{
					retVal = "0";
				}
				else
				{
					StringBuilder lBuff = new StringBuilder();
					// Only '-' is written; a '+' read from the input is dropped.
					if (lDecimal.isNegative())
						lBuff.Append(lDecimal.getSign());
					
					if (lDecimal.readHasIntPart())
						lBuff.Append(lDecimal.getIntegerPartStr());
					
					// The separator appears only if the input had one and the subclass wants it;
					// X3 data always uses '.', display text uses the context separator.
					if (lDecimal.readHasDecimalSep() && unFormatAddDecimalSep(lDecimal))
					{
						if (aX3Data)
							lBuff.Append('.');
						else
							lBuff.Append(aCtx.fmtCtxDecimalSep());
						
						if (lDecimal.readHasDecPart())
							lBuff.Append(lDecimal.getDecimalPartStr());
					}
					
					retVal = lBuff.ToString();
				}
			}
			catch (System.Exception e)
			{
                System.String lMsgE = (e.Message != null) ? e.Message : e.GetType().FullName;


				errorPostFormat("unFormatField - " + lMsgE + " - isX3Data[" + aX3Data + "] - Input[" + aValue + "]");
			}
			
			return retVal;
		}

		// -"       Format [######] - InputNum [123.45]
		// -"  Decimal [123.45]
		// -"  IntegerPart [123]
		// -"  DecimalPart [45]
		// 
		public virtual CJFmtNumber unformatReadValue(IJFmtContext aCtx, System.String aValue, bool aX3Data)
		{
			// Walks the input and the control list side by side. Each pass takes one control and
			// first consumes one input character for each comment control, which must match it.
			CJFmtNumber lDecimal = new CJFmtNumber();
			System.String lBuffNum = (aValue == null) ? "" : aValue;
			int lBuffLen = lBuffNum.Length;
			
			// ----------------
			// Loop input buffer
			int lNbCtrl = getFmtCtrlList().getSize();
			int lCtrlIdx = 0;
			int lBuffIdx = 0;
			// Stops when either the input or the controls run out.
			while (lBuffIdx < lBuffLen && lCtrlIdx < lNbCtrl)
			{
				// ----------------
				// Read comment operator
				CJFmtCtrl lCtrl = getFmtCtrlList().getFmtCtrl(lCtrlIdx);
				lCtrlIdx++;
				
				// The null checks end the comment scan once no control is returned.
				while (lCtrl != null && lCtrl.isComment())
				{
					if (lBuffIdx >= lBuffLen)
						errorPost("Bad input data - Pos[" + (lBuffIdx + 1) + "]");
					
					
					char lCharCtrl = aValue[lBuffIdx];

                    if (!((CJFmtCtrlComment)lCtrl).checkInput(lCharCtrl))
                    {
                        errorPost("Unexpected comment character[" + lCharCtrl + "] - Pos[" + (lBuffIdx + 1) + "]");
					}
					
					lBuffIdx++;
					lCtrl = getFmtCtrlList().getFmtCtrl(lCtrlIdx);
					lCtrlIdx++;
				}
				
				// ----------------
				// Read input buffer values
				if (lCtrl != null && (lBuffIdx < lBuffLen))
				{
					if (lCtrl.isDecimalSeparator())
					{
						char lCharInput = aValue[lBuffIdx];

                        if (!((CJFmtCtrlSepDecimal)lCtrl).checkInput(lCharInput, aCtx))
                        {
                            errorPost("Bad decimal separator[" + lCharInput + "] - Pos[" + (lBuffIdx + 1) + "]");
                        }
						else
						{
							// readDecimalSep also forces an integer part of '0', so '.5' reads as
							// a value.
							lDecimal.readDecimalSep();
							lBuffIdx++;
						}
					}
					else
					{
						CJFmtCtrlNum lCtrlNum = (CJFmtCtrlNum) lCtrl;

                        if (lCtrlNum.isIntegerPart())
                        {
                            // Numeric readers return the index of the first character they did not
                            // consume, and the next control starts there.
                            lBuffIdx = unFormatInteger(lDecimal, lBuffIdx, aValue, aCtx);
                        }
						else if (lCtrlNum.isDecimalPart())
						{
							lBuffIdx = unFormatDecimal(lDecimal, lBuffIdx, aValue, aCtx);
						}
					}
				}
			}
			
			// ----------------
			// Check Only Ctrls OR Check Buffer input not fully read
			if (lBuffIdx < lBuffLen)
			{
				errorPost("Unexpected character[" + aValue[lBuffIdx] + "] - Pos[" + (lBuffIdx + 1) + "]");
			}
			else if (lCtrlIdx < lNbCtrl && (lBuffIdx < lBuffLen))
			{
				errorPost("Bad ending value [" + aValue[lBuffIdx] + "] - Pos[" + (lBuffIdx + 1) + "]");
			}
			
			return lDecimal;
		}

		protected internal virtual void unFormatCheckValue(IJFmtContext aCtx, CJFmtNumber aDecimal)
		{
			if (aDecimal == null)
				errorPost("Bad numeric value");

            if (optSignDisplayPlus() && !aDecimal.readHasSign())
                errorPost("Sign is missing");
		}
		
		/// <summary>
		/// Consumes digits, one sign, padding characters and thousand separators from aValIdx. It
		/// stops at the context decimal separator or any other character and leaves that character
		/// for the next control. aValIdx must lie inside aValue, because the first character is
		/// read unchecked.
		/// </summary>
		protected internal virtual int unFormatInteger(CJFmtNumber aDecimal, int aValIdx, System.String aValue, IJFmtContext aCtx)
		{
			char lChrTH = optGetSepThousand(aCtx);
			
			// ----------------
			// pattern - ###.##"90"
			int lValLen = aValue.Length;
			int lValIdx = aValIdx;
			
			int lValReadLen = 0;
			bool lStop = false;
			while (!lStop)
			{
				char lValChar = aValue[lValIdx];

                if (lValChar == aCtx.fmtCtxDecimalSep())
                {
                    lStop = true;
                }
				else if (isDigit(lValChar))
				{
					// OK
					aDecimal.readIntPartAdd(lValChar);
					++lValReadLen;
				}
				else if ((lValChar == '-') || (lValChar == '+'))
				{
					// A second sign, or '+' when option '-' is off, ends the integer part without
					// consuming the character.
					if ((aDecimal.readHasSign()) || ((lValChar == '+') && !optSignDisplayPlus()))
						lStop = true;
					aDecimal.readSetSign(lValChar);
				}
				else if (pAdjustInteger != NULL_CHAR && (lValChar == pAdjustInteger))
				{
					// Padding is counted in getLeftAdjustLen, which checkDecimalEmpty consults.
					aDecimal.readLeftAdjustAdd();
					++lValReadLen;
				}
				else
				{
                    // Thousand separators are skipped only when option '3' is on; any other
                    // character ends the part.
                    lStop = (lChrTH == NULL_CHAR) || !(lChrTH == lValChar);
				}
				
				if (!lStop)
				{
					lValIdx++;
					lStop = (lValIdx >= lValLen);
				}
			}
			return lValIdx;
		}
		
		/// <summary>
		/// Consumes decimal digits and at most one trailing sign, such as the '-' in '50-' for a
		/// right-side sign. It stops without consuming at anything else, and an index already at
		/// the end comes back unchanged.
		/// </summary>
		protected internal virtual int unFormatDecimal(CJFmtNumber aDecimal,int aValIdx, System.String aValue, IJFmtContext aCtx)
		{
			// ----------------
			// pattern - ###.##"90"
			int lValIdx = aValIdx;
			int lValLen = aValue.Length;
			bool lStop = lValIdx >= lValLen;
			while (!lStop)
			{
				char lValChar = aValue[lValIdx];

                if (isDigit(lValChar))
                {
                    // OK
                    aDecimal.readDecPartAdd(lValChar);
                }
                else if ((lValChar == '-') || (lValChar == '+'))
                {
                     if ((aDecimal.readHasSign()) || ((lValChar == '+') && !optSignDisplayPlus()))
                         lStop = true;
                     else
                         aDecimal.readSetSign(lValChar);
                }
                else
                {
					lStop = true;
				}
				
				if (!lStop)
				{
					lValIdx++;
					lStop = (lValIdx >= lValLen);
				}
				// else ... Ne Pas Conso
			}
			
			return lValIdx;
		}
		
		public virtual bool checkDecimalEmpty(CJFmtNumber aDecimal)
		{
            // A separator or a sign always means a value. Otherwise a number with zero decimals is
            // empty exactly when it is zero, so '', '000' and '   ' are empty while '5' is not.
            if ((aDecimal.readHasDecimalSep()) || (aDecimal.readHasSign()))
                return false;
			
            if ((aDecimal.isInteger()))
                return aDecimal.isZero();

            // Only adjust bring (one or many) adjust 
            if (pAdjustInteger == NUM_ADJUST_INT_DEF)
                return true;

			return (aDecimal.getLeftAdjustLen() == 0);
		}

		/// <summary>
		/// Maps option characters to flags ('3', '-', '+', 'D', '0', '*', 'v'); any other character
		/// goes to the base parser, whose returned index is passed back.
		/// </summary>
		public override int parseOptions(char aChar, int aIdx, System.String aOptionStr)
		{
			bool lIsProcessed = true;
			switch (aChar)
			{
				
				case '3': 
					pSepThousand = true;
					break;
				
				case '-': 
					pSignDisplayPlus = true;
					break;
				
				case '+': 
					pPositiveNumber = true;
					break;

                case 'D':
                    pSignDisplayRight = true;
                    break;

                case '0':
                    pAdjustInteger = NUM_ADJUST_INT_0;
                    break;

                case '*':
                    pAdjustInteger = NUM_ADJUST_INT_STAR;
                    break;
				
				// %v display '#' when editing
				case 'v': 
					pVON = true;
					break;
				
				default: 
					lIsProcessed = false;
					break;
				
			}
			
			if (!lIsProcessed)
                return base.parseOptions(aChar, aIdx, aOptionStr);
			
			// Options handled here return aIdx unchanged.
			return aIdx;
		}

        public override StringBuilder toStringBuffer()
		{
			// Adds the option flags to the base description for diagnostics; AdjustLeft also shows
			// the padding character when one is set.
			StringBuilder lRetVal = base.toStringBuffer();

            lRetVal.Append("pSepThousand[").Append(pSepThousand).Append("]");
            lRetVal.Append("-pSignDisplay[").Append(pSignDisplayPlus).Append("]");
            lRetVal.Append("-pSignDisplayRight[").Append(pSignDisplayRight).Append("]");
            lRetVal.Append("-pPositive[").Append(pPositiveNumber).Append("]");
			lRetVal.Append("-AdjustLeft[").Append(pAdjustInteger != NULL_CHAR).Append((pAdjustInteger != NULL_CHAR)?"-'" + pAdjustInteger + "']":"]").Append("\n");
			return lRetVal;
		}
	}
}
