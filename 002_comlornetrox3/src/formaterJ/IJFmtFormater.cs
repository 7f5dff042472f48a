/*
 * Late-bound COM interface to the formatter. It formats and unformats a value with a format given
 * as a string, and applies user date, separator, month and dynamic-format settings. It also
 * switches V and Z on or off and returns diagnostic strings.
 */
using System.Runtime.InteropServices;

namespace com.lornetro.x3.formaterJ {
   /// <summary>
   /// IDispatch only, so script callers bind through these DispId numbers; renumbering a member
   /// breaks existing callers.
   /// </summary>
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   public interface IJFmtFormater {

      [DispId(1)]
      void setNewDynamicFormat(string aCode,string aFormat,string aComplement);

      [DispId(2)]
      string formatField(string aFormat,string aValue,bool aBrut);

      [DispId(3)]
      string unformatField(string aFormat,string aValue,bool aBrut);

      [DispId(4)]
      void setUserDateFormat(int aOrdre,string aSeparator,int aDatePivot);

      [DispId(5)]
      void setUserDecimalSep(string aSeparator);

      [DispId(6)]
      void setUserThousandSep(string aSeparator);

      [DispId(7)]
      void setOneMonth(int aNum,string aMonth);

      [DispId(8)]
      void setMonthList(string aMonthList);

      [DispId(9)]
      void setVOff();

      [DispId(10)]
      void setVOn();

      [DispId(11)]
      void setZOff();

      [DispId(12)]
      void setZOn();

      // ---
      // Divers
      // ---

      [DispId(13)]
      string getJVMInfo();

      [DispId(14)]
      string getSystProp(string aProp);

      [DispId(15)]
      string getVersion();

      [DispId(16)]
      string getLastException();

      // Voir la doc des methodes sur le formatteur courant
      [DispId(17)]
      string getFormaterInfo();
      }
}
