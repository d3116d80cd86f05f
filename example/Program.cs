// The host's part: builds one machine group in the stand-in, opens each page's view model over its
// native model as the host would, prints what it shows, runs some of its commands and edits, closes
// it, and prints the references that the pages still hold on the host (0 when all is released).
using System;
using System.Drawing;
using System.Linq;
using Cnc.IRP2.JobSetup.MachineGroupSetup;
using Cnc.JobSetup.MachineGroupSetup.Observable;
using Host;
using JobSetup.ViewModels;
using JobSetup.ViewModels.MachineGroupSetup;
using ManagedUI.Interop;

internal static unsafe class Program
{
   private static Model s_Group;

   private static T* Page<T>(string name) where T : unmanaged => s_Group[name].As<T>();

   private static void Show(string what, object value) => Console.WriteLine("  " + what + ": " + value);

   private static void MasterModelPage()
   {
      Console.WriteLine("Master model page");
      using MasterModelViewModel page = new MasterModelViewModel(Page<IMasterModel>("MasterModel"));
      void list(string step) => Show(step, "[" + string.Join(", ", page.MasterModelReferences.Select(r => Model.Of(r.RawNativeModel).Name)) + "], defined " + page.IsMasterModelDefined);
      list("references");
      page.AddFromLevelCommand.Execute(null);
      Settings.Values["SelectedPath"] = "/parts/bracket.step";
      page.AddFromFileCommand.Execute(null);
      page.AddFromSelectionCommand.Execute(null);
      list("after add from level, file and selection");
      page.RemoveCommand.Execute(page.MasterModelReferences[0]);
      list("after remove");
      page.RemoveAllCommand.Execute(null);
      list("after remove all");
      Show("preview isolate, model colour", page.PreviewSettings.Isolate.Value + ", " + page.PreviewSettings.ModelColor.Value.Name);
      Show("engineering material", page.EngineeringInformation.MaterialName.Value);
   }

   private static void StockSetupPage()
   {
      Console.WriteLine("Stock setup page");
      using StockSetupViewModel page = new StockSetupViewModel(Page<IStockSetup>("StockSetup"));
      void list(string step) => Show(step, "[" + string.Join(", ", page.StockReferences.Select(r => r.Name.Value + (r.IsEditingName.Value == true ? " (editing)" : ""))) + "], stock source " + page.StockSource);
      Show("length x width x height", page.RectangularLength.Value + " x " + page.RectangularWidth.Value + " x " + page.RectangularHeight.Value);
      Show("anchor, axis, arrows", page.RectangularStockAnchor.Value + ", " + page.CylindricalAxis.Value + ", " + page.ArrowValues.Value);
      Show("tolerance standard values", string.Join(" ", page.Tolerance.StandardValues));
      page.RectangularLength.Value = 120;
      page.RectangularLength.EnterKeyCommand.Execute(null);
      page.RectangularStockAnchor.AssignValueCommand.Execute("BottomLeftFront");
      page.CylindricalStockAnchor.AssignValueCommand.Execute("Bottom");
      page.CylindricalAxis.AssignValueCommand.Execute("X");
      page.ArrowValues.AssignValueCommand.Execute("Absolute");
      page.ShowStockPlane.Value = true;
      Settings.Values["Color"] = Color.Orange;
      page.SelectStockColorCommand.Execute(null);
      Model host = s_Group["StockSetup"];
      Show("host after edits", string.Join(", ", new[] { "RectangularLength", "RectangularStockAnchor", "CylindricalStockAnchor", "CylindricalAxis", "ArrowValues", "ShowStockPlane", "StockColor" }.Select(name => name + " " + ((Value)host[name]).Get())));
      list("references");
      page.AddRectangularCommand.Execute(null);
      list("after add rectangular");
      page.AddFromFileCommand.Execute(null);
      list("after add from file");
      page.StockReferences[1].RenameCommand.Execute(null);
      list("after rename");
      page.RemoveAllCommand.Execute(null);
      list("after remove all");
   }

   private static void WorkholdingPage()
   {
      Console.WriteLine("Workholding page");
      using WorkholdingViewModel page = new WorkholdingViewModel(s_Group["Workholding"].As<IWorkholding>());
      using FixturePreviewSettingsViewModel preview = new FixturePreviewSettingsViewModel(s_Group["Workholding"]["FixturePreviewSettings"].As<IFixturePreviewSettings>());
      void print(FixtureReferenceViewModel fixture, string indent)
      {
         Console.WriteLine(indent + Model.Of(fixture.RawNativeModel).Name + (fixture.IsSelected ? " selected" : "") + (fixture.IsExpanded.Value == true ? " expanded" : "") + (fixture.IsActive.Value == true ? " active" : ""));
         foreach (FixtureReferenceViewModel child in fixture.Children) {
            print(child, indent + "  ");
         }
      }
      FixtureReferenceViewModel vise = page.RootGroup.Children[0];
      vise.IsSelected = true;
      vise.IsExpanded.Value = true;
      print(page.RootGroup, "    ");
      Show("preview content enabled", preview.IsContentEnabled + ", wireframe " + preview.ShowWireframe.Value);
   }

   private static void MachinePage()
   {
      Console.WriteLine("Machine page");
      using MachineViewModel page = new MachineViewModel(Page<StandardLayouts.NativeTarget>("Machine"));
      Show("group, description", page.GroupName.Value + ", " + page.Description.Value);
      Show("tool library", page.ToolLibraryFilePath.Value + " (" + page.ToolLibraryFilePathFull.Value + ")");
      Settings.Values["SelectedPath"] = "/libraries/inch.tooldb";
      page.SelectToolLibraryFileCommand.Execute(null);
      Show("tool library after select", page.ToolLibraryFilePath.Value + " (" + page.ToolLibraryFilePathFull.Value + ")");
      page.Comment.Value = "roughing";
      page.Comment.EnterKeyCommand.Execute(null);
      page.ProgramNumberDefault.Value = 1000;
      page.ProgramNumberDefault.EnterKeyCommand.Execute(null);
      Show("host comment, program number", ((Value)s_Group["Machine"]["Comment"]).Get() + ", " + ((Value)s_Group["Machine"]["ProgramNumberDefault"]).Get());
   }

   private static void SimulationPage()
   {
      Console.WriteLine("Simulation page and safety zone");
      using SimulationViewModel page = new SimulationViewModel(Page<ISimulation>("Simulation"));
      using SafetyZoneViewModel zone = new SafetyZoneViewModel(Page<StandardLayouts.NativeTarget>("SafetyZone"));
      Show("machines", string.Join(", ", page.MachineReferences.Select(m => Model.Of(m.RawNativeModel).Name)));
      page.CurveTolerance.Value = 0.005;
      page.CurveTolerance.EnterKeyCommand.Execute(null);
      page.PositionMachineBy.AssignValueCommand.Execute("Manual");
      page.RenderThreadsAs.AssignValueCommand.Execute("Simple");
      zone.Shape.AssignValueCommand.Execute("Cylindrical");
      zone.AxisOfRotation.AssignValueCommand.Execute("Y");
      Settings.Values["StockModel"] = 0;
      page.SelectStockOverrideFromStockModelCommand.Execute(null);
      Show("curve tolerance, position, stock override", page.CurveTolerance.Value + ", " + page.PositionMachineBy.Value + ", " + page.StockOverrideDescription.Value);
      Show("threads rendered", page.RenderThreadsAs.Value);
      Show("safety zone shape, axis, axes", zone.Shape.Value + ", " + zone.AxisOfRotation.Value + ", " + string.Join(" ", zone.RotationAxes));
   }

   private static void MaterialDialogs()
   {
      Console.WriteLine("Material dialogs");
      using (MaterialModalContentViewModel dialog = new MaterialModalContentViewModel(Page<IMaterialModal>("MaterialModal"))) {
         MaterialModalViewModel material = dialog.TypedContent;
         material.UnitOfHardness.AssignValueCommand.Execute("HRC");
         material.ValueOfISOGroup.AssignValueCommand.Execute("K");
         Show("material", material.MaterialName.Value + ", " + material.Hardness.Value + " " + material.UnitOfHardness.Value + ", ISO " + material.ValueOfISOGroup.Value);
      }
      using MaterialListModalViewModel list = new MaterialListModalViewModel(Page<IMaterialListModal>("MaterialListModal"));
      Show("sources", string.Join(" ", list.Sources));
      Show("materials of " + list.ListSource.Value, string.Join(", ", list.Materials.Select(m => Model.Of(m.RawNativeModel).Name)));
      list.ListSource.AssignValueCommand.Execute("millCurrent");
      Settings.Values["Material"] = "Brass";
      list.AddMaterialCommand.Execute(null);
      list.RemoveMaterialCommand.Execute(list.Materials[0]);
      Show("materials of " + list.ListSource.Value, string.Join(", ", list.Materials.Select(m => Model.Of(m.RawNativeModel).Name)));
   }

   private static int Main()
   {
      s_Group = MachineGroupBuilder.Build();
      Console.WriteLine("Machine group built by the host: " + string.Join(", ", s_Group.Children.Select(page => page.Name)));
      MasterModelPage();
      StockSetupPage();
      WorkholdingPage();
      MachinePage();
      SimulationPage();
      MaterialDialogs();
      Console.WriteLine("References held on the host: " + s_Group.HeldReferences);
      return s_Group.HeldReferences == 0 ? 0 : 1;
   }
}
