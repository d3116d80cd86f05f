using System;
using System.Collections.ObjectModel;
using JobSetup.ViewModels;

/// <summary>
/// The material references of the material list dialog, mirrored from the host's list.
/// </summary>
public class NativeMaterialCollection : ReadOnlyObservableCollection<MaterialReferenceViewModel>, IDisposable
{
	public unsafe NativeMaterialCollection(NativeMaterialReferences* collection)
		: base(new ObservableCollection<MaterialReferenceViewModel>())
	{
	}

	public void Dispose()
	{
		GC.SuppressFinalize(this);
	}
}
