/*
 * Concrete editable arrow-value view model that turns native value records into ArrowValueType
 * entries for the standard and recent lists and exposes an assign-value command. The command
 * handler parses a member name into Value, whose override here is an auto-property with its own
 * storage. Disposal marks this level as disposed and then hands on to the base teardown in a
 * finally.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using ArrowValueType = JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.ArrowValueType;

namespace ManagedUI.Interop
{
  public partial class AssignableValueViewModel : EditableValueViewModel
  {
    protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.ArrowValueType> collection, StandardLayouts.ArrowValueTypeRecord* spValue)
    {
      // NativeBridge.ValueOf converts the native record and the result is cast to ArrowValueType;
      // Add does not check for an equal entry, so a repeated value appears twice.
      collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.ArrowValueType)NativeBridge.ValueOf(spValue));
    }

    protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.ArrowValueType> collection, StandardLayouts.ArrowValueTypeRecord* spValue)
    {
      // ObservableCollection.Remove drops only the first equal entry and returns false without
      // throwing when none matches.
      collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.ArrowValueType)NativeBridge.ValueOf(spValue));
    }

    private bool m_IsDisposed;
    private ICommand m_AssignValueCommand;

    [DisplayName("AssignValueCommand")]
    [Browsable(false)]
    public ICommand AssignValueCommand => m_AssignValueCommand;

    private void DestroyAssignValueCommandProperty()
    {
      // Clears the field and raises PropertyChanged before disposing the old command, so listeners
      // reading the property see null rather than a disposed command.
      m_InPropertyDestroyer = true;
      ICommand oldValue = m_AssignValueCommand;
      m_AssignValueCommand = null;
      this.RaisePropertyChanged("AssignValueCommand");
      (oldValue as IDisposable)?.Dispose();
      GC.KeepAlive(this);
    }

    public override ArrowValueType Value
    {
      get;
      set;
    }

    private void OnAssignValueCommand(string value)
    {
      // Enum.Parse is case-sensitive: "Incremental" sets Value to ArrowValueType.Incremental, a
      // numeric string such as "1" sets that underlying value even if no member has it, and an
      // unknown name throws ArgumentException.
      Value = (ArrowValueType)System.Enum.Parse(ArrowValueType.Incremental.GetType(), value);
      GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The finally makes the base teardown run even if this level throws; the non-disposing path
      // goes straight to the base.
      if (disposing)
      {
        try
        {
          if (!m_IsDisposed)
          {
            m_IsDisposed = true;
          }
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
  }
}
