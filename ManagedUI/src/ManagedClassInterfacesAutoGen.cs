using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using Cnc.JobSetup.MachineGroupSetup.Observable;
using ManagedUI.Interop;
using StandardLayouts;

/// <summary>
/// Holds a native reference to a simulation model.
/// </summary>
public sealed partial class SimulationHandle : IDisposable
{
  /// <summary>
  /// Points to storage whose first word is the interface pointer; the accessors read through it.
  /// </summary>
  private unsafe SimulationHandleRecord* pPtr;

  /// <summary>
  /// Gets the referenced native simulation model.
  /// </summary>
  public unsafe ISimulation* GetSimulationPointer()
  {
    // Reads that first word, so the result is only as valid as the storage pPtr points to.
    return *(ISimulation**)this.pPtr;
  }

  /// <summary>
  /// Member access operator.
  /// </summary>
  [SpecialName]
  public unsafe ISimulation* op_MemberSelection()
  {
    return *(ISimulation**)this.pPtr;
  }

  /// <summary>
  /// Hands the pointer to Module1.ResetSimulationHandle; callers use this to drop the reference
  /// before disposal.
  /// </summary>
  public unsafe void reset()
  {
    Module1.ResetSimulationHandle(this.pPtr);
    GC.KeepAlive(this);
  }

  /// <summary>
  /// true is the explicit Dispose path and false the finalizer path; each route runs only one of
  /// the two teardown steps.
  /// </summary>
  [HandleProcessCorruptedStateExceptions]
  protected void Dispose(bool disposing)
  {
    if (disposing)
    {
      this.OnDisposingManagedResources();
    }
    else
    {
      this.OnDisposingUnmanagedResources();
    }
  }

  /// <summary>
  /// Suppressing finalization stops the Dispose(false) path from running after an explicit dispose.
  /// </summary>
  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}

/// <summary>
/// Holds a native observer of a model.
/// </summary>
public sealed partial class ModelObserverHandle : IDisposable
{
  private unsafe ModelObserverHandleRecord* pPtr;

  public unsafe void reset()
  {
    Module1.ResetModelObserverHandle(this.pPtr);
    GC.KeepAlive(this);
  }

  [HandleProcessCorruptedStateExceptions]
  protected void Dispose(bool disposing)
  {
    if (disposing)
    {
      this.OnDisposingManagedResources();
    }
    else
    {
      this.OnDisposingUnmanagedResources();
    }
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}

/// <summary>
/// Holds a native reference to an editable position.
/// </summary>
public sealed partial class EditablePositionHandle : IDisposable
{
  private unsafe EditablePositionHandleRecord* pPtr;

  /// <summary>
  /// Gets the referenced native editable position.
  /// </summary>
  public unsafe ISimulation.IEditablePosition* GetEditablePositionPointer()
  {
    return *(ISimulation.IEditablePosition**)this.pPtr;
  }

  /// <summary>
  /// Member access operator.
  /// </summary>
  [SpecialName]
  public unsafe ISimulation.IEditablePosition* op_MemberSelection()
  {
    return *(ISimulation.IEditablePosition**)this.pPtr;
  }

  public unsafe void reset()
  {
    // Same pattern as the other handles: the stored pointer is passed to its Module1 release call.
    Module1.ResetEditablePositionHandle(this.pPtr);
    GC.KeepAlive(this);
  }

  [HandleProcessCorruptedStateExceptions]
  protected void Dispose(bool disposing)
  {
    if (disposing)
    {
      this.OnDisposingManagedResources();
    }
    else
    {
      this.OnDisposingUnmanagedResources();
    }
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}

/// <summary>
/// Holds a native observer of an editable position.
/// </summary>
public sealed partial class EditablePositionObserverHandle : IDisposable
{
  private unsafe EditablePositionObserverHandleRecord* pPtr;

  public unsafe void reset()
  {
    Module1.ResetEditablePositionObserverHandle(this.pPtr);
    GC.KeepAlive(this);
  }

  [HandleProcessCorruptedStateExceptions]
  protected void Dispose(bool disposing)
  {
    if (disposing)
    {
      this.OnDisposingManagedResources();
    }
    else
    {
      this.OnDisposingUnmanagedResources();
    }
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}

/// <summary>
/// Holds a native reference to a value proxy.
/// </summary>
public sealed partial class ValueProxyHandle : IDisposable
{
  private unsafe ValueProxyHandleRecord* pPtr;

  /// <summary>
  /// Member access operator.
  /// </summary>
  [SpecialName]
  public unsafe ValueProxy* op_MemberSelection()
  {
    return *(ValueProxy**)this.pPtr;
  }

  public unsafe void reset()
  {
    Module1.ResetValueProxyHandle(this.pPtr);
    GC.KeepAlive(this);
  }

  [HandleProcessCorruptedStateExceptions]
  protected void Dispose(bool disposing)
  {
    if (disposing)
    {
      this.OnDisposingManagedResources();
    }
    else
    {
      this.OnDisposingUnmanagedResources();
    }
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }
}
