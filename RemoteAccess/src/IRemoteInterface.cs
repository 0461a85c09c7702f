using System;

namespace RemoteAccess {
   /// <summary>
   /// Generic interface implemented for each dynamically loaded class in the AppDomain.
   /// </summary>
   public interface IRemoteInterface {
      /// <summary>
      /// Arguments and result cross domains, so must be serializable or MarshalByRefObject.
      /// </summary>
      object Invoke(string lcMethod, object[] Parameters);
   }
}
