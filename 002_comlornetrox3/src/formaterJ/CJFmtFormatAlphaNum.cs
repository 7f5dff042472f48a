/*
 * Formats and unformats alphanumeric fields against a parsed list of character controls, with
 * optional blank trimming, keyword checks or keyword substitution, and fixed-width alignment.
 * newFormat picks a subclass from the first option character, then parse drives parseFormatCheck
 * and parseOptions, which set the fields that formatField later reads. formatField fills one
 * output slot per control, then applies trimming, then keyword handling, then left alignment, in
 * that order. unformatField goes the other way, dropping comment positions and keeping only
 * checked data characters.
 */
namespace com.lornetro.x3.formaterJ
{
	using com.lornetro.x3.formaterJ.ctrl;
	using SupportClass = com.lornetro.x3.formaterJ.SupportClass;
	public class CJFmtFormatAlphaNum:CJFmtFormat
	{
		/// <summary>
		/// Marks "no trimming"; parseOptions replaces it with a digit from '0' to '5' chosen by the
		/// v option.
		/// </summary>
		private const char FMT_CHAR_NOVIREBLC = 'x';
		/// <summary>
		/// Trim mode: '0' leading, '1' trailing, '2' both, '3' first word only, '4' all blanks
		/// removed, '5' runs of blanks collapsed to one.
		/// </summary>
		private char pVireBlanc = FMT_CHAR_NOVIREBLC;
		private bool pLeftAlign = true;
		private bool pL4GTokenize = false;
		private bool pL4GNoTokens = false;
		private bool pCheckCasse = false;
		public CJFmtFormatAlphaNum(bool aIsVisible,System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
		}
		/// <summary>
		/// True for any mode set by v, including '3' to '5', which checkVireBlc handles apart from
		/// the begin and end trimming.
		/// </summary>
		public virtual bool  vireBlancs()
		{
			return pVireBlanc != FMT_CHAR_NOVIREBLC;
		}
		public virtual bool  vireBlancsBegin()
		{
			return (pVireBlanc == '0' || pVireBlanc == '2');
		}
		/// <summary>
		/// Trailing trim also applies whenever the context's V flag is on, whatever the mode.
		/// </summary>
		public virtual bool  vireBlancsEnd(IJFmtContext aCtx)
		{
			return ((aCtx.fmtCtxIsVOn() || pVireBlanc == '1') || pVireBlanc == '2');
		}
		public virtual bool  l4GTokenize()
		{
			return pL4GTokenize;
		}
		public virtual bool  l4GNoTokens()
		{
			return pL4GNoTokens;
		}
		public virtual bool  checkCasse()
		{
			return pCheckCasse;
		}
		/// <summary>
		/// Padding is skipped for modes '3' and '4' and whenever trailing blanks are trimmed, so a
		/// trimmed value keeps its shorter length. pLeftAlign starts true, and option b only sets
		/// it true again.
		/// </summary>
		public virtual bool  leftAlign(IJFmtContext aCtx)
		{
			return pLeftAlign && pVireBlanc != '4' && pVireBlanc != '3' && !vireBlancsEnd(aCtx);
		}
		/// <summary>
		/// Example, with each char passing checkChar unchanged: controls A, A, '-', A with "ab"
		/// give "ab- ". The two data slots take 'a' and 'b', the comment emits '-', and the
		/// exhausted value pads the last slot with a space. Characters beyond the last data control
		/// are dropped. On an exception the error is posted and null is returned.
		/// </summary>
		public override System.String formatField(IJFmtContext aCtx, System.String aValue, bool aX3Data)
		{
			System.String result = null;
			try
			{
				System.String value = aValue == null ? "" : aValue;
				int valueLen = value.Length;
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				// Stays true while every character checked so far came back as a space; checkChar
				// receives it.
				bool onlySpaces = true;
				int ctrlCount = this.getFmtCtrlList().getSize();
				int pos = 0;
				for (int idx = 0; idx < ctrlCount; idx++)
				{
					CJFmtCtrl ctrl = this.getFmtCtrlList().getFmtCtrl(idx);
					if (ctrl.isComment())
					{
						buffer.Append(ctrl.getChar());
					}
					else if (pos < valueLen)
					{
						CJFmtCtrlAlphaNum alphaCtrl = (CJFmtCtrlAlphaNum)ctrl;
						// If a rejected char posts an error and the loop goes on, pos is not
						// advanced and nothing is appended, so the same character meets the next
						// data control and the output is one slot shorter.
						char car = alphaCtrl.checkChar(aValue[pos], onlySpaces, this.checkCasse());
						if (car != CJFmtCtrl.FMT_CTRL_KO)
						{
							buffer.Append(car);
							pos++;
						}
						else
						{
							this.errorPostFormat("Bad character[" + aValue[pos] + "] - Pos[" + (pos + 1) + "]");
						}
						onlySpaces = onlySpaces && car == ' ';
					}
					else
					{
						buffer.Append(' ');
					}
				}
				// Post-processing is skipped only when the empty-value option holds and nothing
				// was appended.
				if (!this.optNoValueIfEmpty(aCtx) || buffer.Length != 0)
				{
					if (aCtx.fmtCtxIsVOn() || this.vireBlancs())
					{
						buffer = this.checkVireBlc(aCtx, buffer);
					}
					if (this.l4GNoTokens())
					{
						this.checkL4GNoTokens(buffer);
					}
					else if (this.l4GTokenize())
					{
						buffer = this.checkL4GTokenize(buffer);
					}
					// Alignment comes last so that the trimmed or tokenized text is padded or cut
					// to the control count.
					if (buffer.Length != 0 && this.leftAlign(aCtx))
					{
						buffer = this.checkLeftAlign(buffer, ctrlCount);
					}
				}
				result = buffer.ToString();
			}
			catch(System.Exception e)
			{
				System.String msg = e.Message == null ? e.GetType().FullName : e.Message;
				this.errorPostFormat("FormatField - " + msg + " - isX3Data[" + aX3Data + "] - Input[" + aValue + "]");
			}
			return result;
		}
		/// <summary>
		/// Only the first min(right-trimmed length, control count) characters are examined, so
		/// trailing blanks never count. Comment positions are verified and dropped, and when no
		/// data position holds a non-blank the result is "". Example: controls A, '-', A with "a-b"
		/// give "ab".
		/// </summary>
		public override System.String unformatField(IJFmtContext aCtx, System.String aValue, bool aX3Data)
		{
			System.String result = null;
			try
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				System.String value = aValue == null ? "" : strRightTrim(aValue);
				bool onlySpaces = true;
				int len = value.Length > this.getFmtCtrlList().getSize() ? this.getFmtCtrlList().getSize() : value.Length;
				for (int idx = 0; idx < len; idx++)
				{
					CJFmtCtrl ctrl = this.getFmtCtrlList().getFmtCtrl(idx);
					char car = aValue[idx];
					bool keep = false;
					bool valid;
					if (ctrl.isComment())
					{
						valid = ((CJFmtCtrlComment)ctrl).checkInput(car);
					}
					else
					{
						char checkedCar = ((CJFmtCtrlAlphaNum)ctrl).checkChar(aValue[idx], onlySpaces, this.checkCasse());
						valid = checkedCar != CJFmtCtrl.FMT_CTRL_KO;
						// A blank that the control refuses is tolerated as an empty slot rather
						// than an error; keep stays false, so it is not copied.
						if (!valid && car == ' ')
						{
							valid = true;
						}
						else
						{
							car = checkedCar;
							keep = valid;
						}
						onlySpaces = onlySpaces && car == ' ';
					}
					if (!valid)
					{
						this.errorPostFormat("Bad character[" + aValue[idx] + "] - Pos[" + (idx + 1) + "] - Input[" + value + "]");
					}
					else if (keep)
					{
						buffer.Append(car);
					}
				}
				if (onlySpaces)
				{
					result = "";
				}
				else
				{
					result = buffer.ToString();
				}
			}
			catch(System.Exception e)
			{
				System.String msg = e.Message == null ? e.GetType().FullName : e.Message;
				this.errorPostFormat("unFormatField - " + msg + " - isX3Data[" + aX3Data + "] - Input[" + aValue + "]");
			}
			return result;
		}
		/// <summary>
		/// Returns a new builder when the text changes and the argument itself otherwise. Examples:
		/// mode '3' turns "  ab cd" into "ab", mode '4' turns "a b c" into "abc", mode '5' turns "a
		/// b" into "a b", and mode '2' turns "  ab  " into "ab".
		/// </summary>
		protected internal virtual System.Text.StringBuilder checkVireBlc(IJFmtContext aCtx, System.Text.StringBuilder aValue)
		{
			if (aValue.Length == 0)
			{
				return aValue;
			}
			System.Text.StringBuilder result = null;
			int len = aValue.Length;
			if (this.pVireBlanc == '4')
			{
				result = new System.Text.StringBuilder();
				for (int idx = 0; idx < len; idx++)
				{
					char car = aValue[idx];
					if (car != ' ')
					{
						result.Append(car);
					}
				}
			}
			if (this.pVireBlanc == '3')
			{
				int start = 0;
				while (start < len && aValue[start] == ' ')
				{
					start++;
				}
				result = new System.Text.StringBuilder();
				for (int idx = start; idx < len; idx++)
				{
					char car = aValue[idx];
					if (car == ' ')
					{
						break;
					}
					result.Append(car);
				}
			}
			if (this.pVireBlanc == '5')
			{
				bool inSpaces = false;
				result = new System.Text.StringBuilder();
				for (int idx = 0; idx < len; idx++)
				{
					char car = aValue[idx];
					if (car != ' ')
					{
						result.Append(car);
						inSpaces = false;
					}
					else if (!inSpaces)
					{
						inSpaces = true;
						result.Append(car);
					}
				}
			}
			// Begin and end trimming then acts on the result of modes '3' to '5', if any.
			if (this.vireBlancsBegin() || this.vireBlancsEnd(aCtx))
			{
				if (result != null)
				{
					aValue = result;
					len = aValue.Length;
				}
				int begin = 0;
				if (this.vireBlancsBegin())
				{
					while (begin < len && aValue[begin] == ' ')
					{
						begin++;
					}
				}
				// If only blanks remain after the leading trim, begin reaches len and the result
				// is empty.
				if (begin < len)
				{
					int end = len;
					if (this.vireBlancsEnd(aCtx))
					{
						end = len - 1;
						// Scanning stops at begin, so an all-blank value with only trailing trim
						// gives end 0 and an empty result.
						while (end >= begin && aValue[end] == ' ')
						{
							end--;
						}
						end++;
					}
					// When nothing was trimmed, result stays as set by modes '3' to '5', or stays
					// null so the argument is returned.
					if (begin > 0 || end < len)
					{
						if (begin >= end)
						{
							result = new System.Text.StringBuilder(0);
						}
						else
						{
							result = new System.Text.StringBuilder().Append(aValue.ToString(begin, end - begin));
						}
					}
				}
				else
				{
					result = new System.Text.StringBuilder(0);
				}
			}
			return result == null ? aValue : result;
		}
		/// <summary>
		/// Pads in place when the text is shorter, so the caller's builder is modified. When it is
		/// longer, a new builder holds the first aSize characters. Example with aSize 5: "ab"
		/// becomes "ab   " and "abcdefg" becomes "abcde".
		/// </summary>
		protected internal virtual System.Text.StringBuilder checkLeftAlign(System.Text.StringBuilder aValue, int aSize)
		{
			int len = aValue.Length;
			if (len == aSize)
			{
				return aValue;
			}
			if (len < aSize)
			{
				for (int idx = len; idx < aSize; idx++)
				{
					aValue.Append(' ');
				}
				return aValue;
			}
			return new System.Text.StringBuilder().Append(aValue.ToString(0, aSize));
		}
		/// <summary>
		/// Only reports: every token known to CJFmtObdelixTokensList posts an error, and the text
		/// is left unchanged.
		/// </summary>
		protected internal virtual void  checkL4GNoTokens(System.Text.StringBuilder aValue)
		{
			com.lornetro.x3.formaterJ.SupportClass.Tokenizer st = new com.lornetro.x3.formaterJ.SupportClass.Tokenizer(aValue.ToString());
			while (st.HasMoreTokens())
			{
				System.String token = st.NextToken();
				if (CJFmtObdelixTokensList.obdelixExistsToken(token))
				{
					this.errorPostFormat("Lornetro tokens are forbidden [" + token + "]");
				}
			}
		}
		/// <summary>
		/// Splits on newline, carriage return, blank and '(' and rebuilds the text, replacing each
		/// token for which obdelixGetToken returns a value and appending the others as they are.
		/// </summary>
		protected internal virtual System.Text.StringBuilder checkL4GTokenize(System.Text.StringBuilder aValue)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			com.lornetro.x3.formaterJ.SupportClass.Tokenizer st = new com.lornetro.x3.formaterJ.SupportClass.Tokenizer(aValue.ToString(), "\n\r (", true);
			while (st.HasMoreTokens())
			{
				System.String token = st.NextToken();
				System.String keyword = CJFmtObdelixTokensList.obdelixGetToken(token);
				if (keyword == null)
				{
					result.Append(token);
				}
				else
				{
					result.Append(keyword);
				}
			}
			return result;
		}
		protected internal override CJFmtParserCtx parseFormatNewCtx()
		{
			return new CJFmtParserCtxAlphaNum();
		}
		/// <summary>
		/// Accepts the fixed control letters A, a, L, #, B, b, C and X, and any other letter the
		/// context declares as a dynamic control.
		/// </summary>
		protected internal override bool parseFormatCheck(System.Char aChar, CJFmtParserCtx aParseCtx, IJFmtContext aFmtCtx)
		{
			if (aChar == 'A' || aChar == 'a' || aChar == 'L' || aChar == '#' || aChar == 'B' || aChar == 'b' || aChar == 'C' || aChar == 'X')
			{
				return true;
			}
			return aFmtCtx.fmtCtxHasDynFmtCtrl(aChar);
		}
		protected internal override void  parseFormatStop(CJFmtParserCtx aCtx)
		{
			base.parseFormatStop(aCtx);
		}
		/// <summary>
		/// Returns the index of the last option character consumed, so two-character options
		/// advance it by one. Examples: "v3" at 0 sets mode '3' and returns 1; "v" or "v9" sets
		/// mode '0' and returns 0, leaving '9' for the next call; "TD" sets the no-tokens check,
		/// while a lone T sets tokenizing.
		/// </summary>
		public override int parseOptions(char aChar, int aIdx, System.String aOptionStr)
		{
			int result = aIdx;
			bool isLast = aIdx >= aOptionStr.Length - 1;
			bool handled = true;
			switch (aChar)
			{
				case 'A':
					this.pCheckCasse = true;
					break;
				case 'T':
					if (!isLast && aOptionStr[aIdx + 1] == 'D')
					{
						result++;
						this.pL4GNoTokens = true;
					}
					else
					{
						this.pL4GTokenize = true;
					}
					break;
				case 'b':
					this.pLeftAlign = true;
					break;
				case 'v':
					this.pVireBlanc = '0';
					if (!isLast)
					{
						char next = aOptionStr[aIdx + 1];
						if (next >= '0' && next <= '5')
						{
							this.pVireBlanc = next;
							result++;
						}
					}
					break;
				default:
					handled = false;
					break;
			}
			if (!handled)
			{
				result = base.parseOptions(aChar, aIdx, aOptionStr);
			}
			return result;
		}
		public override System.Text.StringBuilder toStringBuffer()
		{
			System.Text.StringBuilder sb = base.toStringBuffer();
			// Prints only whether trimming is on, not which mode.
			sb.Append("VireBlanc[").Append(this.vireBlancs()).Append("]");
			sb.Append("-AdjustLeft[").Append(this.pLeftAlign).Append("]");
			sb.Append("-L4GTokenize[").Append(this.pL4GTokenize).Append("]");
			sb.Append("-L4GNoTokens[").Append(this.pL4GNoTokens).Append("]");
			sb.Append("-CheckCasse[").Append(this.pCheckCasse).Append("]").Append("\n");
			return sb;
		}
		public static CJFmtFormat newFormat(IJFmtContext aCtx, bool aIsVisible, System.String aDescrStr, System.String aOptionStr, System.String aFormatStr, bool aInputFmt)
		{
			CJFmtFormatAlphaNum format = null;
			int optionStart = 0;
			if (aOptionStr.Length > 0)
			{
				switch (aOptionStr[0])
				{
					case 'H':
						format = new CJFmtFormatAlphaNumHelp(aIsVisible, aDescrStr);
						optionStart++;
						break;
					case 'R':
						if (aOptionStr.Length >= 2)
						{
							format = new CJFmtFormatAlphaNumRtf(aIsVisible, aDescrStr, aOptionStr[1]);
							optionStart += 2;
						}
						break;
					case '@':
						format = new CJFmtFormatAlphaNumL4G(aIsVisible, aDescrStr);
						optionStart++;
						break;
					case 'U':
						format = new CJFmtFormatAlphaNumExec(aIsVisible, aDescrStr);
						optionStart++;
						break;
					case 'V':
						format = new CJFmtFormatAlphaNumStyle(aIsVisible, aDescrStr);
						optionStart++;
						break;
					case 'W':
						format = new CJFmtFormatAlphaNumLabel(aIsVisible, aDescrStr);
						optionStart++;
						break;
					case 'I':
						format = new CJFmtFormatAlphaNumImage(aIsVisible, aDescrStr);
						optionStart++;
						break;
					default:
						break;
				}
			}
			if (format == null)
			{
				format = new CJFmtFormatAlphaNum(aIsVisible, aDescrStr);
			}
			format.parse(aCtx, aOptionStr.Substring(optionStart), aFormatStr, aInputFmt);
			return format;
		}
	}
}
