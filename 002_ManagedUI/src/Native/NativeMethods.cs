// The native half of the mixed assembly: the functions that the managed half calls on its shared-
// pointer records and on the host's objects.
using StandardLayouts;

public static unsafe class NativeMethods
{
   public static void ResetArrowValueListHandle(OpaqueRecord1659* record) => Module1.ResetNativeRecord(record);
   public static void ResetShapeTypePointer(OpaqueRecord1602* record) => Module1.ResetNativeRecord(record);
   public static void ResetObserverPointer(OpaqueRecord1680* record) => Module1.ResetNativeRecord(record);
   public static void ResetValueListPointer(OpaqueRecord1656* record) => Module1.ResetNativeRecord(record);
   public static void ResetRotationAxisPointer(OpaqueRecord1601* record) => Module1.ResetNativeRecord(record);
   public static void ResetRotationObserverPointer(OpaqueRecord1679* record) => Module1.ResetNativeRecord(record);
   public static void ResetValueGroupPointer(OpaqueRecord1655* record) => Module1.ResetNativeRecord(record);
   public static void ResetRectangularAnchorHandle(OpaqueRecord1613* record) => Module1.ResetNativeRecord(record);
   public static void ResetArrowValueHandle(OpaqueRecord1610* record) => Module1.ResetNativeRecord(record);
   public static void ResetModelReference(OpaqueRecord1605* record) => Module1.ResetNativeRecord(record);
   public static void ResetObserverReference(OpaqueRecord1683* record) => Module1.ResetNativeRecord(record);
   public static void ResetRenderingObserverReference(OpaqueRecord1658* record) => Module1.ResetNativeRecord(record);
   public static void ResetArrowCollectionHandle(OpaqueRecord1688* record) => Module1.ResetNativeRecord(record);
   public static void ResetRectangularAnchorSetHandle(OpaqueRecord1691* record) => Module1.ResetNativeRecord(record);
   public static void ResetObservableListHandle(OpaqueRecord1662* record) => Module1.ResetNativeRecord(record);

   public static void DetachArrowValueList(ArrowValueListNative* observer) => Module1.DetachObserver(observer);
   public static void DetachValueList(ManagedUI.Interop.ValueList* observer) => Module1.DetachObserver(observer);
   public static void ReleaseRenderingList(ManagedUI.Interop.NativeRenderingList* observer) => Module1.DetachObserver(observer);
   public static void ReleaseValueList(ValueProxy* observer) => Module1.DetachObserver(observer);
}
