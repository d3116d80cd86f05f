// Native objects of the panel's own (observers, cursors, collection views): like the host's, each
// is a block whose first word is the handle to the managed object behind it (Host.NativeObjects).
using System;

/// <summary>
/// Each struct has a single pointer-sized field, so its size equals IntPtr.Size and dereferencing a
/// pointer to it reads exactly the handle word. Being unmanaged, any of them can be the T of
/// NativeBridge.Attach and the observe methods.
/// </summary>
public struct NativeItem { public IntPtr m_Handle; }
public struct NativeCursorHandle { public IntPtr m_Handle; }
public struct ValueProxy { public IntPtr m_Handle; }
public struct ObservableListNative { public IntPtr m_Handle; }
public struct NativeValueEntry { public IntPtr m_Handle; }
/// <summary>
/// NativeObserverTarget is the T that NativeMaterialCollection hands to
/// NativeBridge.ObserveCollection, and it is the pointer type the observer handle constructors
/// take.
/// </summary>
public struct NativeObserverTarget { public IntPtr m_Handle; }
public struct ArrowValueListNative { public IntPtr m_Handle; }
public struct NativeCollection { public IntPtr m_Handle; }
public struct NativeReferenceCollection { public IntPtr m_Handle; }
public struct NativeMachineReferenceCollection { public IntPtr m_Handle; }
public struct NativeMaterialReferences { public IntPtr m_Handle; }

namespace ManagedUI.Interop
{
   /// <summary>
   /// Separate struct types keep pointers to different native objects from converting into one
   /// another without an explicit cast.
   /// </summary>
   public struct NativeObservableTarget { public IntPtr m_Handle; }
   public struct NativeObservable { public IntPtr m_Handle; }
   public struct NativeObservable2 { public IntPtr m_Handle; }
   public struct CollectionProxyNative { public IntPtr m_Handle; }
   public struct ValueList { public IntPtr m_Handle; }
   public struct ValueGroup { public IntPtr m_Handle; }
   public struct NativeRecentValuesModel { public IntPtr m_Handle; }
   public struct NativeValueCollection { public IntPtr m_Handle; }
   public struct NativeRenderingList { public IntPtr m_Handle; }
   public struct NativeListSourcesModel { public IntPtr m_Handle; }
}

namespace StandardLayouts
{
   /// <summary>
   /// The same one-field shape again; a pointer to any of these can be cast to another, as
   /// NativeMaterialCollection does from NativeMaterialReferences to NativeSourceModel.
   /// </summary>
   public struct NativeSourceHandle { public IntPtr m_Handle; }
   public struct NativeSourceModel { public IntPtr m_Handle; }
   public struct NativeBlock { public IntPtr m_Handle; }
   public struct NativeTarget { public IntPtr m_Handle; }
}
