/*
 * Defines per-character format controls. Each format letter maps to an object that accepts,
 * rejects or case-converts one typed or stored character, and date controls format, parse and
 * check the day, month and year fields of a CJFmtDate. A static constructor builds one shared
 * instance per standard code into a synchronized table, which getFmtCtrlStandard reads. Date
 * controls are instead created through newDateCtrlDay, newDateCtrlMonth and newDateCtrlYear with a
 * field width. Bad date values go through errorPost, which as defined in CJFmtObject throws
 * CJFmtException.
 */
using System;
using System.Text;
using System.Collections;
using com.lornetro.util;

namespace com.lornetro.x3.formaterJ.ctrl
{
    /// <summary>
    /// Base of every control: it holds a single code character, and two controls are Equal when
    /// those characters match, whatever their subclass.
    /// </summary>
    public abstract class CJFmtCtrl : CJFmtObject
    {

        /// <summary>
        /// Per-keystroke test: returns true if the character may be typed at this position; each
        /// subclass decides, with or without the context.
        /// </summary>
        public abstract bool inputCheckChar(char aChar, IJFmtContext aCtx);

        /// <summary>
        /// Returned by checkChar in place of a character to signal rejection; no shown override
        /// returns '\0' for an accepted character.
        /// </summary>
        public const char FMT_CTRL_KO = '\0';

        /// <summary>
        /// Codes registered by the static constructor. Each one needs a case in newFmtCtrlStandard,
        /// because a null result there makes ctrl.getCode() throw during type initialization.
        /// </summary>
        private static readonly char[] FMTCTRL_CODES = new char[] { 'A', 'a', 'L','F', '#', 'B', 'b', 'C', 'X', 'Y', 'M', 'D', '.' };

        /// <summary>
        /// Maps a code character to its shared control, filled once in the static constructor; a
        /// lookup with an unregistered code yields null.
        /// </summary>
        private static readonly System.Collections.Hashtable FMTCTRL_OBJECTS;

        /// <summary>
        /// A separate '#' digit instance, distinct from the one stored in the table but Equal to
        /// it.
        /// </summary>
        private static readonly CJFmtCtrl FMT_CTRL_DIGIT;


        private static readonly CJFmtCtrl FMT_CTRL_DECSEP;

        private char pCode = NULL_CHAR;




        /// <summary>
        /// Passes its own copy of the parameter by reference, so no caller variable is changed.
        /// </summary>
        protected internal CJFmtCtrl(char aCode) : this(ref aCode)
        {
        }


        protected internal CJFmtCtrl(ref char aCode)
        {
            pCode = aCode;
        }

        public virtual char getCode()
        {
            return pCode;
        }

        public virtual char getChar()
        {
            return pCode;
        }
        /// <summary>
        /// The base class answers false for every kind query; subclasses override the one that
        /// describes them.
        /// </summary>
        public virtual bool isComment()
        {
            return false;
        }

        public virtual bool isDecimalSeparator()
        {
            return false;
        }

        public virtual bool isDigit()
        {
            return false;
        }

        public override string ToString()
        {
            return pCode.ToString();
        }

        /// <summary>
        /// Compares code characters only, so a CJFmtCtrlDigit built with 'D' equals any other
        /// control coded 'D'. Objects that are not controls fall back to reference equality.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj != null && (obj is CJFmtCtrl))
            {
                return getChar() == ((CJFmtCtrl)obj).getChar();
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The char is boxed as the Hashtable key and matches stored keys by value. 'D', 'M', 'Y'
        /// and 'F' return plain digit controls here, not date controls.
        /// </summary>
        public static CJFmtCtrl getFmtCtrlStandard(ref char aCode)
        {
            return (CJFmtCtrl)FMTCTRL_OBJECTS[aCode];
        }

        public static CJFmtCtrl getFmtCtrlDigit()
        {
            return FMT_CTRL_DIGIT;
        }

        public static CJFmtCtrl getFmtCtrlDecSep()
        {
            return FMT_CTRL_DECSEP;
        }
        /// <summary>
        /// Builds a new control for a code. The date and float letters all share CJFmtCtrlDigit,
        /// each keeping its own code; an unlisted code returns null.
        /// </summary>
        private static CJFmtCtrl newFmtCtrlStandard(char aCode)
        {
            CJFmtCtrl result = null;
            char c = aCode;
            switch (c)
            {

                case 'A':
                    result = new CJFmtCtrlLetterUp(aCode);
                    break;
                case 'a':
                    result = new CJFmtCtrlLetterLow(aCode);
                    break;
                case 'L':
                    result = new CJFmtCtrlLetter(aCode);
                    break;
                case 'B':
                    result = new CJFmtCtrlDigitLetterUp(aCode);
                    break;
                case 'b':
                    result = new CJFmtCtrlDigitLetterLow(aCode);
                    break;
                case 'C':
                    result = new CJFmtCtrlDigitLetter(aCode);
                    break;
                case 'X':
                    result = new CJFmtCtrlPrintableChar(aCode);
                    break;
                case 'D':
                case 'F':
                case 'M':
                case 'Y':
                case '#':
                    result = new CJFmtCtrlDigit(aCode);
                    break;
                case '.':
                    result = new CJFmtCtrlSepDecimal(aCode);
                    break;
            }
            return result;
        }


        /// <summary>
        /// Comment controls are not cached; each call gives a new instance that accepts exactly
        /// aChar.
        /// </summary>
        public static CJFmtCtrl newFmtCtrlComment(char aChar)
        {
            return new CJFmtCtrlComment(aChar);
        }

        /// <summary>
        /// Creates the table before filling it. Each entry is keyed by the control's own code, so a
        /// repeated code in FMTCTRL_CODES would replace the earlier entry.
        /// </summary>
        static CJFmtCtrl()
        {
            FMTCTRL_OBJECTS = Hashtable.Synchronized(new Hashtable());
            FMT_CTRL_DIGIT = new CJFmtCtrlDigit('#');
            FMT_CTRL_DECSEP = new CJFmtCtrlSepDecimal('.');
            for (int i = 0; i < FMTCTRL_CODES.Length; i++)
            {
                CJFmtCtrl ctrl = newFmtCtrlStandard(FMTCTRL_CODES[i]);
                FMTCTRL_OBJECTS[ctrl.getCode()] = ctrl;
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    // CJFmtCtrlAlphaNum ===========================================================
    public abstract class CJFmtCtrlAlphaNum : CJFmtCtrl
    {
        /// <summary>
        /// Returns the character to store, possibly case-converted, or FMT_CTRL_KO. In the shown
        /// subclasses aIsEmpty lets a space through, and aCheckCase makes a wrong-case letter fail
        /// instead of being converted.
        /// </summary>
        public abstract char checkChar(char aChar, bool aIsEmpty, bool aCheckCase);

        protected internal CJFmtCtrlAlphaNum(char aCode) : base(aCode)
        {
        }

        protected internal CJFmtCtrlAlphaNum(ref char aCode) : base(ref aCode)
        {
        }
    }

    // CJFmtCtrlComment ===========================================================
    public class CJFmtCtrlComment : CJFmtCtrl
        {
            public CJFmtCtrlComment(char aChar) : base(aChar)
            {
            }

            // check if aChar is acceptable fot this format
            public virtual bool checkInput(char aChar)
            {
                // Only the literal comment character itself is accepted.
                return (aChar == getChar());
            }

            // specific Comment method

            public override bool isComment()
            {
                return true;
            }

            public override bool inputCheckChar(char aChar, IJFmtContext aCtx)
            {
                return (aChar == getChar());
            }
        }
    

    // CJFmtCtrlDate ===========================================================
    public abstract class CJFmtCtrlDate : CJFmtCtrl
    {
        /// <summary>
        /// Indexed by month minus one: month 3 reads index 2, "MAR".
        /// </summary>
        public static readonly System.String[] SHORTMONTH_BYNUM;

        /// <summary>
        /// Reverse of SHORTMONTH_BYNUM: maps an upper-case label to its boxed month number, 1 to
        /// 12.
        /// </summary>
        public static readonly System.Collections.Hashtable SHORTMONTH_BYLAB;

        /// <summary>
        /// Both methods append this field of aDate to aBuffer and return the same buffer, so calls
        /// can chain.
        /// </summary>
        public abstract System.Text.StringBuilder dateToFormat(CJFmtDate aDate, IJFmtContext aCtx, System.Text.StringBuilder aBuffer);
        public abstract System.Text.StringBuilder dateToUnFormat(CJFmtDate aDate, IJFmtContext aCtx, System.Text.StringBuilder aBuffer);

        /// <summary>
        /// aX3Data selects the stored-data rule, which needs at least pFormatLen digits. Otherwise
        /// the rule works on partly typed digits, and aIsLast marks the final field.
        /// </summary>
        public abstract bool checkFormat(int aCurNumber, int aNbDigits, bool aX3Data, bool aIsLast);

        /// <summary>
        /// Parses one field's text into aDate. Returns true only for a blank field when
        /// aPreviousEmpty is set; otherwise it sets the field and returns false, or throws through
        /// errorPost on bad text.
        /// </summary>
        public abstract bool checkUnFormat(IJFmtContext aCtx, CJFmtDate aDate, System.String aValue, bool aPreviousEmpty);

        /// <summary>
        /// aValid true asks for a full range check; false checks a value still being typed, digit
        /// by digit.
        /// </summary>
        public abstract bool checkInput(int aCurNumber, int aNbDigits, bool aValid);
        static CJFmtCtrlDate()
        {
            SHORTMONTH_BYNUM = new System.String[]{"JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC"};
            SHORTMONTH_BYLAB = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
            SHORTMONTH_BYLAB["JAN"] = 1;
            SHORTMONTH_BYLAB["FEB"] = 2;
            SHORTMONTH_BYLAB["MAR"] = 3;
            SHORTMONTH_BYLAB["APR"] = 4;
            SHORTMONTH_BYLAB["MAY"] = 5;
            SHORTMONTH_BYLAB["JUN"] = 6;
            SHORTMONTH_BYLAB["JUL"] = 7;
            SHORTMONTH_BYLAB["AUG"] = 8;
            SHORTMONTH_BYLAB["SEP"] = 9;
            SHORTMONTH_BYLAB["OCT"] = 10;
            SHORTMONTH_BYLAB["NOV"] = 11;
            SHORTMONTH_BYLAB["DEC"] = 12;
        }
        /// <summary>
        /// Field width in characters; the constructor's aFormat replaces the default, and the width
        /// also sizes the blank label.
        /// </summary>
        protected internal int pFormatLen = 2;

        /// <summary>
        /// Blank label, built on first use and cached for later calls.
        /// </summary>
        private char[] pEmptyLabel = null;


        public CJFmtCtrlDate(char aCode, int aFormat) : base(aCode)
        {
            pFormatLen = aFormat;
        }

        /// <summary>
        /// Returns the cached array itself, so every caller shares one array of pFormatLen spaces;
        /// with width 2 it holds two spaces.
        /// </summary>
        public virtual char[] getEmptyLabel()
        {
            if (pEmptyLabel == null)
            {
                pEmptyLabel = new char[pFormatLen];
                for (int i = 0; i < pFormatLen; i++)
                    pEmptyLabel[i] = ' ';
            }
            return pEmptyLabel;
        }

        /// <summary>
        /// Null gives false. With width 2, "  " gives true, while " " and " 1" give false, because
        /// both the length and every character must match the blank label.
        /// </summary>
        public virtual bool isEmptyValue(System.String aValue)
        {
            if (aValue == null)
                return false;
            int nbCh = aValue.Length;
            if (nbCh != getEmptyLabel().Length)
                return false;
            for (int i = 0; i < nbCh; i++)
            {
                if (aValue[i] != getEmptyLabel()[i])
                    return false;
            }
            return true;
        }

        public virtual int getFormatLen()
        {
            return pFormatLen;
        }

        public virtual System.String getType()
        {
            return "";
        }

        public virtual bool isDay()
        {
            return false;
        }

        public virtual bool isMonth()
        {
            return false;
        }

        public virtual bool isYear()
        {
            return false;
        }

        /// <summary>
        /// Any ASCII digit may be typed in a date field; checkInput and checkFormat check the range
        /// separately.
        /// </summary>
        public override bool inputCheckChar(char aChar, IJFmtContext aCtx)
        {
            return (CJFmtObject.isDigit(aChar));
        }

        /// <summary>
        /// Date controls come only from these factories, not from the standard code table.
        /// </summary>
        public static CJFmtCtrlDate newDateCtrlDay(int aFormat)
        {
            return new CJFmtCtrlDateDay(aFormat);
        }

        public static CJFmtCtrlDate newDateCtrlMonth(int aFormat)
        {
            return new CJFmtCtrlDateMonth(aFormat);
        }

        public static CJFmtCtrlDate newDateCtrlYear(int aFormat)
        {
            return new CJFmtCtrlDateYear(aFormat);
        }
    }

    // CJFmtCtrlDateDay =========================================================
    public class CJFmtCtrlDateDay : CJFmtCtrlDate
    {
        public CJFmtCtrlDateDay(int aFormat) : base('D', aFormat)
        {
        }

        public override System.String getType()
        {
            return "Day";
        }

        public override bool isDay()
        {
            return true;
        }

        /// <summary>
        /// Writes the blank label when the date is null or has no day, else always two digits
        /// whatever pFormatLen is: day 7 gives "07", day 31 gives "31". A day outside 1 to 31 makes
        /// errorPost throw.
        /// </summary>
        public override System.Text.StringBuilder dateToFormat(CJFmtDate aDate, IJFmtContext aCtx, System.Text.StringBuilder aBuffer)
        {
            if (!aDate.hasDay() || aDate.isDateNull())
                aBuffer.Append(getEmptyLabel());
            else
            {
                int day = aDate.getDay();
                if (day > 0 && day < 32)
                {
                    if (day < 10)
                        aBuffer.Append('0');
                    aBuffer.Append(day);
                }
                else
                {
                    errorPost("Bad input date day [" + day + "]");
                }
            }
            return aBuffer;
        }

        /// <summary>
        /// Stored and displayed day text are identical.
        /// </summary>
        public override System.Text.StringBuilder dateToUnFormat(CJFmtDate aDate, IJFmtContext aCtx, System.Text.StringBuilder aBuffer)
        {
            return dateToFormat(aDate, aCtx, aBuffer);
        }

        /// <summary>
        /// For partial input, one digit from 0 to 9 passes, so "0" can lead to "07". Two digits
        /// must make 1 to 31, so "00" and "32" fail, and a third digit always fails.
        /// </summary>
        public override bool checkInput(int aCurNumber, int aNbDigits, bool aValid)
        {
            if (aValid)
            {
                return (aCurNumber > 0 && aCurNumber <= 31);
            }
            else
            {
                if (aNbDigits > 2)
                    return false; // input cannot be valid if input in longer than 2
                if (aNbDigits == 1)
                    return (aCurNumber >= 0 && aCurNumber <= 9);
                else
                    return (aCurNumber > 0 && aCurNumber <= 31);
            }
        }

        /// <summary>
        /// For stored data, fewer than pFormatLen digits returns false, and a full field outside 1
        /// to 31 throws. For typed input, a single digit from 4 to 9 returns true at once, since no
        /// two-digit day up to 31 starts with it; 0 to 3 return false, and longer input is
        /// range-checked.
        /// </summary>
        public override bool checkFormat(int aCurNumber, int aNbDigits, bool aX3Data, bool aIsLast)
        {
            if (aX3Data)
            {
                if (aNbDigits >= pFormatLen)
                {
                    if (aCurNumber > 0 && aCurNumber <= 31)
                        return true;
                    else
                    {
                        errorPost("Bad day value[" + aCurNumber + "]"); // Bad day value
                        return false;
                    }
                }
                else
                    return false;
            }
            else
            {
                if (aNbDigits == 1)
                {
                    if (aCurNumber > 3)
                        return true; // only FIRST CHECK done
                    else
                        return false;
                }
                else
                {
                    if (aCurNumber > 0 && aCurNumber <= 31)
                        return true;
                    else
                    {
                        errorPost("Bad day value[" + aCurNumber + "]"); // Bad day value
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Int32.Parse accepts surrounding white space, so " 7" yields 7, while an all-blank field
        /// yields NULL_INT. That blank field ends parsing only after an empty previous field;
        /// otherwise it is rejected.
        /// </summary>
        public override bool checkUnFormat(IJFmtContext aCtx, CJFmtDate aDate, System.String aValue, bool aPreviousEmpty)
        {
            int day = CJFmtObject.str2Int(aValue);
            if (day == CJFmtObject.NULL_INT && aPreviousEmpty && isEmptyValue(aValue))
                return true; // nous serons toujours la fin de l'unformat
            if (day == CJFmtObject.NULL_INT || day < 1 || day > 31)
                errorPost("Bad day value[" + aValue + "]");
            // Reached only with a day from 1 to 31, since errorPost throws.
            aDate.setDay(ref day);
            return false;
        }
    }

    // CJFmtCtrlDateMonth =========================================================
    public class CJFmtCtrlDateMonth : CJFmtCtrlDate
    {
        public CJFmtCtrlDateMonth(int aFormat) : base('M', aFormat)
        {
        }

        /// <summary>
        /// Pads long month names to the field width and, when parsing, marks where the name ends.
        /// </summary>
        private const char MMMM_FILLING = ' ';

        public override bool isMonth()
        {
            return true;
        }

        public override System.String getType()
        {
            return "Month";
        }

        /// <summary>
        /// Unformatted output is always two-digit numeric, whatever pFormatLen is: month 3 gives
        /// "03" even for a three-letter field.
        /// </summary>
        public override System.Text.StringBuilder dateToUnFormat(CJFmtDate aDate, IJFmtContext aCtx, System.Text.StringBuilder aBuffer)
        {
            return dateToFormat(aDate, aCtx, aBuffer, true);
        }

        public override System.Text.StringBuilder dateToFormat(CJFmtDate aDate, IJFmtContext aCtx, System.Text.StringBuilder aBuffer)
        {
            return dateToFormat(aDate, aCtx, aBuffer, false);
        }

        /// <summary>
        /// aMonthNumeric forces the two-digit form. Otherwise width 2 gives "03", width 3 gives
        /// "MAR", and any other width takes the context's name for the month.
        /// </summary>
        public virtual System.Text.StringBuilder dateToFormat(CJFmtDate aDate, IJFmtContext aCtx, System.Text.StringBuilder aBuffer, bool aMonthNumeric)
        {
            if (!aDate.hasMonth() || aDate.isDateNull())
                aBuffer.Append(getEmptyLabel());
            else
            {
                int month = aDate.getMonth();
                if (month > 0 && month < 13)
                {
                    if (pFormatLen == FMT_DATE_MONTH_MM || aMonthNumeric)
                    {
                        // '01' format for month
                        if (month < 10)
                            aBuffer.Append('0');
                        aBuffer.Append(month);
                    }
                    else if (pFormatLen == FMT_DATE_MONTH_MMM)
                    {
                        // 'JAN' format for month
                        aBuffer.Append(SHORTMONTH_BYNUM[month - 1]);
                    }
                    else
                    {
                        // MMMM format for month
                        System.String mon = aCtx.fmtCtxGetMonth(month);
                        // The name is cut or space-padded to exactly pFormatLen characters: with
                        // width 9, a 5-character name is followed by 4 spaces, and a longer name
                        // is truncated.
                        for (int i = 0; i < pFormatLen; i++)
                        {
                            if (i < mon.Length)
                                aBuffer.Append(mon[i]);
                            else
                                aBuffer.Append(MMMM_FILLING);
                        }
                    }
                }
                else
                {
                    errorPost("Bad input date month[" + month + "]");
                }
            }
            return aBuffer;
        }

        /// <summary>
        /// Same shape as the day rule with 12 as the limit: "1" and "12" pass, while "13" and "00"
        /// fail.
        /// </summary>
        public override bool checkInput(int aCurNumber, int aNbDigits, bool aValid)
        {
            if (aValid)
            {
                return (aCurNumber > 0 && aCurNumber <= 12);
            }
            else
            {
                if (aNbDigits > 2)
                    return false; // invalid if input is longer than 2 characters
                if (aNbDigits == 1)
                    return (aCurNumber >= 0 && aCurNumber <= 9);
                else
                    return (aCurNumber > 0 && aCurNumber <= 12);
            }
        }

        /// <summary>
        /// For typed input, one digit from 2 to 9 returns true at once, since no month from 10 to
        /// 12 starts with it; 0 and 1 return false. Stored data with too few digits returns false,
        /// and a full field outside 1 to 12 throws.
        /// </summary>
        public override bool checkFormat(int aCurNumber, int aNbDigits, bool aX3Data, bool aIsLast)
        {
            if (aX3Data)
            {
                if (aNbDigits >= pFormatLen)
                {
                    if (aCurNumber > 0 && aCurNumber <= 12)
                        return true;
                    else
                    {
                        errorPost("Bad month value[" + aCurNumber + "]"); // Bad month value
                        return false;
                    }
                }
                else
                    return false;
            }
            else
            {
                if (aNbDigits == 1)
                {
                    if (aCurNumber > 1)
                        return true; // first test OK
                    else
                        return false;
                }
                else
                {
                    if (aCurNumber > 0 && aCurNumber <= 12)
                        return true;
                    else
                    {
                        errorPost("Bad month value[" + aCurNumber + "]"); // Bad month value
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// The width selects the parser. Width 2 parses digits, width 3 looks up the upper-cased
        /// label in SHORTMONTH_BYLAB ("mar" gives 3, an unknown label gives NULL_INT), and other
        /// widths ask the context.
        /// </summary>
        public override bool checkUnFormat(IJFmtContext aCtx, CJFmtDate aDate, System.String aValue, bool aPreviousEmpty)
        {
            int mon = CJFmtObject.NULL_INT;

            if (pFormatLen == FMT_DATE_MONTH_MM)
                // '01' format for month
                mon = CJFmtObject.str2Int(aValue);
            else if (pFormatLen == FMT_DATE_MONTH_MMM)
                // 'JAN' format for month
                mon = (int?)CJFmtCtrlDate.SHORTMONTH_BYLAB[aValue.ToUpper()] ?? CJFmtObject.NULL_INT;
            else
            {
                // A long name is the text before the first space, and every character after it
                // must also be a space; one stray character resets the result to NULL_INT and
                // stops the loop.
                int pos = aValue.IndexOf(CJFmtCtrlDateMonth.MMMM_FILLING);
                if (pos == -1)
                    mon = aCtx.fmtCtxGetMonth(aValue);
                else
                {
                    System.String longMonth = aValue.Substring(0, pos);
                    mon = aCtx.fmtCtxGetMonth(longMonth);
                    int nbCh = aValue.Length;
                    for (int i = pos; i < nbCh && mon != CJFmtObject.NULL_INT; i++)
                    {
                        if (aValue[i] != CJFmtCtrlDateMonth.MMMM_FILLING)
                            mon = CJFmtObject.NULL_INT;
                    }
                }
            }
            // A blank field after an empty one ends parsing; any other unresolved or out-of-range
            // month throws before setMonth is called.
            if (mon == CJFmtObject.NULL_INT && aPreviousEmpty && isEmptyValue(aValue))
                return true; // nous serons toujours la fin de l'unformat
            if (mon == CJFmtObject.NULL_INT || mon < 1 || mon > 12)
                errorPost("Bad month value[" + aValue + "]");
            aDate.setMonth(ref mon);
            return false;
        }
    }

    // CJFmtCtrlDateYear =========================================================
    public class CJFmtCtrlDateYear : CJFmtCtrlDate
    {
        /// <summary>
        /// The width argument decides between the two-digit and full-year output.
        /// </summary>
        public CJFmtCtrlDateYear(int aFormat) : base('Y', aFormat)
        {
        }

        public override System.String getType()
        {
            return "Year";
        }

        public override bool isYear()
        {
            return true;
        }

        /// <summary>
        /// A completed year only needs 1 to 4 digits, with no value range. While typing, more than
        /// 4 digits fail, 3 or 4 digits fail only when their value is zero ("000"), and up to 2
        /// digits always pass.
        /// </summary>
        public override bool checkInput(int aCurNumber, int aNbDigits, bool aValid)
        {
            if (aValid)
                return (aNbDigits > 0 && aNbDigits <= 4);
            else
            {
                if (aNbDigits > 4)
                    return false; // input cannot be valid
                // cas de l'annee a 2 digits commencant par 0
                if (aNbDigits > 2)
                    return !(aCurNumber == 0);
                return true; // bof... ca passe
            }
        }

        /// <summary>
        /// Stored data needs at least pFormatLen digits. For typed input, the last field needs
        /// exactly 4 digits; elsewhere two digits suffice unless they are 19 or 20, which then
        /// require 4. So "98" returns true, "19" false and "1998" true.
        /// </summary>
        public override bool checkFormat(int aCurNumber, int aNbDigits, bool aX3Data, bool aIsLast)
        {
            if (aX3Data)
            {
                return (aNbDigits >= pFormatLen);
            }
            else
            {
                if (aIsLast)
                    return (aNbDigits == 4);
                if (aNbDigits == 2 && aCurNumber != 19 && aCurNumber != 20)
                    return true;
                return (aNbDigits == 4);
            }
        }

        /// <summary>
        /// A null date writes the blank label. A non-null date without a year throws, unlike day
        /// and month, which fall back to the blank label.
        /// </summary>
        public override System.Text.StringBuilder dateToFormat(CJFmtDate aDate, IJFmtContext aCtx, System.Text.StringBuilder aBuffer)
        {
            if (aDate.isDateNull())
                aBuffer.Append(getEmptyLabel());
            else if (!aDate.hasYear())
                errorPost("Bad input date [Year is missing]");
            else
            {
                int fullYear = aDate.getYear();
                // With width 2 only the last two digits are kept: 1998 gives "98" and 2005 gives
                // "05".
                int century = fullYear / 100;
                if (pFormatLen == FMT_DATE_YEAR_YY)
                {
                    // remove century 98 <--> 1998
                    int year = fullYear - century * 100;
                    if (year < 10)
                        aBuffer.Append('0');
                    aBuffer.Append(year);
                }
                else
                {
                    // case of YEAR over 4 digits (96) , replace with prober century
                    if (century == 0)
                    {
                        // for example 02 = 2002 , 98 = 1998 (pivot year = 1925)
                        int pivot = aCtx.fmtCtxDatePivot();
                        // A year under 100 is placed in a century by the context pivot. With pivot
                        // 1957, pivotCentury is 19 and pivotYear 57, so 98 becomes 1998, 24
                        // becomes 2024, and 57 itself, not being greater, becomes 2057.
                        int pivotCentury = pivot / 100;
                        int pivotYear = pivot - pivotCentury * 100;
                        int year = (-1);
                        if (fullYear > pivotYear)
                            // 1925 pivot, 98 --> 1998
                            year = pivotCentury * 100 + fullYear;
                        else
                            // 1925 pivot, 24 --> 2024
                            year = (pivotCentury + 1) * 100 + fullYear;
                        aBuffer.Append(year);
                    }
                    else
                    {
                        // Years from 100 to 999 get one leading zero to fill four characters, so
                        // 987 gives "0987"; years of 1000 and above are written unchanged.
                        if (fullYear < 1000)
                            aBuffer.Append('0');
                        // gestion annees inferieures a 1000
                        aBuffer.Append(fullYear);
                    }
                }
            }
            return aBuffer;
        }

        /// <summary>
        /// Produces the same text as dateToFormat.
        /// </summary>
        public override System.Text.StringBuilder dateToUnFormat(CJFmtDate aDate, IJFmtContext aCtx, System.Text.StringBuilder aBuffer)
        {
            return dateToFormat(aDate, aCtx, aBuffer);
        }

        /// <summary>
        /// Any parseable integer is stored with no range check. Only text that fails to parse is
        /// rejected, unless it is a blank field after an empty one.
        /// </summary>
        public override bool checkUnFormat(IJFmtContext aCtx, CJFmtDate aDate, System.String aValue, bool aPreviousEmpty)
        {
            int year = CJFmtObject.str2Int(aValue);
            if (year == CJFmtObject.NULL_INT && aPreviousEmpty && isEmptyValue(aValue))
                return true; // nous serons toujours la fin de l'unformat
            if (year == CJFmtObject.NULL_INT)
                errorPost("Bad year value[" + aValue + "]");
            aDate.setYear(ref year);
            return false;
        }
    }

    // CJFmtCtrlDigit ===================================================
    public class CJFmtCtrlDigit : CJFmtCtrlAlphaNum
    {
        public CJFmtCtrlDigit(char aCode) : base(aCode)
        {
        }

        /// <summary>
        /// Digits pass unchanged, and a space passes only when aIsEmpty is set. Anything else gives
        /// FMT_CTRL_KO; aCheckCase is ignored.
        /// </summary>
        public override char checkChar(char aChar, bool aIsEmpty, bool aCheckCase)
        {
            if (CJFmtObject.isDigit(aChar))
                return aChar;
            if (aChar == ' ' && aIsEmpty)
                return aChar;
            return FMT_CTRL_KO;
        }

        public override bool isDigit()
        {
            return true;
        }

        /// <summary>
        /// The keystroke check admits only the ASCII digits 0 to 9.
        /// </summary>
        public override bool inputCheckChar(char aChar, IJFmtContext aCtx)
        {
            return (CJFmtObject.isDigit(aChar));
        }
    }

    // CJFmtCtrlLetter ==================================================
    public class CJFmtCtrlLetter : CJFmtCtrlAlphaNum
    {
        public CJFmtCtrlLetter(char aCode) : base(aCode)
        {
        }

        /// <summary>
        /// Accepts ASCII letters of either case as typed, so 'é' gives FMT_CTRL_KO; aCheckCase has
        /// no effect here.
        /// </summary>
        public override char checkChar(char aChar, bool aIsEmpty, bool aCheckCase)
        {
            if (CJFmtObject.isLetter(aChar))
                return aChar;
            if (aChar == ' ' && aIsEmpty)
                return aChar;
            return FMT_CTRL_KO;
        }

        public override bool inputCheckChar(char aChar, IJFmtContext aCtx)
        {
            return (CJFmtObject.isLetter(aChar));
        }
    }

    // CJFmtCtrlDigitLetter ==================================================
    public class CJFmtCtrlDigitLetter : CJFmtCtrlLetter
    {
        public CJFmtCtrlDigitLetter(char aCode) : base(aCode)
        {
        }

        /// <summary>
        /// Tests for a digit first, then falls back to the letter rules, so a space still needs
        /// aIsEmpty.
        /// </summary>
        public override char checkChar(char aChar, bool aIsEmpty, bool aCheckCase)
        {
            if (CJFmtObject.isDigit(aChar))
                return aChar;
            return base.checkChar(aChar, aIsEmpty, aCheckCase);
        }

        public override bool inputCheckChar(char aChar, IJFmtContext aCtx)
        {
            return base.inputCheckChar(aChar, aCtx) || CJFmtObject.isDigit(aChar);
        }
    }

    // CJFmtCtrlLetterLow ==================================================
    public class CJFmtCtrlLetterLow : CJFmtCtrlAlphaNum
    {
        public CJFmtCtrlLetterLow(char aCode) : base(aCode)
        {
        }

        /// <summary>
        /// Lower-case letters pass. An upper-case letter is lowered ('Q' gives 'q') unless
        /// aCheckCase is set, in which case it is rejected.
        /// </summary>
        public override char checkChar(char aChar, bool aIsEmpty, bool aCheckCase)
        {
            if (CJFmtObject.isLetterLow(aChar))
                return aChar;
            if (CJFmtObject.isLetterUp(aChar))
                return (!aCheckCase)?System.Char.ToLower(aChar):FMT_CTRL_KO;
            if (aChar == ' ' && aIsEmpty)
                return aChar;
            return FMT_CTRL_KO;
        }

        /// <summary>
        /// Both cases may be typed, because checkChar does the case conversion.
        /// </summary>
        public override bool inputCheckChar(char aChar, IJFmtContext aCtx)
        {
            return (CJFmtObject.isLetter(aChar));
        }
    }

    // CJFmtCtrlDigitLetterLow ==================================================
    public class CJFmtCtrlDigitLetterLow : CJFmtCtrlLetterLow
    {
        public CJFmtCtrlDigitLetterLow(char aCode) : base(aCode)
        {
        }

        /// <summary>
        /// A digit returns before the case rules run, so aCheckCase never affects digits.
        /// </summary>
        public override char checkChar(char aChar, bool aIsEmpty, bool aCheckCase)
        {
            if (CJFmtObject.isDigit(aChar))
                return aChar;
            return base.checkChar(aChar, aIsEmpty, aCheckCase);
        }

        public override bool inputCheckChar(char aChar, IJFmtContext aCtx)
        {
            return base.inputCheckChar(aChar, aCtx) || CJFmtObject.isDigit(aChar);
        }
    }

    // CJFmtCtrlLetterUp ==================================================
    public class CJFmtCtrlLetterUp : CJFmtCtrlAlphaNum
    {
        public CJFmtCtrlLetterUp(char aCode) : base(aCode)
        {
        }

        /// <summary>
        /// Mirror of the lower-case control: 'q' becomes 'Q' without aCheckCase and is rejected
        /// with it.
        /// </summary>
        public override char checkChar(char aChar, bool aIsEmpty, bool aCheckCase)
        {
            if (CJFmtObject.isLetterUp(aChar))
                return aChar;
            if (CJFmtObject.isLetterLow(aChar))
                return (!aCheckCase)?System.Char.ToUpper(aChar):FMT_CTRL_KO;
            if (aChar == ' ' && aIsEmpty)
                return aChar;
            return FMT_CTRL_KO;
        }

        public override bool inputCheckChar(char aChar, IJFmtContext aCtx)
        {
            return (CJFmtObject.isLetter(aChar));
        }
    }

    // CJFmtCtrlDigitLetterUp ==================================================
    public class CJFmtCtrlDigitLetterUp : CJFmtCtrlLetterUp
    {
        public CJFmtCtrlDigitLetterUp(char aCode) : base(aCode)
        {
        }

        /// <summary>
        /// Digits are tested first, then the upper-case letter rules apply.
        /// </summary>
        public override char checkChar(char aChar, bool aIsEmpty, bool aCheckCase)
        {
            if (CJFmtObject.isDigit(aChar))
                return aChar;
            return base.checkChar(aChar, aIsEmpty, aCheckCase);
        }

        /// <summary>
        /// Any ASCII letter or digit may be typed; checkChar handles the case.
        /// </summary>
        public override bool inputCheckChar(char aChar, IJFmtContext aCtx)
        {
            return base.inputCheckChar(aChar, aCtx) || CJFmtObject.isDigit(aChar);
        }
    }
}
