// Stand-in for the native SignalLab engine's data flow (not rebuilt): generators make buffers and
// raise OnGenerate, source pins deliver them synchronously to the owners of their connected sink
// pins, and generic filters raise OnProcessData or, disabled, pass their input on.
using System;
using OpenWire.Proxy;
using Vcl;

namespace Ixvotix.SignalLab.Native
{
	internal static class DataFlow
	{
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

			int size = Convert.ToInt32(NativeEngine.GetValue(AHandle, "BufferSize") ?? 0);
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
			NativeObject source = NativeEngine.Find(AHandle);
			SinkPin[] sinks;
			lock (NativeEngine.Lock)
			{
				object pin;
				source.Pins.TryGetValue(APinName, out pin);
				SourcePin sourcePin = pin as SourcePin;
				sinks = sourcePin == null ? new SinkPin[0] : sourcePin.Sinks.ToArray();
			}

			foreach (SinkPin sink in sinks)
				Receive(VclNode.HandleOf(sink.Owner), sink.Name, ABuffer);
		}

		static void Receive<T>(int AHandle, string APinName, T ABuffer)
		{
			if (NativeEngine.Get(AHandle) == null)
				return;

			if (Enabled(AHandle))
				Raise(AHandle, "OnProcessData", ABuffer);
			else
				Send(AHandle, "OutputPin", ABuffer);
		}

		/// <summary>
		/// The object is gone: whatever runs for it stops.
		/// </summary>
		internal static void Freed(int AHandle)
		{
		}
	}

	public static class TSLCommonGen
	{
		public static void Pump(int h) { DataFlow.Pump(h); }
		public static void Start(int h) { throw new NotImplementedException(); }
		public static void Stop(int h) { throw new NotImplementedException(); }
	}

	public static class TSLCommonRealGen { public static void Pump(int h) { DataFlow.Pump(h); } }
	public static class TSLCommonBlockGen { public static void Pump(int h) { DataFlow.Pump(h); } }
	public static class TSLCommonIntGen { public static void Pump(int h) { DataFlow.Pump(h); } }
	public static class TSLCommonComplexGen { public static void Pump(int h) { DataFlow.Pump(h); } }

	public static class TSLCommonFilter
	{
		public static double GetVC_SampleRate(int h)
		{
			return Convert.ToDouble(NativeEngine.GetValue(h, "SampleRate") ?? 0.0);
		}
	}

	public static class TSLBasicGenericReal
	{
		public static void SendStartCommand(int h, double ARate) { throw new NotImplementedException(); }
		public static void SendStopCommand(int h) { throw new NotImplementedException(); }
		public static void ClearQueue(int h) { throw new NotImplementedException(); }
	}

	public static class TSLBasicGenericComplex
	{
		public static void SendStartCommand(int h, double ARate) { throw new NotImplementedException(); }
		public static void SendStopCommand(int h) { throw new NotImplementedException(); }
		public static void ClearQueue(int h) { throw new NotImplementedException(); }
	}

	public static class TSLBasicGenericInt
	{
		public static void SendStartCommand(int h, double ARate) { throw new NotImplementedException(); }
		public static void SendStopCommand(int h) { throw new NotImplementedException(); }
		public static void ClearQueue(int h) { throw new NotImplementedException(); }
	}

	public static class TSLBasicGenericFilter
	{
		public static void SendStartCommand(int h, double ARate) { throw new NotImplementedException(); }
		public static void SendStopCommand(int h) { throw new NotImplementedException(); }
		public static void ClearQueue(int h) { throw new NotImplementedException(); }
	}

	public static class TSLBasicGenericRealMatrix
	{
		public static void SendStartCommand(int h) { throw new NotImplementedException(); }
		public static void SendStopCommand(int h) { throw new NotImplementedException(); }
		public static void ClearQueue(int h) { throw new NotImplementedException(); }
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
