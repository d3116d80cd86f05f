// Native half of the handles in FixturePreviewSettings.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.

public sealed partial class FixturePreviewSettingsHandle
{
    /// <summary>
    /// Wraps the host's fixture preview settings: 16 bytes are allocated, constructed over target,
    /// and kept in pPtr once construction returns.
    /// </summary>
    public unsafe FixturePreviewSettingsHandle(Cnc.JobSetup.MachineGroupSetup.Observable.IFixturePreviewSettings* target)
    {
        StandardLayouts.FixturePreviewSettingsNative* storage = (StandardLayouts.FixturePreviewSettingsNative*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.FixturePreviewSettingsNative* record;
        try
        {
            record = Module1.ConstructNativeRecord(storage, target);
            constructed = true;
        }
        finally
        {
            // Runs only when construction threw, so the storage is freed and pPtr stays unassigned
            // while the exception leaves the constructor.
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
    /// Same body as DestroyOwned, so either path frees through DestroyNativeRecord with pPtr passed
    /// by reference.
    /// </summary>
    private unsafe void FinalizeOwned()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class FixturePreviewObserverHandle
{
    public unsafe FixturePreviewObserverHandle(global::NativeObserverTarget* target)
    {
        StandardLayouts.FixturePreviewObserverHandleRecord* storage = (StandardLayouts.FixturePreviewObserverHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.FixturePreviewObserverHandleRecord* record;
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
