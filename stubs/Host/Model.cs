// Stand-in for the host CAM program's observable job-setup tree (not the host itself): models with
// named children, observers and native objects; editable values; collections of models; commands.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Host
{
   /// <summary>
   /// What the host calls on an observer that the panel attached to one of its models.
   /// </summary>
   public interface IObserver
   {
      void Changed(string name);

      void Inserted(int index, Model item);

      void Removed(int index, Model item);
   }

   /// <summary>
   /// Settings that the host's select commands read in place of a dialog; the caller sets them.
   /// </summary>
   public static class Settings
   {
      public static readonly Dictionary<string, object> Values = new Dictionary<string, object>();
   }

   /// <summary>
   /// What the host program holds once, for every machine group: its planes.
   /// </summary>
   public static class Workspace
   {
      public static readonly Collection Planes = new Collection("Planes");
   }

   public unsafe class Model
   {
      private static readonly Dictionary<IntPtr, Model> s_Watched = new Dictionary<IntPtr, Model>();
      private readonly List<Model> m_Children = new List<Model>();
      private readonly List<IntPtr> m_Observers = new List<IntPtr>();

      public Model(string name)
      {
         Name = name;
         Native = (IntPtr)NativeObjects.Allocate<IntPtr>(this);
         Proxy = (IntPtr)NativeObjects.Allocate<IntPtr>(this);
      }

      public string Name { get; set; }

      public Model Parent { get; private set; }

      /// <summary>The native object of the model, and the one of its proxy in a collection.</summary>
      public IntPtr Native { get; }

      public IntPtr Proxy { get; }

      public IEnumerable<Model> Children => m_Children;

      public T* As<T>() where T : unmanaged => (T*)Native;

      public static Model Of(void* native) => NativeObjects.Resolve<Model>(native);

      public Model this[string name] => m_Children.FirstOrDefault(c => c.Name == name) ?? throw new KeyNotFoundException(Name + "." + name);

      public T Add<T>(T child) where T : Model
      {
         child.Parent = this;
         m_Children.Add(child);
         return child;
      }

      /// <summary>References that the panel holds on this model and everything below it.</summary>
      public virtual int HeldReferences => NativeObjects.References((void*)Native) + NativeObjects.References((void*)Proxy) + m_Children.Sum(c => c.HeldReferences);

      public int ObserverCount => m_Observers.Count;

      /// <summary>Observers come and go on the finalizer thread too, hence the lock.</summary>
      public void Attach(void* observer)
      {
         lock (s_Watched) {
            m_Observers.Add((IntPtr)observer);
            s_Watched[(IntPtr)observer] = this;
         }
      }

      /// <summary>Takes an observer off the model that it watches.</summary>
      public static void Detach(void* observer)
      {
         lock (s_Watched) {
            if (observer != null && s_Watched.Remove((IntPtr)observer, out Model model)) {
               model.m_Observers.Remove((IntPtr)observer);
            }
         }
      }

      protected void Notify(Action<IObserver> call)
      {
         IntPtr[] observers;
         lock (s_Watched) {
            observers = m_Observers.ToArray();
         }
         foreach (IntPtr observer in observers) {
            IObserver target;
            lock (s_Watched) {
               target = m_Observers.Contains(observer) ? NativeObjects.Resolve((void*)observer) as IObserver : null;
            }
            if (target != null) {
               call(target);
            }
         }
      }

      /// <summary>Tells the observers that the child (or value) of that name changed, and the parent that this did.</summary>
      public void Changed(string name)
      {
         Notify(o => o.Changed(name));
         Parent?.Notify(o => o.Changed(Name));
      }
   }

   public class Value : Model
   {
      private object m_Value;

      public Value(string name, object value, params object[] standardValues) : base(name)
      {
         m_Value = value;
         StandardValues = Add(new Collection("StandardValues"));
         RecentValues = Add(new Collection("RecentValues"));
         foreach (object standard in standardValues) {
            StandardValues.Insert(StandardValues.Count, new Value(standard.ToString(), standard));
         }
      }

      public object Get() => m_Value;

      /// <summary>
      /// Sets the value, remembers it among the recent values, runs the host's action for the value
      /// and tells the observers.
      /// </summary>
      public void Set(object value)
      {
         m_Value = value;
         if (UseRecentValues && !RecentValues.Items.OfType<Value>().Any(v => Equals(v.Get(), value))) {
            RecentValues.Insert(RecentValues.Count, new Value(value?.ToString() ?? "", value));
         }
         OnSet?.Invoke(this);
         Changed("Value");
      }

      public Action<Value> OnSet { get; set; }

      public bool IsEnabled { get; set; } = true;
      public bool IsReadOnly { get; set; }
      public bool IsHardLocked { get; set; }
      public bool IsSoftLocked { get; set; }
      public bool HasSyntaxError { get; set; }
      public bool HasValue { get; set; } = true;
      public bool UseRecentValues { get; set; } = true;
      public bool CanRemoveRecentValues { get; set; } = true;

      public Collection StandardValues { get; }

      public Collection RecentValues { get; }
   }

   public class Collection : Model
   {
      private readonly List<Model> m_Items = new List<Model>();

      public Collection(string name) : base(name)
      {
      }

      public IReadOnlyList<Model> Items => m_Items;

      public int Count => m_Items.Count;

      public Model Selected { get; set; }

      public Model Insert(int index, Model item)
      {
         m_Items.Insert(index, item);
         Notify(o => o.Inserted(index, item));
         return item;
      }

      public void Remove(Model item)
      {
         int index = m_Items.IndexOf(item);
         if (index >= 0) {
            m_Items.RemoveAt(index);
            if (Selected == item) {
               Selected = null;
            }
            Notify(o => o.Removed(index, item));
         }
      }

      public override int HeldReferences => base.HeldReferences + m_Items.Sum(i => i.HeldReferences);

      public void Clear()
      {
         while (m_Items.Count > 0) {
            Remove(m_Items[m_Items.Count - 1]);
         }
      }
   }

   /// <summary>A host command: runs the host's action with the parameter it is given.</summary>
   public class Command : Model
   {
      private readonly Action<object> m_Action;

      public Command(string name, Action<object> action) : base(name)
      {
         m_Action = action;
      }

      public int Runs { get; private set; }

      public void Execute(object parameter)
      {
         Runs++;
         m_Action?.Invoke(parameter);
      }
   }
}
