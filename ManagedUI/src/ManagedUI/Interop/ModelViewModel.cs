/*
 * Base view model over one native master model reference. It exposes the raw native pointer,
 * raises PropertyChanged and ErrorsChanged on request, and owns a native model reference and a
 * native model observer. Dispose(true) runs Destroy, then disposes the observer, then the model
 * reference. Each step is guarded by finally, so later steps still run if an earlier one throws;
 * with disposing false, nothing is released.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;

namespace ManagedUI.Interop
{
   [TypeConverter(typeof(ExpandableObjectConverter))]
   public partial class ModelViewModel : IViewModelBase, IDisposable
   {
      public static string IsInvalidPropertyName;

      public static string ErrorSeverity;

      public static string WarningSeverity;

      public static string InformationSeverity;

      protected readonly NativeModelReference m_spNativeModel;

      protected unsafe IObservableModelProxy* m_pModelProxy;

      /// <summary>
      /// Protected so that derived view models can set it during property teardown.
      /// </summary>
      protected bool m_InPropertyDestroyer;

      private readonly NativeModelObserver m_spModelObserver;

      private bool m_IsDisposed;

      private Action m_PropertyDestroyer;

      public virtual event PropertyChangedEventHandler PropertyChanged;

      public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

      public virtual bool HasErrors { get; }

      public bool IsInvalid { get; }

      [Browsable(false)]
      public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReference* RawNativeModel
      {
         get {
            Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReference* model = m_spNativeModel.GetPointer();
            // Keeps this object, and so m_spNativeModel, reachable until the pointer has been
            // read.
            GC.KeepAlive(this);
            return model;
         }
      }

      public virtual void RaisePropertyChanged(string propertyName)
      {
         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }

      public void RaiseErrorsChanged(string propertyName)
      {
         ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
      }

      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose(bool disposing)
      {
         if (disposing) {
            try {
               Destroy();
            }
            finally {
               try {
                  m_spModelObserver.Dispose();
               }
               finally {
                  m_spNativeModel.Dispose();
               }
            }
         }
      }

      public void Dispose()
      {
         Dispose(true);
         // Suppresses finalization after explicit disposal, so the native wrappers are not
         // released a second time by the finalizer path.
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }
   }
}
