/*
 * Alphanumeric format chosen by option V; adds nothing to its base.
 */
namespace com.lornetro.x3.formaterJ
{
	internal class CJFmtFormatAlphaNumStyle:CJFmtFormatAlphaNum
	{
		public CJFmtFormatAlphaNumStyle(bool aIsVisible,System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
		}
	}
}
