/*
 * Presents one fixture node of the host model as a bindable view model. The base is built from the
 * proxy's model. The child models Children, IsExpanded, IsActive and IsEditingName are each looked
 * up by name on RawNativeModel and wrapped once in the constructor. Each of the four has a
 * registered destroyer that nulls its field, raises PropertyChanged and only then disposes the old
 * wrapper. IsSelected keeps no field and reads or writes the host value on every access.
 */
using System;
using ManagedUI.Interop;
using StandardLayouts;

namespace JobSetup.ViewModels.MachineGroupSetup
{
	/// <summary>
	/// One fixture of the workholding tree: its child fixtures, and its selection, expansion, active
	/// and name-editing state, all held by the host.
	/// </summary>
	public class FixtureReferenceViewModel : NotifyingViewModelBase
	{
		private FixtureReferenceViewModelCollection m_Children;
		private EditableBoolViewModel m_IsExpanded;
		private EditableBoolViewModel m_IsActive;
		private EditableBoolViewModel m_IsEditingName;

		public unsafe FixtureReferenceViewModel(IObservableModelProxy* proxy)
			: base(NativeBridge.ModelOf<NativeTarget>(proxy), proxy)
		{
			// Runs after the base constructor, which supplies RawNativeModel for these named child
			// lookups.
			m_Children = new FixtureReferenceViewModelCollection(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IFixtureReferenceCollection>(RawNativeModel, "Children"));
			m_IsExpanded = new EditableBoolViewModel(NativeBridge.Child<NativeTarget>(RawNativeModel, "IsExpanded"));
			m_IsActive = new EditableBoolViewModel(NativeBridge.Child<NativeTarget>(RawNativeModel, "IsActive"));
			m_IsEditingName = new EditableBoolViewModel(NativeBridge.Child<NativeTarget>(RawNativeModel, "IsEditingName"));
			// Registered only after all four fields are built, so each destroyer has a wrapper to
			// clear.
			RegisterPropertyDestroyer(DestroyChildrenProperty);
			RegisterPropertyDestroyer(DestroyIsExpandedProperty);
			RegisterPropertyDestroyer(DestroyIsActiveProperty);
			RegisterPropertyDestroyer(DestroyIsEditingNameProperty);
		}

		public FixtureReferenceViewModelCollection Children => m_Children;

		public EditableBoolViewModel IsExpanded => m_IsExpanded;

		public EditableBoolViewModel IsActive => m_IsActive;

		public EditableBoolViewModel IsEditingName => m_IsEditingName;

		/// <summary>
		/// The host's selection of this fixture.
		/// </summary>
		public unsafe bool IsSelected
		{
			// The child is looked up again on each get; the cast unboxes, so a host value that is
			// not a bool throws.
			get => (bool)NativeBridge.HostValue(NativeBridge.Child<NativeTarget>(RawNativeModel, "IsSelected")).Get();
			set => NativeBridge.HostValue(NativeBridge.Child<NativeTarget>(RawNativeModel, "IsSelected")).Set(value);
		}

		private void DestroyChildrenProperty()
		{
			m_InPropertyDestroyer = true;
			// The field is cleared before RaisePropertyChanged so bound views read null rather
			// than a disposed wrapper; disposal comes last, and the null check covers a field
			// already cleared.
			FixtureReferenceViewModelCollection oldValue = m_Children;
			m_Children = null;
			RaisePropertyChanged("Children");
			oldValue?.Dispose();
			// Keeps this object reachable until the destroyer has finished.
			GC.KeepAlive(this);
		}

		private void DestroyIsExpandedProperty()
		{
			m_InPropertyDestroyer = true;
			EditableBoolViewModel oldValue = m_IsExpanded;
			m_IsExpanded = null;
			RaisePropertyChanged("IsExpanded");
			oldValue?.Dispose();
			GC.KeepAlive(this);
		}

		private void DestroyIsActiveProperty()
		{
			m_InPropertyDestroyer = true;
			EditableBoolViewModel oldValue = m_IsActive;
			m_IsActive = null;
			RaisePropertyChanged("IsActive");
			oldValue?.Dispose();
			GC.KeepAlive(this);
		}

		private void DestroyIsEditingNameProperty()
		{
			m_InPropertyDestroyer = true;
			EditableBoolViewModel oldValue = m_IsEditingName;
			m_IsEditingName = null;
			RaisePropertyChanged("IsEditingName");
			oldValue?.Dispose();
			GC.KeepAlive(this);
		}
	}
}
