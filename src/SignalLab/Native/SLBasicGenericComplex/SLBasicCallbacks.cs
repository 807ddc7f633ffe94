/*
 * Bridges native callbacks to managed delegates for two event shapes, one carrying no data and one
 * carrying a double. Each adapter stores one delegate and registers with its base by handle and
 * event name. When the native side calls Delegate, the stored delegate runs with the owner as
 * sender.
 */
using System;

namespace Ixvotix.SignalLab.Native.SLBasicGenericComplex
{
public class _EventHandler_ : _EventHandlerBase_
{
	protected EventHandler mCallBack;

	public _EventHandler_(object aOwner) : base(aOwner)
	{ 
	}

	/// <summary>
	/// P1 is ignored. The stored delegate is called with a new EventArgs, so AddReff must have set
	/// it first.
	/// </summary>
	public override void Delegate(int P1)
	{ mCallBack(mOwner, new EventArgs()); 
	}

	public void AddReff(int aHandle, String aEventName, EventHandler aDelegate)
	{ 
		mCallBack = aDelegate;
		base.AddReffInt(aHandle, aEventName);
	}

	public void RemoveReff(int aHandle, String aEventName, EventHandler aDelegate)
	{ if(aDelegate == null)
			base.ClearReff(aHandle, aEventName);
		else
			mCallBack = aDelegate;
	}

	public void CheckReff(int aHandle, String aEventName, EventHandler aDelegate)
	{
		if(aDelegate != null)
			if(aDelegate.GetInvocationList().GetLength(0) == 0) 
				base.ClearReff(aHandle, aEventName);
			else
			{
				base.ClearReff(aHandle, aEventName);
				AddReff(aHandle, aEventName, aDelegate);
			}	
	}
}

public class _StartNotify_ : _StartNotifyBase_
{
	protected Ixvotix.SignalLab.StartNotify mCallBack;

	public _StartNotify_(object aOwner) : base(aOwner)
	{ 
	}

	public override void Delegate(int P1, double P2)
	{
		// P2 becomes the StartNotifyArgs value; P1 is not used.
		mCallBack(mOwner, new StartNotifyArgs(P2)); 
	}

	public void AddReff(int aHandle, String aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
	{ 
		mCallBack = aDelegate;
		base.AddReffInt(aHandle, aEventName);
	}

	public void RemoveReff(int aHandle, String aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
	{ if(aDelegate == null)
			base.ClearReff(aHandle, aEventName);
		else
			mCallBack = aDelegate;
	}

	public void CheckReff(int aHandle, String aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
	{
		if(aDelegate != null)
			if(aDelegate.GetInvocationList().GetLength(0) == 0) 
				base.ClearReff(aHandle, aEventName);
			else
			{
				base.ClearReff(aHandle, aEventName);
				AddReff(aHandle, aEventName, aDelegate);
			}	
	}
}
}
