/*
 * Alphanumeric format chosen by option H; adds nothing to its base.
 */
namespace com.lornetro.x3.formaterJ
{
	internal class CJFmtFormatAlphaNumHelp:CJFmtFormatAlphaNum
	{
		public CJFmtFormatAlphaNumHelp(bool aIsVisible,System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
		}
	}
}
