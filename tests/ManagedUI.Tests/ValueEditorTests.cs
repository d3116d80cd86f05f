/*
 * Exercises the value editors of StockSetupViewModel against the host's StockSetup model. A value
 * changed on the host flows into the editor and its recent list, while EnterKeyCommand and
 * AssignValueCommand write edits back to the host. Enum choices are stored on the host as numbers,
 * and a name that is not in the enum is refused with the message Enum.Parse gives. The last test
 * checks the order of Dispose: the page announces null properties while its host observers are
 * still attached, and only then detaches and releases the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cnc.IRP2.JobSetup.MachineGroupSetup;
using Cnc.JobSetup.MachineGroupSetup.Observable;
using Host;
using JobSetup.ViewModels.MachineGroupSetup;
using Xunit;

/// <summary>
/// Shares the Workspace collection with PageTests, so the two classes never run in parallel.
/// </summary>
[Collection("Workspace")]
public unsafe class ValueEditorTests
{
   /// <summary>
   /// A new group is built for each test, and each test works on that group's StockSetup model.
   /// </summary>
   private readonly Model m_Stock = MachineGroupBuilder.Build()["StockSetup"];

   private Value Host(string name) => (Value)m_Stock[name];

   [Fact]
   public void EditorFollowsHostValueAndListsAndEnterWritesBack()
   {
      using StockSetupViewModel page = new StockSetupViewModel(m_Stock.As<IStockSetup>());
      // StandardValues lists the host's standard tolerances.
      Assert.Equal(new[] { 0.1, 0.01, 0.001 }, page.Tolerance.StandardValues);

      // A value set on the host side reaches the editor and is added to its recent values.
      Host("Tolerance").Set(0.05);
      Assert.Equal(0.05, page.Tolerance.Value);
      Assert.Equal(new[] { 0.05 }, page.Tolerance.RecentValues);

      // The edit reaches the host on EnterKeyCommand and is appended after 0.05.
      page.Tolerance.Value = 0.2;
      page.Tolerance.EnterKeyCommand.Execute(null);
      Assert.Equal(0.2, Host("Tolerance").Get());
      Assert.Equal(new[] { 0.05, 0.2 }, page.Tolerance.RecentValues);

      // DeleteCommand takes the value itself and drops it from the recent list.
      page.Tolerance.DeleteCommand.Execute(0.05);
      Assert.Equal(new[] { 0.2 }, page.Tolerance.RecentValues);
   }

   [Fact]
   public void AssignByNameReachesHostAndUnknownNameIsRefused()
   {
      using StockSetupViewModel page = new StockSetupViewModel(m_Stock.As<IStockSetup>());
      // The name is parsed into the enum, set on the editor and stored on the host.
      page.CylindricalAxis.AssignValueCommand.Execute("X");
      Assert.Equal(StockSetupViewModel.CylinderAxis.X, page.CylindricalAxis.Value);
      Assert.Equal(StockSetupViewModel.CylinderAxis.X, (StockSetupViewModel.CylinderAxis)Host("CylindricalAxis").Get());

      // An unknown name throws with the same message Enum.Parse gives, and neither the editor nor
      // the host moves off X.
      ArgumentException error = Assert.ThrowsAny<ArgumentException>(() => page.CylindricalAxis.AssignValueCommand.Execute("W"));
      Assert.Equal(Assert.ThrowsAny<ArgumentException>(() => Enum.Parse(typeof(StockSetupViewModel.CylinderAxis), "W")).Message, error.Message);
      Assert.Equal(StockSetupViewModel.CylinderAxis.X, page.CylindricalAxis.Value);
      Assert.Equal(StockSetupViewModel.CylinderAxis.X, (StockSetupViewModel.CylinderAxis)Host("CylindricalAxis").Get());
   }

   [Fact]
   public void ChoiceReachesHostAsItsNumberSoRecentValuesAndDeleteAgree()
   {
      using StockSetupViewModel page = new StockSetupViewModel(m_Stock.As<IStockSetup>());
      // The host starts on 1, which is Y (assigning Y below leaves 1 on the host), so Y comes
      // first in the recent list; X is appended, and assigning Y again adds no second entry, which
      // gives Y then X.
      Host("CylindricalAxis").Set(1);
      page.CylindricalAxis.AssignValueCommand.Execute("X");
      page.CylindricalAxis.AssignValueCommand.Execute("Y");
      Assert.Equal(new[] { StockSetupViewModel.CylinderAxis.Y, StockSetupViewModel.CylinderAxis.X }, page.CylindricalAxis.RecentValues);
      Assert.Equal(1, Host("CylindricalAxis").Get());

      // Deleting Y by its enum value also removes its number, 1, from the host's recent list,
      // leaving 0, which is X.
      page.CylindricalAxis.DeleteCommand.Execute(StockSetupViewModel.CylinderAxis.Y);
      Assert.Equal(new[] { StockSetupViewModel.CylinderAxis.X }, page.CylindricalAxis.RecentValues);
      Assert.Equal(new object[] { 0 }, Host("CylindricalAxis").RecentValues.Items.Select(v => ((Value)v).Get()));
   }

   [Fact]
   public void DisposeRaisesNullBeforeDisposingAndReleasesTheHost()
   {
      // Not in a using block, since Dispose itself is under test.
      StockSetupViewModel page = new StockSetupViewModel(m_Stock.As<IStockSetup>());
      List<string> raised = new List<string>();
      // When OriginX is announced, the page already returns null for it while the host value still
      // has its one observer, so the null is raised before anything is detached.
      page.PropertyChanged += (sender, e) => {
         if (e.PropertyName == "OriginX") {
            Assert.Null(page.OriginX);
            Assert.Equal(1, Host("OriginX").ObserverCount);
         }
         raised.Add(e.PropertyName);
      };
      // Dispose announces both the editors and the reference list; afterwards OriginX and the
      // stock model have no observers, and the model has no held references.
      page.Dispose();
      Assert.Contains("OriginX", raised);
      Assert.Contains("StockReferences", raised);
      Assert.Equal(0, Host("OriginX").ObserverCount);
      Assert.Equal(0, m_Stock.ObserverCount);
      Assert.Equal(0, m_Stock.HeldReferences);
   }
}
