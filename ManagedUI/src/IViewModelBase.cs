using System.ComponentModel;

/// <summary>
/// What every view model of the panel offers its view: change notification by property name.
/// </summary>
public interface IViewModelBase : INotifyPropertyChanged
{
   void RaisePropertyChanged(string propertyName);
}
