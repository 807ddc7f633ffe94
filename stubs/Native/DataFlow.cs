// Stand-in for the native SignalLab engine's data flow (not rebuilt): generators make buffers and
// raise OnGenerate, source pins deliver them synchronously to the owners of their connected sink
// pins, and generic filters raise OnProcessData or, disabled, pass their input on. A pair holds
// its inputs' buffers until each pin has one. Started generators pump on a background timer, and
// start and stop reach the generator and the inputs connected to it, and on through a pair.
using System;
using System.Collections.Generic;
using System.Threading;
using OpenWire.Proxy;
using Vcl;

namespace Ixvotix.SignalLab.Native
{
	internal static class DataFlow
	{
		static readonly Dictionary<int, Timer> m_Timers = new Dictionary<int, Timer>();
		static readonly Dictionary<int, Queue<RealBuffer>[]> m_Waiting = new Dictionary<int, Queue<RealBuffer>[]>();

		internal static bool Enabled(int AHandle)
		{
			object value = NativeEngine.GetValue(AHandle, "Enabled");
			return value == null || Convert.ToBoolean(value);
		}

		/// <summary>
		/// Makes one buffer of BufferSize samples of the generator's kind, lets the OnGenerate
		/// handlers fill it and sends it through OutputPin. A disabled generator makes nothing.
		/// </summary>
		internal static void Pump(int AHandle)
		{
			NativeObject generator = NativeEngine.Find(AHandle);
			if (!Enabled(AHandle))
				return;

			int size = BufferSize(AHandle);
			if (generator.ClassName == "TSLGenericVCGen")
				Generate(AHandle, new BlockBuffer(size));
			else
				Generate(AHandle, new RealBuffer(size));
		}

		static void Generate<T>(int AHandle, T ABuffer)
		{
			Raise(AHandle, "OnGenerate", ABuffer);
			Send(AHandle, "OutputPin", ABuffer);
		}

		internal static void Raise<T>(int AHandle, string AEventName, T ABuffer)
		{
			_BufferEventBase_<T> dispatcher = NativeEngine.EventOf<_BufferEventBase_<T>>(AHandle, AEventName);
			if (dispatcher != null)
				dispatcher.Delegate(AHandle, ABuffer);
		}

		/// <summary>
		/// Delivers a buffer to every sink connected to the object's source pin of that name.
		/// </summary>
		internal static void Send<T>(int AHandle, string APinName, T ABuffer)
		{
			foreach (SinkPin sink in SinksOf(AHandle, APinName))
				Receive(VclNode.HandleOf(sink.Owner), sink, ABuffer);
		}

		static SinkPin[] SinksOf(int AHandle, string APinName)
		{
			NativeObject source = NativeEngine.Find(AHandle);
			lock (NativeEngine.Lock)
			{
				object pin;
				source.Pins.TryGetValue(APinName, out pin);
				SourcePin sourcePin = pin as SourcePin;
				return sourcePin == null ? new SinkPin[0] : sourcePin.Sinks.ToArray();
			}
		}

		static void Receive<T>(int AHandle, SinkPin ASink, T ABuffer)
		{
			NativeObject target = NativeEngine.Get(AHandle);
			if (target == null)
				return;

			PinListOwner list = ListOf(target, ASink);
			if (list != null)
				Pair(AHandle, list, ASink, ABuffer as RealBuffer);
			else if (Enabled(AHandle))
				Raise(AHandle, "OnProcessData", ABuffer);
			else
				Send(AHandle, "OutputPin", ABuffer);
		}

		/// <summary>
		/// The pin list registered under the object that holds that sink, or null.
		/// </summary>
		static PinListOwner ListOf(NativeObject AObject, SinkPin ASink)
		{
			lock (NativeEngine.Lock)
				foreach (object pin in AObject.Pins.Values)
				{
					PinListOwner list = pin as PinListOwner;
					for (int i = 0; list != null && i < list.Count; i++)
						if (list[i] == ASink)
							return list;
				}

			return null;
		}

		/// <summary>
		/// Queues the buffer for its input pin; once every pin has one, sends the first of each on
		/// as one matrix, a row per input pin.
		/// </summary>
		static void Pair(int AHandle, PinListOwner AList, SinkPin ASink, RealBuffer ABuffer)
		{
			RealBuffer[] rows = new RealBuffer[AList.Count];
			lock (m_Waiting)
			{
				Queue<RealBuffer>[] waiting;
				if (!m_Waiting.TryGetValue(AHandle, out waiting))
				{
					waiting = new Queue<RealBuffer>[AList.Count];
					for (int i = 0; i < waiting.Length; i++)
						waiting[i] = new Queue<RealBuffer>();

					m_Waiting[AHandle] = waiting;
				}

				for (int i = 0; i < waiting.Length; i++)
					if (AList[i] == ASink)
						waiting[i].Enqueue(ABuffer);

				foreach (Queue<RealBuffer> queue in waiting)
					if (queue.Count == 0)
						return;

				for (int i = 0; i < rows.Length; i++)
					rows[i] = waiting[i].Dequeue();
			}

			int cols = 0;
			foreach (RealBuffer row in rows)
				cols = Math.Max(cols, row.Size);

			RealMatrixBuffer matrix = new RealMatrixBuffer(rows.Length, cols);
			for (int i = 0; i < rows.Length; i++)
				for (int j = 0; j < rows[i].Size; j++)
					matrix[i, j] = rows[i][j];

			Send(AHandle, "OutputPin", matrix);
		}

		/// <summary>
		/// Drops the buffers still waiting at the object's inputs, if any wait.
		/// </summary>
		internal static void ClearQueue(int AHandle)
		{
			NativeEngine.Find(AHandle);
			lock (m_Waiting)
				m_Waiting.Remove(AHandle);
		}

		/// <summary>
		/// Raises OnStart with the generator's sample rate at the generator and at its connected
		/// inputs, then pumps one buffer every BufferSize / SampleRate seconds until Stop.
		/// </summary>
		internal static void Start(int AHandle)
		{
			double rate = SampleRate(AHandle);
			int size = BufferSize(AHandle);
			StopTimer(AHandle);
			Notify(AHandle, "OnStart", rate);
			SendStart(AHandle, rate);

			Timer timer = new Timer(Tick, AHandle, Timeout.Infinite, Timeout.Infinite);
			lock (m_Timers)
				m_Timers[AHandle] = timer;

			int period = (int)Math.Max(1, Math.Min(int.MaxValue, 1000.0 * size / rate));
			timer.Change(period, period);
		}

		/// <summary>
		/// Pumps once for a started generator; a tick that comes while the last one still runs is
		/// skipped.
		/// </summary>
		static void Tick(object AHandle)
		{
			int handle = (int)AHandle;
			Timer timer = TimerOf(handle);
			if (timer == null || !Monitor.TryEnter(timer))
				return;

			try
			{
				if (TimerOf(handle) == timer && NativeEngine.Exists(handle))
					Pump(handle);
			}
			finally
			{
				Monitor.Exit(timer);
			}
		}

		static Timer TimerOf(int AHandle)
		{
			Timer timer;
			lock (m_Timers)
				m_Timers.TryGetValue(AHandle, out timer);

			return timer;
		}

		internal static void Stop(int AHandle)
		{
			NativeEngine.Find(AHandle);
			StopTimer(AHandle);
			Notify(AHandle, "OnStop", 0);
			SendStop(AHandle);
		}

		/// <summary>
		/// Ends the generator's pumping; a pump already under way is waited for.
		/// </summary>
		static void StopTimer(int AHandle)
		{
			Timer timer;
			lock (m_Timers)
			{
				m_Timers.TryGetValue(AHandle, out timer);
				m_Timers.Remove(AHandle);
			}

			if (timer != null)
				lock (timer)
					timer.Dispose();
		}

		/// <summary>
		/// Start reaches the inputs connected to the object's OutputPin: their SampleRate becomes
		/// that rate and they raise OnStart. A pair, no generic filter, passes it on.
		/// </summary>
		internal static void SendStart(int AHandle, double ARate)
		{
			foreach (SinkPin sink in SinksOf(AHandle, "OutputPin"))
			{
				int handle = VclNode.HandleOf(sink.Owner);
				NativeObject target = NativeEngine.Get(handle);
				if (target == null)
					continue;

				NativeEngine.SetValue(handle, "SampleRate", ARate);
				Notify(handle, "OnStart", ARate);
				if (ListOf(target, sink) != null)
					SendStart(handle, ARate);
			}
		}

		internal static void SendStop(int AHandle)
		{
			foreach (SinkPin sink in SinksOf(AHandle, "OutputPin"))
			{
				int handle = VclNode.HandleOf(sink.Owner);
				Notify(handle, "OnStop", 0);
				NativeObject target = NativeEngine.Get(handle);
				if (target != null && ListOf(target, sink) != null)
					SendStop(handle);
			}
		}

		static int BufferSize(int AHandle)
		{
			return Convert.ToInt32(NativeEngine.GetValue(AHandle, "BufferSize") ?? 0);
		}

		internal static double SampleRate(int AHandle)
		{
			return Convert.ToDouble(NativeEngine.GetValue(AHandle, "SampleRate") ?? 0.0);
		}

		/// <summary>
		/// Raises a start or stop event: a start dispatcher gets the rate, a plain one only the
		/// handle.
		/// </summary>
		static void Notify(int AHandle, string AEventName, double ARate)
		{
			object dispatcher = NativeEngine.EventOf<object>(AHandle, AEventName);
			if (dispatcher is _StartNotifyBase_)
				((_StartNotifyBase_)dispatcher).Delegate(AHandle, ARate);
			else if (dispatcher is _EventHandlerBase_)
				((_EventHandlerBase_)dispatcher).Delegate(AHandle);
		}

		/// <summary>
		/// The object is gone: whatever runs for it stops.
		/// </summary>
		internal static void Freed(int AHandle)
		{
			StopTimer(AHandle);
			lock (m_Waiting)
				m_Waiting.Remove(AHandle);
		}
	}

	public static class TSLCommonGen
	{
		public static void Pump(int h) { DataFlow.Pump(h); }
		public static void Start(int h) { DataFlow.Start(h); }
		public static void Stop(int h) { DataFlow.Stop(h); }
	}

	public static class TSLCommonRealGen { public static void Pump(int h) { DataFlow.Pump(h); } }
	public static class TSLCommonBlockGen { public static void Pump(int h) { DataFlow.Pump(h); } }
	public static class TSLCommonIntGen { public static void Pump(int h) { DataFlow.Pump(h); } }
	public static class TSLCommonComplexGen { public static void Pump(int h) { DataFlow.Pump(h); } }

	public static class TSLCommonFilter
	{
		public static double GetVC_SampleRate(int h)
		{
			return DataFlow.SampleRate(h);
		}
	}

	public static class TSLBasicGenericReal
	{
		public static void SendStartCommand(int h, double ARate) { DataFlow.SendStart(h, ARate); }
		public static void SendStopCommand(int h) { DataFlow.SendStop(h); }
		public static void ClearQueue(int h) { DataFlow.ClearQueue(h); }
	}

	public static class TSLBasicGenericComplex
	{
		public static void SendStartCommand(int h, double ARate) { DataFlow.SendStart(h, ARate); }
		public static void SendStopCommand(int h) { DataFlow.SendStop(h); }
		public static void ClearQueue(int h) { DataFlow.ClearQueue(h); }
	}

	public static class TSLBasicGenericInt
	{
		public static void SendStartCommand(int h, double ARate) { DataFlow.SendStart(h, ARate); }
		public static void SendStopCommand(int h) { DataFlow.SendStop(h); }
		public static void ClearQueue(int h) { DataFlow.ClearQueue(h); }
	}

	public static class TSLBasicGenericFilter
	{
		public static void SendStartCommand(int h, double ARate) { DataFlow.SendStart(h, ARate); }
		public static void SendStopCommand(int h) { DataFlow.SendStop(h); }
		public static void ClearQueue(int h) { DataFlow.ClearQueue(h); }
	}

	public static class TSLBasicGenericRealMatrix
	{
		public static void SendStartCommand(int h) { DataFlow.SendStart(h, DataFlow.SampleRate(h)); }
		public static void SendStopCommand(int h) { DataFlow.SendStop(h); }
		public static void ClearQueue(int h) { DataFlow.ClearQueue(h); }
	}

	public static class TSLGenericReal
	{
		public static void _LoagVCLLibrary_() {}
		public static void SendData(int h, RealBuffer OutBuffer) { DataFlow.Send(h, "OutputPin", OutBuffer); }
	}

	public static class TSLGenericRealMatrix
	{
		public static void _LoagVCLLibrary_() {}
		public static void SendData(int h, RealMatrixBuffer OutBuffer) { DataFlow.Send(h, "OutputPin", OutBuffer); }
	}

	public static class TSLGenericFilter
	{
		public static void _LoagVCLLibrary_() {}
		public static void SendData(int h, BlockBuffer OutBuffer) { DataFlow.Send(h, "OutputPin", OutBuffer); }
	}

	public static class TSLGenericGen { public static void _LoagVCLLibrary_() {} }
	public static class TSLGenericRealGen { public static void _LoagVCLLibrary_() {} }
	public static class TSLPair { public static void _LoagVCLLibrary_() {} }
}
