using System;
using System.ComponentModel;

namespace ManagedUI.Interop
{
	/// <summary>
	/// view model for the content of a modal dialog.
	/// </summary>
	public abstract class ModalContentBaseViewModel : IViewModelBase, IDisposable
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// content used in this modal dialog.
		/// </summary>
		public abstract IViewModelBase Content { get; }

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
