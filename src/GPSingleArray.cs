/*
 * Wraps a native list of single-precision floats. Every read or write goes through a static native
 * call that takes the handle from Get_Own_Handle, so item values live on the native side and the
 * managed object keeps only its binary-data reference. GPCustomDash reuses all of this behaviour
 * and adds only constructors.
 */
namespace Ixvotix
{
	namespace SignalLab
	{
		[System.ComponentModel.Description("Array of singles.")]
		[System.ComponentModel.ToolboxItem(false)]
		public class GPSingleArray : Vcl.VclProperty
		{
			[System.Runtime.CompilerServices.IndexerName("Items")]
			[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
			[System.ComponentModel.Description("Allows access to individual value from the list.")]
			[System.ComponentModel.Browsable(false)]
			public float this[int Index]
			{
				get	{
					// The index is passed to the native getter without any managed range check.
					return SignalLab.Native.TLPGPSingleArray.GetItem(Get_Own_Handle(), Index);
				}
				set	{
					SignalLab.Native.TLPGPSingleArray.SetItemProp(Get_Own_Handle(), Index, value);
				}
			}
		
			[System.ComponentModel.Browsable(false)]
			[System.ComponentModel.Description("Returns the count of items.")]
			[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
			public int Count
			{
				get	{
					return SignalLab.Native.TLPGPSingleArray.GetCount(Get_Own_Handle());
				}
			}
		
			[System.ComponentModel.Browsable(false)]
			[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			public override Vcl.VclBinaryData InternalData
			{
				get	{
					return fBinaryData;
				}
				// A non-null value is re-owned by this wrapper through SetOwner. Null is stored
				// without that call.
				set	{
					fBinaryData = value;
					if( fBinaryData != null )
					{
						fBinaryData.SetOwner(this);
					}
				}
			}
		
		
			public void Clear()
			{
				SignalLab.Native.TLPGPSingleArray.Clear(Get_Own_Handle());
			}
		
			public virtual void Add(float AValue)
			{
				SignalLab.Native.TLPGPSingleArray.Add(Get_Own_Handle(), AValue);
			}
		
			/// <summary>
			/// Forwards the call to the native list. This wrapper keeps no nesting count, so
			/// matching each BeginUpdate with an EndUpdate is left to callers.
			/// </summary>
			public void BeginUpdate()
			{
				SignalLab.Native.TLPGPSingleArray.BeginUpdate(Get_Own_Handle());
			}
		
			public void EndUpdate()
			{
				SignalLab.Native.TLPGPSingleArray.EndUpdate(Get_Own_Handle());
			}
		
		
		
			public override void VCL_DestroyIntStorge()
			{
				base.VCL_DestroyIntStorge();
			}
		
			public GPSingleArray( int handle ) : base(handle) {}
			/// <summary>
			/// With a null other, the object stays as the base constructor built it. Otherwise it
			/// shares other's InternalData, which the setter then re-owns to this instance. If
			/// anything throws, the base part is disposed and the exception is rethrown.
			/// </summary>
			public GPSingleArray( Vcl.IVclContainer container, int handle, GPSingleArray other ) : base(container, handle, other)
			{
			try
			{
			if( other == null )
				return;
			InternalData = other.InternalData;
			}
			catch
			{
				{
					base.Dispose(true); 
				}
				throw;
			}
		
			}
			
			public GPSingleArray( Vcl.IVclContainer container, int handle ) : base(container, handle){}
			/// <summary>
			/// Applies the same copy rule and failure handling as the handle-based copy
			/// constructor, but starts from a property name.
			/// </summary>
			public GPSingleArray( Vcl.IVclContainer container, string property_name, GPSingleArray other ) : base(container, property_name, other) 
			{
			try
			{
			if( other == null )
				return;
			InternalData = other.InternalData;
			}
			catch
			{
				{
					base.Dispose(true); 
				}
				throw;
			}
		
			}
			
			public GPSingleArray( Vcl.IVclContainer container, string property_name ) : base(container, property_name){}
			public GPSingleArray( Vcl.IVclContainer container ) : base(container){}
			public GPSingleArray () : base() {}
		
			private void DisposeManaged()
			{
			}
			/// <summary>
			/// Managed cleanup runs only when disposing is true. The finally block still calls base
			/// disposal if that cleanup throws. The false path goes straight to the base.
			/// </summary>
			protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
			{
				if( disposing)
				{
					try
					{
						DisposeManaged();
					} finally {base.Dispose(true);}
				}
				else
				base.Dispose(false);
			}
		}
		
		[System.ComponentModel.Description("GDI+ custom pen dash properties class.")]
		[System.ComponentModel.ToolboxItem(false)]
		public class GPCustomDash : GPSingleArray
		{
			/// <summary>
			/// Only calls the base implementation and adds no storage handling of its own.
			/// </summary>
			public override void VCL_DestroyIntStorge()
			{
				base.VCL_DestroyIntStorge();
			}
		
			public GPCustomDash( int handle ) : base(handle) {}
			public GPCustomDash( Vcl.IVclContainer container, int handle, GPCustomDash other ) : base(container, handle, other) {}
			public GPCustomDash( Vcl.IVclContainer container, int handle ) : base(container, handle){}
			public GPCustomDash( Vcl.IVclContainer container, string property_name, GPCustomDash other ) : base(container, property_name, other) {}
			public GPCustomDash( Vcl.IVclContainer container, string property_name ) : base(container, property_name){}
			public GPCustomDash( Vcl.IVclContainer container ) : base(container){}
			public GPCustomDash () : base() {}
		}
		
	}
}
