// The native half of the mixed assembly: the functions that the managed half calls on its shared-
// pointer records and on the host's objects.
using System.Runtime.InteropServices;
using Host;
using StandardLayouts;

public static unsafe class Module1
{
   public static void* @new(ulong size) => NativeMemory.Alloc((nuint)size);

   public static void delete(void* memory, ulong size) => NativeMemory.Free(memory);

   /// <summary>Stores the target in the record and adds a reference to it.</summary>
   internal static T* ConstructNativeRecord<T>(T* record, void* target) where T : unmanaged
   {
      ((void**)record)[0] = target;
      ((void**)record)[1] = null;
      NativeObjects.AddRef(target);
      return record;
   }

   /// <summary>Releases the reference to the target and clears it.</summary>
   internal static void ResetNativeRecord(void* record)
   {
      void* target = *(void**)record;
      *(void**)record = null;
      NativeObjects.Release(target);
   }

   /// <summary>Resets and frees the record.</summary>
   internal static void DestroyNativeRecord<T>(ref T* record) where T : unmanaged
   {
      if (record != null) {
         ResetNativeRecord(record);
         NativeMemory.Free(record);
         record = null;
      }
   }

   /// <summary>Takes an observer off the host object that it watches.</summary>
   internal static void DetachObserver(void* observer) => Model.Detach(observer);

   public static void ResetNativeRecentValuesHandle(OpaqueRecord1648* record) => ResetNativeRecord(record);
   public static void ResetNativeCursor(OpaqueRecord1699* record) => ResetNativeRecord(record);
   public static void ResetStockModelHandle(OpaqueRecord1608* record) => ResetNativeRecord(record);
   public static void ResetModelObserverHandle(OpaqueRecord1686* record) => ResetNativeRecord(record);
   public static void ResetAnchorPointer(OpaqueRecord1612* record) => ResetNativeRecord(record);
   public static void ResetNativeHandle(OpaqueRecord1698* record) => ResetNativeRecord(record);
   public static void ResetObserverHandle(OpaqueRecord1646* record) => ResetNativeRecord(record);
   public static void ResetSetPointer(OpaqueRecord1689* record) => ResetNativeRecord(record);
   public static void ResetNativeSourceModelHandle(OpaqueRecord16102* record) => ResetNativeRecord(record);
   public static void ResetNativeModelReference(NativeModelHandle* record) => ResetNativeRecord(record);
   public static void ResetWrappingRecord(OpaqueRecord1697* record) => ResetNativeRecord(record);
   public static void ResetCollectionObserverRecord(OpaqueRecord1645* record) => ResetNativeRecord(record);
   public static void ResetCylindricalValuesObserverPointer(OpaqueRecord1661* record) => ResetNativeRecord(record);
   public static void ResetModelObserverPointer(OpaqueRecord1690* record) => ResetNativeRecord(record);
   public static void ResetSimulationHandle(OpaqueRecord1606* record) => ResetNativeRecord(record);
   public static void ResetModelObserverHandle(OpaqueRecord1684* record) => ResetNativeRecord(record);
   public static void ResetEditablePositionHandle(OpaqueRecord1604* record) => ResetNativeRecord(record);
   public static void ResetEditablePositionObserverHandle(OpaqueRecord1682* record) => ResetNativeRecord(record);
   public static void ResetValueProxyHandle(OpaqueRecord1657* record) => ResetNativeRecord(record);
   public static void ResetCylinderAxisPointer(OpaqueRecord1611* record) => ResetNativeRecord(record);
   public static void ResetNativeObserver(OpaqueRecord1647* record) => ResetNativeRecord(record);
   public static void ResetNativeModelObserver(OpaqueRecord1671* record) => ResetNativeRecord(record);
   public static void ResetModelObserver(OpaqueRecord1660* record) => ResetNativeRecord(record);
   public static void ResetNativeObserverHandle2(OpaqueRecord1672* record) => ResetNativeRecord(record);
   public static void ResetNativeValuesHandle(OpaqueRecord1652* record) => ResetNativeRecord(record);
   public static void ResetNativeHandleWrapper(OpaqueRecord1654* record) => ResetNativeRecord(record);
   public static void ResetNativeMaterialReferenceHandle(NativeReferencePointer* record) => ResetNativeRecord(record);
   public static void ResetModelObserverHandle2(OpaqueRecord1677* record) => ResetNativeRecord(record);
   public static void ResetNativeMaterialListHandle(NativeListPointer* record) => ResetNativeRecord(record);
   public static void ResetListObserverHandle(OpaqueRecord1673* record) => ResetNativeRecord(record);
   public static void ResetNativeListSourcesHandle(NativeListSourcesBuffer* record) => ResetNativeRecord(record);
   public static void ResetNativeModelObserver3(OpaqueRecord1676* record) => ResetNativeRecord(record);
   public static void ResetNativeHardnessUnitHandle(NativeHardnessUnitHandleType* record) => ResetNativeRecord(record);
   public static void ResetNativeHardnessUnitObserver(OpaqueRecord1674* record) => ResetNativeRecord(record);
   public static void ResetNativeValueObserver(OpaqueRecord1653* record) => ResetNativeRecord(record);
   public static void ResetNativeIsoGroupHandle(NativeIsoGroupHandleType* record) => ResetNativeRecord(record);
   public static void ResetNativeIsoGroupObserver(OpaqueRecord1675* record) => ResetNativeRecord(record);
   public static void ResetPreviewSettingsRecord(PreviewSettingsNative* record) => ResetNativeRecord(record);
   public static void ResetPreviewObserverRecord(OpaqueRecord1678* record) => ResetNativeRecord(record);
   public static void ResetFixturePreviewSettingsRecord(FixturePreviewSettingsNative* record) => ResetNativeRecord(record);
   public static void ResetFixturePreviewObserverRecord(OpaqueRecord1665* record) => ResetNativeRecord(record);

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
   public static OpaqueRecord1699* ConstructNativeCursor(OpaqueRecord1699* record, NativeCursorHandle* target) => ConstructNativeRecord(record, target);
   public static OpaqueRecord1698* ConstructNativeHandle(OpaqueRecord1698* record, NativeSourceHandle* target) => ConstructNativeRecord(record, target);
   public static OpaqueRecord16102* ConstructNativeSourceModelHandle(OpaqueRecord16102* record, NativeSourceModel* target) => ConstructNativeRecord(record, target);
   public static OpaqueRecord1697* ConstructWrappingRecord(OpaqueRecord1697* record, NativeBlock* target) => ConstructNativeRecord(record, target);
   public static OpaqueRecord16100* ConstructNativeObjectHandle(OpaqueRecord16100* record, NativeTarget* target) => ConstructNativeRecord(record, target);
   public static void ResetNativeObjectHandle(OpaqueRecord16100* record) => ResetNativeRecord(record);
   public static void ResetNativeObserverHandle(OpaqueRecord1650* record) => ResetNativeRecord(record);
   public static void ResetNativeWorkholdingHandle(OpaqueRecord1618* record) => ResetNativeRecord(record);
}
