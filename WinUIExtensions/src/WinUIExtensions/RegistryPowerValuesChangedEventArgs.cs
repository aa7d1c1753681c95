/*
 * Wraps a native Windows Runtime object that carries one named power value and one GUID power
 * value, and exposes both as read-only .NET properties. The public constructor asks the nested
 * factory singleton to create the native instance and wraps the returned pointer in an object
 * reference stored in _inner. It then releases the raw pointer and registers this wrapper against
 * it. The internal constructor and FromAbi adopt a native object that already exists. Equality,
 * hashing, property reads and interface queries all go through _inner, and two per-instance
 * dictionaries are created lazily, once, on first use.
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
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.WinUIExtensions.RegistryPowerValuesChangedEventArgs))]
    [global::WinRT.ProjectedRuntimeClass(typeof(IRegistryPowerValuesChangedEventArgs))]
    [global::WinRT.ObjectReferenceWrapper(nameof(_inner))]
    public sealed partial class RegistryPowerValuesChangedEventArgs : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
    {
        /// <summary>
        /// Every property getter, equality check and interface query reads through this reference,
        /// so it has to be set before any of them run.
        /// </summary>
        private global::WinRT.IObjectReference _inner;
        /// <summary>
        /// Stays null until the interop layer first asks for QueryInterfaceCache.
        /// </summary>
        private ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
        private ConcurrentDictionary<RuntimeTypeHandle, object> _additionalTypeData;
        /// <summary>
        /// Falls back to NativeObject when _inner is null, but NativeObject returns _inner here as
        /// well, so both branches read the same reference.
        /// </summary>
        private global::System.IntPtr ThisPtr => _inner is not null ? _inner.ThisPtr : ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr;
        private global::WinRT.IObjectReference _objRef_global__WinUIExtensions_IRegistryPowerValuesChangedEventArgs => _inner;
        private global::WinUIExtensions.IRegistryPowerValuesChangedEventArgs _default => null;

        public RegistryPowerValuesChangedEventArgs(global::WinUIExtensions.PowerNamedValues powerNamedValue, global::WinUIExtensions.PowerGUIDValues powerGUIDValue)
        {
            // The factory gets both values and returns a raw native pointer that this constructor
            // must release itself.
            global::System.IntPtr ptr = _IRegistryPowerValuesChangedEventArgsFactory.Instance.CreateInstance(powerNamedValue, powerGUIDValue);
            try
            {
                // Takes a reference of its own to the object, so the raw pointer can be released
                // below without losing the object.
                _inner = global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface(ptr);
            }
            finally
            {
                // Runs even if wrapping throws, so the pointer returned by CreateInstance is
                // released on every path.
                global::WinRT.MarshalInspectable<object>.DisposeAbi(ptr);
            }

            // Ties this managed wrapper to the native pointer, and only after _inner is set,
            // because ThisPtr reads it.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }

        /// <summary>
        /// A zero pointer yields null; any other pointer goes to the marshaler, which produces the
        /// managed wrapper for it.
        /// </summary>
        public static global::WinUIExtensions.RegistryPowerValuesChangedEventArgs FromAbi(global::System.IntPtr thisPtr) => thisPtr == global::System.IntPtr.Zero ? null : (global::WinUIExtensions.RegistryPowerValuesChangedEventArgs)global::WinRT.MarshalInspectable<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.FromAbi(thisPtr);

        internal RegistryPowerValuesChangedEventArgs(global::WinRT.IObjectReference objRef)
        {
            // Adopts an existing object by querying it for this class's interface id; unlike the
            // public constructor, it does no registration or helper initialisation.
            _inner = objRef.As(new Guid(global::ABI.WinUIExtensions.IRegistryPowerValuesChangedEventArgs.IID));
        }

        /// <summary>
        /// Compares native identity, not values. Null maps to a zero pointer, so two nulls are
        /// equal. Two wrappers around the same native pointer are equal even when they are
        /// different managed objects.
        /// </summary>
        public static bool operator ==(RegistryPowerValuesChangedEventArgs x, RegistryPowerValuesChangedEventArgs y) => (x is null ? global::System.IntPtr.Zero : x.ThisPtr) == (y is null ? global::System.IntPtr.Zero : y.ThisPtr);
        public static bool operator !=(RegistryPowerValuesChangedEventArgs x, RegistryPowerValuesChangedEventArgs y) => !(x == y);
        public bool Equals(RegistryPowerValuesChangedEventArgs other) => this == other;
        /// <summary>
        /// Anything of another type, null included, is unequal.
        /// </summary>
        public override bool Equals(object obj) => obj is RegistryPowerValuesChangedEventArgs && this == (RegistryPowerValuesChangedEventArgs)obj;
        /// <summary>
        /// Hashes the same pointer that equality compares, so equal wrappers always hash alike.
        /// </summary>
        public override int GetHashCode() => ThisPtr.GetHashCode();

        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        private ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            // Installs a new dictionary only while the field is still null. If another thread got
            // there first, its dictionary is kept and the one made here is dropped, so every
            // caller sees one shared instance.
            Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
            return _queryInterfaceCache;
        }

        /// <summary>
        /// The plain read handles the common case; the interlocked path runs only while the field
        /// is still null.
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
        /// Each read calls into the native object; no value is kept on the managed side.
        /// </summary>
        public global::WinUIExtensions.PowerGUIDValues PowerGUIDValue => global::ABI.WinUIExtensions.IRegistryPowerValuesChangedEventArgsMethods.get_PowerGUIDValue(_objRef_global__WinUIExtensions_IRegistryPowerValuesChangedEventArgs);
        public global::WinUIExtensions.PowerNamedValues PowerNamedValue => global::ABI.WinUIExtensions.IRegistryPowerValuesChangedEventArgsMethods.get_PowerNamedValue(_objRef_global__WinUIExtensions_IRegistryPowerValuesChangedEventArgs);
        /// <summary>
        /// False for every id, so the first check in GetInterface can only pass on the IInspectable
        /// id.
        /// </summary>
        private bool IsOverridableInterface(Guid iid)
        {
            return false;
        }

        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref Guid iid, out IntPtr ppv)
        {
            // Cleared first so the early return hands back a zero pointer.
            ppv = IntPtr.Zero;
            // IInspectable requests are not forwarded; they are left to the runtime's default
            // handling.
            if (IsOverridableInterface(iid) || global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }

            // Any other id is forwarded to the native object. A non-negative HRESULT counts as
            // success, and ppv then holds the interface pointer.
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }

            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }

        internal sealed partial class _IRegistryPowerValuesChangedEventArgsFactory : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
        {
            private global::WinRT.IObjectReference _obj;
            private ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
            private ConcurrentDictionary<RuntimeTypeHandle, object> _additionalTypeData;
            private global::System.IntPtr ThisPtr => _obj.ThisPtr;

            public _IRegistryPowerValuesChangedEventArgsFactory()
            {
                // Looks up the activation factory for the outer class and queries it for the
                // factory interface, whose id comes from
                // IRegistryPowerValuesChangedEventArgsFactory's helper type.
                _obj = global::WinRT.ActivationFactory<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.As(global::WinRT.GuidGenerator.GetIID(typeof(IRegistryPowerValuesChangedEventArgsFactory).GetHelperType()));
            }

            /// <summary>
            /// Built once, when the nested class is first used. If activation fails here, the error
            /// comes back as a type initialization exception from the first constructor call.
            /// </summary>
            private static readonly _IRegistryPowerValuesChangedEventArgsFactory _instance = new();
            internal static _IRegistryPowerValuesChangedEventArgsFactory Instance => _instance;

            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _obj;
            /// <summary>
            /// Unlike the outer class, reports its native object as not unwrappable.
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
