/*
 * Parses a float format written as a count followed by 'F', so "12F" gives length 12. Only 'F' is
 * accepted as a format char, and a count digit after it puts the context back to waiting. On
 * success, endParsing emits digit, decimal separator and digit controls.
 */
using com.lornetro.x3.formater;
using com.lornetro.x3.formaterJ;
using com.lornetro.x3.formaterJ.ctrl;
using CJFmtFormater = com.lornetro.x3.formaterJ.CJFmtFormater;

namespace com.lornetro.x3.formaterJ
{
   internal class CJFmtParserCtxFloat:CJFmtParserCtx
   {
      private bool pWaitForF = true;
      private int pLength = 0;

      public CJFmtParserCtxFloat()
         : base()
      {
         return;
      }

      public virtual int getLength()
      {
         return pLength;
      }

      public override bool counterAdd(char aChar)
      {
         pWaitForF = true;
         return base.counterAdd(aChar);
      }

      public override bool endParsing(IJFmtContext aCtx)
      {
         if (!pWaitForF)
         {
            // The count is not reset on 'F', so its digits are still pending here; an empty count
            // gives length 1.
            pLength = counter();
            pFmtCtrlList.addFmtCtrl(CJFmtCtrl.getFmtCtrlDigit());
            pFmtCtrlList.addFmtCtrl(CJFmtCtrl.getFmtCtrlDecSep());
            pFmtCtrlList.addFmtCtrl(CJFmtCtrl.getFmtCtrlDigit());
         }
         // Fails if no 'F' followed the last count digit, or if a comment is still open.
         return base.endParsing(aCtx) && !pWaitForF;
      }

      public override bool addFormatChar(char aCharFormat, CJFmtCtrl aFmtCtrl)
      {
         if (aCharFormat == 'F')
         {
            pWaitForF = false;
            return true;
         }
         else return false;
      }
   }
}
