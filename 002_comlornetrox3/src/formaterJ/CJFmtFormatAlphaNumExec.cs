/*
 * Alphanumeric format chosen by option U; adds nothing to its base.
 */
namespace com.lornetro.x3.formaterJ
{
	internal class CJFmtFormatAlphaNumExec:CJFmtFormatAlphaNum
	{
		public CJFmtFormatAlphaNumExec(bool aIsVisible,System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
		}
	}
}
