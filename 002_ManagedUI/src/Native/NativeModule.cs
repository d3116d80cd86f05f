// The native half of the mixed assembly: the functions that the managed half calls on its shared-
// pointer records and on the host's objects.
using StandardLayouts;

public static unsafe class NativeModule
{
   public static void ResetMasterModel(NativeMasterModel* record) => Module1.ResetNativeRecord(record);
   public static void ResetMasterModelObserver(OpaqueRecord1670* record) => Module1.ResetNativeRecord(record);
   public static void ResetStockReference(OpaqueRecord1609* record) => Module1.ResetNativeRecord(record);
   public static void ResetStockReferenceObserver(OpaqueRecord1687* record) => Module1.ResetNativeRecord(record);
   public static void ResetStockSetup(OpaqueRecord1614* record) => Module1.ResetNativeRecord(record);
   public static void ResetStockSetupObserver(OpaqueRecord1692* record) => Module1.ResetNativeRecord(record);
}
