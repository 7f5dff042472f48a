/*
 * Validates a date format made of day, month and year runs (D, M, Y) and turns it into controls.
 * Consecutive equal controls form one run. A run is closed when the control changes, when a
 * comment opens, or at the end of parsing. Closing checks the run's length, appends its control
 * once per char, and records it as the first, second or third component. Each component may appear
 * as one run only, and repeat counts are refused.
 */
using System;
using com.lornetro.x3.formater;
using com.lornetro.x3.formaterJ;
using com.lornetro.x3.formaterJ.ctrl;
using CJFmtFormater = com.lornetro.x3.formaterJ.CJFmtFormater;

namespace com.lornetro.x3.formaterJ {

   /// <summary>
   /// Format de date.
   /// </summary>
   public class CJFmtParserCtxDate : CJFmtParserCtx {


      /// <summary>
      /// Control of the run being read; it is null before the first char and after a comment has
      /// closed a run.
      /// </summary>
      private CJFmtCtrl pCurrent     = null;
      private CJFmtCtrl pOrderFirst  = null;
      private CJFmtCtrl pOrderSecond = null;
      private CJFmtCtrl pOrderThird  = null;

      /// <summary>
      /// Chars counted per component; these also serve as the lengths returned by the getLength
      /// methods.
      /// </summary>
      private int pDayCpt   = 0;
      private int pMonthCpt = 0;
      private int pYearCpt  = 0;

      /// <summary>
      /// Set when a run of that component is closed, so a later run of the same letter is rejected.
      /// </summary>
      private bool pDayDone   = false;
      private bool pMonthDone = false;
      private bool pYearDone  = false;

      public CJFmtParserCtxDate ()
         : base() {
         return;
         }


      //===============
      // des en retour
      //===============

      public virtual int getLengthDay() {
         return pDayCpt;
         }
      public virtual int getLengthMonth() {
         return pMonthCpt;
         }
      public virtual int getLengthYear() {
         return pYearCpt;
         }

      public virtual bool hasDay() {
         return pDayCpt > 0;
         }
      public virtual bool hasMonth() {
         return pMonthCpt > 0;
         }
      public virtual bool hasYear() {
         return pYearCpt > 0;
         }

      public virtual char getOrderFirst() {
         // '\0' means no run was closed for that position.
         return pOrderFirst == null ? '\0' : pOrderFirst.getChar();
         }
      public virtual char getOrderSecond() {
         return pOrderSecond == null ? '\0' : pOrderSecond.getChar();
         }
      public virtual char getOrderThird() {
         return pOrderThird == null ? '\0' : pOrderThird.getChar();
         }




      //==============
      // les messages
      //==============

      public override bool endParsing(IJFmtContext aCtx) {
         bool zResult = base.endParsing(aCtx);
         // The open run is closed only if no comment is left open.
         if (zResult && pCurrent != null)
            zResult = closeCurrentFormat();
         return zResult;
         }

      public override bool counterAdd(char aChar) {
         // Repeat counts are not allowed in dates, so every count digit is rejected.
         return false;
         }

      public override bool addFormatChar(char aCharFormat, CJFmtCtrl aFmtCtrl) {
         bool zValid = true;
         // test if ordre ok
         if (pCurrent == null) {
            pCurrent = aFmtCtrl;
            }
         else if (!pCurrent.Equals(aFmtCtrl)) {
            zValid = closeCurrentFormat();
            pCurrent = aFmtCtrl;
            }

         if (zValid) {
            if (aCharFormat == 'D') {
               pDayCpt ++;
               // For "DDMMDD" the third run is D again and pDayDone is already set, so this
               // returns false.
               zValid = !pDayDone;
               }
            else if (aCharFormat == 'M') {
               pMonthCpt ++;
               zValid = !pMonthDone;
               }
            else if (aCharFormat == 'Y') {
               pYearCpt ++;
               zValid = !pYearDone;
               }
            }
         return zValid;
         }

      public override bool commentOpen(bool aPreviousIsDigit) {
         bool zValid = base.commentOpen(aPreviousIsDigit);
         if (zValid && pCurrent != null) {
            // on traite le pCurrent qui vient de se finir dans le commentaire
            zValid = closeCurrentFormat();
            // Cleared so the text after the comment starts a new run.
            pCurrent = null;
            }
         return zValid;
         }

      private bool closeCurrentFormat() {
         bool zResult = false;
         // A run whose char is not D, M or Y leaves the result false.
         if (pCurrent.getChar() == 'D') {
            pDayDone = true;
            zResult  = pDayCpt == FMT_DATE_DAY_DD;
            if (zResult)
               appendFmtCtrl(pDayCpt, pCurrent);
            }
         else if (pCurrent.getChar() == 'M') {
            pMonthDone = true;
            // Month accepts the MM or MMM length, or any run longer than MMM.
            zResult    = (pMonthCpt == FMT_DATE_MONTH_MM) || (pMonthCpt == FMT_DATE_MONTH_MMM) || pMonthCpt > FMT_DATE_MONTH_MMM;
            if (zResult)
               appendFmtCtrl(pMonthCpt, pCurrent);
            }
         else if (pCurrent.getChar() == 'Y') {
            pYearDone = true;
            // Year accepts only the YY or YYYY length.
            zResult   = pYearCpt == FMT_DATE_YEAR_YY || pYearCpt == FMT_DATE_YEAR_YYYY;
            if (zResult)
               appendFmtCtrl(pYearCpt, pCurrent);
            }
         // ordre
         if (pOrderFirst == null)       pOrderFirst  = pCurrent;
         else if (pOrderSecond == null) pOrderSecond = pCurrent;
         else if (pOrderThird == null)  pOrderThird  = pCurrent;
         return zResult;
         }

      /// <summary>
      /// Adds the control aCpt times, so a DD run adds two day controls.
      /// </summary>
      private void appendFmtCtrl(int aCpt, CJFmtCtrl aFmtCtrl) {
         for (int zA = 0; zA < aCpt; zA ++) {
            pFmtCtrlList.addFmtCtrl(aFmtCtrl);
            }
         }

      } // class

} // namespace
