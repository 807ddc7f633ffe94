/*
 * Adds a Transparent flag to a draw-layer control. The flag is held locally until a native handle
 * exists, then read and written as the native Boolean property named Transparent. Storage works as
 * for layer items: VCL_PopulateStorage captures the native value, VCL_PopulateFromStorage writes
 * it back and drops the storage once a handle exists, and VCL_DestroyIntStorge discards it.
 * Constructors apply defaults, most of them with m_InUpdate raised, and any failure disposes the
 * control before rethrowing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ixvotix
{
namespace SignalLab
{
[System.ComponentModel.ToolboxItem(false)]
[System.ComponentModel.Description("Base class for LabPacks transparent controls.")]
public class TransparentControl : ControlDrawLayer
{
	private class __T_VCL_TMP_STORAGE__
	{
		public Vcl.VclTmpStorage<Boolean> Transparent; // Boolean 
		
		public __T_VCL_TMP_STORAGE__()
		{
		}
		
	}
	
	/// <summary>
	/// Non-null means Transparent reads and writes go to local storage instead of the native
	/// property.
	/// </summary>
	private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
	
	#region Base class store members overrides ( ControlDrawLayer )
	public override System.Boolean Get_Has_Storage()
	{
		return __VCL_TMP_Storage__ != null;
	}
	
	public override void VCL_PopulateStorage(System.Boolean InvalidateHandle)
	{
		if(__VCL_TMP_Storage__ == null) {
			__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
			// Only with a handle is the native flag captured; otherwise Transparent stays
			// unassigned and is not written back later.
			if(Get_Own_Handle() != 0)
				storage.Transparent.Set( Transparent );
			__VCL_TMP_Storage__ = storage;
		}
		base.VCL_PopulateStorage(InvalidateHandle);
	}
	
	public override void VCL_PopulateFromStorage()
	{
		if(Get_Own_Handle() != 0) {
			if(__VCL_TMP_Storage__ != null) {
				__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				// Because the field was cleared just above, this assignment reaches
				// VCL_SetBooleanProperty on the handle instead of the discarded storage.
				if(storage.Transparent.IsAssigned())
					Transparent = storage.Transparent.Get();
			}
		}
		base.VCL_PopulateFromStorage();
	}
	#endregion
	
	[System.ComponentModel.DesignerSerializationVisibilityAttribute( System.ComponentModel.DesignerSerializationVisibility.Visible )]
	[System.ComponentModel.DefaultValue(false)]
	[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[System.ComponentModel.Description("Specifies if the component will be transparent.")]
	[System.ComponentModel.Browsable(true)]
	public Boolean Transparent
	{
		get
		{
			// Storage takes priority over the handle; with neither, the result is false. The
			// handle check uses Get_Own_Handle while the native read uses Get_VCL_Handle.
			if(__VCL_TMP_Storage__ != null)
				return (__VCL_TMP_Storage__.Transparent.Get());
			else if(Get_Own_Handle() != 0)
				return Vcl.Native.Access.VCL_GetBooleanProperty( Get_VCL_Handle(), "Transparent" );
			else
				return default(Boolean);
		}
		
		set
		{
			// Example: setting true with no handle creates storage holding true; after a handle
			// exists and VCL_PopulateFromStorage runs, true is sent as the native Transparent
			// property.
			if(Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
				 __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
			if(__VCL_TMP_Storage__ != null)
				__VCL_TMP_Storage__.Transparent.Set( value );
			else
				Vcl.Native.Access.VCL_SetBooleanProperty( Get_VCL_Handle(), "Transparent", value );
		}
		
	}
	
	#region Public methods
	public void InvalidateBackground()
	{
		// Acts on the native control directly; nothing is recorded in local storage.
		Ixvotix.SignalLab.Native.TLPTransparentControl.InvalidateBackground( Get_Own_Handle() );
	}
	#endregion
	
	#region Base class sharing VCL storage overrides ( ControlDrawLayer )
	public override void VCL_DestroyIntStorge()
	{
		if(__VCL_TMP_Storage__ != null) {
			__VCL_TMP_Storage__ = null;
		}
		base.VCL_DestroyIntStorge();
	}
	#endregion
	
	/// <summary>
	/// Hides the base method and passes Opened to it as true whatever value this method receives.
	/// </summary>
	protected new void _VCL_InitializeDefaults(Boolean FormInitSection, Boolean Opened)
	{
		base._VCL_InitializeDefaults(FormInitSection, true);
	}
	
	/// <summary>
	/// The base gets Opened as false; defaults take FormInitSection from whether root is non-null,
	/// not from the FormInitSection argument.
	/// </summary>
	public TransparentControl( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base( root, FormInitSection, false )
	{
		try
		{
			// m_InUpdate is raised while defaults are applied; on an exception the control is
			// disposed rather than the counter being lowered.
			m_InUpdate++;
			_VCL_InitializeDefaults(root != null, true);
			m_InUpdate--;
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	public TransparentControl( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false)
	{
		try
		{
			m_InUpdate++;
			_VCL_InitializeDefaults(root != null, false);
			m_InUpdate--;
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	public TransparentControl( Boolean FormInitSection ) : base( FormInitSection )
	{
		try
		{
			// No m_InUpdate bracket here, and FormInitSection is passed straight to the defaults.
			_VCL_InitializeDefaults(FormInitSection, false);
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	public TransparentControl( System.ComponentModel.IContainer container ) : base( container )
	{
		try
		{
			m_InUpdate++;
			_VCL_InitializeDefaults(container != null, false);
			m_InUpdate--;
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	public TransparentControl( System.ComponentModel.IComponent root ) : base( root )
	{
		try
		{
			m_InUpdate++;
			_VCL_InitializeDefaults(root != null, false);
			m_InUpdate--;
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	/// <summary>
	/// The argument is not used; the base receives the constant 100.
	/// </summary>
	public TransparentControl( Int32 unused ) : base( 100 )
	{
		try
		{ 	_VCL_InitializeDefaults(false, true);
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	public TransparentControl() : base( 100 )
	{
		try 
		{ _VCL_InitializeDefaults(false, false);
		}
		
		catch
		{
			Dispose();
			throw;
		}
	}
	
	private void BeforeDestruction()
	{
		 // Returns early once disposed and does nothing further either way.
		 if(m_IsDisposed)
		 	return;
	}
	
	/// <summary>
	/// The base Dispose runs in finally so it still happens if BeforeDestruction throws.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// On the finalizer path only the base Dispose runs.
		if(disposing) {
			try
			{
				BeforeDestruction();
			}
			finally
			{
				base.Dispose( disposing );
			}
		}
		else
			base.Dispose( disposing );
	}
}

} // SignalLab
} // Ixvotix
