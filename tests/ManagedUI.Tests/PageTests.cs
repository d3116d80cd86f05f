/*
 * Drives each machine-group page view model against the host model tree that MachineGroupBuilder
 * builds. The tests check that page commands and edits reach the host and that changes made on the
 * host side reach the page. Where a command needs a user's choice, the test first puts the answer
 * in the static Settings.Values and then checks that it arrives. Each test ends by disposing the
 * page and any parts it captured beforehand, and then checks that the host's held-reference count
 * is back to zero.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Cnc.IRP2.JobSetup.MachineGroupSetup;
using Cnc.JobSetup.MachineGroupSetup.Observable;
using Host;
using JobSetup.ViewModels;
using JobSetup.ViewModels.MachineGroupSetup;
using ManagedUI.Interop;
using Xunit;

/// <summary>
/// These tests change the static Settings.Values and Workspace.Planes, so they sit in an xUnit
/// collection whose tests never run in parallel with each other; ValueEditorTests is in the same
/// collection.
/// </summary>
[Collection("Workspace")]
public unsafe class PageTests
{
   /// <summary>
   /// xUnit makes a new instance for each test, so every test starts from a freshly built group.
   /// </summary>
   private readonly Model m_Group = MachineGroupBuilder.Build();

   /// <summary>
   /// Reads the current value of the host Value child with that name, to compare with what the page
   /// sent.
   /// </summary>
   private static object HostValue(Model model, string name) => ((Value)model[name]).Get();

   /// <summary>
   /// How many times the named host command has run; a page command that forwards to it raises this
   /// count by one.
   /// </summary>
   private static int Runs(Model model, string command) => ((Command)model[command]).Runs;

   [Fact]
   public void MasterModelReferencesFollowTheHost()
   {
      Model master = m_Group["MasterModel"];
      Collection references = (Collection)master["MasterModelReferences"];
      MasterModelViewModel page = new MasterModelViewModel(master.As<IMasterModel>());
      // No references exist yet, so the page reports the master model as undefined.
      Assert.False(page.IsMasterModelDefined);

      page.AddFromLevelCommand.Execute(null);
      page.AddFromSelectionCommand.Execute(null);
      // The host inserts between the two items the page added, and the page's list follows the
      // host order: Level 1, Inserted, Selection 2.
      references.Insert(1, new Model("Inserted"));
      Assert.Equal(new[] { "Level 1", "Inserted", "Selection 2" }, page.MasterModelReferences.Select(r => Model.Of(r.RawNativeModel).Name));
      Assert.True(page.IsMasterModelDefined);

      // Captured before removal so its count can be checked afterwards: zero shows the page let go
      // of the item it no longer lists.
      Model removed = references.Items[1];
      page.RemoveCommand.Execute(page.MasterModelReferences[1]);
      Assert.Equal(2, references.Count);
      Assert.Equal(0, removed.HeldReferences);
      // Clearing every reference sets IsMasterModelDefined back to false.
      page.RemoveAllCommand.Execute(null);
      Assert.Empty(page.MasterModelReferences);
      Assert.False(page.IsMasterModelDefined);

      // Forwards to the command on the host's PreviewSettings model, which runs once.
      page.PreviewSettings.SelectModelColorCommand.Execute(null);
      Assert.Equal(1, Runs(master["PreviewSettings"], "SelectModelColorCommand"));
      // MaterialName and CanEditMaterial come from the builder's host values.
      Assert.Equal("Steel", page.EngineeringInformation.MaterialName.Value);
      Assert.True(page.EngineeringInformation.CanEditMaterial);

      // One reference is added before subscribing, so the late insert below is the only host
      // change that could raise an event.
      page.AddFromLevelCommand.Execute(null);
      MasterModelReferenceViewModelCollection collection = page.MasterModelReferences;
      int events = 0;
      ((INotifyCollectionChanged)collection).CollectionChanged += (sender, e) => events++;
      // Both the page and its captured collection are disposed; a host insert afterwards raises no
      // CollectionChanged, so the collection has stopped observing the host.
      page.Dispose();
      collection.Dispose();
      references.Insert(0, new Model("Late"));
      Assert.Equal(0, events);
      Assert.Equal(0, master.HeldReferences);
   }

   [Fact]
   public void StockSetupCommandsReachTheHost()
   {
      Model stock = m_Group["StockSetup"];
      StockSetupViewModel page = new StockSetupViewModel(stock.As<IStockSetup>());
      // The editor's value reaches the host when EnterKeyCommand runs.
      page.OriginZ.Value = -5.0;
      page.OriginZ.EnterKeyCommand.Execute(null);
      Assert.Equal(-5.0, HostValue(stock, "OriginZ"));
      page.AddRectangularCommand.Execute(null);
      page.AddCylindricalCommand.Execute(null);
      page.AddFromTwoCornersCommand.Execute(null);
      page.AddFromBoundingBoxCommand.Execute(null);
      // AddFromFile takes the path placed in Settings.Values and names the new reference by its
      // file name, blank.step, which lands at index 4.
      Settings.Values["SelectedPath"] = "/parts/blank.step";
      page.AddFromFileCommand.Execute(null);
      page.AddFromSelectionCommand.Execute(null);
      // Adding from two corners or from a bounding box gives a Rectangular reference in both
      // cases.
      Assert.Equal(new[] { "Rectangular", "Cylindrical", "Rectangular", "Rectangular", "File", "Selection" }, page.StockReferences.Select(r => r.DefineStockBy.ToString()));
      Assert.Equal("blank.step", page.StockReferences[4].Name.Value);
      // StockSource matches the first reference here; once the Rectangular first one is removed it
      // becomes Cylindrical, the source of the new first reference.
      Assert.Equal(StockReferenceViewModel.Source.Rectangular, page.StockSource);

      page.RemoveCommand.Execute(page.StockReferences[0]);
      Assert.Equal(StockReferenceViewModel.Source.Cylindrical, page.StockSource);
      // Index 1 of the five remaining references is made active, and on the host only that item's
      // IsActive is true.
      page.SetAsActiveStockCommand.Execute(page.StockReferences[1]);
      Assert.Equal(new[] { false, true, false, false, false }, ((Collection)stock["StockReferences"]).Items.Select(r => (bool)HostValue(r, "IsActive")));
      // Renaming puts the item into name editing.
      page.StockReferences[2].RenameCommand.Execute(null);
      Assert.True(page.StockReferences[2].IsEditingName.Value);

      // Two new planes are named Plane 1 and Plane 2; a plane the host inserts at index 2 and the
      // removal of the host's first plane both show up in PlaneReferences, which follows the
      // shared Workspace.Planes.
      page.CreateNewPlaneCommand.Execute(null);
      page.CreateNewPlaneCommand.Execute(null);
      Workspace.Planes.Insert(2, new Model("Top"));
      Assert.Equal(new[] { "Plane 1", "Plane 2", "Top" }, page.PlaneReferences);
      Workspace.Planes.Remove(Workspace.Planes.Items[0]);
      Assert.Equal(new[] { "Plane 2", "Top" }, page.PlaneReferences);
      page.SelectStockGraphicsCoordinateCommand.Execute(null);
      Assert.Equal(1, Runs(stock, "SelectStockGraphicsCoordinateCommand"));
      // With no references left, StockSource is Undefined.
      page.RemoveAllCommand.Execute(null);
      Assert.Equal(StockReferenceViewModel.Source.Undefined, page.StockSource);
      // Captured before Dispose so they can still be reached and disposed afterwards.
      IDisposable[] parts = { page.RectangularStockAnchor, page.CylindricalStockAnchor, page.ArrowValues, page.CylindricalAxis, page.Tolerance, page.StockReferences };
      page.Dispose();
      foreach (IDisposable part in parts) part.Dispose();
      Assert.Equal(0, stock.HeldReferences);
      // Workspace.Planes is static, so an observer left on it would outlive this test.
      Assert.Equal(0, Workspace.Planes.ObserverCount);
   }

   [Fact]
   public void WorkholdingTreeMirrorsTheHost()
   {
      Model workholding = m_Group["Workholding"];
      WorkholdingViewModel page = new WorkholdingViewModel(workholding.As<IWorkholding>());
      // The page's tree mirrors the host's RootGroup children in order, and the Vise has two
      // children of its own.
      FixtureReferenceViewModel vise = page.RootGroup.Children[0];
      Assert.Equal(new[] { "Vise", "Clamp" }, page.RootGroup.Children.Select(f => Model.Of(f.RawNativeModel).Name));
      Assert.Equal(2, vise.Children.Count);

      // A value set on the host side shows up in the item's IsActive.
      Model hostVise = ((Collection)workholding["RootGroup"]["Children"]).Items[0];
      ((Value)hostVise["IsActive"]).Set(true);
      Assert.True(vise.IsActive.Value);
      // Selection and expansion set on the item are written to the host's IsSelected and
      // IsExpanded values.
      vise.IsSelected = true;
      vise.IsExpanded.Value = true;
      Assert.True((bool)HostValue(hostVise, "IsSelected"));
      Assert.True((bool)HostValue(hostVise, "IsExpanded"));

      // The child collection is captured and disposed on its own before held references are
      // checked.
      FixtureReferenceViewModelCollection children = vise.Children;
      page.Dispose();
      children.Dispose();
      Assert.Equal(0, workholding.HeldReferences);
   }

   [Fact]
   public void MachineSelectCommandReachesHostAndPage()
   {
      Model machine = m_Group["Machine"];
      // The machine page is built from the host model viewed as a StandardLayouts.NativeTarget.
      MachineViewModel page = new MachineViewModel(machine.As<StandardLayouts.NativeTarget>());
      Settings.Values["SelectedPath"] = "/out/programs";
      // The folder chosen through Settings.Values is shown as its last segment, programs, while
      // the full path goes to NCOutputFolderFull and to the host.
      page.SelectNCOutputFolderCommand.Execute(null);
      Assert.Equal("programs", page.NCOutputFolder.Value);
      Assert.Equal("/out/programs", page.NCOutputFolderFull.Value);
      Assert.Equal("/out/programs", HostValue(machine, "NCOutputFolderFull"));

      page.Comment.Value = "first op";
      // Comment reaches the host when EnterKeyCommand runs, in the same way as OriginZ.
      page.Comment.EnterKeyCommand.Execute(null);
      Assert.Equal("first op", HostValue(machine, "Comment"));
      page.Dispose();
      Assert.Equal(0, machine.HeldReferences);
   }

   [Fact]
   public void SimulationAndSafetyZoneFollowTheHost()
   {
      Model simulation = m_Group["Simulation"];
      Model zone = m_Group["SafetyZone"];
      SimulationViewModel page = new SimulationViewModel(simulation.As<ISimulation>());
      SafetyZoneViewModel safety = new SafetyZoneViewModel(zone.As<StandardLayouts.NativeTarget>());
      // The builder gives the simulation two machine references.
      Assert.Equal(2, page.MachineReferences.Count);

      // AssignValueCommand takes a member name as text; the host stores the value, which reads
      // back here as the Position enum.
      page.PositionMachineBy.AssignValueCommand.Execute("Manual");
      Assert.Equal(SimulationViewModel.Position.Manual, (SimulationViewModel.Position)HostValue(simulation, "PositionMachineBy"));
      page.RenderThreadsAs.AssignValueCommand.Execute("Simple");
      Assert.Equal(SimulationViewModel.ThreadRendering.Simple, page.RenderThreadsAs.Value);
      Settings.Values["Position"] = new[] { 1.0, 2.0, 3.0 };
      // SelectPosition takes a three-number point from Settings.Values, and Z gets the third
      // number, 3.0.
      page.SelectPositionCommand.Execute(null);
      Assert.Equal(3.0, page.Z.Value);
      Settings.Values["Entity"] = "Solid 4";
      // The chosen entity's name becomes the stock override description.
      page.SelectStockOverrideFromEntityCommand.Execute(null);
      Assert.Equal("Solid 4", page.StockOverrideDescription.Value);
      page.ShowLicenseCommand.Execute(null);
      Assert.Equal(1, Runs(simulation, "ShowLicenseCommand"));

      // Built straight from the proxy pointer of the host's first stock model reference;
      // RawNativeModel leads back to that same host item, and the using block disposes the view
      // model.
      using (StockModelReferenceViewModel stockModel = new StockModelReferenceViewModel((IObservableModelProxy*)((Collection)simulation["StockModelReferences"]).Items[0].Proxy)) {
         Assert.Equal("Stock model 1", Model.Of(stockModel.RawNativeModel).Name);
      }

      // FiveAxis comes first, then X, Y and Z.
      Assert.Equal(new[] { SafetyZoneViewModel.RotationAxis.FiveAxis, SafetyZoneViewModel.RotationAxis.X, SafetyZoneViewModel.RotationAxis.Y, SafetyZoneViewModel.RotationAxis.Z }, safety.RotationAxes);
      safety.AxisOfRotation.AssignValueCommand.Execute("Y");
      Assert.Equal(SafetyZoneViewModel.RotationAxis.Y, (SafetyZoneViewModel.RotationAxis)HostValue(zone, "AxisOfRotation"));
      safety.OpenSafetyZoneCommand.Execute(null);
      Assert.Equal(1, Runs(zone, "OpenSafetyZoneCommand"));

      // The editors and collections are captured before the pages are disposed, and are then
      // disposed themselves before the group count is checked.
      IDisposable[] parts = { page.RenderThreadsAs, page.PositionMachineBy, page.MachineReferences, safety.Shape, safety.AxisOfRotation };
      page.Dispose();
      safety.Dispose();
      foreach (IDisposable part in parts) part.Dispose();
      Assert.Equal(0, m_Group.HeldReferences);
   }

   [Fact]
   public void MaterialDialogsFollowTheHost()
   {
      Model materialModal = m_Group["MaterialModal"];
      Model listModal = m_Group["MaterialListModal"];
      MaterialModalContentViewModel dialog = new MaterialModalContentViewModel(materialModal.As<IMaterialModal>());
      // The dialog wraps the material page, which is reached through TypedContent.
      MaterialModalViewModel material = dialog.TypedContent;
      // The description, the ISO group and the four hardness units come from the builder's host
      // values.
      Assert.Equal("Carbon steel", material.MaterialDescription.Value);
      Assert.Equal(MaterialModalViewModel.ISOGroupValue.P, material.ValueOfISOGroup.Value);
      Assert.Equal(4, material.HardnessUnits.Count());
      // A hardness unit chosen by name is stored on the host and reads back as HRB.
      material.UnitOfHardness.AssignValueCommand.Execute("HRB");
      Assert.Equal(MaterialModalViewModel.HardnessUnit.HRB, (MaterialModalViewModel.HardnessUnit)HostValue(materialModal, "UnitOfHardness"));

      MaterialListModalViewModel list = new MaterialListModalViewModel(listModal.As<IMaterialListModal>());
      // There are three materials before filtering; switching the source to millCurrent leaves
      // one.
      Assert.Equal(3, list.Materials.Count);
      list.ListSource.AssignValueCommand.Execute("millCurrent");
      Assert.Single(list.Materials);
      Settings.Values["Material"] = "Copper";
      // AddMaterial takes its name from Settings.Values, so Copper becomes index 1; selecting it
      // makes it the host collection's selected item.
      list.AddMaterialCommand.Execute(null);
      list.SelectionChangedCommand.Execute(list.Materials[1]);
      Assert.Equal("Copper", ((Collection)listModal["Materials"]).Selected.Name);
      // Editing Copper from the list makes the material page opened earlier show Copper as its
      // name.
      list.EditMaterialCommand.Execute(list.Materials[1]);
      Assert.Equal("Copper", material.MaterialName.Value);
      // Removing the first material leaves only Copper.
      list.RemoveMaterialCommand.Execute(list.Materials[0]);
      Assert.Equal(new[] { "Copper" }, list.Materials.Select(m => Model.Of(m.RawNativeModel).Name));

      IDisposable[] parts = { material.UnitOfHardness, material.ValueOfISOGroup, list.ListSource };
      dialog.Dispose();
      list.Dispose();
      foreach (IDisposable part in parts) part.Dispose();
      Assert.Equal(0, m_Group.HeldReferences);
   }
}
