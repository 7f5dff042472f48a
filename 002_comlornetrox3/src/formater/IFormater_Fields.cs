/*
 * Holds two integer codes, 1 and 2, each paired with a text label, JNI and JAVA.
 */
namespace com.lornetro.x3.formater
{
	public struct IFormater_Fields
	{
		public static readonly int FORMATER_JAVA = 2;
		
		public static readonly int FORMATER_JNI = 1;
		
		public static readonly string LABEL_FORMATER_JAVA = "JAVA";
		
		public static readonly string LABEL_FORMATER_JNI = "JNI";
	}
}
