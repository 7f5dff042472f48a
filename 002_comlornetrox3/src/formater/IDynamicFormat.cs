/*
 * Describable format whose type, subtype and complement are read as strings.
 */
using com.lornetro.util;

namespace com.lornetro.x3.formater {
   public interface IDynamicFormat : IDescriber {
      string getComplement();
      string getSubType();
      string getType();
      }

   } // namespace
