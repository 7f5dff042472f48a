/*
 * Imports the COM IObjectSafety interface under its fixed GUID, so a control can answer a host's
 * option queries per interface id. The enum gives the option bits used in those calls.
 */
using System;
using System.Runtime.InteropServices;

namespace com.lornetro.x3.formaterJ {

   // http://support.microsoft.com/kb/182597/fr
   [ComImport(),
    ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("CB5BDC81-93C1-11cf-8F20-00805F2CD064")]
   public interface IObjectSafety {
      void GetInterfaceSafetyOptions(ref System.Guid riid,out int supportedOptions,out int enabledOptions);
      void SetInterfaceSafetyOptions(ref System.Guid riid,int optionSetMask,int enabledOptions);
      }

   /// <summary>
   /// Bit flags meant to be combined; SafeForScripting is the OR of the first two, value 3.
   /// </summary>
   [FlagsAttribute]
   public enum ObjectSafetyFlags {
      INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001,
      INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x0000002,

      INTERFACE_USES_DISPEX = 0x00000004,
      INTERFACE_USES_SECURITY_MANAGER = 0x00000008,

      SafeForScripting = INTERFACESAFE_FOR_UNTRUSTED_CALLER |
                         INTERFACESAFE_FOR_UNTRUSTED_DATA
      };

}
