// Stand-in for the native SignalLab engine (not rebuilt): a managed table of native objects, keyed
// by int handles (never 0). Each object keeps its property values, its named child objects, its
// list items, the dispatchers registered for its events and the pins registered under it. The
// exported T* functions and Vcl.Native.Access work on these records.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace Ixvotix.SignalLab.Native
{
	internal sealed class NativeObject
	{
		internal int Handle;
		internal string ClassName;
		internal object Owner;
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
		internal readonly Dictionary<string, int> Children = new Dictionary<string, int>();
		internal readonly Dictionary<string, object> Events = new Dictionary<string, object>();
		internal readonly Dictionary<string, object> Pins = new Dictionary<string, object>();
		internal readonly List<object> Items = new List<object>();
		internal int UpdateCount;
	}

	internal static class NativeEngine
	{
		static readonly Dictionary<int, NativeObject> m_Objects = new Dictionary<int, NativeObject>();
		static int m_LastHandle;
		internal static readonly object Lock = new object();

		internal static int Create(string AClassName, object AOwner)
		{
			lock (Lock)
			{
				NativeObject obj = new NativeObject();
				obj.Handle = ++m_LastHandle;
				obj.ClassName = AClassName;
				obj.Owner = AOwner;
				m_Objects.Add(obj.Handle, obj);
				return obj.Handle;
			}
		}

		internal static NativeObject Get(int AHandle)
		{
			lock (Lock)
			{
				NativeObject obj;
				m_Objects.TryGetValue(AHandle, out obj);
				return obj;
			}
		}

		/// <summary>
		/// The object behind a handle; a handle that is 0 or freed is refused as the engine would.
		/// </summary>
		internal static NativeObject Find(int AHandle)
		{
			NativeObject obj = Get(AHandle);
			if (obj == null)
				throw new InvalidOperationException("Invalid native handle " + AHandle + ".");

			return obj;
		}

		internal static bool Exists(int AHandle)
		{
			return Get(AHandle) != null;
		}

		/// <summary>
		/// The child object of that name, made on first use, as a native object makes its
		/// sub-objects; AOwner is the wrapper now bound to it.
		/// </summary>
		internal static int Child(int AParent, string AName, object AOwner)
		{
			lock (Lock)
			{
				NativeObject parent = Get(AParent);
				if (parent == null)
					return 0;

				int handle;
				if (!parent.Children.TryGetValue(AName, out handle) || !m_Objects.ContainsKey(handle))
				{
					handle = Create(AName, AOwner);
					parent.Children[AName] = handle;
				}

				if (AOwner != null)
					m_Objects[handle].Owner = AOwner;

				return handle;
			}
		}

		internal static void Free(int AHandle)
		{
			lock (Lock)
			{
				NativeObject obj = Get(AHandle);
				if (obj == null)
					return;

				m_Objects.Remove(AHandle);
				foreach (int child in obj.Children.Values)
					Free(child);
			}

			DataFlow.Freed(AHandle);
		}

		/// <summary>
		/// Copies the values and list items of one object into another, as a native Assign does.
		/// </summary>
		internal static void CopyData(int AFrom, int ATo)
		{
			NativeObject from = Get(AFrom);
			NativeObject to = Get(ATo);
			if (from == null || to == null || from == to)
				return;

			lock (Lock)
			{
				foreach (KeyValuePair<string, object> value in from.Values)
					to.Values[value.Key] = value.Value;

				to.Items.Clear();
				to.Items.AddRange(from.Items);
			}
		}

		internal static object OwnerOf(int AHandle)
		{
			NativeObject obj = Get(AHandle);
			return obj == null ? null : obj.Owner;
		}

		internal static void AddEvent(int AHandle, string AEventName, object ADispatcher)
		{
			NativeObject obj = Get(AHandle);
			if (obj != null)
				lock (Lock)
					obj.Events[AEventName] = ADispatcher;
		}

		internal static void ClearEvent(int AHandle, string AEventName)
		{
			NativeObject obj = Get(AHandle);
			if (obj != null)
				lock (Lock)
					obj.Events.Remove(AEventName);
		}

		/// <summary>
		/// The dispatcher registered as that event of the object, or null.
		/// </summary>
		internal static T EventOf<T>(int AHandle, string AEventName) where T : class
		{
			NativeObject obj = Get(AHandle);
			if (obj == null)
				return null;

			lock (Lock)
			{
				object dispatcher;
				obj.Events.TryGetValue(AEventName, out dispatcher);
				return dispatcher as T;
			}
		}

		internal static object GetValue(int AHandle, string AName)
		{
			NativeObject obj = Find(AHandle);
			lock (Lock)
			{
				object value;
				if (obj.Values.TryGetValue(AName, out value))
					return value;
			}

			return DefaultOf(obj.Owner, AName);
		}

		internal static void SetValue(int AHandle, string AName, object AValue)
		{
			NativeObject obj = Find(AHandle);
			lock (Lock)
				obj.Values[AName] = AValue;

			ControlDrawLayer control = obj.Owner as ControlDrawLayer;
			if (control != null)
				control.NativeValueWritten(AName, AValue);
		}

		/// <summary>
		/// What a freshly made native object holds: the [DefaultValue] of the wrapper's property of
		/// that name (a KnownColor as its Color), or null.
		/// </summary>
		static object DefaultOf(object AOwner, string AName)
		{
			if (AOwner == null)
				return null;

			for (Type type = AOwner.GetType(); type != null; type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (property == null)
					continue;

				DefaultValueAttribute attribute = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
				if (attribute != null)
					return attribute.Value is KnownColor ? Color.FromKnownColor((KnownColor)attribute.Value) : attribute.Value;
			}

			return null;
		}
	}
}
