/*
 * Connects native filter events to .NET delegates and keeps property values while the component
 * has no native handle. Each dispatcher class holds the current combined delegate and registers an
 * event name against a handle through its base class. When the native side fires, Delegate calls
 * that delegate with the owner. BasicGenericFilter adds a Stopped event, a SynchronizeType
 * property and start, stop and queue commands sent to TSLBasicGenericFilter. While
 * Get_Own_Handle() is 0, SynchronizeType lives in a temporary storage object;
 * VCL_PopulateFromStorage writes it to the native side and re-registers event handlers once a
 * handle exists. BasicStartGenericFilter adds a Started event that reports a sample rate. On
 * dispose, each class clears its native event registration before passing disposal to its base.
 */
using System;
using System.ComponentModel;
using Vcl;
using Vcl.Native;
using Ixvotix.SignalLab;
using System.Drawing.Design;
using Ixvotix.Design.SignalLabBasic;


namespace Ixvotix.SignalLab.Native.SLBasicGenericFilter
{
	/// <summary>
	/// Dispatcher for events that carry no data beyond the sender.
	/// </summary>
	public class _EventHandler_ : _EventHandlerBase_
	{
		protected EventHandler mCallBack;

		public _EventHandler_(object aOwner) : base(aOwner)
		{
		}

		/// <summary>
		/// P1 is not used. mCallBack must already have been set by AddReff; the handler receives
		/// mOwner as sender and a new, empty EventArgs.
		/// </summary>
		public override void Delegate(int P1)
		{
			mCallBack.Invoke(mOwner, new EventArgs());
		}

		/// <summary>
		/// The stored callback is replaced by the given combined delegate, not added to it, before
		/// the native registration is made.
		/// </summary>
		public void AddReff(int aHandle, string aEventName, EventHandler aDelegate)
		{
			mCallBack = aDelegate;
			base.AddReffInt(aHandle, aEventName);
		}

		/// <summary>
		/// Receives the delegate left after a handler was removed. If it is null, meaning the last
		/// handler is gone, the native registration is cleared; otherwise only the stored callback
		/// is updated and the registration stays.
		/// </summary>
		public void RemoveReff(int aHandle, string aEventName, EventHandler aDelegate)
		{
			if (aDelegate == null)
				base.ClearReff(aHandle, aEventName);
			else
				mCallBack = aDelegate;
		}

		/// <summary>
		/// Re-registers only when the delegate still has handlers. Clearing first keeps a second
		/// registration from piling onto an existing one.
		/// </summary>
		public void CheckReff(int aHandle, string aEventName, EventHandler aDelegate)
		{
			if (aDelegate != null && aDelegate.GetInvocationList().Length != 0)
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
		/// The native double P2 becomes StartNotifyArgs.SampleRate; P1 is not used.
		/// </summary>
		public override void Delegate(int P1, double P2)
		{
			mCallBack.Invoke(mOwner, new Ixvotix.SignalLab.StartNotifyArgs(P2));
		}

		public void AddReff(int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
		{
			mCallBack = aDelegate;
			base.AddReffInt(aHandle, aEventName);
		}

		public void RemoveReff(int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
		{
			if (aDelegate == null)
				base.ClearReff(aHandle, aEventName);
			else
				mCallBack = aDelegate;
		}

		public void CheckReff(int aHandle, string aEventName, Ixvotix.SignalLab.StartNotify aDelegate)
		{
			if (aDelegate != null && aDelegate.GetInvocationList().Length != 0)
			{
				base.ClearReff(aHandle, aEventName);
				AddReff(aHandle, aEventName, aDelegate);
			}
		}
	}
}

namespace Ixvotix.SignalLab
{
	[ToolboxItem(false)]
	[Description("Base class for generic binary filters.")]
	public partial class BasicGenericFilter : CommonBinaryFilter
	{
		/// <summary>
		/// Holds property values set while no native handle exists, until VCL_PopulateFromStorage
		/// applies them.
		/// </summary>
		private class __T_VCL_TMP_STORAGE__
		{
			public Vcl.VclTmpStorage<SynchronizeType> SynchronizeType;
		}

		private EventHandler __m_VCL_OnStop;
		private Ixvotix.SignalLab.Native.SLBasicGenericFilter._EventHandler_ __m_VCL_OnStopDispatch;

		private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;

		/// <summary>
		/// True while property values are held here rather than on the native side.
		/// </summary>
		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		/// <summary>
		/// Storage is created only once. If a handle already exists, the current native
		/// SynchronizeType is copied in, so later reads come from storage.
		/// </summary>
		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
			if (__VCL_TMP_Storage__ == null)
			{
				__T_VCL_TMP_STORAGE__ storage = new __T_VCL_TMP_STORAGE__();
				if (Get_Own_Handle() != 0)
					storage.SynchronizeType.Set(this.SynchronizeType);

				__VCL_TMP_Storage__ = storage;
			}

			base.VCL_PopulateStorage(InvalidateHandle);
		}

		/// <summary>
		/// The storage field is cleared before the property is assigned. This makes the
		/// SynchronizeType setter take its native branch; otherwise the value would only be written
		/// back into storage. The OnStop handlers are then registered again against the handle.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if (Get_Own_Handle() != 0)
			{
				if (__VCL_TMP_Storage__ != null)
				{
					__T_VCL_TMP_STORAGE__ storage = __VCL_TMP_Storage__;
					__VCL_TMP_Storage__ = null;
					if (storage.SynchronizeType.IsAssigned())
						this.SynchronizeType = storage.SynchronizeType.Get();

				}

				__m_VCL_OnStopDispatch.CheckReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
			}

			base.VCL_PopulateFromStorage();
		}

		[Description("Occurs when the data pumping stops.")]
		public event EventHandler Stopped
		{
			add
			{
				__m_VCL_OnStop += value;
				__m_VCL_OnStopDispatch.AddReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
			}
			remove
			{
				__m_VCL_OnStop -= value;
				__m_VCL_OnStopDispatch.RemoveReff(Get_Own_Handle(), "OnStop", __m_VCL_OnStop);
			}
		}

		[DefaultValue(default(SynchronizeType))]
		[Editor(typeof(LocalPropertyEditor), typeof(UITypeEditor))]
		[Browsable(true)]
		[Description("Type of thread buffer synchronization.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public SynchronizeType SynchronizeType
		{
			// Reads in order: pending storage, then the native integer property, then the enum
			// default when there is neither.
			get
			{
				if (__VCL_TMP_Storage__ != null)
					return __VCL_TMP_Storage__.SynchronizeType.Get();

				if (Get_Own_Handle() != 0)
					return (SynchronizeType)Vcl.Native.Access.VCL_GetIntegerProperty(Get_VCL_Handle(), "SynchronizeType");

				return default(SynchronizeType);
			}
			// With no handle, storage is created so the value is kept. For example, a value set
			// before the handle exists is held in storage and applied in VCL_PopulateFromStorage.
			// With a handle and no storage, the value goes straight to the native side as an int.
			set
			{
				if (Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null)
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if (__VCL_TMP_Storage__ != null)
					__VCL_TMP_Storage__.SynchronizeType.Set(value);
				else
					Vcl.Native.Access.VCL_SetIntegerProperty(Get_VCL_Handle(), "SynchronizeType", (int)value);
			}
		}

		/// <summary>
		/// Forwards ARate to the native component using this component's own handle, as the stop
		/// and clear-queue commands also do.
		/// </summary>
		public void SendStartCommand(double ARate)
		{
			Ixvotix.SignalLab.Native.TSLBasicGenericFilter.SendStartCommand(Get_Own_Handle(), ARate);
		}

		public void SendStopCommand()
		{
			Ixvotix.SignalLab.Native.TSLBasicGenericFilter.SendStopCommand(Get_Own_Handle());
		}

		public void ClearQueue()
		{
			Ixvotix.SignalLab.Native.TSLBasicGenericFilter.ClearQueue(Get_Own_Handle());
		}

		/// <summary>
		/// Pending storage values are dropped without being applied to the native side.
		/// </summary>
		public override void VCL_DestroyIntStorge()
		{
			if (__VCL_TMP_Storage__ != null)
			{
				__VCL_TMP_Storage__ = null;
			}

			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// The OnStop dispatcher is created before base initialization, so it exists before any
		/// Stopped subscription can reach it.
		/// </summary>
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			__m_VCL_OnStopDispatch = new Ixvotix.SignalLab.Native.SLBasicGenericFilter._EventHandler_(this);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		/// <summary>
		/// Follows the same construction pattern as CommonBinaryFilter: m_InUpdate is raised around
		/// initialization, and the base is disposed if initialization throws.
		/// </summary>
		public BasicGenericFilter(IComponent root, bool FormInitSection, bool Opened) : base(root, FormInitSection, false)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(root != null, true);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicGenericFilter(IComponent root, bool FormInitSection) : base(root, FormInitSection, false)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(root != null, false);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicGenericFilter(bool FormInitSection) : base(FormInitSection)
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults(FormInitSection, false);
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicGenericFilter(IContainer container) : base(container)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(container != null, false);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicGenericFilter(IComponent root) : base(root)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(root != null, false);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicGenericFilter(int unused) : base(100)
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults(false, true);
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicGenericFilter() : base(100)
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults(false, false);
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Clears the native OnStop registration; this is skipped once m_IsDisposed is set.
		/// </summary>
		private void ReleaseNativeReferences()
		{
			if (m_IsDisposed)
				return;

			__m_VCL_OnStopDispatch.ClearReff(Get_Own_Handle(), "OnStop");
		}

		/// <summary>
		/// The OnStop registration is cleared first; the base call, run in a finally, then releases
		/// the pins.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseNativeReferences();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}


	[Description("Base class for generic binary filters.")]
	[ToolboxItem(false)]
	public class BasicStartGenericFilter : BasicGenericFilter
	{
		/// <summary>
		/// The combined Started handlers, together with the dispatcher that registers them under
		/// "OnStart".
		/// </summary>
		private StartNotify __m_VCL_OnStart;
		private Ixvotix.SignalLab.Native.SLBasicGenericFilter._StartNotify_ __m_VCL_OnStartDispatch;

		/// <summary>
		/// Registers OnStart again before the base applies SynchronizeType and registers OnStop.
		/// </summary>
		public override void VCL_PopulateFromStorage()
		{
			if (Get_Own_Handle() != 0)
				__m_VCL_OnStartDispatch.CheckReff(Get_Own_Handle(), "OnStart", __m_VCL_OnStart);

			base.VCL_PopulateFromStorage();
		}

		[Description("Occurs when the data pumping starts.")]
		public event StartNotify Started
		{
			// As with Stopped, the combined delegate is handed to the dispatcher each time a
			// handler is added.
			add
			{
				__m_VCL_OnStart += value;
				__m_VCL_OnStartDispatch.AddReff(Get_Own_Handle(), "OnStart", __m_VCL_OnStart);
			}
			remove
			{
				__m_VCL_OnStart -= value;
				__m_VCL_OnStartDispatch.RemoveReff(Get_Own_Handle(), "OnStart", __m_VCL_OnStart);
			}
		}

		public override void VCL_DestroyIntStorge()
		{
			base.VCL_DestroyIntStorge();
		}

		/// <summary>
		/// Initialization order is the OnStart dispatcher, then the OnStop dispatcher, then the
		/// pins.
		/// </summary>
		protected void _VCL_InitializeDefaults(bool FormInitSection, bool Opened)
		{
			__m_VCL_OnStartDispatch = new Ixvotix.SignalLab.Native.SLBasicGenericFilter._StartNotify_(this);
			base._VCL_InitializeDefaults(FormInitSection, true);
		}

		public BasicStartGenericFilter(IComponent root, bool FormInitSection, bool Opened) : base(root, FormInitSection, false)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(root != null, true);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicStartGenericFilter(IComponent root, bool FormInitSection) : base(root, FormInitSection, false)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(root != null, false);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicStartGenericFilter(bool FormInitSection) : base(FormInitSection)
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults(FormInitSection, false);
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicStartGenericFilter(IContainer container) : base(container)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(container != null, false);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicStartGenericFilter(IComponent root) : base(root)
		{
			bool constructed = false;
			try
			{
				m_InUpdate = m_InUpdate + 1;
				_VCL_InitializeDefaults(root != null, false);
				m_InUpdate = m_InUpdate - 1;
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicStartGenericFilter(int unused) : base(100)
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults(false, true);
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		public BasicStartGenericFilter() : base(100)
		{
			bool constructed = false;
			try
			{
				_VCL_InitializeDefaults(false, false);
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Clears only the OnStart registration; BasicGenericFilter's Dispose clears OnStop
		/// afterwards.
		/// </summary>
		private void ReleaseNativeReferences()
		{
			if (m_IsDisposed)
				return;

			__m_VCL_OnStartDispatch.ClearReff(Get_Own_Handle(), "OnStart");
		}

		/// <summary>
		/// Clears OnStart, then disposes the base in a finally so OnStop and the pins are still
		/// released if clearing throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseNativeReferences();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
