// The native half of the mixed assembly: the functions that the managed half calls on its shared-
// pointer records and on the host's objects.
using StandardLayouts;

/// <summary>
/// Each method forwards one typed pointer to a single Module1 call, so the managed half gets one
/// signature per record or observer type. No cast happens here, so the caller must already hold a
/// pointer of the matching type.
/// </summary>
public static unsafe class NativeMethods
{
   /// <summary>
   /// The Reset methods pass the record pointer unchanged to Module1.ResetNativeRecord. Each record
   /// type here pairs with a handle class that builds a record of that type in its constructor; for
   /// example, ResetObserverPointer takes the record NativeObserverHandle2 builds.
   /// </summary>
   public static void ResetArrowValueListHandle(ArrowValueListObserverRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetShapeTypePointer(ShapeTypeHandleRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetObserverPointer(NativeObserverHandle2Record* record) => Module1.ResetNativeRecord(record);
   public static void ResetValueListPointer(ValueListHandleRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetRotationAxisPointer(RotationAxisHandleRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetRotationObserverPointer(RotationObserverHandleRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetValueGroupPointer(ValueGroupHandleRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetRectangularAnchorHandle(RectangularAnchorObserverRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetArrowValueHandle(ArrowValueObserverRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetModelReference(NativeModelReference2Record* record) => Module1.ResetNativeRecord(record);
   public static void ResetObserverReference(NativeObserverReferenceRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetRenderingObserverReference(NativeRenderingObserverReferenceRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetArrowCollectionHandle(ArrowCollectionObserverRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetRectangularAnchorSetHandle(RectangularAnchorSetObserverRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetObservableListHandle(ObservableListObserverRecord* record) => Module1.ResetNativeRecord(record);

   /// <summary>
   /// This group passes an observer object, not a record, to Module1.DetachObserver.
   /// ReleaseRenderingList and ReleaseValueList make that same call, so they act as the Detach
   /// methods do. ReleaseValueList takes a ValueProxy rather than a ValueList.
   /// </summary>
   public static void DetachArrowValueList(ArrowValueListNative* observer) => Module1.DetachObserver(observer);
   public static void DetachValueList(ManagedUI.Interop.ValueList* observer) => Module1.DetachObserver(observer);
   public static void ReleaseRenderingList(ManagedUI.Interop.NativeRenderingList* observer) => Module1.DetachObserver(observer);
   public static void ReleaseValueList(ValueProxy* observer) => Module1.DetachObserver(observer);
}
