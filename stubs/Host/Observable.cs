// Stand-in for the host's job-setup interfaces (Cnc.JobSetup.MachineGroupSetup.Observable): each is
// a native object whose one field is the handle to the host model behind it (see NativeObjects).
using System;

namespace Cnc.JobSetup.MachineGroupSetup.Observable
{
   public struct IMasterModel { public IntPtr m_Handle; }
   public struct IMasterModelReference { public IntPtr m_Handle; }
   public struct IMasterModelReferenceCollection { public IntPtr m_Handle; }
   public struct IPreviewSettings { public IntPtr m_Handle; }
   public struct IFixturePreviewSettings { public IntPtr m_Handle; }
   public struct IWorkholding { public IntPtr m_Handle; }
   public struct IFixtureReferenceCollection { public IntPtr m_Handle; }
   public struct IStockReference { public IntPtr m_Handle; }
   public struct IStockReferenceCollection { public IntPtr m_Handle; }
   public struct IStockModelReference { public IntPtr m_Handle; }
   public struct IMachineReferenceCollection { public IntPtr m_Handle; }
   public struct IMaterialReference { public IntPtr m_Handle; }
   public struct IMaterialReferenceCollection { public IntPtr m_Handle; }

   public struct IStockSetup
   {
      public IntPtr m_Handle;
      public struct IEditableCylinderAxis { public IntPtr m_Handle; }
      public struct IEditableArrowValueType { public IntPtr m_Handle; }
      public struct IEditableRectangularStockAnchorType { public IntPtr m_Handle; }
      public struct IEditableCylindricalStockAnchorType { public IntPtr m_Handle; }
   }

   public struct ISimulation
   {
      public IntPtr m_Handle;
      public struct IEditablePosition { public IntPtr m_Handle; }
      public struct IEditableThreadRendering { public IntPtr m_Handle; }
   }

   public struct ISafetyZone
   {
      public IntPtr m_Handle;
      public struct IEditableShapeType { public IntPtr m_Handle; }
      public struct IEditableRotationAxis { public IntPtr m_Handle; }
   }

   public struct IMaterialModal
   {
      public IntPtr m_Handle;
      public struct IEditableHardnessUnit { public IntPtr m_Handle; }
      public struct IEditableISOGroupValue { public IntPtr m_Handle; }
   }

   public struct IMaterialListModal
   {
      public IntPtr m_Handle;
      public struct IEditableListSources { public IntPtr m_Handle; }
   }
}

/// <summary>The proxy of an item in one of the host's collections.</summary>
public struct IObservableModelProxy { public IntPtr m_Handle; }
