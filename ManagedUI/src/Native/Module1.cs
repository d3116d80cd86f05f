// The native half of the mixed assembly: the functions that the managed half calls on its shared-
// pointer records and on the host's objects.
using System.Runtime.InteropServices;
using Host;
using StandardLayouts;

/// <summary>
/// The records these functions handle are two pointer slots: ConstructNativeRecord puts the target
/// in slot 0 and null in slot 1, and ResetNativeRecord reads slot 0 back.
/// </summary>
public static unsafe class Module1
{
   /// <summary>
   /// Allocates unmanaged memory that NativeMemory.Free releases; callers pass 16, which holds the
   /// two pointer slots on a 64-bit process.
   /// </summary>
   public static void* @new(ulong size) => NativeMemory.Alloc((nuint)size);

   public static void delete(void* memory, ulong size) => NativeMemory.Free(memory);

   /// <summary>Stores the target in the record and adds a reference to it.</summary>
   internal static T* ConstructNativeRecord<T>(T* record, void* target) where T : unmanaged
   {
      ((void**)record)[0] = target;
      ((void**)record)[1] = null;
      // The reference is added after both slots are written; the caller's storage is returned
      // unchanged, so the return value and the argument are the same pointer.
      NativeObjects.AddRef(target);
      return record;
   }

   /// <summary>Releases the reference to the target and clears it.</summary>
   internal static void ResetNativeRecord(void* record)
   {
      // Slot 0 is cleared before Release, so the record no longer names the target by the time its
      // reference is dropped.
      void* target = *(void**)record;
      *(void**)record = null;
      NativeObjects.Release(target);
   }

   /// <summary>Resets and frees the record.</summary>
   internal static void DestroyNativeRecord<T>(ref T* record) where T : unmanaged
   {
      // The null check makes the call idempotent: Dispose and a finalizer can both call it, and
      // the second sees the null written back through the ref.
      if (record != null) {
         // Reset runs before Free so the target's reference is dropped while the record still
         // exists to read it from.
         ResetNativeRecord(record);
         // Frees with the same allocator as @new, after the target's reference is released.
         NativeMemory.Free(record);
         // Writing null back through the ref clears the caller's field too, such as pPtr in the
         // handle classes.
         record = null;
      }
   }

   /// <summary>Takes an observer off the host object that it watches.</summary>
   internal static void DetachObserver(void* observer) => Model.Detach(observer);

   /// <summary>
   /// Each typed entry below forwards to ResetNativeRecord; the record type only fixes which
   /// pointer type a caller may pass, and the work is the same for all of them.
   /// </summary>
   public static void ResetNativeRecentValuesHandle(NativeRecentValuesHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeCursor(NativeCursorRecord* record) => ResetNativeRecord(record);
   public static void ResetStockModelHandle(NativeStockModelHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetModelObserverHandle(NativeModelObserverHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetAnchorPointer(NativeAnchorHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeHandle(NativeHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetObserverHandle(NativeObserverHandle3Record* record) => ResetNativeRecord(record);
   public static void ResetSetPointer(NativeSetHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeSourceModelHandle(NativeSourceModelHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeModelReference(NativeModelHandle* record) => ResetNativeRecord(record);
   public static void ResetWrappingRecord(WrappingHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetCollectionObserverRecord(CollectionObserverHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetCylindricalValuesObserverPointer(NativeCylindricalValuesObserverRecord* record) => ResetNativeRecord(record);
   public static void ResetModelObserverPointer(NativeModelObserver2Record* record) => ResetNativeRecord(record);
   public static void ResetSimulationHandle(SimulationHandleRecord* record) => ResetNativeRecord(record);
   /// <summary>
   /// An overload of ResetModelObserverHandle above, told apart by its record type.
   /// </summary>
   public static void ResetModelObserverHandle(ModelObserverHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetEditablePositionHandle(EditablePositionHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetEditablePositionObserverHandle(EditablePositionObserverHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetValueProxyHandle(ValueProxyHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetCylinderAxisPointer(NativeCylinderAxisHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeObserver(NativeObserverRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeModelObserver(NativeModelObserverRecord* record) => ResetNativeRecord(record);
   public static void ResetModelObserver(ModelObserverRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeObserverHandle2(MaterialReferenceObserverRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeValuesHandle(NativeValuesHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeHandleWrapper(NativeHandleWrapperRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeMaterialReferenceHandle(NativeReferencePointer* record) => ResetNativeRecord(record);
   public static void ResetModelObserverHandle2(ModelObserverHandle2Record* record) => ResetNativeRecord(record);
   public static void ResetNativeMaterialListHandle(NativeListPointer* record) => ResetNativeRecord(record);
   public static void ResetListObserverHandle(ListObserverHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeListSourcesHandle(NativeListSourcesBuffer* record) => ResetNativeRecord(record);
   /// <summary>
   /// The resets for the model observer, hardness unit, value and ISO group records used by the
   /// handles in ViewModels.Native.cs.
   /// </summary>
   public static void ResetNativeModelObserver3(NativeModelObserver3Record* record) => ResetNativeRecord(record);
   public static void ResetNativeHardnessUnitHandle(NativeHardnessUnitHandleType* record) => ResetNativeRecord(record);
   public static void ResetNativeHardnessUnitObserver(NativeHardnessUnitObserverRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeValueObserver(NativeValueObserverRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeIsoGroupHandle(NativeIsoGroupHandleType* record) => ResetNativeRecord(record);
   public static void ResetNativeIsoGroupObserver(NativeIsoGroupObserverRecord* record) => ResetNativeRecord(record);
   public static void ResetPreviewSettingsRecord(PreviewSettingsNative* record) => ResetNativeRecord(record);
   public static void ResetPreviewObserverRecord(PreviewObserverHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetFixturePreviewSettingsRecord(FixturePreviewSettingsNative* record) => ResetNativeRecord(record);
   public static void ResetFixturePreviewObserverRecord(FixturePreviewObserverHandleRecord* record) => ResetNativeRecord(record);

   /// <summary>
   /// Each detach entry forwards to DetachObserver, which hands the observer to Model.Detach; they
   /// differ only in the pointer type they accept.
   /// </summary>
   public static void DetachCollectionProxy(ManagedUI.Interop.CollectionProxyNative* observer) => DetachObserver(observer);
   public static void DetachObservableTarget(ManagedUI.Interop.NativeObservableTarget* observer) => DetachObserver(observer);
   public static void ReleaseCylindricalValuesObserver(NativeValueEntry* observer) => DetachObserver(observer);
   public static void ReleaseRectangularValuesObserver(ObservableListNative* observer) => DetachObserver(observer);
   public static void DetachNativeItem(NativeItem* observer) => DetachObserver(observer);
   public static void DetachObserverTarget(NativeObserverTarget* observer) => DetachObserver(observer);
   public static void DetachNativeObservable2(ManagedUI.Interop.NativeObservable2* observer) => DetachObserver(observer);
   public static void DetachValueGroup(ManagedUI.Interop.ValueGroup* observer) => DetachObserver(observer);
   public static void DetachValueCollection(ManagedUI.Interop.NativeValueCollection* observer) => DetachObserver(observer);
   public static void DetachNativeObservable(ManagedUI.Interop.NativeObservable* observer) => DetachObserver(observer);
   public static void DetachListSourcesModel(ManagedUI.Interop.NativeListSourcesModel* observer) => DetachObserver(observer);
   /// <summary>
   /// The construct entries forward to ConstructNativeRecord, so each writes the target into slot
   /// 0, clears slot 1, adds a reference and returns the record it was given.
   /// </summary>
   public static NativeCursorRecord* ConstructNativeCursor(NativeCursorRecord* record, NativeCursorHandle* target) => ConstructNativeRecord(record, target);
   public static NativeHandleRecord* ConstructNativeHandle(NativeHandleRecord* record, NativeSourceHandle* target) => ConstructNativeRecord(record, target);
   public static NativeSourceModelHandleRecord* ConstructNativeSourceModelHandle(NativeSourceModelHandleRecord* record, NativeSourceModel* target) => ConstructNativeRecord(record, target);
   public static WrappingHandleRecord* ConstructWrappingRecord(WrappingHandleRecord* record, NativeBlock* target) => ConstructNativeRecord(record, target);
   public static NativeObjectHandleRecord* ConstructNativeObjectHandle(NativeObjectHandleRecord* record, NativeTarget* target) => ConstructNativeRecord(record, target);
   /// <summary>
   /// Resets for the object, observer and workholding handle records; like the others, they release
   /// the target but leave the record's memory allocated, which DestroyNativeRecord frees.
   /// </summary>
   public static void ResetNativeObjectHandle(NativeObjectHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeObserverHandle(NativeObserverHandleRecord* record) => ResetNativeRecord(record);
   public static void ResetNativeWorkholdingHandle(NativeWorkholdingHandleRecord* record) => ResetNativeRecord(record);
}
