/*
 * Builds an observable collection from a native master-model-reference collection pointer, cast to
 * NativeCollection* and handed unchanged to ObservableModelCollection.
 */
using ManagedUI.Interop;

namespace JobSetup.ViewModels.MachineGroupSetup
{
   public class MasterModelReferenceViewModelCollection : ObservableModelCollection
   {
      public unsafe MasterModelReferenceViewModelCollection(Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReferenceCollection* input, ProxyWrapping wrapping)
         : base((NativeCollection*)input, wrapping, 0)
      {
      }

      /// <summary>
      /// This overload passes neither a wrapping delegate nor the 0 argument.
      /// </summary>
      public unsafe MasterModelReferenceViewModelCollection(Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReferenceCollection* input)
         : base((NativeCollection*)input)
      {
      }
   }
}
