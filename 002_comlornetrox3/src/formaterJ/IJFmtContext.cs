using com.lornetro.x3.formater;
using com.lornetro.x3.formaterJ;
using com.lornetro.x3.formaterJ.ctrl;
using CJFmtFormat = com.lornetro.x3.formaterJ.CJFmtFormat;

namespace com.lornetro.x3.formaterJ {
   /// <summary>
   /// Settings and services a parser or reader takes from its caller: separators, date settings,
   /// month names, tracing and control lookup.
   /// </summary>
   public interface IJFmtContext {

      bool fmtCtxIsVOn();
      /// <summary>
      /// Renvoie le label du numero sauf s'i  n'a pas pu le trouver, auquel cas renvoie le numero.
      /// </summary>
      /// <param name="aMonth"></param>
      string fmtCtxGetMonth(int aMonth);
      /// <summary>
      /// Renvoie le numero du mois
      /// </summary>
      /// <param name="aMonth">le label du mois</param>
      /// <return>le numero du mois</return>
      int fmtCtxGetMonth(string aMonth);

      char fmtCtxThousandSep();
      char fmtCtxDecimalSep();

      bool fmtCtxDateIsZOn();
      char fmtCtxDateSep();
      int fmtCtxDatePivot();
      int fmtCtxDateOrder();

      void fmtCtxTrace(string aMsg);
      void fmtCtxWarning(string aMsg);

      /// <summary>
      /// aCode is passed by ref, so the implementation may change the code the caller holds.
      /// </summary>
      CJFmtCtrl fmtCtxGetFmtCtrl(ref char aCode);
      bool fmtCtxHasDynFmtCtrl(char aCode);

      CJFmtFormat fmtCtxGetInputFormat(string aFormat);
      }
}
