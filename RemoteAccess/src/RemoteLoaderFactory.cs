using System;

namespace RemoteAccess {
   /// <summary>
   /// Factory used when loading types into another AppDomain.
   /// This class is responsible for creating instances of a specified
   /// type that implement a specific interface. This class can be
   /// called remotely over CreateInstanceAndUnWrap() to create a copy
   /// of the class.
   /// </summary>
   public  class RemoteLoaderFactory : MarshalByRefObject
   {
       /// <summary>
       /// A public parameterless constructor lets the other domain create this factory by type
       /// name.
       /// </summary>
       public RemoteLoaderFactory() 
       {
       }

       /// <summary>
       /// NOTE: This object is created remotely so all access
       ///       is executed in the remote AppDomain. Make sure
       ///       not to return any values that are not serializable
       ///       especially the Type object!
       /// 
       /// Creates the type from the given assembly file and returns
       /// it through the IRemoteInterface contract.
       /// </summary>
       /// <param name="assemblyFile"></param>
       /// <param name="typeName"></param>
       /// <param name="constructArgs"></param>
       /// <returns></returns>
       public IRemoteInterface Create(string assemblyFile,
                                      string typeName, object[] constructArgs)
       {    
          // Load assembly into this 'remote' domain
          var type = Activator.CreateInstanceFrom(assemblyFile, typeName, false,
                         System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.CreateInstance,
                         null, constructArgs, null, null) as System.Runtime.Remoting.ObjectHandle;

          // The cast throws InvalidCastException when the loaded type does not implement
          // IRemoteInterface.
          return (IRemoteInterface)type.Unwrap();
       }

       /// <summary>
       /// Return null here so this object stays alive until the host dies
       /// </summary>
       /// <returns></returns>
       public override object InitializeLifetimeService()
       {
           // A null lease never expires, so the host's proxy keeps working instead of failing
           // after idle timeout.
           return null;
       }  
   }
}
