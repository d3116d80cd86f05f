/*
 * Presents machine reference view models as a read-only observable list backed by a private
 * ObservableCollection, while holding the native handle and collection observer that belong to it.
 * Teardown resets both handles, detaches the observer and disposes every item. Change
 * notifications are forwarded only while the observer still yields a native pointer.
 */
namespace ManagedUI.Interop
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Reflection;
    using JobSetup.ViewModels.MachineGroupSetup;

    [DefaultMember("Item")]
    public partial class MachineReferenceCollection : ReadOnlyObservableCollection<MachineReferenceViewModel>,
        System.IDisposable
    {
        /// <summary>
        /// Factory that turns a native model proxy into an item view model. It is dropped during
        /// teardown.
        /// </summary>
        private ProxyWrapping m_ProxyWrapping;
        private readonly NativeHandle m_spWrapping;
        private readonly NativeObserverHandle3 m_spCollectionObserver;

        public MachineReferenceCollection(NativeHandle wrapping, NativeObserverHandle3 collectionObserver, ProxyWrapping proxyWrapping)
            : base(new ObservableCollection<MachineReferenceViewModel>())
        {
            m_spWrapping = wrapping;
            m_spCollectionObserver = collectionObserver;
            m_ProxyWrapping = proxyWrapping;
        }

        #region IDisposable Support

        private bool m_IsDisposed; // To detect redundant calls

        /// <summary>
        /// Runs the teardown steps in a fixed order: reset the native handle, drop the factory,
        /// detach and reset the observer, then dispose the items. The flag is set only after every
        /// step finishes, so a throw partway leaves it false and a later call starts again from the
        /// first step.
        /// </summary>
        private unsafe void DestroyCollection()
        {
            // The flag makes a second dispose skip the teardown.
            if (!m_IsDisposed)
            {
                m_spWrapping.reset();
                m_ProxyWrapping = null;
                Module1.DetachObservableTarget(m_spCollectionObserver.op_MemberSelection());
                m_spCollectionObserver.reset();

                // Items are disposed but not removed, so the list still holds them afterwards.
                // Null entries are skipped.
                foreach (MachineReferenceViewModel item in ObservableItems)
                {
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
                // The nested finally blocks dispose both handles even if teardown throws, and
                // dispose the wrapping handle even if disposing the observer throws.
                try
                {
                    DestroyCollection();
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

        public unsafe delegate MachineReferenceViewModel ProxyWrapping(IObservableModelProxy* modelProxy);

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        #endregion

        #region invalidation methods

        #region CollectionChanged

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            unsafe
            {
                // When the observer yields no native pointer, the list may still change, but no
                // CollectionChanged event is raised.
                if (m_spCollectionObserver.GetNativePointer() != null)
                    base.OnCollectionChanged(args);
            }
        }

        #endregion

        #endregion

        #region implementation

        protected ObservableCollection<MachineReferenceViewModel> ObservableItems
        {
            get { return (ObservableCollection<MachineReferenceViewModel>)base.Items; }
        }

        #endregion
    }
}
