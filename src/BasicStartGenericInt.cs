/*
 * Adds a Started notification to the generic integer filter base, using the same bridging scheme
 * as the control events. A managed StartNotify chain is paired with a dispatch object linked to
 * the native OnStart event. VCL_PopulateFromStorage re-registers the chain with the current
 * handle, and managed disposal unlinks it. The class keeps no temporary storage of its own, so
 * VCL_DestroyIntStorge only forwards to the base.
 */
namespace Ixvotix
{
namespace SignalLab
{
[System.ComponentModel.ToolboxItem(false)]
[System.ComponentModel.Description("Base class for generic integer filters.")]
public class BasicStartGenericInt : BasicGenericInt
{

	StartNotify	__m_VCL_OnStart;
	Ixvotix.SignalLab.Native.SLBasicGenericInt._StartNotify_	__m_VCL_OnStartDispatch;


	public override void VCL_PopulateFromStorage()
	{
		if( Get_Own_Handle() != 0 )
		{
			// Only a non-empty chain is re-linked, and only once a handle exists; the base then
			// restores its own state.
			__m_VCL_OnStartDispatch.CheckReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
		}
		base.VCL_PopulateFromStorage();
	}


	[System.ComponentModel.Description("Occurs when the data pumping starts.")]
	public event StartNotify Started
	{
		add
		{
			// The whole combined chain is handed over, so the dispatch callback is always the
			// current full set of Started handlers.
			__m_VCL_OnStart = (StartNotify)(System.Delegate.Combine( __m_VCL_OnStart, value ));
			__m_VCL_OnStartDispatch.AddReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
		}
		remove
		{
			// Removing the last handler leaves null, which clears the native OnStart link.
			__m_VCL_OnStart = (StartNotify)(System.Delegate.Remove( __m_VCL_OnStart, value ));
			__m_VCL_OnStartDispatch.RemoveReff( Get_Own_Handle(), "OnStart", __m_VCL_OnStart );
		}
	}

	public override void VCL_DestroyIntStorge() 
	{
		base.VCL_DestroyIntStorge();
	}


	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		// Must exist before Started is subscribed or ReleaseNativeReferences runs, since both call
		// into it.
		__m_VCL_OnStartDispatch = new Ixvotix.SignalLab.Native.SLBasicGenericInt._StartNotify_( this );
		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	public BasicStartGenericInt( System.ComponentModel.IComponent root, bool FormInitSection, bool Opened ) :
		base( root, FormInitSection, false )
	{
		bool bSucceeded = false;
		try
		{
		m_InUpdate++;
		_VCL_InitializeDefaults( root != null, true );
		m_InUpdate--;
		bSucceeded = true;
		}
		finally
		{
		// On failure only the base disposal runs, which bypasses ReleaseNativeReferences and its
		// use of the dispatch object.
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicStartGenericInt( System.ComponentModel.IComponent root, bool FormInitSection ) :
		base( root, FormInitSection, false )
	{
		bool bSucceeded = false;
		try
		{
		m_InUpdate++;
		_VCL_InitializeDefaults( root != null, false );
		m_InUpdate--;
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicStartGenericInt( bool FormInitSection ) :
		base( FormInitSection )
	{
		bool bSucceeded = false;
		try
		{
		_VCL_InitializeDefaults( FormInitSection, false );
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicStartGenericInt( System.ComponentModel.IContainer container ) :
		base( container )
	{
		bool bSucceeded = false;
		try
		{
		m_InUpdate++;
		_VCL_InitializeDefaults( container != null, false );
		m_InUpdate--;
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicStartGenericInt( System.ComponentModel.IComponent root ) :
		base( root )
	{
		bool bSucceeded = false;
		try
		{
		m_InUpdate++;
		_VCL_InitializeDefaults( root != null, false );
		m_InUpdate--;
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicStartGenericInt( int unused ) :
		base( 100 )
	{
		bool bSucceeded = false;
		try
		{
		_VCL_InitializeDefaults( false, true );
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	public BasicStartGenericInt() :
		base( 100 )
	{
		bool bSucceeded = false;
		try
		{
		_VCL_InitializeDefaults( false, false );
		bSucceeded = true;
		}
		finally
		{
		if( !bSucceeded )
		base.Dispose( true );
		}
	}

	void
	ReleaseNativeReferences()
	{
		// After disposal there is no link left to clear.
		if( m_IsDisposed )
			return;
		__m_VCL_OnStartDispatch.ClearReff( Get_Own_Handle(), "OnStart" );
	}
	protected override void Dispose( bool disposing )
	{
		// Managed disposal unlinks OnStart first, and the finally block makes sure the base
		// disposal still runs if unlinking throws.
		if ( disposing ) {
			try {
				ReleaseNativeReferences();
			}
			finally {
				base.Dispose( true );
			}
		}
		else 
			base.Dispose( false );
	}
} // BasicStartGenericInt
} // namespace SignalLab
} // namespace Ixvotix
