/*
 * Reads plain decimal text into a CJFmtNumber: an optional leading sign, integer digits, at most
 * one '.', then decimal digits. Null or empty input yields CJFmtNumber.getZero(). Any other
 * character, or a second '.', is passed to errorPostNum with its index.
 */
using System;
using com.lornetro.x3.formater;
using com.lornetro.x3.formaterJ;
using com.lornetro.x3.formaterJ.ctrl;
using CJFmtFormater = com.lornetro.x3.formaterJ.CJFmtFormater;

namespace com.lornetro.x3.formaterJ {

   internal class CJFmtDecimalReaderX3 : CJFmtNumberReader {

      public CJFmtDecimalReaderX3 ()
         : base() {
         return;
         }

      public override CJFmtNumber read(IJFmtContext aCtx, System.String aInputData) {
         if (aInputData == null || aInputData.Length == 0)  return CJFmtNumber.getZero();

         CJFmtNumber zNumber = new CJFmtNumber();
         bool        zIsPostDecimalSepDone = false;
         char        zChar, zPreviousChar = default(char);
         int         zMaxIdx = aInputData.Length;

         int zIdx = 0;

         // Only the first char may be a sign. With no sign the previous char starts as a space, so
         // leading spaces pass. After a sign it stays '\0', so a space right after the sign is
         // reported.
         zChar = aInputData[zIdx];
         if (zChar == '-' || zChar == '+') {
            zNumber.readSetSign(zChar);
            zIdx++;
            }
         else {
            zPreviousChar = ' ';
            }

         for (; zIdx < zMaxIdx; zIdx ++) {
            zChar = aInputData[zIdx];
            if (isDigit(zChar)) {
               if (zIsPostDecimalSepDone) {
                  zNumber.readDecPartAdd(zChar);
                  }
               else {
                  zNumber.readIntPartAdd(zChar);
                  }
               }
            else if (zChar == '.') { // decimal separator
               if (zIsPostDecimalSepDone) {
                  errorPostNum("Unexpected decimal separator",zChar,zIdx);
                  }
               else {
                  zIsPostDecimalSepDone = true;
                  zNumber.readDecimalSep();
                  }
               }
            else if (zChar != ' ' || zPreviousChar != ' ') {
               // erreur
               errorPostNum("Unexpected character",zChar,zIdx);
               }
            zPreviousChar = zChar;
            }

         return zNumber;
         }


      } // class

} // namespace
