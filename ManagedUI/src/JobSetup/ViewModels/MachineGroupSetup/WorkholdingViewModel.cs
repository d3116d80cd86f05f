/*
 * Presents the host's workholding as a view model whose one property, RootGroup, is a fixture node
 * built from the model's "RootGroup" child. It also owns a handle on the workholding, which its
 * Dispose releases after the base teardown.
 */
using System;
using ManagedUI.Interop;
using StandardLayouts;

namespace JobSetup.ViewModels.MachineGroupSetup
{
	/// <summary>
	/// The workholding page's tree: the root group of fixtures over the host's workholding.
	/// </summary>
	public class WorkholdingViewModel : NotifyingViewModelBase
	{
		private readonly NativeWorkholdingHandle m_spWorkholding;
		private FixtureReferenceViewModel m_RootGroup;

		public unsafe WorkholdingViewModel(Cnc.JobSetup.MachineGroupSetup.Observable.IWorkholding* model)
			: base((NativeTarget*)model, null)
		{
			m_spWorkholding = new NativeWorkholdingHandle(model);
			m_RootGroup = new FixtureReferenceViewModel(NativeBridge.Child<IObservableModelProxy>(model, "RootGroup"));
			RegisterPropertyDestroyer(DestroyRootGroupProperty);
		}

		public FixtureReferenceViewModel RootGroup => m_RootGroup;

		private void DestroyRootGroupProperty()
		{
			m_InPropertyDestroyer = true;
			FixtureReferenceViewModel oldValue = m_RootGroup;
			m_RootGroup = null;
			RaisePropertyChanged("RootGroup");
			oldValue?.Dispose();
			GC.KeepAlive(this);
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// The finally disposes the handle even when base.Dispose throws, but only when
				// disposing is true.
				base.Dispose(disposing);
			}
			finally
			{
				if (disposing)
				{
					m_spWorkholding.Dispose();
				}
			}
		}
	}
}
