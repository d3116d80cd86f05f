// Native half of the handles in PreviewSettings.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.

public sealed partial class PreviewSettingsHandle
{
    /// <summary>
    /// Holds the host's preview settings: allocates 16 bytes, constructs the record over target,
    /// and assigns pPtr only after ConstructNativeRecord returns.
    /// </summary>
    public unsafe PreviewSettingsHandle(Cnc.JobSetup.MachineGroupSetup.Observable.IPreviewSettings* target)
    {
        StandardLayouts.PreviewSettingsNative* storage = (StandardLayouts.PreviewSettingsNative*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.PreviewSettingsNative* record;
        try
        {
            record = Module1.ConstructNativeRecord(storage, target);
            constructed = true;
        }
        finally
        {
            // constructed is still false only if ConstructNativeRecord threw; the raw storage is
            // then released here and the exception goes on to the caller.
            if (!constructed)
            {
                Module1.delete(storage, 16ul);
            }
        }
        pPtr = record;
    }

    private unsafe void DestroyOwned()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    /// <summary>
    /// Identical to DestroyOwned; DestroyNativeRecord takes pPtr by reference so it can reset the
    /// field.
    /// </summary>
    private unsafe void FinalizeOwned()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class PreviewObserverHandle
{
    /// <summary>
    /// Same allocate, construct and free-on-throw sequence over an observer target.
    /// </summary>
    public unsafe PreviewObserverHandle(global::NativeObserverTarget* target)
    {
        StandardLayouts.PreviewObserverHandleRecord* storage = (StandardLayouts.PreviewObserverHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.PreviewObserverHandleRecord* record;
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

    private unsafe void DestroyOwned()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeOwned()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}
