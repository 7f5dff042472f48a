using com.lornetro.x3.formater;
using com.lornetro.x3.formaterJ;
using com.lornetro.x3.formaterJ.ctrl;
using CJFmtFormater = com.lornetro.x3.formaterJ.CJFmtFormater;

namespace com.lornetro.x3.formaterJ {
   /// <summary>
   /// <pre>
   /// Formats toleres :
   /// +--------------------------+------------------------------------------------+
   /// | >                        | Tout en majuscules                             |
   /// | <                        | Tout en minuscules                             |
   /// | <>                       | Separation pour saisie et affichage            |
   /// | <>>>                     | Affichage en majuscules                        |
   /// | <>>  <><<                | Normal pour saisie, gauche-droite              |
   /// | <>>>  <>><<              | Majuscule saisie, gauche-droite                |
   /// | <><<  <>><<              | Minuscule saisie, gauche-droite                |
   /// | >>><>   >><>>            | Majuscule, affichage gauche-droite             |
   /// | <><<   <<<>              | Minuscule, affichage droite-gauche             |
   /// +--------------------------+------------------------------------------------+
   /// </pre>
   /// </summary>
   public class CJFmtParserCtxAlphaNum : CJFmtParserCtx {

      /// <summary>
      /// At most one '&lt;&gt;' split is allowed per format.
      /// </summary>
      private bool pSplit = false;

      public CJFmtParserCtxAlphaNum ()
         : base() {
         return;
         }

      //==============
      // les methodes
      //==============

      public override bool addSplit() {
         // A second split is rejected.
         if (pSplit)  return false;

         pSplit = true;
         return true;
         }

      /// <summary>
      /// Keeps the base repeat-count rule: counter() copies of the control, then the count is
      /// reset.
      /// </summary>
      public override bool addFormatChar(char aCharFormat, CJFmtCtrl aFmtCtrl) {
         return base.addFormatChar(aCharFormat,aFmtCtrl);
         }


      } // class

} // namespace
