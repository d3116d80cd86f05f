// The native half of the mixed assembly: the functions that the managed half calls on its shared-
// pointer records and on the host's objects.
using StandardLayouts;

public static unsafe class NativeModule
{
   public static void ResetMasterModel(NativeMasterModel* record) => Module1.ResetNativeRecord(record);
   public static void ResetMasterModelObserver(NativeMasterModelObserverHandleRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetStockReference(NativeStockReferenceHandleRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetStockReferenceObserver(NativeStockReferenceObserverHandleRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetStockSetup(NativeStockSetupHandleRecord* record) => Module1.ResetNativeRecord(record);
   public static void ResetStockSetupObserver(NativeStockSetupObserverHandleRecord* record) => Module1.ResetNativeRecord(record);
}
