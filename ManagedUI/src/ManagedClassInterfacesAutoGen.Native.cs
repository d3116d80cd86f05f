// Native half of the handles in ManagedClassInterfacesAutoGen.cs: the constructor over the target,
// and the destroy and finalize pair, which both reset and free the record.
using Cnc.JobSetup.MachineGroupSetup.Observable;
using StandardLayouts;

public sealed partial class SimulationHandle
{
  public unsafe SimulationHandle(ISimulation* target)
  {
    SimulationHandleRecord* storage = (SimulationHandleRecord*)Module1.@new(16ul);
    // Set after ConstructNativeRecord returns; the finally reads it to decide whether the storage
    // must be freed.
    bool constructed = false;
    SimulationHandleRecord* record;
    try
    {
      record = Module1.ConstructNativeRecord(storage, target);
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        // Releases the storage when construction threw; the same 16 given to @new is passed here,
        // and the exception still propagates, leaving pPtr unset.
        Module1.delete(storage, 16ul);
      }
    }
    pPtr = record;
  }

  /// <summary>
  /// Both disposal paths, managed and unmanaged, end in the same DestroyNativeRecord call, which
  /// receives pPtr by reference so it can reset the field.
  /// </summary>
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
  /// <summary>
  /// Same pattern over an observer target.
  /// </summary>
  public unsafe ModelObserverHandle(global::NativeObserverTarget* target)
  {
    ModelObserverHandleRecord* storage = (ModelObserverHandleRecord*)Module1.@new(16ul);
    bool constructed = false;
    ModelObserverHandleRecord* record;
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
  /// <summary>
  /// Same pattern over the simulation's editable position.
  /// </summary>
  public unsafe EditablePositionHandle(ISimulation.IEditablePosition* target)
  {
    EditablePositionHandleRecord* storage = (EditablePositionHandleRecord*)Module1.@new(16ul);
    bool constructed = false;
    EditablePositionHandleRecord* record;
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
  /// <summary>
  /// Observer handle for the editable position, built the same way.
  /// </summary>
  public unsafe EditablePositionObserverHandle(global::NativeObserverTarget* target)
  {
    EditablePositionObserverHandleRecord* storage = (EditablePositionObserverHandleRecord*)Module1.@new(16ul);
    bool constructed = false;
    EditablePositionObserverHandleRecord* record;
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
  /// <summary>
  /// Handle over a ValueProxy, built the same way; a throw during construction frees the storage
  /// before leaving.
  /// </summary>
  public unsafe ValueProxyHandle(ValueProxy* target)
  {
    ValueProxyHandleRecord* storage = (ValueProxyHandleRecord*)Module1.@new(16ul);
    bool constructed = false;
    ValueProxyHandleRecord* record;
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

  /// <summary>
  /// Same body as OnDisposingManagedResources.
  /// </summary>
  private unsafe void OnDisposingUnmanagedResources()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }
}
