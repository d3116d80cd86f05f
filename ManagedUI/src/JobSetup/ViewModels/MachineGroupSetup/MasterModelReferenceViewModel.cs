/*
 * Wraps a native observable master model reference, resolved from the given proxy through
 * NativeBridge.ModelOf, as a view model whose base receives both that model and the proxy. Its
 * Dispose override only records a flag and always hands the same disposing value on to the base.
 * The class also nests a three-value Source enumeration.
 */
namespace JobSetup.ViewModels.MachineGroupSetup
{
   public class MasterModelReferenceViewModel : global::ManagedUI.Interop.ModelViewModel {
      public unsafe MasterModelReferenceViewModel(global::IObservableModelProxy* proxy)
         : base(global::ManagedUI.Interop.NativeBridge.ModelOf<global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReference>(proxy), proxy) {
      }

      
      #region Members
      private bool m_IsDisposed;
      #endregion
      
      #region Destructor
      [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
      protected override void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
          // Both branches end in base.Dispose with the matching flag, placed in finally so the
          // base cleanup still runs if the local step throws.
          if (disposing) {
              try {
                  if (!m_IsDisposed) {
                      m_IsDisposed = true;
                  }
              }
              finally {
                  // Explicitly execute destructor of the base class.
                  base.Dispose(true);
              }
          }
          else {
              try {
              }
              finally {
                  // Explicitly execute destructor of the base class.
                  base.Dispose(false);
              }
          }
      }
      #endregion
      
      public enum Source {
         Level,
         File,
         Selection,
      }
   }
}
