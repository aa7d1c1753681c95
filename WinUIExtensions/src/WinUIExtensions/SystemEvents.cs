/*
 * Wraps a native Windows Runtime object that is built for a XAML Window and reports system changes
 * as typed events: display, background, font, power registry values, suspend or resume, and theme.
 * It also exposes the current theme, high-contrast flag, rotation and disposed state. The public
 * constructor gets the native instance from a factory singleton, keeps a reference in _inner,
 * releases the raw pointer and registers the wrapper. Every method, property and event accessor
 * forwards straight to the native object with no managed checks. IDisposable is reached only
 * through an explicit implementation whose wrapper is built lazily, and the interop dictionaries
 * are published once per instance.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading;
using WinRT;
using Microsoft.UI.Xaml;
namespace WinUIExtensions
{
    [global::WinRT.WindowsRuntimeType("WinUIExtensions")]
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.WinUIExtensions.SystemEvents))]
    [global::WinRT.ProjectedRuntimeClass(typeof(ISystemEvents))]
    [global::WinRT.ObjectReferenceWrapper(nameof(_inner))]
    [global::Windows.UI.Xaml.Data.Bindable]
    public sealed partial class SystemEvents : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.IDisposable, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
    {
        /// <summary>
        /// Empty marker type whose only job is to select the AsInternal overload for a given
        /// interface; it carries no data.
        /// </summary>
        private struct InterfaceTag<I> { }

        /// <summary>
        /// Every forwarded call, event accessor and equality check reads the native object from
        /// here.
        /// </summary>
        private global::WinRT.IObjectReference _inner;
        /// <summary>
        /// Cached IDisposable view of the native object; null until the first explicit Dispose
        /// call.
        /// </summary>
        private global::System.IDisposable _lazy_global__System_IDisposable;
        private ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
        private ConcurrentDictionary<RuntimeTypeHandle, object> _additionalTypeData;
        /// <summary>
        /// NativeObject also returns _inner, so the fallback branch reads the same field.
        /// </summary>
        private global::System.IntPtr ThisPtr => _inner is not null ? _inner.ThisPtr : ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr;
        private global::System.IDisposable Make__lazy_global__System_IDisposable()
        {
            // Builds a single-interface wrapper that routes IDisposable calls to the native
            // object, and stores it only if the field is still null; a wrapper built by a losing
            // thread is discarded.
            Interlocked.CompareExchange(ref _lazy_global__System_IDisposable, (global::System.IDisposable)(object)new global::WinRT.SingleInterfaceOptimizedObject(typeof(global::System.IDisposable), _inner ?? ((global::WinRT.IWinRTObject)this).NativeObject), null);
            return _lazy_global__System_IDisposable;
        }
        private global::WinRT.IObjectReference _objRef_global__WinUIExtensions_ISystemEvents => _inner;
        private global::WinUIExtensions.ISystemEvents _default => null;

        public SystemEvents(global::Microsoft.UI.Xaml.Window window)
        {
            // The window is passed to the native factory, which returns a raw pointer that this
            // constructor must release.
            global::System.IntPtr ptr = _ISystemEventsFactory.Instance.CreateInstance(window);
            try
            {
                // A reference of its own is taken here, so releasing ptr below does not end the
                // object.
                _inner = global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface(ptr);
            }
            finally
            {
                // Releases the factory's pointer even when wrapping throws.
                global::WinRT.MarshalInspectable<object>.DisposeAbi(ptr);
            }

            // Uses ThisPtr, so it must follow the assignment of _inner.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }

        /// <summary>
        /// Zero yields null; any other pointer is handed to the marshaler.
        /// </summary>
        public static global::WinUIExtensions.SystemEvents FromAbi(global::System.IntPtr thisPtr) => thisPtr == global::System.IntPtr.Zero ? null : (global::WinUIExtensions.SystemEvents)global::WinRT.MarshalInspectable<global::WinUIExtensions.SystemEvents>.FromAbi(thisPtr);

        internal SystemEvents(global::WinRT.IObjectReference objRef)
        {
            // Adopts an existing object by its interface id, without the registration or Init that
            // the public constructor performs.
            _inner = objRef.As(new Guid(global::ABI.WinUIExtensions.ISystemEvents.IID));
        }

        /// <summary>
        /// Identity is the native pointer, so two wrappers of one native object are equal and two
        /// nulls are equal through the shared zero.
        /// </summary>
        public static bool operator ==(SystemEvents x, SystemEvents y) => (x is null ? global::System.IntPtr.Zero : x.ThisPtr) == (y is null ? global::System.IntPtr.Zero : y.ThisPtr);
        public static bool operator !=(SystemEvents x, SystemEvents y) => !(x == y);
        public bool Equals(SystemEvents other) => this == other;
        /// <summary>
        /// Returns false for null or a different type without touching any pointer.
        /// </summary>
        public override bool Equals(object obj) => obj is SystemEvents && this == (SystemEvents)obj;
        /// <summary>
        /// Matches ==, since both use ThisPtr.
        /// </summary>
        public override int GetHashCode() => ThisPtr.GetHashCode();

        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        private ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            // Only the first dictionary stored survives a race, so all threads share it.
            Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
            return _queryInterfaceCache;
        }

        /// <summary>
        /// Reaches the interlocked path only while the cache is still null.
        /// </summary>
        ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();

        private ConcurrentDictionary<RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            // Same publish-once race handling as the query cache.
            Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
            return _additionalTypeData;
        }

        ConcurrentDictionary<RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        /// <summary>
        /// exitCode is passed through unchanged; there is no managed-side check of IsDisposed
        /// before any of these three calls.
        /// </summary>
        public void TerminateCurrentProcess(uint exitCode) => global::ABI.WinUIExtensions.ISystemEventsMethods.TerminateCurrentProcess(_objRef_global__WinUIExtensions_ISystemEvents, exitCode);
        /// <summary>
        /// Like TerminateCurrentProcess and ClosePowerSchemesKey, this call takes no managed-side
        /// action beyond forwarding to the native method.
        /// </summary>
        public void ExitRegistryWatcherThread() => global::ABI.WinUIExtensions.ISystemEventsMethods.ExitRegistryWatcherThread(_objRef_global__WinUIExtensions_ISystemEvents);
        public void ClosePowerSchemesKey() => global::ABI.WinUIExtensions.ISystemEventsMethods.ClosePowerSchemesKey(_objRef_global__WinUIExtensions_ISystemEvents);
        public event global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs> DisplayChanged
        {
            // Each add asks the native side for this event's source, passing this as the sender,
            // and subscribes through Item1. Remove does the same lookup and unsubscribes through
            // Item2, so add and remove for one handler go through matching calls.
            add => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_DisplayChanged(_objRef_global__WinUIExtensions_ISystemEvents, this).Item1(value);
            remove => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_DisplayChanged(_objRef_global__WinUIExtensions_ISystemEvents, this).Item2(value);
        }
        public event global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs> EnteringOrLeavingBackground
        {
            // Same accessor pattern as DisplayChanged: look up the source, then Item1 to add and
            // Item2 to remove.
            add => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_EnteringOrLeavingBackground(_objRef_global__WinUIExtensions_ISystemEvents, this).Item1(value);
            remove => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_EnteringOrLeavingBackground(_objRef_global__WinUIExtensions_ISystemEvents, this).Item2(value);
        }
        public event global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs> FontChanged
        {
            add => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_FontChanged(_objRef_global__WinUIExtensions_ISystemEvents, this).Item1(value);
            remove => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_FontChanged(_objRef_global__WinUIExtensions_ISystemEvents, this).Item2(value);
        }
        /// <summary>
        /// Handlers receive RegistryPowerValuesChangedEventArgs, whose two values are read back
        /// from the native object on each access.
        /// </summary>
        public event global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs> RegistryPowerValuesChanged
        {
            add => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_RegistryPowerValuesChanged(_objRef_global__WinUIExtensions_ISystemEvents, this).Item1(value);
            remove => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_RegistryPowerValuesChanged(_objRef_global__WinUIExtensions_ISystemEvents, this).Item2(value);
        }
        /// <summary>
        /// Handlers receive SuspendOrResumeEventArgs; its Suspend flag tells which of the two
        /// transitions occurred.
        /// </summary>
        public event global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs> SuspendOrResume
        {
            add => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_SuspendOrResume(_objRef_global__WinUIExtensions_ISystemEvents, this).Item1(value);
            remove => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_SuspendOrResume(_objRef_global__WinUIExtensions_ISystemEvents, this).Item2(value);
        }
        public event global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs> ThemeChanged
        {
            add => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_ThemeChanged(_objRef_global__WinUIExtensions_ISystemEvents, this).Item1(value);
            remove => global::ABI.WinUIExtensions.ISystemEventsMethods.Get_ThemeChanged(_objRef_global__WinUIExtensions_ISystemEvents, this).Item2(value);
        }
        /// <summary>
        /// Returns the cached IDisposable view and builds it on first use; the tag argument only
        /// selects this overload.
        /// </summary>
        private global::System.IDisposable AsInternal(InterfaceTag<global::System.IDisposable> _) => _lazy_global__System_IDisposable ?? Make__lazy_global__System_IDisposable();
        /// <summary>
        /// Explicit implementation: callers must cast to IDisposable, and the call is forwarded to
        /// the native object's disposal through the lazy wrapper.
        /// </summary>
        void global::System.IDisposable.Dispose()
        {
            AsInternal(default).Dispose();
        }

        /// <summary>
        /// Read from the native object on every access, as are the three properties that follow.
        /// </summary>
        public global::Microsoft.UI.Xaml.ApplicationTheme CurrentTheme => global::ABI.WinUIExtensions.ISystemEventsMethods.get_CurrentTheme(_objRef_global__WinUIExtensions_ISystemEvents);
        /// <summary>
        /// Reports native state; nothing in the managed wrapper sets or caches it, so it reflects
        /// whatever the native object reports after disposal.
        /// </summary>
        public bool IsDisposed => global::ABI.WinUIExtensions.ISystemEventsMethods.get_IsDisposed(_objRef_global__WinUIExtensions_ISystemEvents);
        public bool IsHighContrast => global::ABI.WinUIExtensions.ISystemEventsMethods.get_IsHighContrast(_objRef_global__WinUIExtensions_ISystemEvents);
        /// <summary>
        /// Typed as DisplayRotation, and fetched fresh on each read.
        /// </summary>
        public global::WinUIExtensions.DisplayRotation Rotation => global::ABI.WinUIExtensions.ISystemEventsMethods.get_Rotation(_objRef_global__WinUIExtensions_ISystemEvents);
        private bool IsOverridableInterface(Guid iid)
        {
            // Turns away no id, leaving IInspectable as the only one that the first check in
            // GetInterface refuses.
            return false;
        }

        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref Guid iid, out IntPtr ppv)
        {
            // Zeroed so the early return gives back a null interface pointer.
            ppv = IntPtr.Zero;
            // IInspectable is not forwarded; the runtime's default handling answers it.
            if (IsOverridableInterface(iid) || global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }

            // Other ids go to the native object; a non-negative HRESULT means ppv holds the
            // requested interface.
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }

            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }

        internal sealed partial class _ISystemEventsFactory : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
        {
            private global::WinRT.IObjectReference _obj;
            private ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
            private ConcurrentDictionary<RuntimeTypeHandle, object> _additionalTypeData;
            private global::System.IntPtr ThisPtr => _obj.ThisPtr;

            public _ISystemEventsFactory()
            {
                // Gets the activation factory for SystemEvents and queries it for the factory
                // interface whose id is taken from ISystemEventsFactory's helper type.
                _obj = global::WinRT.ActivationFactory<global::WinUIExtensions.SystemEvents>.As(global::WinRT.GuidGenerator.GetIID(typeof(ISystemEventsFactory).GetHelperType()));
            }

            /// <summary>
            /// Created once, on first use of this nested type; if activation fails, the first
            /// SystemEvents constructor call sees a type initialization exception.
            /// </summary>
            private static readonly _ISystemEventsFactory _instance = new();
            internal static _ISystemEventsFactory Instance => _instance;

            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _obj;
            /// <summary>
            /// Reported as not unwrappable, unlike the SystemEvents wrapper itself.
            /// </summary>
            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => false;
            private ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
                return _queryInterfaceCache;
            }
            ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
            private ConcurrentDictionary<RuntimeTypeHandle, object> MakeAdditionalTypeData()
            {
                Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
                return _additionalTypeData;
            }

            ConcurrentDictionary<RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        }
    }
}
