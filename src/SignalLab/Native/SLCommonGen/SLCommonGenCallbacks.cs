/*
 * Bridges native callbacks to managed delegates: each class holds one delegate in mCallBack,
 * registers for a named native event through the base AddReffInt, and is called back through its
 * overridden Delegate method. _EventHandler_ turns a callback into an EventHandler call with new
 * EventArgs, while _StartNotify_ wraps its double argument in StartNotifyArgs.
 */
namespace Ixvotix.SignalLab.Native.SLCommonGen
{
  public class _EventHandler_ : _EventHandlerBase_
  {
    protected System.EventHandler mCallBack;
    public _EventHandler_(object aOwner) : base(aOwner)
    {
    }

    /// <summary>
    /// P1 is not used; the sender is the owner given to the constructor.
    /// </summary>
    public override void Delegate(int P1)
    {
      mCallBack(mOwner, new System.EventArgs());
    }

    public void AddReff(int aHandle, string aEventName, System.EventHandler aDelegate)
    {
      mCallBack = aDelegate;
      base.AddReffInt(aHandle, aEventName);
    }

    /// <summary>
    /// A null delegate means no subscribers remain, so the native registration is cleared;
    /// otherwise only the stored callback changes and the registration stays.
    /// </summary>
    public void RemoveReff(int aHandle, string aEventName, System.EventHandler aDelegate)
    {
      if(aDelegate == null)
      {
        base.ClearReff(aHandle, aEventName);
      }
      else mCallBack = aDelegate;
    }

    /// <summary>
    /// Drops and re-creates the native registration for the given handle whenever a delegate is
    /// present.
    /// </summary>
    public void CheckReff(int aHandle, string aEventName, System.EventHandler aDelegate)
    {
      if(aDelegate != null && aDelegate.GetInvocationList().GetLength(0) != 0)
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

    /// <summary>
    /// Only P2 reaches managed code; P1 is not used.
    /// </summary>
    public override void Delegate(int P1, double P2)
    {
      mCallBack(mOwner, new Ixvotix.SignalLab.StartNotifyArgs(P2));
    }

    public void AddReff(int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
    {
      mCallBack = aDelegate;
      base.AddReffInt(aHandle, aEventName);
    }

    public void RemoveReff(int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
    {
      if(aDelegate == null)
      {
        base.ClearReff(aHandle, aEventName);
      }
      else mCallBack = aDelegate;
    }

    public void CheckReff(int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
    {
      if(aDelegate != null && aDelegate.GetInvocationList().GetLength(0) != 0)
      {
        base.ClearReff(aHandle, aEventName);
        AddReff(aHandle, aEventName, aDelegate);
      }
    }
  }
}
