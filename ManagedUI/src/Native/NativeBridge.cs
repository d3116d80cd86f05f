// The panel's calls into the host's model (the native half of the mixed assembly): observers that
// the host calls back, and the host's commands.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Host;
using QuameFen.MVVM;

namespace ManagedUI.Interop
{
	/// <summary>
	/// The managed side of a native observer: the host calls it with the name of a changed child, or
	/// with an item inserted into or removed from the collection it watches.
	/// </summary>
	public sealed unsafe class NativeObserverCallbacks : IObserver
	{
		public Action<string> OnChanged;
		public Action<int, Model> OnInserted;
		public Action<int, Model> OnRemoved;

		public void Changed(string name) => OnChanged?.Invoke(name);

		public void Inserted(int index, Model item) => OnInserted?.Invoke(index, item);

		public void Removed(int index, Model item) => OnRemoved?.Invoke(index, item);

		/// <summary>
		/// Creates the native observer and puts it on the host model that it watches.
		/// </summary>
		public T* Attach<T>(void* model) where T : unmanaged
		{
			T* observer = NativeObjects.Allocate<T>(this);
			Model.Of(model).Attach(observer);
			return observer;
		}
	}

	public static unsafe class NativeBridge
	{
		/// <summary>
		/// A command that runs the host's command of that name on the model.
		/// </summary>
		public static ICommand HostCommand(void* model, string name)
		{
			Command command = (Command)Model.Of(model)[name];
			return new DelegateCommand<object>(parameter => command.Execute(HostParameter(parameter)));
		}

		/// <summary>
		/// A view model given to a command reaches the host as its native model.
		/// </summary>
		private static object HostParameter(object parameter)
		{
			object native = parameter?.GetType().GetProperty("RawNativeModel")?.GetValue(parameter);
			return native is Pointer pointer ? Model.Of(Pointer.Unbox(pointer)) : parameter;
		}

		/// <summary>
		/// The native object of the model's child of that name.
		/// </summary>
		public static T* Child<T>(void* model, string name) where T : unmanaged
		{
			return Model.Of(model)[name].As<T>();
		}

		/// <summary>
		/// The host's value behind a native value record (the target of a standard or recent value).
		/// </summary>
		public static object ValueOf(void* record)
		{
			return ((Value)Model.Of(*(void**)record)).Get();
		}

		/// <summary>
		/// Puts an observer on the host value's standard or recent values. Each value already there,
		/// and each one that the host adds or removes later, is handed on as a value record.
		/// </summary>
		public static T* ObserveValues<T>(void* model, bool recent, Action<IntPtr> added, Action<IntPtr> removed) where T : unmanaged
		{
			Value value = (Value)Model.Of(model);
			Collection list = recent ? value.RecentValues : value.StandardValues;
			foreach (Model item in list.Items)
			{
				WithRecord(item, added);
			}
			return new NativeObserverCallbacks
			{
				OnInserted = (index, item) => WithRecord(item, added),
				OnRemoved = (index, item) => WithRecord(item, removed),
			}.Attach<T>((void*)list.Native);
		}

		private static void WithRecord(Model item, Action<IntPtr> call)
		{
			void** record = stackalloc void*[2];
			record[0] = (void*)item.Native;
			call((IntPtr)record);
		}

		public static Value HostValue(void* model) => (Value)Model.Of(model);

		/// <summary>
		/// Writes the value to the host, a choice as the number that the host holds.
		/// </summary>
		public static void SetValue(void* model, object value) => HostValue(model).Set(HostNumber(value));

		private static object HostNumber(object value)
		{
			return value is Enum ? Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())) : value;
		}

		/// <summary>
		/// Removes the recent value that equals value from the host's list.
		/// </summary>
		public static void RemoveRecentValue(void* model, object value)
		{
			Collection recent = HostValue(model).RecentValues;
			foreach (Model item in recent.Items)
			{
				if (Equals(((Value)item).Get(), HostNumber(value)))
				{
					recent.Remove(item);
					return;
				}
			}
		}

		/// <summary>
		/// Puts an observer on the host's collection: inserted gets the index and the proxy of each
		/// item that the host inserts, removed the index of each item that it removes.
		/// </summary>
		public static T* ObserveCollection<T>(void* collection, Action<int, IntPtr> inserted, Action<int> removed) where T : unmanaged
		{
			return new NativeObserverCallbacks
			{
				OnInserted = (index, item) => inserted(index, item.Proxy),
				OnRemoved = (index, item) => removed(index),
			}.Attach<T>(collection);
		}

		/// <summary>
		/// The proxies of the items that the host's collection holds.
		/// </summary>
		public static IntPtr[] Proxies(void* collection)
		{
			return ((Collection)Model.Of(collection)).Items.Select(item => item.Proxy).ToArray();
		}

		/// <summary>
		/// The model behind an item's proxy.
		/// </summary>
		public static T* ModelOf<T>(IObservableModelProxy* proxy) where T : unmanaged
		{
			return Model.Of(proxy).As<T>();
		}
	}
}
