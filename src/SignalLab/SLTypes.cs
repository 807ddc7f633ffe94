using System;
using System.Drawing;

namespace Ixvotix.SignalLab
{
	public enum ClockSource { csInternal }
	public enum SynchronizeType { None }
	public enum BevelStyle { bsLowered, bsRaised }
	public enum BorderShape { None, Rect }
	public enum BrushStyle { }
	public enum CoordinateMode { FromOffset }
	public enum DelayMode { Samples }
	public enum GPBlendShapeType { btLinear }
	public enum GPLinerGradientBrushMode { BackwardDiagonal }

	/// <summary>
	/// One point of a blend: the blend factor at a relative position.
	/// </summary>
	public struct Blend
	{
		public float Factor;
		public float Position;

		public Blend( float _a_Factor, float _a_Position )
		{
			Factor = _a_Factor;
			Position = _a_Position;
		}
	};

	/// <summary>
	/// One colour of a gradient at a relative position.
	/// </summary>
	public struct GPInterpolationColor
	{
		public Color Color;
		public float Position;

		public GPInterpolationColor( Color _a_Color, float _a_Position )
		{
			Color = _a_Color;
			Position = _a_Position;
		}
	};

	/// <summary>
	/// A buffer of real (double) samples.
	/// </summary>
	public class RealBuffer
	{
		private double[] _m_Data;

		public RealBuffer( int _a_Size )
		{
			_m_Data = new double[ _a_Size ];
		}

		public int Size { get { return _m_Data.Length; } }
		public double this[ int Index ] { get { return _m_Data[ Index ]; } set { _m_Data[ Index ] = value; } }
	};

	/// <summary>
	/// A matrix of real (double) samples, a row per channel.
	/// </summary>
	public class RealMatrixBuffer
	{
		private double[,] _m_Data;

		public RealMatrixBuffer( int _a_Rows, int _a_Cols )
		{
			_m_Data = new double[ _a_Rows, _a_Cols ];
		}

		public int Rows { get { return _m_Data.GetLength( 0 ); } }
		public int Cols { get { return _m_Data.GetLength( 1 ); } }
		public double this[ int Row, int Col ] { get { return _m_Data[ Row, Col ]; } set { _m_Data[ Row, Col ] = value; } }
	};

	/// <summary>
	/// Carries the buffer to be filled by a generator's handlers, or received by a filter's.
	/// </summary>
	public class RealBufferEventArgs : EventArgs
	{
		private RealBuffer _m_Buffer; public RealBuffer Buffer { get { return _m_Buffer; } }

		public RealBufferEventArgs( RealBuffer _a_Buffer )
		{
			_m_Buffer = _a_Buffer;
		}
	};

	public class RealMatrixBufferEventArgs : EventArgs
	{
		private RealMatrixBuffer _m_Buffer; public RealMatrixBuffer Buffer { get { return _m_Buffer; } }

		public RealMatrixBufferEventArgs( RealMatrixBuffer _a_Buffer )
		{
			_m_Buffer = _a_Buffer;
		}
	};

	public class BlockBufferEventArgs : EventArgs
	{
		private Native.BlockBuffer _m_Buffer; public Native.BlockBuffer Buffer { get { return _m_Buffer; } }

		public BlockBufferEventArgs( Native.BlockBuffer _a_Buffer )
		{
			_m_Buffer = _a_Buffer;
		}
	};
}

namespace Ixvotix.SignalLab.Native
{
	/// <summary>
	/// A buffer of binary (raw) data.
	/// </summary>
	public class BlockBuffer
	{
		private byte[] _m_Data;

		public BlockBuffer( int _a_Size )
		{
			_m_Data = new byte[ _a_Size ];
		}

		public int Size { get { return _m_Data.Length; } }
		public byte this[ int Index ] { get { return _m_Data[ Index ]; } set { _m_Data[ Index ] = value; } }
	};
}
