/*
 * Formats and unformats dates through a parsed list of date and comment controls. parseFormatStop
 * checks the day, month and year lengths, installs a CJFmtCtrlListDate and keeps the parser
 * context, which getDateReader and inputInitFormat later read. formatField reads the value into a
 * CJFmtDate with the X3 reader or with one built from the context's date order, then lets each
 * control write its part. unformatField consumes the input control by control and writes the date
 * back with the matching writer.
 */
namespace com.lornetro.x3.formaterJ
{
	using com.lornetro.x3.formaterJ.ctrl;
	using SupportClass = com.lornetro.x3.formaterJ.SupportClass;
	public class CJFmtFormatDate:CJFmtFormat
	{
		/// <summary>
		/// Set by option Z; when false, an empty or null date posts an error on formatting.
		/// </summary>
		private bool pAcceptNull = false;
		private CJFmtParserCtxDate pParserCtx = null;
		public CJFmtFormatDate(bool aIsVisible,System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
		}
		/// <summary>
		/// The context's Z flag also makes an empty date format as nothing.
		/// </summary>
		public override bool  optNoValueIfEmpty(IJFmtContext aCtx)
		{
			return (base.optNoValueIfEmpty(aCtx) || aCtx.fmtCtxDateIsZOn());
		}
		public virtual bool  optAcceptNull()
		{
			return pAcceptNull;
		}
		/// <summary>
		/// An empty date posts an error unless Z was given, then returns "" if the no-value option
		/// holds; otherwise it still runs through the controls. Non-empty X3 data gets its missing
		/// parts filled before output. On an exception the error is posted with the date settings
		/// and null is returned.
		/// </summary>
		public override System.String formatField(IJFmtContext aCtx, System.String aValue, bool aX3Data)
		{
			System.String result = null;
			try
			{
				CJFmtDate date = getDateReader(aCtx, aX3Data).read(aCtx, aValue);
				if (this.checkDateEmpty(date))
				{
					if (!this.pAcceptNull)
					{
						errorPost("NULL or empty dates are not allowed.");
					}
					if (this.optNoValueIfEmpty(aCtx))
					{
						return "";
					}
				}
				else if (aX3Data)
				{
					this.adjustX3Date(date);
				}
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				int ctrlCount = this.getFmtCtrlList().getSize();
				for (int idx = 0; idx < ctrlCount; idx++)
				{
					CJFmtCtrl ctrl = this.getFmtCtrlList().getFmtCtrl(idx);
					if (ctrl.isComment())
					{
						buffer.Append(((CJFmtCtrlComment)ctrl).getChar());
					}
					else
					{
						((CJFmtCtrlDate)ctrl).dateToFormat(date, aCtx, buffer);
					}
				}
				result = buffer.ToString();
			}
			catch(System.Exception e)
			{
				System.String msg = e.Message == null ? e.GetType().FullName : e.Message;
				this.errorPostFormat("FormatField - " + msg + " - isX3Data[" + aX3Data + "] - Input[" + aValue + "] - " + this.getDateContext(aCtx));
			}
			return result;
		}
		public override System.String unformatField(IJFmtContext aCtx, System.String aValue, bool aX3Data)
		{
			CJFmtDate date = new CJFmtDate();
			try
			{
				// Blank-only input becomes "", so the loop does not run and the empty date leads
				// to X3NULL_STR or "".
				System.String value = CJFmtObject.strIsNullEmptyOrSpaceOnly(aValue) ? "" : aValue;
				bool checkState = true;
				int valueLen = value.Length;
				int ctrlCount = this.getFmtCtrlList().getSize();
				int ctrlIdx = 0;
				int pos = 0;
				while (pos < valueLen && ctrlIdx < ctrlCount)
				{
					CJFmtCtrl ctrl = this.getFmtCtrlList().getFmtCtrl(ctrlIdx);
					ctrlIdx++;
					// Each comment control consumes exactly one input character, which must pass
					// its checkInput.
					while (ctrl != null && ctrl.isComment())
					{
						if (pos >= valueLen)
						{
							errorPost("Bad input data - Pos[" + (pos + 1) + "]");
						}
						char car = aValue[pos];
						if (!((CJFmtCtrlComment)ctrl).checkInput(car))
						{
							errorPost("Bad character[" + car + "] - Pos[" + (pos + 1) + "]");
						}
						pos++;
						ctrl = this.getFmtCtrlList().getFmtCtrl(ctrlIdx);
						ctrlIdx++;
					}
					if (ctrl != null)
					{
						CJFmtCtrlDate dateCtrl = (CJFmtCtrlDate)ctrl;
						// Each date control takes exactly getFormatLen characters; running short
						// posts an error.
						char[] part = new char[dateCtrl.getFormatLen()];
						for (int idx = 0; idx < dateCtrl.getFormatLen(); idx++)
						{
							if (pos >= valueLen)
							{
								errorPost("Bad input data - Pos[" + (pos + 1) + "]");
							}
							part[idx] = aValue[pos];
							pos++;
						}
						// checkState is passed from one control to the next.
						checkState = dateCtrl.checkUnFormat(aCtx, date, new System.String(part), checkState);
					}
				}
			}
			catch(System.Exception e)
			{
				System.String msg = e.Message == null ? e.GetType().FullName : e.Message;
				this.errorPostFormat("unFormatField - " + msg + " - isX3Data[" + aX3Data + "] - Input[" + aValue + "] - " + this.getDateContext(aCtx));
			}
			// Unlike formatField, a caught error does not end the method: whatever parts were read
			// are still checked for emptiness and written.
			if (this.checkDateEmpty(date))
			{
				if (aX3Data)
				{
					return CJFmtDate.X3NULL_STR;
				}
				return "";
			}
			if (aX3Data)
			{
				this.adjustX3Date(date);
			}
			return this.getDateWriter(aCtx, aX3Data).write(date, aCtx);
		}
		/// <summary>
		/// Relies on pParserCtx set by parseFormatStop; the date control list names the input
		/// format, which the context then returns.
		/// </summary>
		protected internal override CJFmtFormat inputInitFormat(IJFmtContext aCtx)
		{
			return aCtx.fmtCtxGetInputFormat(((CJFmtCtrlListDate)this.pParserCtx.getFmtCtrlList()).getInputFormat(aCtx, this));
		}
		/// <summary>
		/// Example: a date holding only month 3 gets the current year and day 1.
		/// </summary>
		private void  adjustX3Date(CJFmtDate aDate)
		{
			if (!aDate.hasYear())
			{
				aDate.setYear(CJFmtDate.getCurrentYear(true));
			}
			if (!aDate.hasMonth())
			{
				aDate.setMonth(1);
			}
			if (!aDate.hasDay())
			{
				aDate.setDay(1);
			}
		}
		protected internal virtual com.lornetro.x3.formaterJ.CJFmtDateReadWriter getDateReader(IJFmtContext aCtx, bool aX3Data)
		{
			if (aX3Data)
			{
				return CJFmtDateReadWriter.getX3ReadWriter();
			}
			return CJFmtDateReadWriter.newReaderWriter(aCtx.fmtCtxDateOrder(), this.pParserCtx);
		}
		/// <summary>
		/// Uses the same object as reading, so formatting and unformatting share one layout.
		/// </summary>
		protected internal virtual com.lornetro.x3.formaterJ.CJFmtDateReadWriter getDateWriter(IJFmtContext aCtx, bool aX3Data)
		{
			return this.getDateReader(aCtx, aX3Data);
		}
		public virtual bool  checkDateEmpty(CJFmtDate aDate)
		{
			return aDate.isDateNull();
		}
		protected internal override CJFmtParserCtx parseFormatNewCtx()
		{
			return new CJFmtParserCtxDate();
		}
		protected internal override bool parseFormatCheck(char aChar, CJFmtParserCtx aParseCtx, IJFmtContext aFmtCtx)
		{
			if((aChar == F_FRM_YEAR) || (aChar == F_FRM_MONTH))
			{
					return true;
			}
			
			if(aChar == F_FRM_DAY)
			{
					return true;
			}
			
			return false;
		}
		/// <summary>
		/// Day length must be 0 or FMT_DATE_DAY_DD, month 0 or at least FMT_DATE_MONTH_MM, and year
		/// 0, FMT_DATE_YEAR_YY or FMT_DATE_YEAR_YYYY. pParserCtx is stored only after
		/// base.parseFormatStop returns.
		/// </summary>
		protected internal override void  parseFormatStop(CJFmtParserCtx aCtx)
		{
			CJFmtParserCtxDate dateCtx = (CJFmtParserCtxDate)aCtx;
			int len = dateCtx.getLengthDay();
			if (len != 0 && len != FMT_DATE_DAY_DD)
			{
				this.errorPostFormat("Bad day format");
			}
			len = dateCtx.getLengthMonth();
			if (len != 0 && len < FMT_DATE_MONTH_MM)
			{
				this.errorPostFormat("Bad month format");
			}
			len = dateCtx.getLengthYear();
			if (len != 0 && len != FMT_DATE_YEAR_YY && len != FMT_DATE_YEAR_YYYY)
			{
				this.errorPostFormat("Bad year format");
			}
			CJFmtCtrlListDate ctrlList = new CJFmtCtrlListDate(dateCtx);
			aCtx.setFmtCtrlList(ctrlList);
			base.parseFormatStop(aCtx);
			this.pParserCtx = dateCtx;
		}
		/// <summary>
		/// Returns aIdx unchanged because Z takes one character.
		/// </summary>
		public override int parseOptions(char aChar, int aIdx, System.String aOptionStr)
		{
			if (aChar != 'Z')
			{
				return base.parseOptions(aChar, aIdx, aOptionStr);
			}
			
			this.pAcceptNull = true;
			return aIdx;
		}
		public override System.Text.StringBuilder toStringBuffer()
		{
			System.Text.StringBuilder sb = base.toStringBuffer();
			sb.Append("AcceptNull[").Append(this.pAcceptNull).Append("]");
			sb.Append("\n");
			return sb;
		}
		/// <summary>
		/// Builds the diagnostic suffix of error messages; an unknown date order prints "??".
		/// </summary>
		protected internal virtual System.String getDateContext(IJFmtContext aCtx)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int dateOrder = aCtx.fmtCtxDateOrder();
			sb.Append("DateSens[");
			System.String order;
			switch (dateOrder)
			{
				case FTM_X3DATE_MDY:
					order = "MDY";
					break;
				case FTM_X3DATE_DMY:
					order = "DMY";
					break;
				case FTM_X3DATE_YMD:
					order = "YMD";
					break;
				default:
					order = "??";
					break;
			}
			sb.Append(order);
			sb.Append("] - DateSep[" + aCtx.fmtCtxDateSep() + "] - DatePivot[" + aCtx.fmtCtxDatePivot() + "] - ZOn[" + aCtx.fmtCtxDateIsZOn() + "]");
			return sb.ToString();
		}
		/// <summary>
		/// Unlike the alphanumeric factory, no subclass is chosen and the whole option string is
		/// parsed.
		/// </summary>
		public static CJFmtFormat newFormat(IJFmtContext aCtx, bool aIsVisible, System.String aDescrStr, System.String aOptionStr, System.String aFormatStr, bool aInputFmt)
		{
			CJFmtFormatDate format = new CJFmtFormatDate(aIsVisible, aDescrStr);
			format.parse(aCtx, aOptionStr, aFormatStr, aInputFmt);
			return format;
		}
	}
}
