/*
 * Numeric format with a single total digit count read from 'F' characters; each value decides how
 * its digits split between the integer and decimal parts. With six digits, 12.345 keeps all three
 * decimals and gets an integer slot of 3, while 1234.567 gets an integer slot of 4 and its
 * decimals cut to 2. A separator is used only when the decimal part is non-zero, both in
 * formatting and unformatting.
 */
using System;
using com.lornetro.x3.formaterJ.ctrl;

namespace com.lornetro.x3.formaterJ
{
	public class CJFmtFormatNumFloat : CJFmtFormatNumAbstract
	{
	    protected internal int pLength = 0;
	    
	    public CJFmtFormatNumFloat(bool aIsVisible, System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
			// Null
		}
		
		protected internal override int formatGetTotalLength()
		{
			return pLength;
		}
		
		public override int formatGetDecimalLength(CJFmtNumber aDecimal)
		{
		    // Lengths are stored digit counts, so trailing decimal zeros do not use up positions.
		    int lDecLen = aDecimal.getDecimalPartLen();
		    int lIntLen = aDecimal.getIntegerPartLen();
		    
		    if (lDecLen + lIntLen > pLength)
		    {
		        if (pLength > lIntLen)
		            return pLength - lIntLen;
		        
		        // Once the integer digits fill the total, the decimals are dropped.
		        return 0;
		    }
		    
		    return lDecLen;
		}
		
		public override int formatGetIntegerLength(CJFmtNumber aDecimal)
		{
		    int lDecLen = aDecimal.getDecimalPartLen();
		    int lIntLen = aDecimal.getIntegerPartLen();
		    
		    if (lDecLen + lIntLen > pLength)
		    {
		        if (pLength > lIntLen)
		            return lIntLen;
		        
		        // The integer digits alone exceed the total, as with 12345678 in six digits; the
		        // slot is capped at pLength and formatInteger then posts its overflow error.
		        return pLength;
		    }
		    
		    // When everything fits, the integer slot takes the remaining positions: 6-3=3 for
		    // 12.345, so padding keeps the total width.
		    return pLength-lDecLen;
		}
		
		protected internal override bool formatAddDecimalSep(CJFmtNumber aDecimal)
		{
			return (pLength != 0) && !aDecimal.decimalPartIsZero();
		}


		protected internal override bool unFormatAddDecimalSep(CJFmtNumber aDecimal)
		{
			return !aDecimal.decimalPartIsZero();
		}


		public override System.String unformatField(IJFmtContext aCtx, System.String aValue, bool aX3Data)
		{
            // A zero-length format unformats to an empty string.
            if (pLength == 0)
                return "";

		    return base.unformatField(aCtx, aValue, aX3Data);
		}

		protected internal override void unFormatCheckValue(IJFmtContext aCtx, CJFmtNumber aDecimal)
		{
            base.unFormatCheckValue(aCtx, aDecimal);
		}

        // ---------
        // Parsing format

		protected internal override CJFmtParserCtx parseFormatNewCtx()
		{
			return new CJFmtParserCtxFloat();
		}

		protected internal override bool parseFormatCheck(char aChar, CJFmtParserCtx aParseCtx, IJFmtContext aFmtCtx)
		{
			return aChar == 'F';
		}

		protected internal override void parseFormatStop(CJFmtParserCtx aCtx)
		{
			CJFmtParserCtxFloat l_ParseLoopCtx = (CJFmtParserCtxFloat) aCtx;
			pLength = l_ParseLoopCtx.getLength();
			
			CJFmtCtrlListNum lCtrlListNum = new CJFmtCtrlListNum(l_ParseLoopCtx);
			aCtx.setFmtCtrlList(lCtrlListNum);
			base.parseFormatStop(aCtx);
		}
		
		// ---------
		// Factory
		public static CJFmtFormat newFormat(IJFmtContext aCtx, bool aIsVisible, System.String aDescrStr, System.String aOptionStr, System.String aFormatStr, bool aInputFmt)
		{
			CJFmtFormat lFmt = new CJFmtFormatNumFloat(aIsVisible, aDescrStr);
			lFmt.parse(aCtx, aOptionStr, aFormatStr, aInputFmt);
			
			return lFmt;
		}
	}
}
