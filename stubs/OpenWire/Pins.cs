// Stand-in for the OpenWire pin runtime (OpenWire.Proxy): pins owned by a component, registered
// under its object in the native engine stand-in. A source pin is connected to sink pins, and the
// engine delivers what a component sends through a source pin to the owners of its sinks.
using System;
using System.Collections.Generic;
using Vcl;
using Ixvotix.SignalLab.Native;

namespace OpenWire.Proxy
{
	public class Pin : IDisposable
	{
		internal readonly IVclContainer Owner;
		internal readonly string Name;

		internal Pin(IVclContainer owner, string name)
		{
			Owner = owner;
			Name = name;
		}

		/// <summary>
		/// Records the pin under its owner's native object, once the owner has one.
		/// </summary>
		public static void OWPinRegister(Pin pin)
		{
			int handle = pin == null ? 0 : VclNode.HandleOf(pin.Owner);
			if (handle != 0)
				lock (NativeEngine.Lock)
					NativeEngine.Find(handle).Pins[pin.Name] = pin;
		}

		public static void OWPinDeleted(Pin pin)
		{
			NativeObject obj = pin == null ? null : NativeEngine.Get(VclNode.HandleOf(pin.Owner));
			if (obj != null)
				lock (NativeEngine.Lock)
				{
					object registered;
					if (obj.Pins.TryGetValue(pin.Name, out registered) && registered == pin)
						obj.Pins.Remove(pin.Name);
				}
		}

		public void Dispose()
		{
		}
	}

	public class SourcePin : Pin
	{
		internal readonly List<SinkPin> Sinks = new List<SinkPin>();

		public SourcePin(IVclContainer owner, string name) : base(owner, name) {}

		public SourcePin(IVclContainer owner, string name, SourcePin other) : base(owner, name)
		{
			if (other != null)
				Sinks.AddRange(other.Sinks);
		}

		public void Connect(SinkPin sink)
		{
			lock (NativeEngine.Lock)
				if (!Sinks.Contains(sink))
					Sinks.Add(sink);
		}
	}

	public class SinkPin : Pin
	{
		public SinkPin(IVclContainer owner, string name) : base(owner, name) {}
		public SinkPin(IVclContainer owner, string name, SinkPin other) : base(owner, name) {}
	}

	/// <summary>
	/// A list of sink pins of one component, two to begin with, named after the list and their
	/// place in it.
	/// </summary>
	public class PinListOwner : Pin
	{
		readonly List<SinkPin> m_Pins = new List<SinkPin>();

		public PinListOwner(IVclContainer owner, string name) : this(owner, name, null) {}

		public PinListOwner(IVclContainer owner, string name, PinListOwner other) : base(owner, name)
		{
			for (int i = 0; i < (other == null ? 2 : other.Count); i++)
				m_Pins.Add(new SinkPin(owner, name + "[" + i + "]"));
		}

		public int Count
		{
			get { return m_Pins.Count; }
		}

		public SinkPin this[int index]
		{
			get { return m_Pins[index]; }
		}
	}
}
