// Stand-in for the maker's non-WPF libraries that the panel names (QuameFen.MVVM,
// MCCoreBase.ViewModels.Planes): only the members it calls.
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Host;

namespace QuameFen.MVVM
{
   /// <summary>A command that runs a delegate.</summary>
   public class DelegateCommand<T> : ICommand
   {
      private readonly Action<T> m_Execute;
      private readonly Func<T, bool> m_CanExecute;

      public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null)
      {
         m_Execute = execute;
         m_CanExecute = canExecute;
      }

      public event EventHandler CanExecuteChanged { add { } remove { } }

      public bool CanExecute(object parameter) => m_CanExecute == null || m_CanExecute((T)parameter);

      public void Execute(object parameter) => m_Execute((T)parameter);
   }

   /// <summary>A command without a parameter.</summary>
   public class DelegateCommand : DelegateCommand<object>
   {
      public DelegateCommand(Action execute, Func<bool> canExecute = null)
         : base(_ => execute(), canExecute == null ? null : _ => canExecute())
      {
      }
   }
}

namespace MCCoreBase.ViewModels.Planes
{
   /// <summary>
   /// The host program's planes, by name: it follows the host's inserts and removals until disposed.
   /// </summary>
   public unsafe class PlaneReferenceViewModelCollection : ObservableCollection<string>, IDisposable, IObserver
   {
      private IntPtr m_Observer;

      public PlaneReferenceViewModelCollection()
      {
         foreach (Model plane in Workspace.Planes.Items) {
            Add(plane.Name);
         }
         m_Observer = (IntPtr)NativeObjects.Allocate<IntPtr>(this);
         NativeObjects.AddRef((void*)m_Observer);
         Workspace.Planes.Attach((void*)m_Observer);
      }

      void IObserver.Changed(string name)
      {
      }

      void IObserver.Inserted(int index, Model item) => Insert(index, item.Name);

      void IObserver.Removed(int index, Model item) => RemoveAt(index);

      public void Dispose()
      {
         NativeObjects.Release((void*)m_Observer);
         m_Observer = IntPtr.Zero;
         Clear();
      }
   }
}
