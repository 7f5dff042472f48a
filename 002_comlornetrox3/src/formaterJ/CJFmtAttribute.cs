/*
 * Splits the part of an options string between a start index and the first end delimiter into at
 * most eleven trimmed values, stored in a fixed array, and posts an error when no end delimiter
 * exists.
 */
using System;

namespace com.lornetro.x3.formaterJ
{
	/// <summary>
	/// Description résumée de CJFmtAttribute.
	/// </summary>
	internal class CJFmtAttribute : CJFmtObject
	{
		private static readonly String ATTR_DELIMS = F_STRUCT_ATTRIBSEP.ToString();
		private const int ATTR_MAX = 11;
		private String [] pAttrTab = new String[ATTR_MAX];
		private int pNbAttrib = 0;

		public CJFmtAttribute()
		{
			for (int i=0; i<ATTR_MAX; i++)
				this.pAttrTab[i] = null;
		}

		public virtual int parse(int aIdx, String aFormatDescr, String aOptions)
		{
			String lMessage = null;
			int lIndexEnd = aOptions.IndexOf(F_STRUCT_ATTRIBEND);
			if (lIndexEnd == -1)
				lMessage = "No end delimeter found ["+F_STRUCT_ATTRIBEND+"]";
			else
			{
				int lIndex = 0;
				// IndexOf searches from position 0, not from aIdx, so the end delimiter must lie
				// at or after aIdx or Substring throws; tokens past the eleventh are dropped, and
				// a missing end returns -1.
				SupportClass.Tokenizer vTok = new SupportClass.Tokenizer(aOptions.Substring(aIdx,lIndexEnd-aIdx),ATTR_DELIMS);
				while ((vTok.HasMoreTokens()) && (lIndex<ATTR_MAX))
				{
					this.pAttrTab[lIndex++] = strFullTrim(vTok.NextToken());
				} // End While
			}
			if (lMessage != null)
			{
				this.errorPost("Bad attribute description - " + lMessage + " [" + aFormatDescr + "]");
			}
			return lIndexEnd;
		}
	}
}
