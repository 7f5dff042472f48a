/*
 * Alphanumeric format chosen by option I; adds nothing to its base.
 */
namespace com.lornetro.x3.formaterJ
{
	internal class CJFmtFormatAlphaNumImage:CJFmtFormatAlphaNum
	{
		public CJFmtFormatAlphaNumImage(bool aIsVisible,System.String aDescrStr):base(aIsVisible, aDescrStr)
		{
		}
	}
}
