namespace ManagedUI.Interop
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using JobSetup.ViewModels.MachineGroupSetup;

    /// <summary>
    /// An implementation of ObservableCollection that holds the wrappers of an associated native collection and processes the events that occur on it in unmanaged code.
    /// </summary>
    public partial class FixtureReferenceCollection : ReadOnlyObservableCollection<FixtureReferenceViewModel>, IDisposable
    {
        /// <summary>
        /// Represents the wrapping proxy method used to create new wrappers around objects created in unmanaged code.
        /// </summary>
        /// <param name="modelProxy">The delegate model element which should be wrapped.</param>
        /// <returns>A new instance of the wrapper object.</returns>
        public unsafe delegate FixtureReferenceViewModel ProxyWrapping(global::IObservableModelProxy* modelProxy);

        private bool m_IsDisposed;
        private ProxyWrapping m_ProxyWrapping;
        private readonly global::WrappingHandle m_spWrapping;
        private readonly global::CollectionObserverHandle m_spCollectionObserver;

        /// <summary>
        /// Gets the modifiable collection behind this read only collection.
        /// </summary>
        protected ObservableCollection<FixtureReferenceViewModel> ObservableItems
        {
            get
            {
                // The cast holds only because the base class stores the list given to its
                // constructor; this view model keeps it as a modifiable ObservableCollection so it
                // can add and remove wrappers itself.
                return (ObservableCollection<FixtureReferenceViewModel>)Items;
            }
        }

        protected override unsafe void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // Change notifications are dropped once the native observer has been reset, so
            // bindings hear nothing from a collection that is being released.
            if (m_spCollectionObserver.GetNativeProxy() != null)
            {
                base.OnCollectionChanged(args);
            }
        }

        /// <summary>
        /// Detaches from native code before disposing the wrappers, so no native event can reach a
        /// wrapper that is already disposed.
        /// </summary>
        private unsafe void ReleaseCollection()
        {
            if (!m_IsDisposed)
            {
                // Clearing the wrapping record and the delegate first stops new wrappers from being
                // made while the collection is torn down.
                m_spWrapping.reset();
                m_ProxyWrapping = null;
                global::Module1.DetachCollectionProxy(m_spCollectionObserver.op_MemberSelection());
                // Reset comes after the detach because the detach call reads the proxy through this
                // handle.
                m_spCollectionObserver.reset();
                foreach (var item in ObservableItems)
                {
                    // Entries may be null; only the wrappers that exist are disposed.
                    if (item != null)
                    {
                        ((IDisposable)item).Dispose();
                    }
                }
                m_IsDisposed = true;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The nested finally blocks make sure both native handles are disposed even if
                // releasing the collection throws; the observer goes before the wrapping record.
                try
                {
                    ReleaseCollection();
                }
                finally
                {
                    try
                    {
                        m_spCollectionObserver.Dispose();
                    }
                    finally
                    {
                        m_spWrapping.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
