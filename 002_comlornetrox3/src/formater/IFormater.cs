/*
 * Formatter contract that turns raw values into displayed text and back under an IFormat, with
 * overloads that take a rough-data flag. Its state comes from user settings: date order, separator
 * and pivot, decimal and thousand separators, a month list and dynamic formats added by code. V
 * and Z switches also shape it, and queries report whether that state was modified. The input
 * methods serve an edit field: one converts a displayed value on focus in, one checks each typed
 * char, and one converts back on focus out.
 */
using System.Text;
using com.lornetro.util;

namespace com.lornetro.x3.formater {
   public interface IFormater : IDescriber, ITraversable {
         StringBuilder addInstanceInfosInSB(StringBuilder aSB);
            void end();
            string formatField(IFormat aFormat,string aValue);
            string formatField(IFormat aFormat,string aValue,bool aRoughData);
            string formatRoughData(IFormat aFormat,string aValue);
            int getKind();
            string getKindLabel();
            bool hasDynamicFormats();
            bool hasModifiedDynamicFormats();
            bool hasModifiedMonthList();
            bool isModified();
            bool isValid();
            bool isVOn();
            bool isZOn();
            void razModifications();
            /// <summary>
            /// Month names can be set as an array, one at a time by number, or as a single string.
            /// </summary>
            void setMonthList(string[] aMonthList);
            void setOneMonth(int aNum,string aMonth);
            void setMonthList(string aMonthList);
            void setNewDynamicFormat(string aCode,string aFormat,string aComplement);
            void setTraceConsole(bool aTraceConsole);
            void setUserDateFormat(int aOrdre,string aSeparator,int aDatePivot);
            void setUserDecimalSep(string aSeparator);
            void setUserThousandSep(string aSeparator);
            void setVOn(bool aVOn);
            void setZOn(bool aZOn);
            /// <summary>
            /// Redeclared with the same signature as in ITraversable, so one implementation
            /// satisfies both interfaces.
            /// </summary>
            bool traverseChilds(ITraverser aTraverser);
            bool traverseMonth(ITraverser aTraverser);
            string unformatField(IFormat aFormat,string aValue);
            string unformatField(IFormat aFormat,string aValue,bool aRoughData);
            string unformatToRoughData(IFormat aFormat,string aValue);


            string inputGetFocusInValue(IFormat aFormat,string aDisplayedValue);
            bool inputCheckChar(IFormat aFormat,char aChar);
            string inputGetFocusOutValue(IFormat aFormat,string aInputValue);

      } // interface
} // namespace
