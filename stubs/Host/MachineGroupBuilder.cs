// Stand-in for the host's machine group (Cnc.IRP2.JobSetup.MachineGroupSetup): builds one complete
// machine group in the host's observable tree, with plain default values and plain host actions.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Host;

namespace Cnc.IRP2.JobSetup.MachineGroupSetup
{
   public static class MachineGroupBuilder
   {
      /// <summary>Builds a machine group with every page's model below it.</summary>
      public static Model Build()
      {
         Model group = new Model("MachineGroup");
         group.Add(MasterModel());
         group.Add(StockSetup());
         group.Add(Workholding());
         group.Add(Machine());
         group.Add(Simulation());
         group.Add(SafetyZone());
         Model material = group.Add(MaterialModal());
         group.Add(MaterialListModal(material));
         return group;
      }

      private static void Values(Model parent, params (string Name, object Value)[] values)
      {
         foreach ((string name, object value) in values) {
            parent.Add(new Value(name, value));
         }
      }

      private static Command Command(Model parent, string name, Action<object> action = null)
      {
         return parent.Add(new Command(name, action));
      }

      private static T Setting<T>(string name) => (T)Settings.Values[name];

      /// <summary>The item that a command is given, else the collection's selected item.</summary>
      private static Model Given(Collection collection, object parameter) => parameter as Model ?? collection.Selected;

      private static Model Named(string name, params (string Name, object Value)[] values)
      {
         Model item = new Model(name);
         Values(item, values);
         return item;
      }

      private static Model PreviewSettings(string name)
      {
         Model settings = new Model(name);
         Values(settings, ("Isolate", false), ("ChangeColor", false), ("ChangeRemainderColor", false), ("ModelColor", Color.Gray), ("RemainderColor", Color.LightGray));
         Command(settings, "SelectModelColorCommand");
         Command(settings, "SelectRemainderColorCommand");
         return settings;
      }

      private static Model EngineeringInformation()
      {
         Model information = new Model("EngineeringInformation");
         Values(information, ("MaterialName", "Steel"), ("Volume", 0.0), ("Weight", 0.0), ("CanEditMaterial", true));
         Command(information, "EditMaterialCommand");
         Command(information, "SelectMaterialCommand");
         return information;
      }

      private static Model MasterModel()
      {
         Model master = new Model("MasterModel");
         Collection references = master.Add(new Collection("MasterModelReferences"));
         master.Add(PreviewSettings("PreviewSettings"));
         master.Add(EngineeringInformation());
         void add(string name) => references.Insert(references.Count, Named(name));
         Command(master, "AddFromLevelCommand", _ => add("Level " + (references.Count + 1)));
         Command(master, "AddFromFileCommand", _ => add(Path.GetFileName(Setting<string>("SelectedPath"))));
         Command(master, "AddFromSelectionCommand", _ => add("Selection " + (references.Count + 1)));
         Command(master, "EditSelectionCommand");
         Command(master, "RemoveCommand", parameter => references.Remove(Given(references, parameter)));
         Command(master, "RemoveAllCommand", _ => references.Clear());
         return master;
      }

      /// <summary>A stock reference; define is the host's number of StockReferenceViewModel.Source.</summary>
      private static Model StockReference(string name, int define)
      {
         return Named(name, ("Name", name), ("IsEditingName", false), ("DefineStockBy", define), ("IsActive", false));
      }

      private static Model StockSetup()
      {
         Model stock = new Model("StockSetup");
         Collection references = stock.Add(new Collection("StockReferences"));
         Collection planes = Workspace.Planes;
         Values(stock, ("OriginX", 0.0), ("OriginY", 0.0), ("OriginZ", 0.0), ("RectangularStockAnchor", 0), ("CylindricalStockAnchor", 0), ("CylindricalAxis", 2),
            ("RectangularLength", 100.0), ("RectangularWidth", 50.0), ("RectangularHeight", 25.0), ("CylindricalRadius", 20.0), ("CylindricalHeight", 40.0),
            ("ArrowValues", 0), ("BothDirections", false), ("Distance", 0.0), ("ShowWireframeEntities", true), ("ShowStockPlane", false), ("StockColor", Color.SteelBlue));
         stock.Add(new Value("Tolerance", 0.01, 0.1, 0.01, 0.001));
         stock.Add(EngineeringInformation());
         Action<object> add(string kind, int define) => _ => references.Insert(references.Count, StockReference(kind + " " + (references.Count + 1), define));
         Command(stock, "AddRectangularCommand", add("Rectangular", 1));
         Command(stock, "AddCylindricalCommand", add("Cylindrical", 2));
         Command(stock, "AddFromTwoCornersCommand", add("Two corners", 1));
         Command(stock, "AddFromBoundingBoxCommand", add("Bounding box", 1));
         Command(stock, "AddFromFileCommand", _ => references.Insert(references.Count, StockReference(Path.GetFileName(Setting<string>("SelectedPath")), 3)));
         Command(stock, "AddFromSelectionCommand", add("Selection", 4));
         Command(stock, "RemoveCommand", parameter => references.Remove(Given(references, parameter)));
         Command(stock, "RemoveAllCommand", _ => references.Clear());
         Command(stock, "SetAsActiveStockCommand", parameter => {
            Model active = Given(references, parameter);
            foreach (Model reference in references.Items) {
               ((Value)reference["IsActive"]).Set(reference == active);
            }
         });
         Command(stock, "SelectStockColorCommand", _ => ((Value)stock["StockColor"]).Set(Setting<Color>("Color")));
         Command(stock, "CreateNewPlaneCommand", _ => planes.Insert(planes.Count, new Model("Plane " + (planes.Count + 1))));
         Command(stock, "SelectStockGraphicsCoordinateCommand");
         Command(stock, "EditSelectionCommand");
         return stock;
      }

      private static Model Fixture(string name, params Model[] children)
      {
         Model fixture = Named(name, ("IsSelected", false), ("IsExpanded", false), ("IsActive", false), ("IsEditingName", false));
         Collection collection = fixture.Add(new Collection("Children"));
         foreach (Model child in children) {
            collection.Insert(collection.Count, child);
         }
         return fixture;
      }

      private static Model Workholding()
      {
         Model workholding = new Model("Workholding");
         workholding.Add(Fixture("RootGroup", Fixture("Vise", Fixture("Jaw 1"), Fixture("Jaw 2")), Fixture("Clamp")));
         Model preview = workholding.Add(new Model("FixturePreviewSettings"));
         Values(preview, ("ShowWireframe", false), ("IsContentEnabled", true));
         preview.Add(PreviewSettings("CommonSettings"));
         return workholding;
      }

      /// <summary>A select command: sets the path, and its full path where the page has one, from the setting.</summary>
      private static Action<object> SelectPath(Model machine, string name, bool full)
      {
         return _ => {
            string path = Setting<string>("SelectedPath");
            ((Value)machine[name]).Set(full ? Path.GetFileName(path) : path);
            if (full) {
               ((Value)machine[name + "Full"]).Set(path);
            }
         };
      }

      private static Model Machine()
      {
         Model machine = new Model("Machine");
         Values(machine, ("GroupName", "Machine Group-1"), ("NCOutputFolder", "NC"), ("NCOutputFolderFull", "/nc/NC"), ("Comment", ""), ("Description", "Mill 3-axis"),
            ("MachineDefinitionFilePath", "mill.mmd"), ("ControlDefinitionFilePath", "control.control"), ("PostFilePath", "generic.pst"), ("PostFilePathFull", "/posts/generic.pst"),
            ("ShowHousing", true), ("ToolLibraryFilePath", "tools.tooldb"), ("ToolLibraryFilePathFull", "/lib/tools.tooldb"), ("OperationLibraryFilePath", "ops.operations"),
            ("OperationLibraryFilePathFull", "/lib/ops.operations"), ("OperationDefaultsFilePath", "defaults.defaults"), ("OperationDefaultsFilePathFull", "/lib/defaults.defaults"),
            ("DisplayOperationComments", true), ("DisplayMachineName", true), ("DisplayGroupName", true), ("DisplayGroupComments", false),
            ("ProgramNumberDefault", 0), ("SequenceNumberStart", 100.0), ("SequenceNumberIncrement", 2.0));
         Command(machine, "SelectNCOutputFolderCommand", SelectPath(machine, "NCOutputFolder", true));
         Command(machine, "SelectMachineDefinitionFileCommand", SelectPath(machine, "MachineDefinitionFilePath", false));
         Command(machine, "SelectToolLibraryFileCommand", SelectPath(machine, "ToolLibraryFilePath", true));
         Command(machine, "SelectOperationLibraryFileCommand", SelectPath(machine, "OperationLibraryFilePath", true));
         Command(machine, "SelectOperationDefaultsFileCommand", SelectPath(machine, "OperationDefaultsFilePath", true));
         Command(machine, "ConfigureMachineCommand");
         Command(machine, "LaunchToolManagerCommand");
         Command(machine, "EditOperationLibraryCommand");
         Command(machine, "EditOperationDefaultsCommand");
         return machine;
      }

      private static Model Simulation()
      {
         Model simulation = new Model("Simulation");
         Collection machines = simulation.Add(new Collection("MachineReferences"));
         machines.Insert(0, new Model("Mill 3-axis"));
         machines.Insert(1, new Model("Mill 5-axis"));
         Collection stockModels = simulation.Add(new Collection("StockModelReferences"));
         stockModels.Insert(0, new Model("Stock model 1"));
         Values(simulation, ("MachineName", "Mill 3-axis"), ("UseExternalPost", false), ("ShowMachineHousing", true), ("ShowMachineTable", true), ("ShowMachineHead", true),
            ("ShowMachineComponents", true), ("ShowStock", true), ("ShowFixtures", true), ("EnableStockOverride", false), ("StockOverrideDescription", ""),
            ("PositionMachineBy", 0), ("X", 0.0), ("Y", 0.0), ("Z", 0.0), ("TransformIntoWcs", false), ("CurveTolerance", 0.01), ("ToolTolerance", 0.01),
            ("WorkpieceTolerance", 0.01), ("MachineTolerance", 0.01), ("RenderThreadsAs", 0), ("UseCompensation", false), ("IsToolCenterPointControlEnabled", false),
            ("MaximumDistance", 1.0), ("MaximumAngleChange", 5.0));
         Value description = (Value)simulation["StockOverrideDescription"];
         Command(simulation, "SelectStockOverrideFromStockModelCommand", _ => description.Set(stockModels.Items[Setting<int>("StockModel")].Name));
         Command(simulation, "SelectStockOverrideFromFileCommand", _ => description.Set(Setting<string>("SelectedPath")));
         Command(simulation, "SelectStockOverrideFromEntityCommand", _ => description.Set(Setting<string>("Entity")));
         Command(simulation, "SelectPositionCommand", _ => {
            double[] position = Setting<double[]>("Position");
            ((Value)simulation["X"]).Set(position[0]);
            ((Value)simulation["Y"]).Set(position[1]);
            ((Value)simulation["Z"]).Set(position[2]);
         });
         Command(simulation, "OpenPostSettingsCommand");
         Command(simulation, "ShowLicenseCommand");
         return simulation;
      }

      private static Model SafetyZone()
      {
         Model zone = new Model("SafetyZone");
         Values(zone, ("EnableSafetyZone", false), ("Shape", 1), ("AxisOfRotation", 0), ("AngleStep", 5.0), ("FeedRate", 1000.0));
         Command(zone, "OpenSafetyZoneCommand");
         return zone;
      }

      private static Model MaterialModal()
      {
         Model material = new Model("MaterialModal");
         Values(material, ("MaterialName", "Steel"), ("MaterialDescription", "Carbon steel"), ("Density", 7.85), ("Hardness", 200.0), ("UnitOfHardness", 0), ("ValueOfISOGroup", 1));
         return material;
      }

      /// <summary>
      /// The material list dialog: one list of materials per source; the host shows the list of the
      /// chosen source in Materials, and edits a material in the material dialog's model.
      /// </summary>
      private static Model MaterialListModal(Model materialModal)
      {
         Model list = new Model("MaterialListModal");
         string[][] sources = { new[] { "Aluminium", "Steel", "Titanium" }, new[] { "Steel" } };
         Collection materials = list.Add(new Collection("Materials"));
         Value source = list.Add(new Value("ListSource", 0));
         source.OnSet = value => {
            materials.Clear();
            foreach (string name in sources[(int)value.Get()]) {
               materials.Insert(materials.Count, new Model(name));
            }
         };
         source.OnSet(source);
         Command(list, "AddMaterialCommand", _ => {
            string name = Setting<string>("Material");
            int index = (int)source.Get();
            sources[index] = sources[index].Append(name).ToArray();
            materials.Insert(materials.Count, new Model(name));
         });
         Command(list, "RemoveMaterialCommand", parameter => {
            Model material = Given(materials, parameter);
            int index = (int)source.Get();
            sources[index] = sources[index].Where(name => name != material.Name).ToArray();
            materials.Remove(material);
         });
         Command(list, "EditMaterialCommand", parameter => ((Value)materialModal["MaterialName"]).Set(Given(materials, parameter).Name));
         Command(list, "SelectionChangedCommand", parameter => materials.Selected = parameter as Model);
         return list;
      }
   }
}
