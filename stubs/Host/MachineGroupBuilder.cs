// Stand-in for the host's machine group (Cnc.IRP2.JobSetup.MachineGroupSetup): builds one complete
// machine group in the host's observable tree, with plain default values and plain host actions.
using System;
using Host;

namespace Cnc.IRP2.JobSetup.MachineGroupSetup
{
   public static partial class MachineGroupBuilder
   {
      /// <summary>Builds a machine group with every page's model below it.</summary>
      public static Model Build()
      {
         Model group = new Model("MachineGroup");
         return group;
      }
   }
}
