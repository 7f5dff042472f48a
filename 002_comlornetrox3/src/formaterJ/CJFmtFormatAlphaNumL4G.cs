/*
 * Alphanumeric format chosen by option @; adds nothing to its base.
 */
namespace com.lornetro.x3.formaterJ
{
	internal class CJFmtFormatAlphaNumL4G:CJFmtFormatAlphaNum
	{
		public CJFmtFormatAlphaNumL4G(bool aIsVisible,System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
		}
	}
}
