// Stand-in for the maker's non-WPF libraries that the panel names (QuameFen.MVVM,
// MCCoreBase.ViewModels.Planes): only the members it calls.
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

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

      public event EventHandler CanExecuteChanged;

      public bool CanExecute(object parameter) => m_CanExecute == null || m_CanExecute((T)parameter);

      public void Execute(object parameter) => m_Execute((T)parameter);

      public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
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
   /// <summary>The planes that the stock page lists.</summary>
   public class PlaneReferenceViewModelCollection : ObservableCollection<string>, IDisposable
   {
      public void Dispose() => Clear();
   }
}
