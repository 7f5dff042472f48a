/*
 * Checks the formatter through descriptor strings, through an IFormat field and through the
 * CJFmtFormaterPublic facade, comparing exact display and stored strings. Every test builds its
 * own formatter through configure, so setting changes made in one test never reach another.
 * CTestFormat plays a screen field and counts how often a parsed format is stored on it.
 * CTestTraverser records what a traversal visits and halts it after a set count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.lornetro.util;
using com.lornetro.x3.formater;
using com.lornetro.x3.formaterJ;
using Xunit;

namespace com.lornetro.tests
{
    /// <summary>
    /// A field's format as a screen holds it: its descriptor and the parsed format stored on it.
    /// The formatter calls only getString and the jFmt members.
    /// </summary>
    internal class CTestFormat : IFormat
    {
        private string pDescr;
        private CJFmtFormat pFormat;
        /// <summary>
        /// Counts jFmtStoreFormat calls; inputEditingThroughAnIFormat expects one after five
        /// formatter calls on the same field, so the later calls found the format already stored.
        /// </summary>
        public int pNbStored;

        public CTestFormat(string aDescr) { pDescr = aDescr; }
        public string getString() => pDescr;
        public CJFmtFormat jFmtGetFormat() => pFormat;
        public bool jFmtHasFormat() => pFormat != null;
        public void jFmtStoreFormat(CJFmtFormat aFormat) { pFormat = aFormat; pNbStored++; }
        /// <summary>
        /// Every member from here down throws NotSupportedException, so a test fails at once if the
        /// formatter calls one.
        /// </summary>
        public int getNbDecimal() => throw new NotSupportedException();
        public bool hasFormatChars() => throw new NotSupportedException();
        public bool hasFormatOptions() => throw new NotSupportedException();
        public bool isLocalMenu() => throw new NotSupportedException();
        public bool isParsed() => throw new NotSupportedException();
        public bool isValid() => throw new NotSupportedException();
        public bool isVisible() => throw new NotSupportedException();
        public bool isWhithSymbolThousand() => throw new NotSupportedException();
        public bool isWithoutZero() => throw new NotSupportedException();
        public void setFormatChars(string aFormatChars) => throw new NotSupportedException();
        public StringBuilder addDescrInSB(StringBuilder aSB) => throw new NotSupportedException();
        public int getLengthOfDescr() => throw new NotSupportedException();
        public string toStringDescr() => throw new NotSupportedException();
    }

    /// <summary>
    /// Records what it visits and stops after pMax values.
    /// </summary>
    internal class CTestTraverser : ITraverser
    {
        private int pMax;
        public List<object> pSeen = new List<object>();

        public CTestTraverser(int aMax) { pMax = aMax; }
        public bool doWhenTraverse(object aValue, int aIdx, When aWhen) => doWhenTraverse(aValue, aIdx);
        public bool doWhenTraverse(object aValue, int aIdx)
        {
            pSeen.Add(aValue);
            // STOP is returned by the call that brings the count to pMax; with pMax 3 the third
            // value visited stops the traversal.
            return pSeen.Count >= pMax ? ITraverser_Fields.STOP_TRAVERSING : ITraverser_Fields.CONTINUE_TRAVERSING;
        }
    }

    public class FormaterTests
    {
        private const string MONTHS = "January;February;March;April;May;June;July;August;September;October;November;December";

        /// <summary>
        /// Date order DMY, separator '/', pivot 1960, decimal '.', thousand ',', English months.
        /// </summary>
        private static T configure<T>(T aFmt) where T : IJFmtFormater
        {
            aFmt.setUserDateFormat(1, "/", 1960);
            aFmt.setUserDecimalSep(".");
            aFmt.setUserThousandSep(",");
            aFmt.setMonthList(MONTHS);
            return aFmt;
        }

        private static CJFmtFormater newFormater() => configure(new CJFmtFormater());
        private static CJFmtFormaterPublic newPublic() => configure(new CJFmtFormaterPublic());

        /// <summary>
        /// Each row gives the descriptor, the stored value, the expected display and the expected
        /// unformat of that display. N3:10.2 turns 1234567.5 into 1,234,567.50, right-aligned to 15
        /// characters, which reads back as 1234567.5 with the trailing zero dropped. N:8.2 shows
        /// -0.00 but reads it back as 0. With the 1960 pivot, 61 reads back as 1961 and 59 as 2059.
        /// DZ shows 15991231, the value an error row treats as an empty date, as bare separators.
        /// </summary>
        [Theory]
        [InlineData("K:5A", "abc", "ABC  ", "ABC")]
        [InlineData("K:2A[-]3#", "ab123", "AB-123", "AB123")]
        [InlineData("K:3X>3X", "abcd", "abcd  ", "abcd")]
        [InlineData("K{Arial}:5a", "AB", "ab   ", "ab")]
        [InlineData("KT:20X", "call func", "Call func           ", "Call func")]
        [InlineData("N{RED}:8.2", "-42.5", "      -42.50", "-42.5")]
        [InlineData("N3:10.2", "1234567.5", "   1,234,567.50", "1234567.5")]
        [InlineData("N0:5", "42", "00042", "42")]
        [InlineData("N:3.2##", "1.234", "  1.234", "1.234")]
        [InlineData("N:8.2", "-0.00", "       -0.00", "0")]
        [InlineData("N:10F", "1234.5678", "  1234.5678", "1234.5678")]
        [InlineData("D:DD[/]MM[/]YY", "19611225", "25/12/61", "19611225")]
        [InlineData("D:DD[/]MM[/]YY", "20591225", "25/12/59", "20591225")]
        [InlineData("D:DD[/]MM[/]YYYY", "20061225", "25/12/2006", "20061225")]
        [InlineData("D:DD[ ]MMM[ ]YYYY", "20061225", "25 DEC 2006", "20061225")]
        [InlineData("D:DD[ ]MMMMMMMMM[ ]YYYY", "20061225", "25 December  2006", "20061225")]
        [InlineData("DZ:DD[/]MM[/]YYYY", "15991231", "  /  /    ", "15991231")]
        [InlineData("DZ:DD[/]MMM[/]YYYY", "15991231", "  /   /    ", "15991231")]
        public void formatsStoredValuesAndUnformatsThemBack(string aFmt, string aStored, string aDisplayed, string aUnformatted)
        {
            CJFmtFormater wFmt = newFormater();
            Assert.Equal(aDisplayed, wFmt.formatField(aFmt, aStored, true));
            Assert.Equal(aUnformatted, wFmt.unformatField(aFmt, aDisplayed, true));
        }

        /// <summary>
        /// Order 1 reads 25/12/2006 as day/month/year and order 2 reads 06/12/25 as year/month/day,
        /// both giving the same date; display input with a thousand separator, 1,234.5, is accepted
        /// and laid out again as 1234.50.
        /// </summary>
        [Theory]
        [InlineData(1, "D:YYYY[-]MM[-]DD", "25/12/2006", "2006-12-25")]
        [InlineData(2, "D:YYYY[-]MM[-]DD", "06/12/25", "2006-12-25")]
        [InlineData(1, "N:8.2", "1,234.5", "    1234.50")]
        public void readsDisplayInputInTheUserDateOrder(int aOrder, string aFmt, string aInput, string aDisplayed)
        {
            CJFmtFormater wFmt = newFormater();
            wFmt.setUserDateFormat(aOrder, "/", 1960);
            Assert.Equal(aDisplayed, wFmt.formatField(aFmt, aInput, false));
        }

        [Fact]
        public void roughDataPairAndDisplayOverloadsThroughAnIFormat()
        {
            CJFmtFormater wFmt = newFormater();
            CTestFormat wField = new CTestFormat("D:DD[/]MM[/]YYYY");
            Assert.Equal("25/12/2024", wFmt.formatRoughData(wField, "20241225"));
            Assert.Equal("20241225", wFmt.unformatToRoughData(wField, "25/12/2024"));
            // On an IFormat, unformatField returns the display digits in display order, 25122024,
            // while unformatToRoughData returns the stored year-first form.
            Assert.Equal("25122024", wFmt.unformatField(wField, "25/12/2024"));
            Assert.Equal("25/12/2024", wFmt.formatField(wField, "25/12/2024"));
            // A descriptor without a year takes the current year, so the expected value is the
            // clock's year followed by 1225.
            Assert.Equal(DateTime.Now.Year + "1225", wFmt.unformatField("D:DD[/]MM", "25/12", true));
        }

        [Fact]
        public void userSettingsChangeTheOutput()
        {
            CJFmtFormater wFmt = newFormater();
            // Swapping the separators changes both output and accepted input: 1.234.567,50
            // unformats to 1234567.5, and with false it is laid out again in the same separators.
            wFmt.setUserDecimalSep(",");
            wFmt.setUserThousandSep(".");
            Assert.Equal("   1.234.567,50", wFmt.formatField("N3:10.2", "1234567.5", true));
            Assert.Equal("1234567.5", wFmt.unformatField("N3:10.2", "1.234.567,50", true));
            Assert.Equal("   1.234.567,50", wFmt.formatField("N3:10.2", "1.234.567,50", false));

            wFmt.setMonthList(MONTHS.Split(';'));
            wFmt.setOneMonth(12, "Dezember");
            // MMMMMMMM is eight wide and Dezember has eight letters, so no padding appears; in the
            // nine-wide row of the first theory December gets one space of padding before the
            // separator.
            Assert.Equal("25 Dezember 2006", wFmt.formatField("D:DD[ ]MMMMMMMM[ ]YYYY", "20061225", true));
            Assert.Equal("20061225", wFmt.unformatField("D:DD[ ]MMMMMMMM[ ]YYYY", "25 Dezember 2006", true));

            // With V and Z on, K:6X loses its trailing padding, Kv4:8X drops the space inside a b,
            // and a DZ empty date becomes an empty string; turning only V off restores the
            // padding, so that trimming follows V.
            wFmt.setVOn(true);
            wFmt.setZOn(true);
            Assert.Equal("ab", wFmt.formatField("K:6X", "ab", true));
            Assert.Equal("ab", wFmt.formatField("Kv4:8X", "a b", true));
            Assert.Equal("", wFmt.formatField("DZ:DD[/]MM[/]YYYY", "15991231", true));
            wFmt.setVOn(false);
            Assert.Equal("ab    ", wFmt.formatField("K:6X", "ab", true));
        }

        [Fact]
        public void anUnsetFormaterListsEachMissingSetting()
        {
            string wMsg = Assert.Throws<CJFmtException>(() => new CJFmtFormater().formatField("K:5X", "a", true)).Message;
            Assert.Contains("- Months list not valid", wMsg);
            Assert.Contains("- Pivot date not initialized", wMsg);
            Assert.Contains("- Date order not initialized", wMsg);
        }

        /// <summary>
        /// aFormat selects formatField or unformatField. Messages are matched as substrings, so
        /// spacing and brackets must match character for character. Positions count from 1: in K:5Q
        /// the Q is the fourth character, and in 12a the a is the third. N:3 allows three digits,
        /// and 12345 has five.
        /// </summary>
        [Theory]
        [InlineData(true, "Q:5X", "a", "Unknown format type [Q]")]
        [InlineData(true, "L:5X", "a", "Format type label  [L] is not supported")]
        [InlineData(true, "N:5X>5X", "1", "[>] format character is not supported by [N ] format type.")]
        [InlineData(true, "K:5Q", "a", "Unexpected format character [Q] - Position[4]")]
        [InlineData(true, "K:5#", "12a", "Bad character[a] - Pos[3]")]
        [InlineData(true, "N:3", "12345", "Number of digit overflow - MaxDigits[3] - ReadDigits(5]")]
        [InlineData(true, "D{BRONZE}:DD[/]MM[/]YYYY", "15991231", "NULL or empty dates are not allowed.")]
        [InlineData(false, "D:DD[/]MMM[/]YYYY", "29/XYZ/2024", "Bad month value[XYZ]")]
        [InlineData(false, "D:DD[/]MMMM[/]YYYY", "29/Xxxx/2024", "Bad month value[Xxxx]")]
        [InlineData(false, "D:DD[/]MM[/]YYYY", "25/12/    ", "Bad year value[    ]")]
        public void refusesBadDescriptorsAndValues(bool aFormat, string aFmt, string aValue, string aMessage)
        {
            CJFmtFormater wFmt = newFormater();
            CJFmtException wErr = Assert.Throws<CJFmtException>(() => aFormat ? wFmt.formatField(aFmt, aValue, true) : wFmt.unformatField(aFmt, aValue, true));
            Assert.Contains(aMessage, wErr.Message);
        }

        [Fact]
        public void dateCheckUnformatListsTheMissingParts()
        {
            // A complete date passes; -1 marks month and year as absent, and the message names
            // both.
            new CJFmtDate(25, 12, 2006).checkUnformat();
            Assert.Contains("Bad date [No month, year found]", Assert.Throws<CJFmtException>(() => new CJFmtDate(25, -1, -1).checkUnformat()).Message);
        }

        [Fact]
        public void refusesBadMonthLists()
        {
            CJFmtFormater wFmt = newFormater();
            // A list is refused by its count of names, here 13, and setOneMonth refuses month 13,
            // one past the last.
            Assert.Contains("Bad month list - Nb months[13]", Assert.Throws<CJFmtException>(() => wFmt.setMonthList("a;b;c;d;e;f;g;h;i;j;k;l;m")).Message);
            Assert.Contains("Bad month number [13]", Assert.Throws<CJFmtException>(() => wFmt.setOneMonth(13, "x")).Message);
        }

        [Fact]
        public void dynamicFormatsAndModificationTracking()
        {
            CJFmtFormater wFmt = newFormater();
            // A freshly configured formatter reports modified. After razModifications, the test
            // expects a decimal separator change not to set that flag, while a new dynamic format
            // sets only the dynamic-format flag.
            Assert.True(wFmt.isModified());
            wFmt.razModifications();
            wFmt.setUserDecimalSep(",");
            Assert.False(wFmt.isModified());

            // W takes the characters # allows plus the complement -, so K:5W takes 1-2, padded to
            // five, and refuses 1a2.
            wFmt.setNewDynamicFormat("W", "#", "-");
            Assert.True(wFmt.hasDynamicFormats());
            Assert.True(wFmt.hasModifiedDynamicFormats() && !wFmt.hasModifiedMonthList());
            Assert.Equal("1-2  ", wFmt.formatField("K:5W", "1-2", true));
            Assert.Throws<CJFmtException>(() => wFmt.formatField("K:5W", "1a2", true));

            CJFmtFormaterPublic wPub = newPublic();
            wPub.setNewDynamicFormat("W", "#", "-");
            wPub.clearDynamicFormats();
            Assert.False(wPub.hasDynamicFormats());
        }

        /// <summary>
        /// Each row follows one field through editing: focus-in text from the stored value, key
        /// checks, then focus-out layout of the trimmed input. Focus-in text has no month names or
        /// thousand separators: 25 DEC 2024 is edited as 25/12/2024 and 1,234.50 as 1234.50. Focus
        /// out puts them back.
        /// </summary>
        [Theory]
        [InlineData("D:DD[/]MM[/]YYYY", "20241225", "25/12/2024", "25/12/2024")]
        [InlineData("D:DD[ ]MMM[ ]YYYY", "20241225", "25/12/2024", "25 DEC 2024")]
        [InlineData("D:MM[/]YYYY", "20241201", "12/2024", "12/2024")]
        [InlineData("N3:10.2", "1234.5", "      1234.50", "      1,234.50")]
        public void inputEditingThroughAnIFormat(string aFmt, string aStored, string aFocusIn, string aFocusOut)
        {
            CJFmtFormater wFmt = newFormater();
            CTestFormat wField = new CTestFormat(aFmt);
            Assert.Equal(aFocusIn, wFmt.inputGetFocusInValue(wField, wFmt.formatRoughData(wField, aStored)));
            Assert.True(wFmt.inputCheckChar(wField, '1'));
            Assert.False(wFmt.inputCheckChar(wField, 'x'));
            Assert.Equal(aFocusOut, wFmt.inputGetFocusOutValue(wField, aFocusIn.Trim()));
            Assert.Equal(1, wField.pNbStored);
        }

        [Fact]
        public void facadeFormatsAndReportsItsLastException()
        {
            CJFmtFormaterPublic wPub = newPublic();
            Assert.Equal("   1,234,567.50", wPub.formatField("N3:10.2", "1234567.5", true));
            Assert.Equal("1234567.5", wPub.unformatField("N3:10.2", "   1,234,567.50", true));
            Assert.False(wPub.hasLastException());
            Assert.Equal("", wPub.getLastException());

            // The facade still throws after recording the exception. Its report lists EXCEPTION,
            // the type, MESSAGE, the text and STACK, each value on its own line indented by one
            // space, and the stack passes through CJFmtFormaterPublic.formatField.
            Assert.Throws<CJFmtException>(() => wPub.formatField("Q:5X", "a", true));
            Assert.True(wPub.hasLastException());
            string wReport = wPub.getLastException();
            Assert.StartsWith("EXCEPTION\n com.lornetro.x3.formaterJ.CJFmtException\nMESSAGE\n Unknown format type [Q]", wReport);
            Assert.Contains("\nSTACK\n", wReport);
            Assert.Contains("CJFmtFormaterPublic.formatField", wReport);
        }

        [Fact]
        public void facadeDiagnostics()
        {
            CJFmtFormaterPublic wPub = newPublic();
            string[] wInfo = wPub.getJVMInfo().Split('\n');
            // Only the text up to each first '[' is compared, since the values depend on the
            // machine.
            Assert.Equal(new[] { "os.version=[", "net.version=[", "net.vendor=[" }, Array.ConvertAll(wInfo, l => l.Substring(0, l.IndexOf('[') + 1)));
            // Known keys get a fixed answer and unknown ones a sentence saying they are not
            // available, rather than null or an exception.
            Assert.Equal("Microsoft", wPub.getSystProp("java.vendor"));
            Assert.Equal("foo is not available in .Net framework", wPub.getSystProp("foo"));
            Assert.Contains("DateOrder=[1] DateSep.=[/] DatePivot=[1960]", wPub.getFormaterInfo());
        }

        [Fact]
        public void describesItselfAndTraversesMonthsAndDynamicFormats()
        {
            CJFmtFormater wFmt = newFormater();
            wFmt.setNewDynamicFormat("W", "#", "-");
            wFmt.setNewDynamicFormat("Q", "A", "_");
            string wDescr = wFmt.toStringDescr();
            // Settings appear as Name=[value] pairs with booleans in .NET casing, and each dynamic
            // format sits on its own line with type, subtype and complement.
            Assert.Contains("Typ=[JAVA] VOn=[False] ZOn=[False] DecimalSep=[.] ThousandSep=[,] DateOrder=[1]", wDescr);
            Assert.Contains("NbDynFormat=[2]\n Type=[W] SubType=[#] Complement=[-]", wDescr);
            Assert.Equal("CJFmtFormater            ", wFmt.addInstanceInfosInSB(new StringBuilder()).ToString());

            CTestTraverser wMonths = new CTestTraverser(3);
            Assert.Equal(ITraverser_Fields.STOP_TRAVERSING, wFmt.traverseMonth(wMonths));
            Assert.Equal(new object[] { "January", "February", "March" }, wMonths.pSeen);

            CTestTraverser wDyn = new CTestTraverser(10);
            // With room for ten, both dynamic formats are visited in the order they were added and
            // the traversal ends with CONTINUE.
            Assert.Equal(ITraverser_Fields.CONTINUE_TRAVERSING, wFmt.traverseChilds(wDyn));
            Assert.Equal(new[] { "W", "Q" }, wDyn.pSeen.ConvertAll(d => ((IDynamicFormat)d).getType()));
        }
    }
}
