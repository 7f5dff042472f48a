/*
 * Alphanumeric format chosen by option R, keeping the following option character as pType.
 */
namespace com.lornetro.x3.formaterJ
{
	internal class CJFmtFormatAlphaNumRtf:CJFmtFormatAlphaNum
	{
		internal char pType;
		public CJFmtFormatAlphaNumRtf(bool aIsVisible,System.String aDescrStr,char aType):base(aIsVisible, aDescrStr)
		{
			this.pType = aType;
		}
	}
}
