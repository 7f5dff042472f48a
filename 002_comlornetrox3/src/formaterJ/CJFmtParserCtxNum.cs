/*
 * Parses a number format made of '#' digits, at most one '.' and repeat counts, such as "3#.2". It
 * records integer and decimal lengths. The control list gets one digit control per part, with the
 * separator control between them. A count still pending when '.' or the end arrives is applied to
 * the part it precedes.
 */
using com.lornetro.x3.formater;
using com.lornetro.x3.formaterJ;
using com.lornetro.x3.formaterJ.ctrl;
using CJFmtFormater = com.lornetro.x3.formaterJ.CJFmtFormater;
using CJFmtCtrl = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrl;
using CJFmtCtrlSepDecimal = com.lornetro.x3.formaterJ.ctrl.CJFmtCtrlSepDecimal;

namespace com.lornetro.x3.formaterJ {
   /// <summary>
   /// Format de Nombre
   /// </summary>
   public class CJFmtParserCtxNum : CJFmtParserCtx {


      /// <summary>
      /// Set by the first '.'; after it, digits count toward the decimal part.
      /// </summary>
      private CJFmtCtrl pDecSep = null;

      /// <summary>
      /// True while a count or '.' waits for a digit char; endParsing then flushes it as a digit.
      /// </summary>
      private bool pWaitForDigit = true;

      private int pIntLength = 0;
      private int pDecimalLength = 0;       // number of decimals in format

      public CJFmtParserCtxNum ()
         : base() {
         return;
         }

      // stockage des resultats

      public virtual int intLength() {
         return pIntLength;
         }
      public virtual int decimalLength() {
         return pDecimalLength;
         }


      //==============
      // les messages
      //==============

      public override bool counterAdd(char aChar) {
         pWaitForDigit = true;
         return base.counterAdd(aChar);
         }

      public override bool endParsing(IJFmtContext aCtx) {


         // il faut vider ce qu'il reste
         if (pWaitForDigit) {
            // For "##.2" the count "2" is still pending here, so the decimal digit control is
            // added and pDecimalLength becomes 2.
            processDigitChar(CJFmtCtrl.getFmtCtrlDigit());
            }

         return base.endParsing(aCtx);
         }

      public virtual bool hasDecimalsSeparator() {
         return !(pDecSep == null);
         }

      public override bool addFormatChar(char aCharFormat, CJFmtCtrl aFmtCtrl) {
         bool zResult = false;

         if (aCharFormat == '.') {
            pWaitForDigit = true;
            // verif qu'il n'y ai pas deja des '.'
            zResult = !hasDecimalsSeparator();

            // A second '.' is rejected.
            if (zResult) {
               // A format starting with '.' still gets an integer digit control, and a count just
               // before it, as in "5.", sets the integer length to 5.
               if (pIntLength == 0)
                  pFmtCtrlList.addFmtCtrl(CJFmtCtrl.getFmtCtrlDigit());
               pIntLength += getIntCounter(true);
               counterReset();
               // The control passed with '.' must be a CJFmtCtrlSepDecimal, or this cast throws.
               pDecSep = (CJFmtCtrlSepDecimal)aFmtCtrl;
               pFmtCtrlList.addFmtCtrl(aFmtCtrl);
               }
            return zResult;
            }
         else {
            // Any char other than '#' or '.' is rejected.
            if (aCharFormat == '#')
               zResult = processDigitChar(aFmtCtrl);
            return zResult;
            }
         }

      private bool processDigitChar(CJFmtCtrl aFmtCtrl) {
         pWaitForDigit = false;

         if (hasDecimalsSeparator()) {
            // Only the first digit of each part adds a control; later digits only add to that
            // part's length.
            if (pDecimalLength == 0)
               pFmtCtrlList.addFmtCtrl(aFmtCtrl);
            pDecimalLength += counter();
            counterReset();
            }
         else {
            if (pIntLength == 0)
               pFmtCtrlList.addFmtCtrl(aFmtCtrl);
            pIntLength += getIntCounter(false);
            counterReset();
            }
         return true;
         }

      public override bool commentOpen(bool aPreviousIsDigit) {
         // A count right before a comment makes sure the current part has its digit control; the
         // count stays pending and is not added to a length here.
         if (aPreviousIsDigit) {
            // on stocke le digit qui precedait le commentaire
            if (hasDecimalsSeparator()) {
               if (pDecimalLength == 0)
                  pFmtCtrlList.addFmtCtrl(CJFmtCtrl.getFmtCtrlDigit());
               }
            else {
               if (pIntLength == 0)
                  pFmtCtrlList.addFmtCtrl(CJFmtCtrl.getFmtCtrlDigit());
               }
            }
         // Passing false means the base never rejects this comment for a preceding digit.
         return base.commentOpen(false);
         }

      //----------
      // stockage
      //----------

      private int getDecimalCounter() {
         return counter();
         }
      private int getIntCounter(bool aBeforeSep) {
         // Before '.', a missing count adds 0 instead of 1, so "#." keeps an integer length of 1.
         if (aBeforeSep && pCharsCounter.Length == 0) {
            return 0;
            }
         return counter();
         }
      } // class

} // namespace
