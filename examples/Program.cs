/*
 * Wires a generator's output pin to a filter's input, then pumps three buffers through handlers
 * that build a running ramp and print it halved.
 */
using System;
using Ixvotix.SignalLab;

// A user-defined generator makes a ramp, a user-defined filter scales it by 0.5 and prints it.
class Program
{
	static void Main()
	{
		var generator = new GenericRealGen();
		var filter = new GenericReal();
		generator.BufferSize = 5;
		generator.SampleRate = 1000;
		generator.OutputPin.Connect(filter.InputPin);

		int pumped = 0;
		generator.Generate += (sender, args) =>
		{
			// The ramp continues across pumps: with Size 5, pump 0 writes 0 to 4 and pump 1 writes
			// 5 to 9, which the filter halves to 2.5 to 4.5.
			for (int i = 0; i < args.Buffer.Size; i++)
				args.Buffer[i] = pumped * args.Buffer.Size + i;
			pumped++;
		};

		filter.ProcessData += (sender, args) =>
		{
			var scaled = new RealBuffer(args.Buffer.Size);
			for (int i = 0; i < args.Buffer.Size; i++)
				scaled[i] = args.Buffer[i] * 0.5;
			Console.Write("buffer:");
			for (int i = 0; i < scaled.Size; i++)
				Console.Write(" " + scaled[i]);
			Console.WriteLine();
			filter.SendData(scaled);
		};

		for (int i = 0; i < 3; i++)
			generator.Pump();
	}
}
