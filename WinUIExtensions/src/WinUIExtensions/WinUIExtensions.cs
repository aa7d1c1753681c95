// Usings
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WinRT;
using WinRT.Interop;
// Class definitions



namespace WinUIExtensions
{
    /// <summary>
    /// Managed wrapper for a native runtime class. Every member routes through the single interface
    /// reference in _inner. Equality, hashing and interface queries are all answered from the
    /// native pointer rather than from any managed state.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("WinUIExtensions")]
    [global::WinRT.WindowsRuntimeHelperTypeAttribute(typeof(global::ABI.WinUIExtensions.FontChangedEventArgs))]
    [global::WinRT.ProjectedRuntimeClassAttribute(typeof(global::WinUIExtensions.IFontChangedEventArgs))]
    [global::WinRT.ObjectReferenceWrapperAttribute("_inner")]
    public sealed class FontChangedEventArgs : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.IEquatable<FontChangedEventArgs>
    {
        /// <summary>
        /// Reference to the native object's own interface. Every constructor sets it, and ThisPtr,
        /// NativeObject and the private interface-reference property all read it.
        /// </summary>
        private global::WinRT.IObjectReference _inner;
        /// <summary>
        /// Created lazily on first access through MakeQueryInterfaceCache. It is volatile so that a
        /// dictionary published by one thread is seen by readers on another without a lock.
        /// </summary>
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
        /// <summary>
        /// Extra per-type data kept for the interop layer, created lazily in the same
        /// first-writer-wins way as the query cache.
        /// </summary>
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;


        /// <summary>
        /// Raw native pointer used as this object's identity for equality, hashing and
        /// registration, so two managed wrappers around the same native pointer are treated as the
        /// same object.
        /// </summary>
        private global::System.IntPtr ThisPtr => (_inner is null) ? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr : _inner.ThisPtr;
        /// <summary>
        /// Alias for _inner, used wherever a call needs this class's interface reference.
        /// </summary>
        private global::WinRT.IObjectReference _objRef_global__WinUIExtensions_IFontChangedEventArgs => _inner;
        private global::WinUIExtensions.IFontChangedEventArgs _default => null;
        /// <summary>
        /// Parameterless activation creates the runtime class through its activation factory and
        /// hands the resulting reference to the internal constructor. Only after _inner is set can
        /// the body register the wrapper, because registration reads ThisPtr.
        /// </summary>
        public FontChangedEventArgs() : this(global::WinRT.ActivationFactory<global::WinUIExtensions.FontChangedEventArgs>.ActivateInstance<global::WinRT.Interop.IUnknownVftbl>())
        {
            // Associates this managed instance with its native pointer, so that marshaling the
            // same pointer back later can map to this wrapper.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }
        public static global::WinUIExtensions.FontChangedEventArgs FromAbi(global::System.IntPtr thisPtr)
        {
            // A zero pointer stands for a null runtime object, so it becomes a null reference
            // without calling into the marshaler.
            if (thisPtr == global::System.IntPtr.Zero)
                return null;

            return global::WinRT.MarshalInspectable<global::WinUIExtensions.FontChangedEventArgs>.FromAbi(thisPtr);
        }
        internal FontChangedEventArgs(global::WinRT.IObjectReference objRef)
        {
            // Queries objRef for the class's own interface IID, so _inner holds that interface
            // specifically, whatever interface objRef was obtained as.
            _inner = objRef.As(new global::System.Guid(global::ABI.WinUIExtensions.FontChangedEventArgs.IID));
        }
        /// <summary>
        /// Identity is the native pointer, and a null operand counts as IntPtr.Zero. So two nulls
        /// are equal and a null never equals a live instance. For example, two distinct managed
        /// wrappers whose ThisPtr are both 0x1000 compare equal.
        /// </summary>
        public static bool operator ==(FontChangedEventArgs x, FontChangedEventArgs y) => (x?.ThisPtr ?? global::System.IntPtr.Zero) == (y?.ThisPtr ?? global::System.IntPtr.Zero);
        public static bool operator !=(FontChangedEventArgs x, FontChangedEventArgs y) => !(x == y);
        public bool Equals(FontChangedEventArgs other) => this == other;
        /// <summary>
        /// Objects of any other type, including null, give false. Matching types defer to the
        /// pointer comparison above.
        /// </summary>
        public override bool Equals(object obj) => obj is FontChangedEventArgs other && this == other;
        /// <summary>
        /// Hashes the same pointer that equality compares, so equal instances always produce equal
        /// hash codes.
        /// </summary>
        public override int GetHashCode() => ThisPtr.GetHashCode();
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        /// <summary>
        /// Hands _inner to the interop layer, which uses it for casts and further interface lookups
        /// on this object.
        /// </summary>
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            // Installs a fresh dictionary only if the field is still null. When two threads race,
            // the loser's dictionary is discarded and both return the one that won, so all callers
            // share one cache.
            global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
            return _queryInterfaceCache;
        }
        /// <summary>
        /// Reads the field first and only takes the interlocked creation path while it is still
        /// null.
        /// </summary>
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
            return _additionalTypeData;
        }
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();

        /// <summary>
        /// Because this returns false, only the IInspectable check below decides which queries are
        /// left to the runtime.
        /// </summary>
        private bool IsOverridableInterface(in Guid iid)
        {
            return false;
        }

        /// <summary>
        /// Answers native interface queries that arrive through this managed object. The out
        /// pointer starts at zero, so every NotHandled path leaves it empty.
        /// </summary>
        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
        {
            ppv = global::System.IntPtr.Zero;
            // IInspectable is left to the runtime's default handling instead of being forwarded to
            // the wrapped native object.
            if (IsOverridableInterface(iid) || global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }

            // TryAs returns an HRESULT. Zero or positive means the native object supplied the
            // interface and ppv now holds it, while a negative code falls through to NotHandled.
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
    }
}
namespace WinUIExtensions
{
    /// <summary>
    /// Uses the same wrapping scheme as FontChangedEventArgs, but is constructed from two values
    /// through a nested factory. Both values are exposed back as read-only properties fetched from
    /// the native object.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("WinUIExtensions")]
    [global::WinRT.WindowsRuntimeHelperTypeAttribute(typeof(global::ABI.WinUIExtensions.RegistryPowerValuesChangedEventArgs))]
    [global::WinRT.ProjectedRuntimeClassAttribute(typeof(global::WinUIExtensions.IRegistryPowerValuesChangedEventArgs))]
    [global::WinRT.ObjectReferenceWrapperAttribute("_inner")]
    public sealed class RegistryPowerValuesChangedEventArgs : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.IEquatable<RegistryPowerValuesChangedEventArgs>
    {
        private global::WinRT.IObjectReference _inner;
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;


        private global::System.IntPtr ThisPtr => (_inner is null) ? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr : _inner.ThisPtr;
        private global::WinRT.IObjectReference _objRef_global__WinUIExtensions_IRegistryPowerValuesChangedEventArgs => _inner;
        private global::WinUIExtensions.IRegistryPowerValuesChangedEventArgs _default => null;
        /// <summary>
        /// The factory returns a native pointer this constructor owns. The object reference built
        /// from it keeps its own reference, so the finally block releases the factory's pointer
        /// whether or not wrapping succeeds.
        /// </summary>
        public RegistryPowerValuesChangedEventArgs(global::WinUIExtensions.PowerNamedValues powerNamedValue, global::WinUIExtensions.PowerGUIDValues powerGUIDValue)
        {
            IntPtr ____ptr = _IRegistryPowerValuesChangedEventArgsFactory.Instance.CreateInstance(powerNamedValue, powerGUIDValue); try
            {
                _inner = global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface(____ptr);
            }
            finally
            {
                // Runs even if wrapping throws, so the pointer returned by CreateInstance is
                // released on every path.
                global::WinRT.MarshalInspectable<object>.DisposeAbi(____ptr);
            }
            // Registration must come after the try/finally because ThisPtr reads _inner, which is
            // only set inside it.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }
        /// <summary>
        /// Same null mapping as FontChangedEventArgs.FromAbi: a zero pointer gives null.
        /// </summary>
        public static global::WinUIExtensions.RegistryPowerValuesChangedEventArgs FromAbi(global::System.IntPtr thisPtr)
        {
            if (thisPtr == global::System.IntPtr.Zero)
                return null;

            return global::WinRT.MarshalInspectable<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.FromAbi(thisPtr);
        }
        internal RegistryPowerValuesChangedEventArgs(global::WinRT.IObjectReference objRef)
        {
            _inner = objRef.As(new global::System.Guid(global::ABI.WinUIExtensions.RegistryPowerValuesChangedEventArgs.IID));
        }
        /// <summary>
        /// Equality here ignores PowerNamedValue and PowerGUIDValue. Two separately constructed
        /// instances with identical values compare unequal when their native pointers differ.
        /// </summary>
        public static bool operator ==(RegistryPowerValuesChangedEventArgs x, RegistryPowerValuesChangedEventArgs y) => (x?.ThisPtr ?? global::System.IntPtr.Zero) == (y?.ThisPtr ?? global::System.IntPtr.Zero);
        public static bool operator !=(RegistryPowerValuesChangedEventArgs x, RegistryPowerValuesChangedEventArgs y) => !(x == y);
        public bool Equals(RegistryPowerValuesChangedEventArgs other) => this == other;
        public override bool Equals(object obj) => obj is RegistryPowerValuesChangedEventArgs other && this == other;
        public override int GetHashCode() => ThisPtr.GetHashCode();
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
            return _queryInterfaceCache;
        }
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
            return _additionalTypeData;
        }
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        /// <summary>
        /// Each read calls the native getter through _inner. No value is cached on the managed
        /// side, so the result is whatever the native object reports at that moment.
        /// </summary>
        public global::WinUIExtensions.PowerGUIDValues PowerGUIDValue => global::ABI.WinUIExtensions.IRegistryPowerValuesChangedEventArgsMethods.get_PowerGUIDValue(_objRef_global__WinUIExtensions_IRegistryPowerValuesChangedEventArgs);
        /// <summary>
        /// Reads through the same interface reference as PowerGUIDValue, again with no managed
        /// caching.
        /// </summary>
        public global::WinUIExtensions.PowerNamedValues PowerNamedValue => global::ABI.WinUIExtensions.IRegistryPowerValuesChangedEventArgsMethods.get_PowerNamedValue(_objRef_global__WinUIExtensions_IRegistryPowerValuesChangedEventArgs);

        private bool IsOverridableInterface(in Guid iid)
        {
            return false;
        }

        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
        {
            ppv = global::System.IntPtr.Zero;
            // As in FontChangedEventArgs, IInspectable is declined and every other IID is
            // forwarded to the wrapped native object.
            if (IsOverridableInterface(iid) || global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }

            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }

    /// <summary>
    /// Holds the activation-factory interface used by the public two-argument constructor. One
    /// instance is shared through Instance.
    /// </summary>
    internal sealed class _IRegistryPowerValuesChangedEventArgsFactory : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
        {
            /// <summary>
            /// Reference to the factory interface, set once by the constructor and never replaced.
            /// </summary>
            private global::WinRT.IObjectReference _obj;
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;
            /// <summary>
            /// Built during type initialization, so the factory lookup happens once, on first use
            /// of Instance. If activation throws there, the type initializer fails and every later
            /// use of Instance fails too.
            /// </summary>
            private static _IRegistryPowerValuesChangedEventArgsFactory _instance = new _IRegistryPowerValuesChangedEventArgsFactory();

            private global::System.IntPtr ThisPtr => _obj.ThisPtr;

            /// <summary>
            /// Asks the class's activation factory for the interface whose IID is derived from the
            /// factory interface's helper type. This gives a reference on which CreateInstance can
            /// be called.
            /// </summary>
            public _IRegistryPowerValuesChangedEventArgsFactory() => _obj = global::WinRT.ActivationFactory<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(global::WinUIExtensions.IRegistryPowerValuesChangedEventArgsFactory))));
            internal static _IRegistryPowerValuesChangedEventArgsFactory Instance => _instance;
            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _obj;
            /// <summary>
            /// Reports false, unlike the event-args wrappers, which report true.
            /// </summary>
            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => false;
            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                // Same first-writer-wins publication as the outer class: concurrent callers all
                // end up with the single dictionary that was stored first.
                global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
                return _queryInterfaceCache;
            }
            global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
            {
                global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
                return _additionalTypeData;
            }
            global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        }
    }
}
namespace WinUIExtensions
{
    /// <summary>
    /// Wraps a native event-args object carrying one flag. It is built from a bool through its own
    /// nested factory and reads the flag back from the native side.
    /// </summary>
    [global::WinRT.WindowsRuntimeTypeAttribute("WinUIExtensions")]
    [global::WinRT.WindowsRuntimeHelperTypeAttribute(typeof(global::ABI.WinUIExtensions.SuspendOrResumeEventArgs))]
    [global::WinRT.ProjectedRuntimeClassAttribute(typeof(global::WinUIExtensions.ISuspendOrResumeEventArgs))]
    [global::WinRT.ObjectReferenceWrapperAttribute("_inner")]
    public sealed class SuspendOrResumeEventArgs : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.IEquatable<SuspendOrResumeEventArgs>
    {
        private global::WinRT.IObjectReference _inner;
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
        private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;


        private global::System.IntPtr ThisPtr => (_inner is null) ? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr : _inner.ThisPtr;
        private global::WinRT.IObjectReference _objRef_global__WinUIExtensions_ISuspendOrResumeEventArgs => _inner;
        private global::WinUIExtensions.ISuspendOrResumeEventArgs _default => null;
        /// <summary>
        /// Follows the same create, wrap, release and register order as
        /// RegistryPowerValuesChangedEventArgs. The bool is passed straight to the factory.
        /// </summary>
        public SuspendOrResumeEventArgs(bool bSuspend)
        {
            // CreateInstance hands back a pointer that this constructor owns and must release.
            IntPtr ____ptr = _ISuspendOrResumeEventArgsFactory.Instance.CreateInstance(bSuspend); try
            {
                _inner = global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface(____ptr);
            }
            finally
            {
                // Releases the factory's pointer once _inner has taken its own reference, or if
                // wrapping failed.
                global::WinRT.MarshalInspectable<object>.DisposeAbi(____ptr);
            }
            // Must follow the try/finally, since ThisPtr needs _inner to be set.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }
        public static global::WinUIExtensions.SuspendOrResumeEventArgs FromAbi(global::System.IntPtr thisPtr)
        {
            if (thisPtr == global::System.IntPtr.Zero)
                return null;

            return global::WinRT.MarshalInspectable<global::WinUIExtensions.SuspendOrResumeEventArgs>.FromAbi(thisPtr);
        }
        internal SuspendOrResumeEventArgs(global::WinRT.IObjectReference objRef)
        {
            _inner = objRef.As(new global::System.Guid(global::ABI.WinUIExtensions.SuspendOrResumeEventArgs.IID));
        }
        /// <summary>
        /// Pointer identity again: two instances built with the same bSuspend value are not equal
        /// unless they wrap the same native pointer.
        /// </summary>
        public static bool operator ==(SuspendOrResumeEventArgs x, SuspendOrResumeEventArgs y) => (x?.ThisPtr ?? global::System.IntPtr.Zero) == (y?.ThisPtr ?? global::System.IntPtr.Zero);
        public static bool operator !=(SuspendOrResumeEventArgs x, SuspendOrResumeEventArgs y) => !(x == y);
        public bool Equals(SuspendOrResumeEventArgs other) => this == other;
        public override bool Equals(object obj) => obj is SuspendOrResumeEventArgs other && this == other;
        public override int GetHashCode() => ThisPtr.GetHashCode();
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
            return _queryInterfaceCache;
        }
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
            return _additionalTypeData;
        }
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        /// <summary>
        /// Fetched from the native object on every access through _inner, rather than stored from
        /// the constructor argument.
        /// </summary>
        public bool Suspend => global::ABI.WinUIExtensions.ISuspendOrResumeEventArgsMethods.get_Suspend(_objRef_global__WinUIExtensions_ISuspendOrResumeEventArgs);

        private bool IsOverridableInterface(in Guid iid)
        {
            return false;
        }

        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
        {
            ppv = global::System.IntPtr.Zero;
            // IInspectable queries are declined here, and everything else is forwarded to the
            // wrapped native object.
            if (IsOverridableInterface(iid) || global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }

            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }

    /// <summary>
    /// Counterpart of the registry factory for this class. It resolves the factory interface once
    /// and serves it to the public constructor.
    /// </summary>
    internal sealed class _ISuspendOrResumeEventArgsFactory : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
        {
            private global::WinRT.IObjectReference _obj;
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;
            /// <summary>
            /// Shared instance created with the type, so every SuspendOrResumeEventArgs constructor
            /// call goes through this one factory reference.
            /// </summary>
            private static _ISuspendOrResumeEventArgsFactory _instance = new _ISuspendOrResumeEventArgsFactory();

            private global::System.IntPtr ThisPtr => _obj.ThisPtr;

            /// <summary>
            /// Resolves the factory interface from the class's activation factory, using the IID
            /// derived from the factory interface's helper type.
            /// </summary>
            public _ISuspendOrResumeEventArgsFactory() => _obj = global::WinRT.ActivationFactory<global::WinUIExtensions.SuspendOrResumeEventArgs>.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(global::WinUIExtensions.ISuspendOrResumeEventArgsFactory))));
            internal static _ISuspendOrResumeEventArgsFactory Instance => _instance;
            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _obj;
            /// <summary>
            /// Reports false, in contrast to SuspendOrResumeEventArgs itself.
            /// </summary>
            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => false;
            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                // First-writer-wins publication for the factory's own query cache: racing threads
                // adopt whichever dictionary was stored first.
                global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
                return _queryInterfaceCache;
            }
            global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
            {
                global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
                return _additionalTypeData;
            }
            /// <summary>
            /// Falls back to the interlocked creation path only while the field is still null.
            /// </summary>
            global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        }
    }
}
