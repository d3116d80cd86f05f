/*
 * Ties managed objects to native records and controls when they are torn down.
 * StockReferenceCollection is a read-only observable list of StockReferenceViewModel items, bound
 * to a native wrapping handle and a native collection observer. On disposal it resets both
 * handles, detaches the observer and disposes every item. Each handle class owns a pointer to a
 * native record whose first slot holds the target pointer, exposes that pointer through GetTarget,
 * and sends Dispose to native destroy or finalize code.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using JobSetup.ViewModels.MachineGroupSetup;

namespace ManagedUI.Interop
{
    [DefaultMember("Item")]
    public partial class StockReferenceCollection : ReadOnlyObservableCollection<StockReferenceViewModel>, IDisposable
    {
        bool m_IsDisposed;
        /// <summary>
        /// Delegate that turns a native proxy into a StockReferenceViewModel. It is set to null on
        /// release.
        /// </summary>
        ProxyWrapping m_ProxyWrapping;
        readonly global::NativeObjectHandle m_spWrapping;
        readonly global::NativeObserverHandle m_spCollectionObserver;

        /// <summary>
        /// The wrapping handle is reset and the delegate dropped first. The observer is then
        /// detached and its handle reset, and the items are disposed last, skipping null entries.
        /// </summary>
        unsafe void ReleaseManaged()
        {
            // Guards the teardown so a second call does not repeat it.
            if (!m_IsDisposed)
            {
                m_spWrapping.reset();
                m_ProxyWrapping = null;
                // Detach runs before reset because it needs the target pointer read from the
                // handle while the handle still holds it.
                global::Module1.DetachNativeObservable2(m_spCollectionObserver.op_MemberSelection());
                m_spCollectionObserver.reset();
                foreach (StockReferenceViewModel item in ObservableItems)
                {
                    if (item != null)
                    {
                        ((IDisposable)item).Dispose();
                    }
                }
                ReleaseUnmanaged();
                // The flag is set only after the full teardown, so an exception part-way through
                // leaves it false.
                m_IsDisposed = true;
            }
        }

        void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// Change notifications reach listeners only while the observer handle's target is
        /// non-null.
        /// </summary>
        protected override unsafe void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            if (m_spCollectionObserver.GetTarget() != null)
            {
                base.OnCollectionChanged(args);
            }
        }

        /// <summary>
        /// ReadOnlyObservableCollection keeps the wrapped list in Items. This cast gives write
        /// access to that underlying ObservableCollection.
        /// </summary>
        protected ObservableCollection<StockReferenceViewModel> ObservableItems
        {
            get
            {
                return (ObservableCollection<StockReferenceViewModel>)base.Items;
            }
        }

        /// <summary>
        /// The nested finally blocks ensure both handles are disposed, observer first, even if
        /// ReleaseManaged or the observer's Dispose throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)m_spCollectionObserver).Dispose();
                    }
                    finally
                    {
                        ((IDisposable)m_spWrapping).Dispose();
                    }
                }
            }
            else
            {
                ReleaseUnmanaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize skips the finalizer, since Dispose(true) has already run.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public unsafe delegate StockReferenceViewModel ProxyWrapping(global::IObservableModelProxy* proxy);
    }
}

public sealed partial class NativeObjectHandle : IDisposable
{
    /// <summary>
    /// Points at the 16-byte native record allocated in the constructor. The record's first
    /// pointer-sized slot holds the target.
    /// </summary>
    unsafe StandardLayouts.NativeObjectHandleRecord* pPtr;

    /// <summary>
    /// Reads the target pointer at the start of the record. KeepAlive stops this handle from being
    /// finalized while pPtr is in use.
    /// </summary>
    public unsafe StandardLayouts.NativeTarget* GetTarget()
    {
        var target = *(StandardLayouts.NativeTarget**)pPtr;
        GC.KeepAlive(this);
        return target;
    }

    public unsafe void reset()
    {
        Module1.ResetNativeObjectHandle(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DestroyNative();
        }
        else
        {
            FinalizeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Allocates 16 bytes and constructs the record in place. If construction throws, the memory is
    /// freed with the same size and the exception propagates. A null allocation leaves pPtr null.
    /// </summary>
    public unsafe NativeObjectHandle(StandardLayouts.NativeTarget* target)
    {
        var memory = (StandardLayouts.NativeObjectHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.NativeObjectHandleRecord* record;
        try
        {
            if (memory != null)
            {
                record = Module1.ConstructNativeObjectHandle(memory, target);
            }
            else
            {
                record = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(memory, 16ul);
            }
        }
        pPtr = record;
    }
}

public sealed partial class NativeObserverHandle : IDisposable
{
    unsafe StandardLayouts.NativeObserverHandleRecord* pPtr;

    public unsafe ManagedUI.Interop.NativeObservable2* GetTarget()
    {
        var target = *(ManagedUI.Interop.NativeObservable2**)pPtr;
        GC.KeepAlive(this);
        return target;
    }

    /// <summary>
    /// Returns the same pointer as GetTarget.
    /// </summary>
    public unsafe ManagedUI.Interop.NativeObservable2* op_MemberSelection()
    {
        var target = *(ManagedUI.Interop.NativeObservable2**)pPtr;
        GC.KeepAlive(this);
        return target;
    }

    public unsafe void reset()
    {
        Module1.ResetNativeObserverHandle(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DestroyNative();
        }
        else
        {
            FinalizeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed partial class NativeWorkholdingHandle : IDisposable
{
    /// <summary>
    /// Same layout as NativeObserverHandle, but the target is typed as the workholding interface.
    /// </summary>
    unsafe StandardLayouts.NativeWorkholdingHandleRecord* pPtr;

    public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IWorkholding* GetTarget()
    {
        var target = *(Cnc.JobSetup.MachineGroupSetup.Observable.IWorkholding**)pPtr;
        GC.KeepAlive(this);
        return target;
    }

    public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IWorkholding* op_MemberSelection()
    {
        var target = *(Cnc.JobSetup.MachineGroupSetup.Observable.IWorkholding**)pPtr;
        GC.KeepAlive(this);
        return target;
    }

    public unsafe void reset()
    {
        Module1.ResetNativeWorkholdingHandle(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DestroyNative();
        }
        else
        {
            FinalizeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
