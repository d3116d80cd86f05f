/*
 * Checks that a NativeStockSetupHandle holds exactly one reference on the host model it wraps:
 * reset gives that reference back and leaves GetModel null, and disposing a handle that was never
 * reset releases its reference too.
 */
using Cnc.JobSetup.MachineGroupSetup.Observable;
using Host;
using Xunit;

public unsafe class NativeLayerTests
{
   [Fact]
   public void HandleHoldsOneReferenceUntilResetOrDispose()
   {
      Model model = new Model("StockSetup");
      NativeStockSetupHandle handle = new NativeStockSetupHandle(model.As<IStockSetup>());
      Assert.Equal(1, model.HeldReferences);
      Assert.True(handle.GetModel() == model.As<IStockSetup>());
      handle.reset();
      Assert.Equal(0, model.HeldReferences);
      Assert.True(handle.GetModel() == null);
      handle.Dispose();

      NativeStockSetupHandle disposed = new NativeStockSetupHandle(model.As<IStockSetup>());
      disposed.Dispose();
      Assert.Equal(0, model.HeldReferences);
   }
}
