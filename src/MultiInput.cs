/*
 * Keeps the BufferSize property for multi-input components. While the component has no native
 * handle, the value is held in a private temporary storage object; once a handle exists, it is
 * read and written through Vcl.Native.Access. VCL_PopulateStorage copies the live value into
 * storage, VCL_PopulateFromStorage writes a stored value back and drops the storage, and
 * VCL_DestroyIntStorge discards it, each then calling the base class. Constructors run
 * _VCL_InitializeDefaults, which only forwards to the base initializer, and dispose the base part
 * if that throws.
 */
namespace Ixvotix
{
	namespace SignalLab
	{
		[System.ComponentModel.ToolboxItem(false)]
		[System.ComponentModel.Description("Base abstract class for multiple input components.")]
		public class MultiInput : Vcl.VclComponent
		{
			/// <summary>
			/// Stays true from the moment storage is created, by a setter call or by
			/// VCL_PopulateStorage, until VCL_PopulateFromStorage or VCL_DestroyIntStorge clears
			/// it.
			/// </summary>
			public override bool Get_Has_Storage() { return __VCL_TMP_Storage__ != null; }
			public override void VCL_PopulateStorage(bool InvalidateHandle)
			{
				if( __VCL_TMP_Storage__ == null )
				{
					var storage = new __T_VCL_TMP_STORAGE__();
					// With a handle, the current native value is copied into storage. Without one,
					// nothing is copied and the getter falls back to 1024.
					if( Get_Own_Handle() != 0 )
					{
						storage.BufferSize.Set( BufferSize );
					}
					__VCL_TMP_Storage__ = storage;
				}
				base.VCL_PopulateStorage( InvalidateHandle );
			}
			public override void VCL_PopulateFromStorage()
			{
				if((Get_Own_Handle() != 0) && (__VCL_TMP_Storage__ != null))
				{
					var storage = __VCL_TMP_Storage__;
					// Storage is detached before BufferSize is assigned, so the setter finds no
					// storage and writes the native property instead of storing the value again.
					// For example, 2048 set while there was no handle is written natively here,
					// and later reads come from the handle.
					__VCL_TMP_Storage__ = null;
					if( storage.BufferSize.IsAssigned() )
					{
						BufferSize = storage.BufferSize.Get();
					}
				}
				base.VCL_PopulateFromStorage();
			}
			private class __T_VCL_TMP_STORAGE__
			{
				public Vcl.VclTmpStorage<int> BufferSize;
			}
			private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
			[System.ComponentModel.DefaultValue(1024)]
			[System.ComponentModel.Browsable(true)]
			[System.ComponentModel.Editor(typeof(Ixvotix.Design.SignalLabBasic.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
			[System.ComponentModel.Description("Specifies the desired buffer size for the output buffer of the filter.")]
			[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
			public int BufferSize
			{
				get
				{
					// Lookup order is the stored value, then the native property, then 1024, which
					// matches DefaultValue.
					if(__VCL_TMP_Storage__ != null && __VCL_TMP_Storage__.BufferSize.IsAssigned())
					{
						return __VCL_TMP_Storage__.BufferSize.Get();
					}
					if(Get_Own_Handle() != 0)
					{
						return Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "BufferSize");
					}
					return 1024;
				}
				set
				{
					// Without a handle the value can only be kept locally, so storage is created
					// on demand. Once storage exists, writes go there even if a handle is present,
					// until VCL_PopulateFromStorage clears it.
					if((Get_Own_Handle() == 0) && (__VCL_TMP_Storage__ == null))
					{
						__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();
					}
					if(__VCL_TMP_Storage__ != null)
					{
						__VCL_TMP_Storage__.BufferSize.Set(value);
					}
					else
					{
						Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "BufferSize", value);
					}
				}
			}
			public override void VCL_DestroyIntStorge()
			{
				// Dropping storage discards any BufferSize not yet written to the native object.
				if( __VCL_TMP_Storage__ != null )
				{
					__VCL_TMP_Storage__ = null;
				}
				base.VCL_DestroyIntStorge();
			}

			protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
			{
				base._VCL_InitializeDefaults( FormInitSection, true );
			}
			public MultiInput( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) : base(root, FormInitSection, false)
			{
				bool failed = true;
				try
				{
					// m_InUpdate is raised while initialization runs. Derived code reads it: Pair
					// passes it to OpenVcl and checks it in MakeVCLInstance.
					++m_InUpdate;
					_VCL_InitializeDefaults( root != null, true );
					--m_InUpdate;
					failed = false;
				}
				finally
				{
					// If initialization throws, the base part is disposed before the exception
					// propagates.
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public MultiInput( System.ComponentModel.IComponent root, bool FormInitSection ) : base(root, FormInitSection, false)
			{
				bool failed = true;
				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults( root != null, false );
					--m_InUpdate;
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public MultiInput( bool FormInitSection ) : base(FormInitSection)
			{
				bool failed = true;
				try
				{
					_VCL_InitializeDefaults( FormInitSection, false );
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public MultiInput( System.ComponentModel.IContainer container ) : base(container)
			{
				bool failed = true;
				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults( container != null, false );
					--m_InUpdate;
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public MultiInput( System.ComponentModel.IComponent root ) : base(root)
			{
				bool failed = true;
				try
				{
					++m_InUpdate;
					_VCL_InitializeDefaults( root != null, false );
					--m_InUpdate;
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public MultiInput( int unused ) : base(100)
			{
				bool failed = true;
				try
				{
					_VCL_InitializeDefaults( false, true );
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			public MultiInput() : base(100)
			{
				bool failed = true;
				try
				{
					_VCL_InitializeDefaults( false, false );
					failed = false;
				}
				finally
				{
					if( failed )
					{
						base.Dispose( true );
					}
				}
			}
			private void DisposeMembers()
			{
				// A second dispose returns early.
				if(m_IsDisposed)
				{
					return;
				}
			}
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					try
					{
						DisposeMembers();
					}
					finally
					{
						base.Dispose( true );
					}
				}
				else
				{
					base.Dispose( false );
				}
			}
		}
	}
}
