/*
 * Checks a real-valued chain: a pumped buffer is filled by the Generate handler, scaled by a
 * filter that sends its own result on, and read at the end. A disabled generator sends nothing
 * until it is enabled again.
 */
using System.Collections.Generic;
using Ixvotix.SignalLab;
using Xunit;

namespace SignalLab.Tests
{
	public class GeneratorFilterTests
	{
		[Fact]
		public void GeneratedBufferReachesTheFilterAndItsResultGoesOn()
		{
			var generator = new GenericRealGen();
			var filter = new GenericReal();
			var next = new GenericReal();
			generator.BufferSize = 4;
			generator.SampleRate = 8000;
			generator.OutputPin.Connect(filter.InputPin);
			filter.OutputPin.Connect(next.InputPin);
			// With BufferSize 4 this handler writes 1 to 4, which the filter scales by 10 to give
			// the expected 10, 20, 30, 40.
			generator.Generate += (sender, args) =>
			{
				for (int i = 0; i < args.Buffer.Size; i++)
					args.Buffer[i] = i + 1;
			};
			filter.ProcessData += (sender, args) =>
			{
				var scaled = new RealBuffer(args.Buffer.Size);
				for (int i = 0; i < args.Buffer.Size; i++)
					scaled[i] = args.Buffer[i] * 10;
				((GenericReal)sender).SendData(scaled);
			};
			var received = new List<double>();
			next.ProcessData += (sender, args) =>
			{
				for (int i = 0; i < args.Buffer.Size; i++)
					received.Add(args.Buffer[i]);
			};

			generator.Pump();

			Assert.Equal(new double[] { 10, 20, 30, 40 }, received);
			Assert.Equal(4, generator.BufferSize);
			Assert.Equal(8000, generator.SampleRate);
		}

		[Fact]
		public void DisabledGeneratorSendsNothing()
		{
			var generator = new GenericRealGen();
			var filter = new GenericReal();
			generator.OutputPin.Connect(filter.InputPin);
			int buffers = 0;
			filter.ProcessData += (sender, args) => buffers++;

			generator.Enabled = false;
			generator.Pump();
			Assert.Equal(0, buffers);

			// Re-enabling restores Pump, so exactly one buffer arrives.
			generator.Enabled = true;
			generator.Pump();
			Assert.Equal(1, buffers);
		}
	}
}
