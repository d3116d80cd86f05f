/*
 * Base for view models bound to a native stock model. It owns the native model handle and a model
 * observer handle, raises PropertyChanged and ErrorsChanged through overridable raise methods, and
 * exposes the raw native model pointer. Disposal tears down the native model, then disposes the
 * observer handle before the model handle.
 */
namespace ManagedUI.Interop
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class NativeBindableViewModel : IViewModelBase, IDisposable
    {
        #region IDisposable Support

        private bool m_IsDisposed; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each handle is still disposed if an earlier step throws, and the model handle is
                // always disposed last.
                try
                {
                    DestroyNativeModel();
                }
                finally
                {
                    try
                    {
                        m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        m_spNativeModel.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool) above.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        #endregion

        public static string IsInvalidPropertyName;

        public void RaiseErrorsChanged(string propertyName)
        {
            // Builds the event args and routes them through the virtual raiser, so a subclass that
            // overrides raise_ErrorsChanged sees every call.
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        [SpecialName]
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // When there are no subscribers, this does nothing.
            PropertyChanged?.Invoke(sender, e);
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region INotifyDataErrorInfo members

        #region HasErrors

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        [SpecialName]
        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            ErrorsChanged?.Invoke(sender, e);
        }

        public virtual bool HasErrors { get; }

        #endregion

        #endregion

        public bool IsInvalid { get; }

        [Browsable(false)]
        public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IStockModelReference* RawNativeModel
        {
            get
            {
                // Reads the first pointer stored in the handle's native record, and KeepAlive then
                // keeps this object alive until the read is done.
                var ret = m_spNativeModel.GetNativePointer();
                GC.KeepAlive(this);
                return ret;
            }
        }

        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;

        protected readonly NativeStockModelHandle m_spNativeModel;
        /// <summary>
        /// Held as a raw pointer, unlike the model and observer, which are kept in handle objects
        /// that this class disposes.
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        /// <summary>
        /// Derived Destroy methods set this to true, and it is never cleared.
        /// </summary>
        protected bool m_InPropertyDestroyer;
        private readonly NativeModelObserverHandle m_spModelObserver;
        private Action m_PropertyDestroyer;
    }
}
