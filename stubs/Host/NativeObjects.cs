// Stand-in for the host's native object model (not the host itself): a native object is a block of
// native memory whose first word is a GCHandle to the managed object behind it. The host's
// interfaces and the observers that the panel hands to the host are all such objects.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Host
{
   public static unsafe class NativeObjects
   {
      private static readonly Dictionary<IntPtr, int> s_References = new Dictionary<IntPtr, int>();

      /// <summary>
      /// Allocates a native object of type T (a struct whose first field is the handle) for target.
      /// </summary>
      public static T* Allocate<T>(object target) where T : unmanaged
      {
         IntPtr* native = (IntPtr*)NativeMemory.AllocZeroed((nuint)Math.Max(sizeof(T), sizeof(IntPtr)));
         *native = GCHandle.ToIntPtr(GCHandle.Alloc(target));
         lock (s_References) {
            s_References[(IntPtr)native] = 0;
         }
         return (T*)native;
      }

      public static object Resolve(void* native)
      {
         return native == null ? null : GCHandle.FromIntPtr(*(IntPtr*)native).Target;
      }

      public static T Resolve<T>(void* native) where T : class
      {
         return Resolve(native) as T;
      }

      public static int References(void* native)
      {
         lock (s_References) {
            return s_References.TryGetValue((IntPtr)native, out int count) ? count : 0;
         }
      }

      public static void AddRef(void* native)
      {
         if (native != null) {
            lock (s_References) {
               s_References[(IntPtr)native] = References(native) + 1;
            }
         }
      }

      /// <summary>
      /// Drops one reference. An object that the host does not own (an observer, a cursor) is taken
      /// off the host and freed with its last reference; the host's models live as long as the host.
      /// A handle's finalizer may call this too, hence the lock.
      /// </summary>
      public static void Release(void* native)
      {
         if (native == null) {
            return;
         }
         lock (s_References) {
            int count = References(native) - 1;
            s_References[(IntPtr)native] = count;
            if (count <= 0 && !(Resolve(native) is Model)) {
               Model.Detach(native);
               s_References.Remove((IntPtr)native);
               GCHandle.FromIntPtr(*(IntPtr*)native).Free();
               NativeMemory.Free(native);
            }
         }
      }
   }
}
