/*
 * Holds the state built while a format string is parsed: a list of format controls, a comment flag
 * and a pending repeat count written as digit chars. addFormatChar repeats a control as many times
 * as the pending count says and then clears the count. endParsing fails while a comment is still
 * open. Subclasses for dates, numbers and floats override these virtual hooks, and each hook
 * returns false to reject its input.
 */
using com.lornetro.x3.formater;
using com.lornetro.x3.formaterJ;
using com.lornetro.x3.formaterJ.ctrl;
using CJFmtFormater = com.lornetro.x3.formaterJ.CJFmtFormater;

namespace com.lornetro.x3.formaterJ {
   public class CJFmtParserCtx : CJFmtObject {

      protected internal CJFmtCtrlList pFmtCtrlList = new CJFmtCtrlList();
      /// <summary>
      /// true when we are in a comment in the format
      /// </summary>
      protected internal bool          pComment     = false;
      /// <summary>
      /// Digits of a pending repeat count, kept as text until counter() parses them.
      /// </summary>
      protected internal System.Text.StringBuilder  pCharsCounter = new System.Text.StringBuilder();

      public CJFmtParserCtx ()
         : base() {
         return;
         }

      //==============
      // les methodes
      //==============

      public virtual bool endParsing(IJFmtContext aCtx) {
         // return false si erreur
         return !pComment;
         }

      public virtual bool commentOpen(bool aPreviousIsDigit) {
         pComment = true;
         // Opening a comment directly after a count digit is rejected, though the comment flag is
         // still set.
         return !aPreviousIsDigit;
         }
      public virtual void commentClose() {
         pComment = false;
         }
      public virtual bool comment() {
         return pComment;
         }

      public virtual bool counterAdd(char aChar) {
         pCharsCounter.Append(aChar);
         return true;
         }
      public virtual void counterReset() {
         pCharsCounter = new System.Text.StringBuilder();
         }
      public virtual int counter() {
         // An empty count means one: "" gives 1, "12" gives 12.
         if (pCharsCounter.Length == 0) {
            return 1;
            }
         return int.Parse(pCharsCounter.ToString());
         }
      public virtual bool counterHas() {
         return !(pCharsCounter.Length == 0);
         }

      public virtual bool addFormatChar(char aCharFormat, CJFmtCtrl aFmtCtrl) {
         // With a pending count of 3 the control is added three times; the count is then cleared
         // so it applies to this char only.
         int zMax = counter();
         for (int zPass = 0; zPass < zMax; zPass ++) {
            pFmtCtrlList.addFmtCtrl(aFmtCtrl);
            }
         counterReset();
         return true;
         }

      //---------
      // retours
      //---------

      public virtual void addComment(CJFmtCtrl aFmtCtrl) {
         pFmtCtrlList.addFmtCtrl(aFmtCtrl);
         }

      public virtual CJFmtCtrlList getFmtCtrlList() {
         return pFmtCtrlList;
         }

      public virtual void setFmtCtrlList(CJFmtCtrlList aList) {
         pFmtCtrlList = aList;
         }

      /// <summary>
      /// The base context accepts no split; the alphanumeric context accepts exactly one.
      /// </summary>
      public virtual bool addSplit() {
         return false;
         }

      } // class

} // namespace
