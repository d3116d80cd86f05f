// The host's part: builds one machine group in the stand-in, opens each page's view model over its
// native model as the host would, prints a few values that it shows, closes it, and prints the
// references that the pages still hold on the host (0 when all is released).
using System;
using System.Linq;
using Cnc.IRP2.JobSetup.MachineGroupSetup;
using Cnc.JobSetup.MachineGroupSetup.Observable;
using Host;
using JobSetup.ViewModels.MachineGroupSetup;

/// <summary>
/// Runs each page's view model once, in turn, against one machine group, and returns the outcome as
/// the exit code.
/// </summary>
internal static unsafe class Program
{
   /// <summary>
   /// Set once at the start of Main; every page looks up its model among this group's children.
   /// </summary>
   private static Model s_Group;

   /// <summary>
   /// Finds the group's child of that name, which throws KeyNotFoundException when none matches,
   /// and hands out its native object typed as T, the pointer that a page's constructor takes.
   /// </summary>
   private static T* Page<T>(string name) where T : unmanaged => s_Group[name].As<T>();

   /// <summary>
   /// Maps a native object back to its Model through the GCHandle in its first word; each item's
   /// RawNativeModel is named this way.
   /// </summary>
   private static string Name(void* native) => Model.Of(native).Name;

   /// <summary>
   /// Prints one line joined with semicolons: Show("A", 1, "b") prints "A: 1; b".
   /// </summary>
   private static void Show(string page, params object[] values) => Console.WriteLine(page + ": " + string.Join("; ", values));

   private static int Main()
   {
      s_Group = MachineGroupBuilder.Build();
      // Each page sits in a using block, so it is disposed before the next one opens and before
      // the count at the end.
      using (MasterModelViewModel page = new MasterModelViewModel(Page<IMasterModel>("MasterModel"))) {
         Show("Master model", "defined " + page.IsMasterModelDefined, "material " + page.EngineeringInformation.MaterialName.Value);
      }
      using (StockSetupViewModel page = new StockSetupViewModel(Page<IStockSetup>("StockSetup"))) {
         Show("Stock setup", page.RectangularLength.Value + " x " + page.RectangularWidth.Value + " x " + page.RectangularHeight.Value, "axis " + page.CylindricalAxis.Value, "source " + page.StockSource);
      }
      using (WorkholdingViewModel page = new WorkholdingViewModel(Page<IWorkholding>("Workholding"))) {
         Show("Workholding", "fixtures " + string.Join(", ", page.RootGroup.Children.Select(item => Name(item.RawNativeModel))));
      }
      using (MachineViewModel page = new MachineViewModel(Page<StandardLayouts.NativeTarget>("Machine"))) {
         Show("Machine", page.GroupName.Value, page.ToolLibraryFilePath.Value);
      }
      using (SimulationViewModel page = new SimulationViewModel(Page<ISimulation>("Simulation"))) {
         Show("Simulation", "machines " + string.Join(", ", page.MachineReferences.Select(item => Name(item.RawNativeModel))), "position " + page.PositionMachineBy.Value);
      }
      using (SafetyZoneViewModel page = new SafetyZoneViewModel(Page<StandardLayouts.NativeTarget>("SafetyZone"))) {
         Show("Safety zone", page.Shape.Value, "axis " + page.AxisOfRotation.Value);
      }
      using (MaterialModalContentViewModel dialog = new MaterialModalContentViewModel(Page<IMaterialModal>("MaterialModal"))) {
         Show("Material", dialog.TypedContent.MaterialName.Value, "ISO " + dialog.TypedContent.ValueOfISOGroup.Value);
      }
      using (MaterialListModalViewModel page = new MaterialListModalViewModel(Page<IMaterialListModal>("MaterialListModal"))) {
         Show("Material list", page.ListSource.Value, "materials " + string.Join(", ", page.Materials.Select(item => Name(item.RawNativeModel))));
      }
      // The count sums the native and proxy objects of the group, its children and every
      // collection's items, but not the workspace's planes, which lie outside the group.
      Console.WriteLine("References held on the host: " + s_Group.HeldReferences);
      // The exit code is 0 only when no reference is left, else 1.
      return s_Group.HeldReferences == 0 ? 0 : 1;
   }
}
