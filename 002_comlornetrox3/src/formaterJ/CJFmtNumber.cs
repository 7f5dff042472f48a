/*
 * Accumulates a number read one character at a time as text, keeping sign, integer digits, decimal
 * digits, separator presence and a padding count separately. Readers feed it through the read*
 * methods, and formatters then query its lengths and strings. Leading integer zeros are never
 * stored, and decimal zeros are held back until a non-zero digit follows, so '007.500' stores
 * integer '7' and decimals '5'.
 */
using System;
using System.Text;

namespace com.lornetro.x3.formaterJ
{
	public class CJFmtNumber : CJFmtObject
	{
		private static readonly System.String DEC_NO_DECPART = "";
		
		private StringBuilder pIntegerPart = new StringBuilder();
		private StringBuilder pDecimalPart = new StringBuilder();

		private bool pDecPartIsZero = true;
		/// <summary>
		/// Count of decimal zeros read but not yet stored.
		/// </summary>
		private int pDecPartZeroCPt = 0;

		/// <summary>
		/// 0 means no sign was read, -1 negative, 1 explicit plus.
		/// </summary>
		private int pSign = 0;
		
		private bool pHasDecimalSep = false;
		
		private int pLeftAdjustLength = 0;
		
		public CJFmtNumber()
		{
			// Null
		}
		
		public virtual bool decimalPartIsZero()
		{
			return pDecPartIsZero;
		}
		
		public virtual System.String getDecimalPartStr()
		{
			if (isInteger())
				return DEC_NO_DECPART;

            // Remove not needed zeros for decimal part
            System.String lDecPart = pDecimalPart.ToString();
            int lDecPartIdx = lDecPart.Length;
            for (; lDecPartIdx > 0 && lDecPart[lDecPartIdx-1] == '0'; --lDecPartIdx) 
			{
				// Skip not needed decimal ending zeros
			}
            
			if (lDecPartIdx > 0 && lDecPartIdx != lDecPart.Length)
				return lDecPart.Substring(0, lDecPartIdx);
			return lDecPart;
		}
		
		public virtual int getDecimalPartLen()
		{
			return pDecimalPart.Length;
		}
		
		public virtual System.String getIntegerPartStr()
		{
			// An empty integer part, which is how zero is stored, reports as "0".
			return (pIntegerPart.Length == 0) ? "0" : pIntegerPart.ToString();
		}
		
		public virtual int getIntegerPartLen()
		{
			return pIntegerPart.Length;
		}
		
		public virtual int getTotalLen()
		{
			return getIntegerPartLen() + getDecimalPartLen();
		}
		
		public virtual int getLeftAdjustLen()
		{
			return pLeftAdjustLength;
		}


		public virtual bool isInteger()
		{
            // Any number with zero decimals counts as an integer, including '5.' and '5.00'.
            return decimalPartIsZero();
		}
		
		public virtual bool isZero()
		{
            if (pIntegerPart.Length == 0 || pIntegerPart.ToString() == "0")
                return decimalPartIsZero();
            
            return false;
		}

        public virtual bool isNegative()
		{
			return pSign < 0;
		}


		public virtual bool isPositive()
		{
			// An unsigned number counts as positive, and getSign gives '+' for it.
			return pSign >= 0;
		}
		
		public virtual char getSign()
		{
			return pSign >= 0?'+':'-';
		}

		public override System.String ToString()
		{
			StringBuilder lStr = new StringBuilder(getIntegerPartStr());
			
			if (readHasDecPart())
				lStr.Append('.').Append(getDecimalPartStr());

			return lStr.ToString();
		}
		
		public virtual bool readHasIntPart()
		{
			return !(pIntegerPart.Length == 0);
		}


		public virtual bool readHasDecPart()
		{
			return !(getDecimalPartLen() == 0);
		}

		public virtual bool readHasSign()
		{
			return !(pSign == 0);
		}
		
		public virtual bool readHasDecimalSep()
		{
			return pHasDecimalSep;
		}


		public virtual bool readSetSign(char aChar)
		{
            if (aChar == '-')
            {
                pSign = - 1;
                return true;
            }

            if (aChar == '+')
            {
                pSign = 1;
                return true;
            }

            return false;

		}

		public virtual void readIntPartAdd(char aChar)
		{
            // Not a zero at the beginning of the number
            int lIntVal = (int)System.Char.GetNumericValue(aChar);
            // Leading zeros are dropped, so the integer part stays empty for a zero.
            if (lIntVal != 0 || readHasIntPart())
				pIntegerPart.Append(aChar);
		}

		public virtual void readDecPartAdd(char aChar)
		{
			int lDecVal = (int) System.Char.GetNumericValue(aChar);
			if (lDecVal == 0)
			{
				pDecPartZeroCPt++;
			}
			else 
			{
				if (pDecPartIsZero)
					pDecPartIsZero = false;
					
				// Pending zeros are flushed before a non-zero digit: reading 1, 0, 5 stores '105',
				// while reading 5, 0 stores only '5'.
				for (;pDecPartZeroCPt > 0; pDecPartZeroCPt--)
					pDecimalPart.Append('0');
						
				pDecimalPart.Append(aChar);
			}
		}
		
		public virtual void readDecimalSep()
		{
			// Gives '.5' an integer part of '0' so readHasIntPart holds.
			if (pIntegerPart.Length == 0)
				pIntegerPart.Append('0'); // Add a Zero to be sure that a value will be read
			pHasDecimalSep = true;
		}
		
		public virtual int readLeftAdjustAdd()
		{
			pLeftAdjustLength++;
			return (pLeftAdjustLength);
		}
		
		public static CJFmtNumber getZero()
		{
			CJFmtNumber lFmtNum = new CJFmtNumber();
			// The leading zero is dropped, so the integer part stays empty, yet isZero holds and
			// the value prints as "0".
			lFmtNum.readIntPartAdd('0');
			return lFmtNum;
		}
	}
}
