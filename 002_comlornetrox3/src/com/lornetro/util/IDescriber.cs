/*
 * Contract for objects that can describe themselves as text.
 */
using System.Text;

namespace com.lornetro.util {
   public interface IDescriber {

      StringBuilder addDescrInSB(StringBuilder aSB);
      int getLengthOfDescr();
      string toStringDescr();
      }
   }
