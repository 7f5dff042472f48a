/*
 * Describes one format: its source string, decimal count, display flags and validity. It also lets
 * a caller store a CJFmtFormat object with it and fetch it again through the jFmt methods.
 */
using com.lornetro.util;
using com.lornetro.x3.formaterJ;
using CJFmtFormat = com.lornetro.x3.formaterJ.CJFmtFormat;

namespace com.lornetro.x3.formater {
   public interface IFormat : IDescriber {
      int getNbDecimal();
      string getString();
      bool hasFormatChars();
      bool hasFormatOptions();
      bool isLocalMenu();
      bool isParsed();
      bool isValid();
      bool isVisible();
      bool isWhithSymbolThousand();
      bool isWithoutZero();
      // pour java
      CJFmtFormat jFmtGetFormat();
      bool jFmtHasFormat();
      void jFmtStoreFormat(CJFmtFormat aFormat);
      void setFormatChars(string aFormatChars);
      }
   }
