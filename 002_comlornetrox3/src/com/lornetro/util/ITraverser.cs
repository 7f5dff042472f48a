/*
 * Callback run for each traversed value and index, optionally with a When marker.
 */
using System;

namespace com.lornetro.util {
   public interface ITraverser {
      bool doWhenTraverse(System.Object aValue,int aIdx,When aWhen);
      bool doWhenTraverse(System.Object aValue,int aIdx);
      }
   }
