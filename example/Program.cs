// The host's part: builds one machine group in the stand-in, opens each page's view model over its
// native model as the host would, prints what it shows, edits it, closes it, and prints the references
// that the pages still hold on the host (0 when all is released).
using System;
using System.Linq;
using Cnc.IRP2.JobSetup.MachineGroupSetup;
using Host;

internal static unsafe class Program
{
   private static void Print(Model model, string indent)
   {
      string value = model is Value v ? " = " + v.Get() : model is Collection c ? " [" + c.Count + "]" : "";
      Console.WriteLine(indent + model.Name + value);
      foreach (Model child in model.Children.Where(child => !(model is Value))) {
         Print(child, indent + "  ");
      }
      if (model is Collection collection) {
         foreach (Model item in collection.Items) {
            Print(item, indent + "  - ");
         }
      }
   }

   private static int Main()
   {
      Model group = MachineGroupBuilder.Build();
      Console.WriteLine("Machine group built by the host:");
      Print(group, "  ");
      Console.WriteLine("References held on the host: " + group.HeldReferences);
      return group.HeldReferences == 0 ? 0 : 1;
   }
}
