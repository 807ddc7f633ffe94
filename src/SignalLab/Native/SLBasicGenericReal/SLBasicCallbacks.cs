/*
 * Dispatchers that bridge the native OnStop and OnStart callbacks to .NET delegates. Each keeps
 * one callback, the full combined handler chain, and registers it by event name against a handle
 * through the base AddReffInt. On removal, it either swaps the callback or unregisters when no
 * handlers remain. CheckReff lets owners bind an existing chain to a new handle.
 */
using System;
using System.Security.Permissions;
using System.Drawing.Drawing2D;
using OpenWire.Proxy;
using Vcl;
using Vcl.Native;


namespace Ixvotix.SignalLab.Native
{
namespace SLBasicGenericReal
{
public class _EventHandler_ : _EventHandlerBase_
    {
      protected System.EventHandler mCallBack;

      public _EventHandler_( Object aOwner ) : base ( aOwner )
      {
      }

      /// <summary>
      /// P1 is not used. The stored chain is invoked with mOwner as sender and a new EventArgs.
      /// </summary>
      public override void Delegate( int P1 )
      {
         mCallBack( mOwner, new EventArgs() );
      }

        public void AddReff( int aHandle, string aEventName, System.EventHandler aDelegate )
        {
          mCallBack = aDelegate;
          AddReffInt( aHandle, aEventName );
        }

        public void RemoveReff( int aHandle, string aEventName, System.EventHandler aDelegate )
        {
          // A null chain means the last handler was removed, so the native registration is
          // dropped. Otherwise only the callback changes and the registration stays.
          if( aDelegate == null )
            ClearReff( aHandle, aEventName ); // Unregister
          else
            mCallBack = aDelegate;
        }

        public void CheckReff( int aHandle, string aEventName, System.EventHandler aDelegate )
        {
          // A non-null delegate always has at least one invocation entry, so in effect this runs
          // whenever any handler is attached.
          if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
          {
            ClearReff( aHandle, aEventName ); // Unregister old one
            AddReff( aHandle, aEventName, aDelegate );
          }
        }
    }
}

namespace SLBasicGenericReal
{
public class _StartNotify_ : _StartNotifyBase_
    {
      protected Ixvotix.SignalLab.StartNotify mCallBack;

      public _StartNotify_( Object aOwner ) : base ( aOwner )
      {
      }

      /// <summary>
      /// P1 is not used. P2 is wrapped in a StartNotifyArgs for the handlers.
      /// </summary>
      public override void Delegate( int P1, double P2 )
      {
         mCallBack( mOwner, new Ixvotix.SignalLab.StartNotifyArgs( P2 ) );
      }

        public void AddReff( int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate )
        {
          mCallBack = aDelegate;
          AddReffInt( aHandle, aEventName );
        }

        public void RemoveReff( int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate )
        {
          // Same rule as for OnStop: a null chain unregisters OnStart, and any other chain only
          // replaces the callback.
          if( aDelegate == null )
            ClearReff( aHandle, aEventName ); // Unregister
          else
            mCallBack = aDelegate;
        }

        public void CheckReff( int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate )
        {
          if( ( aDelegate != null ) && ( aDelegate.GetInvocationList().GetLength( 0 ) > 0 ) )
          {
            ClearReff( aHandle, aEventName ); // Unregister old one
            AddReff( aHandle, aEventName, aDelegate );
          }
        }
    }
}

}
