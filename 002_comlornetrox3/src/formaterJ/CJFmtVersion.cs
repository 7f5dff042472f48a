/*
 * Holds fixed version, build date and build number strings, each returned by a static getter.
 */
using System;
namespace com.lornetro.x3.formaterJ
{
   public class CJFmtVersion
   {
      public CJFmtVersion()
      {
         return;
      }

      /// <summary>
      /// These are const, so callers in other assemblies compile in the value and must be rebuilt
      /// to see a change.
      /// </summary>
      public const System.String VERSION = "X3WebHead - 14w";

      public const System.String BUILD_DATE = "Wednesday, 2006 January 25 at 17:56:52";

      public const System.String BUILD_NUM = "14w-2006,01,25-17:56:52";

      public static System.String getBuildDate()
      {
         return BUILD_DATE;
      }

      public static System.String getBuildNum()
      {
         return BUILD_NUM;
      }

      public static System.String getVersion()
      {
         return VERSION;
      }
   }
}
