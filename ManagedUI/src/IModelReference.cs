sealed public unsafe partial class NativeStockModelHandle : System.IDisposable
{
    /// <summary>
    /// Native block whose first field holds the IStockModelReference pointer.
    /// </summary>
    private StandardLayouts.NativeStockModelHandleRecord* pPtr;

    /// <summary>
    /// Returns a pointer to the wrapped model reference.
    /// </summary>
    /// <returns>A pointer to an IStockModelReference.</returns>
    public Cnc.JobSetup.MachineGroupSetup.Observable.IStockModelReference* GetNativePointer()
    {
        Cnc.JobSetup.MachineGroupSetup.Observable.IStockModelReference* result = *(Cnc.JobSetup.MachineGroupSetup.Observable.IStockModelReference**)pPtr;
        System.GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Returns a pointer to the wrapped model reference.
    /// </summary>
    /// <returns>A pointer to an IStockModelReference.</returns>
    [System.Runtime.CompilerServices.SpecialName]
    public Cnc.JobSetup.MachineGroupSetup.Observable.IStockModelReference* op_MemberSelection()
    {
        Cnc.JobSetup.MachineGroupSetup.Observable.IStockModelReference* result = *(Cnc.JobSetup.MachineGroupSetup.Observable.IStockModelReference**)pPtr;
        System.GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Resets the wrapped model reference.
    /// </summary>
    public void reset()
    {
        Module1.ResetStockModelHandle(pPtr);
        System.GC.KeepAlive(this);
    }

    #region IDisposable Support

    protected void Dispose(bool disposing)
    {
        if (disposing)
        {
            DestroyWrapper();
        }
        else
        {
            FinalizeWrapper();
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool) above.
        Dispose(true);
        System.GC.SuppressFinalize(this);
        System.GC.KeepAlive(this);
    }
    #endregion
}

sealed public unsafe partial class NativeModelObserverHandle : System.IDisposable
{
    /// <summary>
    /// Holds the native model observer. This class exposes no accessor for it, only reset and
    /// dispose.
    /// </summary>
    private StandardLayouts.NativeModelObserverHandleRecord* pPtr;

    /// <summary>
    /// Resets the wrapped model observer.
    /// </summary>
    public void reset()
    {
        Module1.ResetModelObserverHandle(pPtr);
        System.GC.KeepAlive(this);
    }

    #region IDisposable Support

    protected void Dispose(bool disposing)
    {
        if (disposing)
        {
            DestroyWrapper();
        }
        else
        {
            FinalizeWrapper();
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool) above.
        Dispose(true);
        System.GC.SuppressFinalize(this);
        System.GC.KeepAlive(this);
    }
    #endregion
}
