/*
 * Fixed-layout numeric format made of '#' and '.' characters, whose integer and decimal lengths
 * are set once parsing stops. parseFormatStop copies both lengths from the CJFmtParserCtxNum,
 * builds a CJFmtCtrlListNum from the same context as the control list, and then lets the base
 * finish. The separator is printed whenever decimals exist, so 12 with two decimals formats as
 * '12.00', but unformatting '12.00' gives '12'.
 */
using System;
using com.lornetro.x3.formaterJ.ctrl;

namespace com.lornetro.x3.formaterJ
{
	public class CJFmtFormatNumDecimal:CJFmtFormatNumAbstract
	{
		
		private int pIntegerLength = 0;
		private int pDecimalLength = 0;
		
		protected internal CJFmtFormatNumDecimal(bool aIsVisible, System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
			// Null
		}
		
		protected internal override int formatGetTotalLength()
		{
			return pDecimalLength + pIntegerLength;
		}
		
		public override int formatGetDecimalLength(CJFmtNumber aDecimal)
		{
			return pDecimalLength;
		}
		
		public override int formatGetIntegerLength(CJFmtNumber aDecimal)
		{
			return pIntegerLength;
		}
		
		protected internal override bool formatAddDecimalSep(CJFmtNumber aDecimal)
		{
			// The separator is printed even when the value has no decimals, because formatDecimal
			// pads them with zeros.
			return !(pDecimalLength == 0);
		}


		protected internal override bool unFormatAddDecimalSep(CJFmtNumber aDecimal)
		{
			// Zero decimals drop the separator on unformat, so '12.00' gives '12'.
			return pDecimalLength != 0 && !aDecimal.decimalPartIsZero();
		}
		
		public override System.String unformatField(IJFmtContext aCtx, System.String aValue, bool aX3Data)
		{
            // A format with no positions unformats to an empty string.
            if (pIntegerLength == 0 && pDecimalLength == 0)
                return "";
            
            return base.unformatField(aCtx, aValue, aX3Data);
		}


		protected internal override int unFormatInteger(CJFmtNumber aDecimal, int aValIdx, System.String aValue, IJFmtContext aCtx)
		{
			return base.unFormatInteger(aDecimal, aValIdx, aValue, aCtx);
		}


		protected internal override void unFormatCheckValue(IJFmtContext aCtx, CJFmtNumber aDecimal)
		{
            base.unFormatCheckValue(aCtx, aDecimal);
		}

		protected internal override CJFmtParserCtx parseFormatNewCtx()
		{
			return new CJFmtParserCtxNum();
		}

		protected internal override bool parseFormatCheck(char aChar, CJFmtParserCtx aParseCtx, IJFmtContext aFmtCtx)
		{
			// Only '.' and '#' count as layout characters for this format.
			return aChar == '.' || aChar == '#';
		}
		
		protected internal override void parseFormatStop(CJFmtParserCtx aCtx)
		{
			CJFmtParserCtxNum l_ParseLoopCtx = (CJFmtParserCtxNum) aCtx;
			pIntegerLength = l_ParseLoopCtx.intLength();
			pDecimalLength = l_ParseLoopCtx.decimalLength();
			
			CJFmtCtrlListNum lCtrlListNum = new CJFmtCtrlListNum(l_ParseLoopCtx);
			aCtx.setFmtCtrlList(lCtrlListNum);
			base.parseFormatStop(aCtx);
		}

		public static CJFmtFormat newFormat(IJFmtContext aCtx, bool aIsVisible, System.String aDescrStr, System.String aOptionStr, System.String aFormatStr, bool aInputFmt)
		{
			// newFormat creates the format and runs parse with the options and layout before
			// returning it.
			CJFmtFormat lFmt = new CJFmtFormatNumDecimal(aIsVisible, aDescrStr);
			lFmt.parse(aCtx, aOptionStr, aFormatStr, aInputFmt);
			
			return lFmt;
		}
	}
}
