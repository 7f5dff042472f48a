/*
 * Alphanumeric format chosen by option W; adds nothing to its base.
 */
namespace com.lornetro.x3.formaterJ
{
	internal class CJFmtFormatAlphaNumLabel:CJFmtFormatAlphaNum
	{
		public CJFmtFormatAlphaNumLabel(bool aIsVisible,System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
		}
	}
}
