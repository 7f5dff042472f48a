using com.lornetro.util;
using System;
using System.Text;

namespace com.lornetro.x3.formaterJ
{
	public class  CJFmtObject
	{
		/* Static constants */
		
		
		/// <summary> Some Extra-Formating Command
		/// 
		/// '=' character can not be used within a Opt
		/// 
		/// Not Visible format: Name is !NomExo01
		/// </summary>
		
		public const char F_STRUCT_NOVISIBLE = '-';
		
		/// <summary> Field and Title separator in a formating string,
		/// 
		/// define a VargetLongType format by setting a Label field,
		/// 
		/// see  F_SEPARE_PARAM_FMT </summary>
		
		public const char F_STRUCT_SEPARATOR = ':';
		
		public const char F_STRUCT_ATTRIBBEGIN = '{';
		public const char F_STRUCT_ATTRIBEND = '}';
		public const char F_STRUCT_ATTRIBSEP = ',';
		
		/// <summary> Alphanum data type </summary>
		
		public const char F_TYP_ALPHANUM = 'K';
		
		/// <summary> Numeric data type </summary>
		
		public const char F_TYP_NUMERIC = 'N';
		
		/// <summary> Date data type </summary>
		
		public const char F_TYP_DATE = 'D';
		
		/// <summary> Label data type </summary>
		
		public const char F_TYP_LIBELLE = 'L';
		
		/// <summary> CLOB if with Editor="aki2" in SOFACC </summary>
		
		
		public const char F_STYP_ALP_EDITORHLP = 'H';
		
		/// <summary> rtf clob if no other @ProcOption </summary>
		
		public const char F_STYP_ALP_EDITORRTF = 'R';
		
		
		/// <summary> BLOB ASCII rtf clob if with @FormatOption="1" </summary>
		
		public const char F_STYP_ALP_RTF_CLOB1 = '1';
		
		/// <summary> BLOB utf8 rtf clob if with @FormatOption="2" </summary>
		
		public const char F_STYP_ALP_RTF_CLOB2 = '2';
		
		/// <summary> BLOB utf16 rtf clob if with @FormatOption="3" </summary>
		
		public const char F_STYP_ALP_RTF_CLOB3 = '3';
		
		
		/// <summary> CLOB if with Editor="L4G" in SOFACC </summary>
		
		public const char F_STYP_ALP_EDITORL4G = '@';
		
		
		/// <summary> X3sub.exe (sub-execution) function </summary>
		
		public const char F_STYP_ALP_XECUTABLE = 'U';
		
		/// <summary> Characters Styling (color, bold...) </summary>
		
		public const char F_STYP_ALP_STYLE = 'V';
		
		/// <summary> Label Styling (color, bold...)  application-level only</summary>
		
		public const char F_STYP_ALP_LABEL = 'W';
		
		/// <summary> Image   application-level only </summary>
		
		public const char F_STYP_ALP_IMAGE = 'I';
		
		/// <summary> Not used </summary>
		
		public const char F_OPT_GEN_DISABLED = 'P';
		
		public const char F_OPT_GEN_NOVALUE_IFEMPTY = 'z';
		
		/// <summary> For MultiEntry List </summary>
		
		public const char F_OPT_ALP_CHECK_CASSE = 'A';
		
		public const char F_OPT_ALP_L4G = 'T';
		
		
		/// <summary> No OBDELIX test is done for list item </summary>
		
		public const char F_OPT_L4G_NOTOKADX = 'D';
		
		
		public const char F_OPT_ALP_LEFTALIGN = 'b';
		
		
		/// <summary> Directive style parameter </summary>
		
		public const char F_OPT_ALP_VIREBLC = 'v';
		
		/// <summary> Blanc at begining of string, not transformed  ex:' WORLD'</summary>
		
		public const char F_OPT_VRBLC_BEGIN = '0';
		
		/// <summary> Blanc at the end of string, not transformed ex:'WORLD '</summary>
		
		public const char F_OPT_VRBLC_END = '1';
		
		/// <summary> Blanc at the end and begining of string, not transformed ex:' WORLD '</summary>
		
		public const char F_OPT_VRBLC_BEGINEND = '2';
		
		/// <summary> Blanc at the end of first word, not transformed </summary>
		
		public const char F_OPT_VRBLC_FIRSTWORD = '3';
		
		/// <summary> Blanc everywhere </summary>
		
		public const char F_OPT_VRBLC_ALL = '4';
		
		/// <summary> Blanc only with double blanc </summary>
		
		public const char F_OPT_VRBLC_DOUBLE = '5';
		
		/// <summary> Distance of thousand '_' for Number (x3.1.working module)  </summary>
		
		public const char F_OPT_NUM_SEP_THOUSAND = '3';
		
		/// <summary> Num sign can be '-' or either '+'(old format)  </summary>
		
		public const char F_OPT_NUM_SIGN = '-';
		
		/// <summary> Num sign is CR or either VAR(old format)  </summary>
		
		public const char F_OPT_NUM_POSITIVE = '+';
		
		/// <summary> Num sign in the right </summary>
		
		public const char F_OPT_NUM_SIGN_RIGHT = 'D';
		
		/// <summary> * meaning adjust integer part with zero </summary>
		
		public const char F_OPT_NUM_ADJUSTINT_0 = '0';
		
		/// <summary> * meaning adjust integer part with star </summary>
		
		public const char F_OPT_NUM_ADJUSTINT_STAR = '*';
		
		
		public const char F_OPT_DATE_ACCEPTNULL = 'Z';
		
		/// <summary> Format description symbols
		/// 	open comment symbol, text after this symbol is not parsed for fields 
		/// </summary>
		
		public const char F_FRM_COMMENT_BEGIN = '[';
		
		/// <summary> close comment symbol, text after this symbol is not parsed for fields 
		/// </summary>
		
		public const char F_FRM_COMMENT_END = ']';
		
		/// <summary> letter forcing case, type must be a valid letter \ </summary>
		
		public const char F_FRM_LETTER_UPPERCASE = 'A';
		
		/// <summary> letter forcing case </summary>
		
		public const char F_FRM_LETTER_LOWERCASE = 'a';
		
		/// <summary> Letter accepting any letter (case check) \ </summary>
		
		public const char F_FRM_LETTER = 'L';
		
		/// <summary> a digit </summary>
		
		public const char F_FRM_DIGIT = '#';
		
		/// <summary> a digit or a letter uppercase </summary>
		
		public const char F_FRM_DIGIT_LETUPPER = 'B';
		
		/// <summary> a digit or a letter lowercase </summary>
		
		public const char F_FRM_DIGIT_LETLOWER = 'b';
		
		/// <summary> letter or digit </summary>
		
		public const char F_FRM_DIGIT_LETTER = 'C';
		
		/// <summary> letter, any cases </summary>
		
		public const char F_FRM_ALPHANUM = 'X';
		
		/// <summary> decimal separator </summary>
		
		public const char F_FRM_SEP_DECIMAL = '.';
		
		
		/// <summary> Format separator of Date day month and year </summary>
		
		public const char F_FRM_YEAR = 'Y';
		
		public const char F_FRM_MONTH = 'M';
		
		public const char F_FRM_DAY = 'D';

		//Number format
		
		public const char F_FRM_FLOAT = 'F';

		
		public const char F_FRM_SPLIT = '>';
		
		
		/// <summary> Type of Date order </summary>
		
		public const int FTM_X3DATE_MDY = 0;
		
		public const int FTM_X3DATE_DMY = 1;
		
		public const int FTM_X3DATE_YMD = 2;
		public static readonly int FTM_X3DATE_DEF_ORDER = FTM_X3DATE_YMD;
		
		public const int FTM_X3DATE_DEF_PIVOT = 1957;
		/// <summary>
		/// Sentinel for "no integer"; str2Int returns it on any parse failure, so a real input of
		/// -1 cannot be told apart from bad input.
		/// </summary>
		public static readonly int NULL_INT = -1;
		
		public const int FMT_DATE_DAY_DD = 2;
		
		public const int FMT_DATE_YEAR_YY = 2;
		
		public const int FMT_DATE_YEAR_YYYY = 4;
		
		public const int FMT_DATE_MONTH_MM = 2;
		
		public const int FMT_DATE_MONTH_MMM = 3;
		public static readonly char NULL_CHAR = '\0';
		
		public const char FTM_X3NUM_SEP_DEC = '.';
		
		public const char FTM_NUM_SEP_DECIMALES = '.';
		public const char FTM_INPUT_SEP_DATE = '/';
		/// <summary>
		/// Descriptive strings are built as " id=[value]", so a value containing ']' cannot be told
		/// apart from the closing mark.
		/// </summary>
		private const string DESCR_VALUE_START = "=[";
		private const char DESCR_VALUE_END = ']';
		private const string NULL = "null";
		
		
		public CJFmtObject()
		{
		}
		
		/// <summary> The method <code>errorPost</code>  throw a CJFmtException Exception with a message
		/// 
		/// </summary>
		/// <param >aFormatDescr    The Format Description )
		/// </param>
		/// <param >aMsg            Message (ex: "input value to large" )
		/// 
		/// </param>
		
        /// <exclude></exclude>
        public virtual void errorPost(string aMsg, string aFormatDescr)
        {
            // Always throws; a null format description only leaves out the " - Format='...'"
            // suffix.
            throw new CJFmtException(aMsg + ((aFormatDescr == null) ? "" : (" - Format='" + aFormatDescr + "'")));
        }

        /// <exclude></exclude>
        public virtual void errorPost(string aMsg)
        {
            // Always throws, with the short runtime class name appended.
            throw new CJFmtException(aMsg + " - Class='" + getClassName() + "'");
        }

        ///<summary>
        /// Returns the name of this class.
        ///</summary>
        ///<returns>the name of this class</returns>
        ///<remarks>This method does not include the full path.
        /// The full class name can be obtained by using the .NET <see cref="System.Type"/>.
        ///</remarks>
        public virtual string getClassName()
        {
            // Remove the full path
            string className = this.GetType().FullName;
            // Keeps only the text after the last '.', e.g. "a.b.CJFmtCtrlDigit" becomes
            // "CJFmtCtrlDigit".
            int pos = className.LastIndexOf('.');
            //
            if (pos != -1)
            {
                className = className.Substring(pos + 1);
            }
            //
            return className;
        }

        
        /// <exclude></exclude>
        public static void  errorPostStatic(string aMsg, string aFormatDescr)
		{
			// Builds the same message as the instance overload, but without a class name, because
			// there is no instance.
			errorPostStatic(aMsg + ((aFormatDescr == null)?"":(" - Format='" + aFormatDescr + "'")));
		}
		
		
        /// <exclude></exclude>
        public static void errorPostStatic(string aMsg)
        {
            throw new CJFmtException(aMsg);
        }

		/// <exclude></exclude>
		public static int str2Int(string aStr)
		{
			try
			{
				// Any failure (null, empty, non-numeric or overflow) is caught below and mapped to
				// NULL_INT.
				return System.Int32.Parse(aStr);
			}
			catch (System.Exception)
			{
				return NULL_INT;
			}
		}
		
		/// <exclude></exclude>
		public static bool isLetterUp(char aChar)
		{
			// ASCII only; accented or other Unicode letters are not letters for these checks.
			return (aChar >= 'A') && (aChar <= 'Z');
		}
		
		/// <exclude></exclude>
		public static bool isLetterLow(char aChar)
		{
			return (aChar >= 'a') && (aChar <= 'z');
		}
		
		/// <exclude></exclude>
		public static bool isLetter(char aChar)
		{
			return isLetterUp(aChar) || isLetterLow(aChar);
		}
		
		/// <exclude></exclude>
		public static bool isDigit(char aChar)
		{
			// ASCII digits only, unlike Char.IsDigit.
			return (aChar >= '0') && (aChar <= '9');
		}


        /// <summary>
        /// Returns max of two ints.
        /// </summary>
        /// <param name="a">first int</param>
        /// <param name="b">second int</param>
        /// <returns>max of the two</returns>
        public static int max(int a, int b)
		{
			return (a > b)?a:b;
		}
		
		/// <exclude></exclude>
		public static int min(int a, int b)
		{
			return (a < b)?a:b;
		}
		
		/// <summary> The method <code>strIsNullEmptyOrSpaceOnly</code>  returns true if
		/// 
		/// the String arg is null, or sapce, or space only
		/// 
		/// </summary>
		/// <param >aStr     Input value</param>
		/// <returns>        true if trim String is emty Otherwize
		/// 
		/// </returns>
		
        /// <exclude></exclude>
		public static bool strIsNullEmptyOrSpaceOnly(string aStr)
		{
			if (aStr == null)
				return true;
			
			if (aStr.Length == 0 )
				return true;
			
			int nbCh = aStr.Length;
			// A non-empty string can only be all spaces if both ends are spaces, so this pair of
			// checks rejects most strings before the loop. Only ' ' counts; tabs are not blank
			// here.
			if (aStr[0] == ' ' && aStr[nbCh - 1] == ' ')
			{
				nbCh--;
				// The loop scans only the interior, because index 0 and the last index were
				// already checked.
				for (int i = 1; i < nbCh; i++)
					if (aStr[i] != ' ')
						return false;
				return true;
			}
			return false;
		}
		
		/// <summary> The method <code>strFullTrim</code> returns a new string without blank characters
		/// 
		/// and substring of the parameter.
		/// 
		/// </summary>
		/// <param >aStr     Input value</param>
		/// <returns>        a new substring of value removing blank chars
		/// 
		/// </returns>
		
        /// <exclude></exclude>
        public static string  strFullTrim(string aStr)
		{
			return strFullTrim(aStr, null);
		}
		
		/// <summary> The method <code>strFullTrim</code> returns a new string without
		/// bad Characters and substring of the parameter.</summary>
		/// <param >aStr     Input value</param>
		/// <returns>        a new substring of value removing blank chars
		/// </returns>
		
        /// <exclude></exclude>
		public static string strFullTrim(string aStr, string aBadChars)
		{
			// Null or empty input skips trimming entirely.
			if (aStr != null && aStr.Length != 0)
			{
				System.String lBadChars = aBadChars;
				if (lBadChars == null)
				{
					
					// The default bad characters are space, tab, newline and carriage return.
					lBadChars = " \t\n\r";
				}
				
				int lLen1 = aStr.Length;
				int lStart = 0;
				int lLen2 = lLen1;
				
				// suppression des blancs du debut
				while (lStart < lLen1 && lBadChars.IndexOf(aStr[lStart]) != - 1)
				{
					++lStart;
				}
				
				// If every character is bad, lStart equals the length and this gives an empty
				// string.
				System.String lStr = aStr.Substring(lStart, lLen1 - lStart);
				if (lStr.Length != 0)
				{
					lLen2 = lStr.Length;
					
					// suppression des blancs de la fin
					lStart = lLen2 - 1;
					while (lStart >= 0 && lBadChars.IndexOf(lStr[lStart]) != - 1)
						--lStart;
					
					// lStart ends on the last character to keep, so the kept length is lStart+1.
					lStr = lStr.Substring(0, lStart + 1);
				}
				return lStr;
			}
            else
            {
                // An empty input returns a new empty string; a null input is handed to the
                // StringBuilder constructor and comes back as an empty string.
                return new StringBuilder(aStr).ToString();
            }
		}
		
		/// <summary> The method <code>strRightTrim</code>  returns a new string without blank characters 
		/// 
		/// at the end and substring of the parameter.
		/// 
		/// </summary>
		/// <param >aStr     Input value</param>
		/// <returns>        a new substring of value removing end blank chars</returns>
		
        /// <exclude></exclude>
		public virtual string strRightTrim(string aStr)
		{
			if (aStr == null || aStr.Length == 0)
				return aStr;
			
			// Only ' ' is trimmed here, unlike strFullTrim.
			int strEnd = - 1;
			int lastLetter = aStr.Length;
			
			strEnd = lastLetter - 1;
			while (strEnd >= 0 && (aStr[strEnd] == ' '))
			{
				strEnd--;
			}
			strEnd++;
			// Returns the same instance when there is nothing to trim.
			if (strEnd != lastLetter)
				return aStr.Substring(0, strEnd);
			else
				return aStr;
		}
		
		// Methodes relatives a la construction de String de Descriptif
		/// <exclude></exclude>
		public static void  addInStringDescr(System.Text.StringBuilder aSB, string aId, string aValue)
		{
			aSB.Append(' ').Append(aId).Append(DESCR_VALUE_START).Append(aValue).Append(DESCR_VALUE_END);
		}
        /// <exclude></exclude>
        public static void addInStringDescr(System.Text.StringBuilder aSB, string aId, int aValue)
        {
            aSB.Append(' ').Append(aId).Append(DESCR_VALUE_START).Append(aValue).Append(DESCR_VALUE_END);
        }
        /// <exclude></exclude>
        public static void addInStringDescr(System.Text.StringBuilder aSB, string aId, bool aValue)
        {
            aSB.Append(' ').Append(aId).Append(DESCR_VALUE_START).Append(aValue).Append(DESCR_VALUE_END);
        }
        /// <exclude></exclude>
        public static System.Text.StringBuilder addClasseNameAndCodeInSB(System.Text.StringBuilder aSB, System.Object aObject)
        {
            if (aObject == null)
            {
                aSB.Append(NULL);
            }
            else
            {
                System.Type typObject = aObject.GetType();
                string fullName = NULL;
                if (typObject != null)
                {
                    fullName = typObject.FullName;
                    // extract last part after the last '.'
                    int p = fullName.LastIndexOf('.');
                    // The p < Length-1 check keeps a trailing '.' from producing an empty name.
                    if (p > -1 && p < fullName.Length - 1)
                    {
                        fullName = fullName.Substring(p + 1);
                    }
                    // See if inner class
                    p = fullName.LastIndexOf('$');
                    if (p > -1 && p < fullName.Length - 1)
                    {
                        fullName = fullName.Substring(p + 1);
                    }
                }
                aSB.Append(fullName);
            }
            return aSB;
        }

        // example buildStringFromChar('Z', 5) -> "ZZZZZ"
        /// <exclude></exclude>
        public static string buildStringFromChar(System.Char aChar, int aLen)
        {
            // A negative aLen throws when the array is allocated; zero gives an empty string.
            char[] buff = new char[aLen];
            for (int i = 0; i < aLen; i++)
            {
                buff[i] = aChar;
            }
            return new string(buff);
        }
	}
}
