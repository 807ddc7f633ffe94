/*
 * Wraps a native list of interpolation color and position pairs that is reached through the handle
 * from Get_Own_Handle(). Each read or edit is passed straight to TLPGPInterpolationColors, so
 * values come from the native side on every call and are not cached here. The copying constructors
 * take the other instance's InternalData, which sets this instance as that data's owner.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Ixvotix.SignalLab.Native;

namespace Ixvotix.SignalLab
{
	[Description("GDI+ interpolation colors settings.")]
	[ToolboxItem(false)]
	public class GPInterpolationColors : Vcl.VclProperty
	{
		[Description("Allows access to individual interpolation color/position pair.")]
		[IndexerName("Items")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GPInterpolationColor this [int Index]
		{
			get
			{
				// The index is passed on unchecked; any range handling is left to the native call.
				return TLPGPInterpolationColors.GetItem(Get_Own_Handle(), Index);
			}

			set
			{
				TLPGPInterpolationColors.SetItem(Get_Own_Handle(), Index, value);
			}
		}

		[Description("Returns the count of interpolation colors.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Count
		{
			get
			{
				// Read again on every access, so it reflects any Add or Clear made just before.
				return TLPGPInterpolationColors.GetCount(Get_Own_Handle());
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override Vcl.VclBinaryData InternalData
		{
			get
			{
				return fBinaryData;
			}

			set
			{
				fBinaryData = value;
				// A null value is stored as is; only non-null data is handed to SetOwner with this
				// instance.
				if (fBinaryData != null)
					fBinaryData.SetOwner(this);
			}
		}

		public void Clear()
		{
			TLPGPInterpolationColors.Clear(Get_Own_Handle());
		}

		public void Add(System.Drawing.Color AColor, float APosition)
		{
			TLPGPInterpolationColors.Add(Get_Own_Handle(), AColor, APosition);
		}

		public void BeginUpdate()
		{
			TLPGPInterpolationColors.BeginUpdate(Get_Own_Handle());
		}

		public void EndUpdate()
		{
			TLPGPInterpolationColors.EndUpdate(Get_Own_Handle());
		}

		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		public GPInterpolationColors(int handle) :
			base(handle)
		{
		}

		public GPInterpolationColors(Vcl.IVclContainer container, int handle, GPInterpolationColors other) :
			base(container, handle, other)
		{
			// The flag turns true on both normal paths, so base disposal in finally runs only when
			// copying InternalData throws.
			bool blnCreated = false;
			try
			{
				if (other == null)
					blnCreated = true;
				else
				{
					// The same data object is shared with other, and its owner becomes this
					// instance.
					InternalData = other.InternalData;
					blnCreated = true;
				}
			}
			finally
			{
				if (!blnCreated)
					base.Dispose(true);
			}
		}

		public GPInterpolationColors(Vcl.IVclContainer container, int handle) :
			base(container, handle)
		{
		}

		public GPInterpolationColors(Vcl.IVclContainer container, string property_name, GPInterpolationColors other) :
			base(container, property_name, other)
		{
			bool blnCreated = false;
			try
			{
				if (other == null)
					blnCreated = true;
				else
				{
					InternalData = other.InternalData;
					blnCreated = true;
				}
			}
			finally
			{
				if (!blnCreated)
					base.Dispose(true);
			}
		}

		public GPInterpolationColors(Vcl.IVclContainer container, string property_name) :
			base(container, property_name)
		{
		}

		public GPInterpolationColors(Vcl.IVclContainer container) :
			base(container)
		{
		}

		public GPInterpolationColors()
		{
		}

		private void DisposeMembers()
		{
		}

		/// <summary>
		/// The finalizer path (disposing false) skips DisposeMembers and goes straight to the base
		/// cleanup.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeMembers();
				}
				finally
				{
					// Sits in finally so the base cleanup still runs if DisposeMembers throws.
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
