/*
 * Checks data components by connecting output pins to input pins and recording what handlers
 * further along the chain receive. A generator's Pump raises Generate to fill a buffer and sends
 * it down the chain. A filter's ProcessData handler forwards a result only by calling SendData
 * itself, and a disabled filter forwards its input unchanged. A Pair collects one buffer per input
 * and sends them on as a matrix, and Start and Stop raise Started and Stopped events along the
 * chain. The last two tests add and remove start and stop handlers, directly and through native
 * dispatcher objects, and compare the recorded calls in order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ixvotix.SignalLab;
using Ixvotix.SignalLab.Native;
using Xunit;

namespace SignalLab.Tests
{
	public class DataComponentTests
	{
		[Fact]
		public void BinaryGeneratorFillsABufferOfBufferSizeBytesForTheConnectedFilter()
		{
			var generator = new GenericGen();
			var filter = new GenericFilter();
			generator.BufferSize = 3;
			generator.OutputPin.Connect(filter.InputPin);
			// Each Pump gives this handler a buffer of BufferSize bytes to fill, so with
			// BufferSize 3 it writes 7, 8 and 9.
			generator.Generate += (sender, args) =>
			{
				for (int i = 0; i < args.Buffer.Size; i++)
					args.Buffer[i] = (byte)(i + 7);
			};
			var received = new List<byte>();
			filter.ProcessData += (sender, args) =>
			{
				for (int i = 0; i < args.Buffer.Size; i++)
					received.Add(args.Buffer[i]);
			};

			generator.Pump();
			// A disabled generator's Pump sends nothing, so the second call adds no bytes and the
			// list still holds three.
			generator.Enabled = false;
			generator.Pump();

			Assert.Equal(new byte[] { 7, 8, 9 }, received);
		}

		[Fact]
		public void BinaryFilterSendsItsResultOnAndDisabledPassesItsInputUnchanged()
		{
			var source = new GenericFilter();
			var filter = new GenericFilter();
			var next = new GenericFilter();
			source.OutputPin.Connect(filter.InputPin);
			filter.OutputPin.Connect(next.InputPin);
			int processed = 0;
			// Nothing reaches next unless this handler calls SendData, so next's first value can
			// only be the inverted byte.
			filter.ProcessData += (sender, args) =>
			{
				processed++;
				// ~0x0F as a byte is 0xF0, which is the first value next should receive.
				var inverted = new BlockBuffer(args.Buffer.Size);
				for (int i = 0; i < args.Buffer.Size; i++)
					inverted[i] = (byte)~args.Buffer[i];
				((GenericFilter)sender).SendData(inverted);
			};
			var received = new List<byte>();
			next.ProcessData += (sender, args) => received.Add(args.Buffer[0]);
			var buffer = new BlockBuffer(1);
			buffer[0] = 0x0F;

			source.SendData(buffer);
			// While disabled, the filter skips its handler and forwards the same buffer, so
			// processed stays at 1 and next receives 0x0F unchanged.
			filter.Enabled = false;
			source.SendData(buffer);

			Assert.Equal(1, processed);
			Assert.Equal(new byte[] { 0xF0, 0x0F }, received);
		}

		[Fact]
		public void MatrixFilterSendsItsResultOnAndDisabledPassesItsInputUnchanged()
		{
			var source = new GenericRealMatrix();
			var filter = new GenericRealMatrix();
			var next = new GenericRealMatrix();
			source.OutputPin.Connect(filter.InputPin);
			filter.OutputPin.Connect(next.InputPin);
			int processed = 0;
			filter.ProcessData += (sender, args) =>
			{
				processed++;
				var doubled = new RealMatrixBuffer(1, 1);
				doubled[0, 0] = args.Buffer[0, 0] * 2;
				((GenericRealMatrix)sender).SendData(doubled);
			};
			var received = new List<double>();
			next.ProcessData += (sender, args) => received.Add(args.Buffer[0, 0]);
			var buffer = new RealMatrixBuffer(1, 1);
			buffer[0, 0] = 3;

			source.SendData(buffer);
			// While disabled, the handler does not run, so next receives the original 3 rather
			// than 6.
			filter.Enabled = false;
			source.SendData(buffer);

			Assert.Equal(1, processed);
			Assert.Equal(new double[] { 6, 3 }, received);
		}

		[Fact]
		public void PairSendsOneMatrixOnceEachInputHasABufferWaitsForTheNextSetAndPassesStartAndStopOn()
		{
			var first = new GenericRealGen();
			var second = new GenericRealGen();
			var pair = new Pair();
			var matrix = new GenericRealMatrix();
			first.BufferSize = 2;
			second.BufferSize = 2;
			first.OutputPin.Connect(pair.InputPins[0]);
			second.OutputPin.Connect(pair.InputPins[1]);
			pair.OutputPin.Connect(matrix.InputPin);
			// Both generators share this counter, so values follow the order of the pumps across
			// them: first gets 1,2 and then 3,4, and second gets 5,6 and then 7,8.
			double value = 0;
			RealBufferGenEvent ramp = (sender, args) =>
			{
				for (int i = 0; i < args.Buffer.Size; i++)
					args.Buffer[i] = ++value;
			};
			first.Generate += ramp;
			second.Generate += ramp;
			var received = new List<double[,]>();
			matrix.ProcessData += (sender, args) =>
			{
				var rows = new double[args.Buffer.Rows, args.Buffer.Cols];
				for (int i = 0; i < args.Buffer.Rows; i++)
					for (int j = 0; j < args.Buffer.Cols; j++)
						rows[i, j] = args.Buffer[i, j];
				received.Add(rows);
			};

			first.Pump();
			first.Pump();
			// Two buffers are waiting on input 0 and input 1 has none, so no matrix has been sent
			// yet.
			Assert.Empty(received);
			second.Pump();
			Assert.Single(received);
			second.Pump();

			// Row i of each matrix holds the buffer from InputPins[i]. The second matrix pairs
			// first's queued 3,4 with second's 7,8, so the pair keeps earlier buffers in order and
			// does not drop them.
			Assert.Equal(new double[,] { { 1, 2 }, { 5, 6 } }, received[0]);
			Assert.Equal(new double[,] { { 3, 4 }, { 7, 8 } }, received[1]);

			// Start and stop pass through the pair on to the matrix filter.
			var events = new List<string>();
			matrix.Started += (sender, args) => events.Add("started");
			matrix.Stopped += (sender, args) => events.Add("stopped");
			first.SampleRate = 1;
			// Only first is started, yet the matrix filter still records exactly one started event
			// and one stopped event.
			first.Start();
			first.Stop();
			Assert.Equal(new[] { "started", "stopped" }, events);
		}

		[Fact]
		public void StartPumpsOnATimerUntilStopAndFiltersPassStartAndStopOnlyWhenTold()
		{
			var generator = new GenericGen();
			var filter = new GenericFilter();
			var next = new GenericFilter();
			generator.BufferSize = 16;
			generator.SampleRate = 16000;
			generator.OutputPin.Connect(filter.InputPin);
			filter.OutputPin.Connect(next.InputPin);
			var events = new List<string>();
			generator.Started += (sender, args) => events.Add("generator started " + args.SampleRate);
			generator.Stopped += (sender, args) => events.Add("generator stopped");
			filter.Started += (sender, args) => events.Add("filter started " + args.SampleRate);
			filter.Stopped += (sender, args) => events.Add("filter stopped");
			// next records nothing during the generator's start and stop, because the filter
			// passes those on only through its own SendStartCommand and SendStopCommand further
			// down.
			next.Started += (sender, args) => events.Add("next started " + args.SampleRate);
			next.Stopped += (sender, args) => events.Add("next stopped");
			int buffers = 0;
			var pumped = new ManualResetEventSlim();
			filter.ProcessData += (sender, args) =>
			{
				// ProcessData can run off the test thread while the generator pumps, so the count
				// uses Interlocked, and the third buffer releases the wait.
				if (Interlocked.Increment(ref buffers) == 3)
					pumped.Set();
			};

			generator.Start();
			// The 5000 ms limit only bounds a pump that never delivers. A false result fails the
			// test rather than hanging it.
			Assert.True(pumped.Wait(5000));
			generator.Stop();
			// A buffer already in progress may arrive before this read. The check is only that
			// none arrive in the 50 ms that follow.
			int afterStop = buffers;
			Thread.Sleep(50);
			Assert.Equal(afterStop, buffers);
			// Start carried the generator's rate to the filter, which is the number the filter's
			// started event reports.
			Assert.Equal(16000, filter.SampleRate);

			filter.SendStartCommand(500);
			filter.SendStopCommand();
			filter.ClearQueue();

			Assert.Equal(new[] { "generator started 16000", "filter started 16000", "generator stopped",
				"filter stopped", "next started 500", "next stopped" }, events);
			Assert.Equal(500, next.SampleRate);
		}

		[Fact]
		public void HandlersAddedBeforeTheNativeObjectAreRegisteredByCheckReffAndARemovedOneIsNoLongerCalled()
		{
			var generator = new GenericGen();
			int handle = generator.Get_Own_Handle();
			var calls = new List<string>();
			EventHandler first = (sender, args) => calls.Add("first");
			EventHandler second = (sender, args) => calls.Add("second");
			// A dispatcher for the generator's events. It is fed first + second and then asked to
			// remove one of them.
			var dispatcher = new Ixvotix.SignalLab.Native.SLCommonGen._EventHandler_(generator);

			// With a handle of 0, the Stop that follows reaches no handler.
			dispatcher.AddReff(0, "OnStop", first + second);
			generator.Stop();
			Assert.Empty(calls);

			// The expected calls show that the delegate passed to RemoveReff is the one left
			// running. After passing second only "second" is recorded, and after passing null
			// nothing more is recorded.
			dispatcher.CheckReff(handle, "OnStop", first + second);
			dispatcher.RemoveReff(handle, "OnStop", second);
			generator.Stop();
			dispatcher.RemoveReff(handle, "OnStop", null);
			generator.Stop();

			// The complex dispatcher is expected to behave the same way for OnStop and, through
			// _StartNotify_, for OnStart, which gives the last two entries.
			var complex = new Ixvotix.SignalLab.Native.SLBasicGenericComplex._EventHandler_(generator);
			complex.AddReff(handle, "OnStop", first + second);
			complex.RemoveReff(handle, "OnStop", second);
			generator.Stop();
			complex.RemoveReff(handle, "OnStop", null);
			var complexStart = new Ixvotix.SignalLab.Native.SLBasicGenericComplex._StartNotify_(generator);
			StartNotify firstStart = (sender, args) => calls.Add("first start");
			StartNotify secondStart = (sender, args) => calls.Add("second start");
			complexStart.AddReff(handle, "OnStart", firstStart + secondStart);
			complexStart.RemoveReff(handle, "OnStart", secondStart);
			generator.Start();
			generator.Stop();

			Assert.Equal(new[] { "second", "second", "second start" }, calls);
		}

		[Fact]
		public void RemovedStartAndStopHandlersAreNoLongerCalled()
		{
			var generator = new GenericGen();
			var source = new GenericRealMatrix();
			var matrix = new GenericRealMatrix();
			var real = new GenericReal();
			generator.SampleRate = 1;
			source.OutputPin.Connect(matrix.InputPin);
			generator.OutputPin.Connect(real.InputPin);
			var calls = new List<string>();
			// Started on the generator and on the real filter takes StartNotify, while the matrix
			// events and real.Stopped take EventHandler.
			StartNotify removedStart = (sender, args) => calls.Add("removed");
			EventHandler removed = (sender, args) => calls.Add("removed");
			generator.Started += removedStart;
			generator.Started += (sender, args) => calls.Add("generator started");
			matrix.Started += removed;
			matrix.Started += (sender, args) => calls.Add("matrix started");
			matrix.Stopped += removed;
			matrix.Stopped += (sender, args) => calls.Add("matrix stopped");
			real.Started += removedStart;
			real.Started += (sender, args) => calls.Add("real started");
			real.Stopped += removed;
			real.Stopped += (sender, args) => calls.Add("real stopped");

			// All five removals happen before any event fires, so "removed" never appears and each
			// remaining lambda records once.
			generator.Started -= removedStart;
			real.Started -= removedStart;
			real.Stopped -= removed;
			matrix.Started -= removed;
			matrix.Stopped -= removed;
			generator.Start();
			generator.Stop();
			// source's commands reach matrix's handlers, and those entries come last because these
			// calls are made after the generator's Start and Stop.
			source.SendStartCommand();
			source.SendStopCommand();

			Assert.Equal(new[] { "generator started", "real started", "real stopped", "matrix started", "matrix stopped" }, calls);
		}
	}
}
