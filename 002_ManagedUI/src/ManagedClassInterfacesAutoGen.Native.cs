// Native half of the handles in ManagedClassInterfacesAutoGen.cs: the constructor over the target,
// and the destroy and finalize pair, which both reset and free the record.
using Cnc.JobSetup.MachineGroupSetup.Observable;
using StandardLayouts;

public sealed partial class SimulationHandle
{
  public unsafe SimulationHandle(ISimulation* target)
  {
    OpaqueRecord1606* storage = (OpaqueRecord1606*)Module1.@new(16ul);
    bool constructed = false;
    OpaqueRecord1606* record;
    try
    {
      record = Module1.ConstructNativeRecord(storage, target);
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        Module1.delete(storage, 16ul);
      }
    }
    pPtr = record;
  }

  private unsafe void OnDisposingManagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }

  private unsafe void OnDisposingUnmanagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }
}

public sealed partial class ModelObserverHandle
{
  public unsafe ModelObserverHandle(global::NativeObserverTarget* target)
  {
    OpaqueRecord1684* storage = (OpaqueRecord1684*)Module1.@new(16ul);
    bool constructed = false;
    OpaqueRecord1684* record;
    try
    {
      record = Module1.ConstructNativeRecord(storage, target);
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        Module1.delete(storage, 16ul);
      }
    }
    pPtr = record;
  }

  private unsafe void OnDisposingManagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }

  private unsafe void OnDisposingUnmanagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }
}

public sealed partial class EditablePositionHandle
{
  public unsafe EditablePositionHandle(ISimulation.IEditablePosition* target)
  {
    OpaqueRecord1604* storage = (OpaqueRecord1604*)Module1.@new(16ul);
    bool constructed = false;
    OpaqueRecord1604* record;
    try
    {
      record = Module1.ConstructNativeRecord(storage, target);
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        Module1.delete(storage, 16ul);
      }
    }
    pPtr = record;
  }

  private unsafe void OnDisposingManagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }

  private unsafe void OnDisposingUnmanagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }
}

public sealed partial class EditablePositionObserverHandle
{
  public unsafe EditablePositionObserverHandle(global::NativeObserverTarget* target)
  {
    OpaqueRecord1682* storage = (OpaqueRecord1682*)Module1.@new(16ul);
    bool constructed = false;
    OpaqueRecord1682* record;
    try
    {
      record = Module1.ConstructNativeRecord(storage, target);
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        Module1.delete(storage, 16ul);
      }
    }
    pPtr = record;
  }

  private unsafe void OnDisposingManagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }

  private unsafe void OnDisposingUnmanagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }
}

public sealed partial class ValueProxyHandle
{
  public unsafe ValueProxyHandle(ValueProxy* target)
  {
    OpaqueRecord1657* storage = (OpaqueRecord1657*)Module1.@new(16ul);
    bool constructed = false;
    OpaqueRecord1657* record;
    try
    {
      record = Module1.ConstructNativeRecord(storage, target);
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        Module1.delete(storage, 16ul);
      }
    }
    pPtr = record;
  }

  private unsafe void OnDisposingManagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }

  private unsafe void OnDisposingUnmanagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }
}
