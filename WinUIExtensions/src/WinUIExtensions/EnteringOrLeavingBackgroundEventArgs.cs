/*
 * Wraps a native Windows Runtime event-arguments object that records whether the app is entering
 * or leaving the background, so managed code can create one or receive one from native code. A
 * nested factory class keeps one shared activation factory, and the public constructor uses it to
 * build the native object from a flag. The reference stored in _inner then backs the
 * EnteringBackground read, equality and interface queries. Two lazily created dictionaries serve
 * as interop caches. Wrappers compare and hash by native pointer, so separate wrappers around one
 * native object are equal.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 67 // event never used
#pragma warning disable 169 // private property or field is never used
namespace WinUIExtensions
{
    [global::WinRT.WindowsRuntimeType("WinUIExtensions")]
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.WinUIExtensions.EnteringOrLeavingBackgroundEventArgs))]
    [global::WinRT.ProjectedRuntimeClass(typeof(global::WinUIExtensions.IEnteringOrLeavingBackgroundEventArgs))]
    [global::WinRT.ObjectReferenceWrapper("_inner")]
    public sealed partial class EnteringOrLeavingBackgroundEventArgs : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.IEquatable<EnteringOrLeavingBackgroundEventArgs>
    {
        internal sealed partial class _IEnteringOrLeavingBackgroundEventArgsFactory : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
        {
            private global::WinRT.IObjectReference _obj;
            private nint ThisPtr => _obj.ThisPtr;
            /// <summary>
            /// Initialised when the nested class is first touched, so every constructor call after
            /// that reuses one factory.
            /// </summary>
            private static EnteringOrLeavingBackgroundEventArgs._IEnteringOrLeavingBackgroundEventArgsFactory _instance = new EnteringOrLeavingBackgroundEventArgs._IEnteringOrLeavingBackgroundEventArgsFactory();

            /// <summary>
            /// Fetches the activation factory of the outer class, cast to the factory interface
            /// whose IID is derived from its helper type.
            /// </summary>
            public _IEnteringOrLeavingBackgroundEventArgsFactory() => _obj = global::WinRT.ActivationFactory<EnteringOrLeavingBackgroundEventArgs>.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(global::WinUIExtensions.IEnteringOrLeavingBackgroundEventArgsFactory))));

            internal static EnteringOrLeavingBackgroundEventArgs._IEnteringOrLeavingBackgroundEventArgsFactory Instance => _instance;

            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _obj;

            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => false;

            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                // CompareExchange publishes the dictionary only if the field is still null, so
                // concurrent first calls all return the same instance.
                global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
                return _queryInterfaceCache;
            }

            /// <summary>
            /// Built on first access through MakeQueryInterfaceCache; later accesses read the
            /// volatile field.
            /// </summary>
            global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;

            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
            {
                global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
                return _additionalTypeData;
            }

            global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
            private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;
        }
    /// <summary>
    /// Native object on its projected interface. Both constructors set it, and ThisPtr,
    /// EnteringBackground and the interface query read it.
    /// </summary>
    private global::WinRT.IObjectReference _inner;
    /// <summary>
    /// Native pointer backing equality, hashing and registration.
    /// </summary>
    private nint ThisPtr => _inner is null ? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr : _inner.ThisPtr;
    private global::WinRT.IObjectReference _objRef_global__WinUIExtensions_IEnteringOrLeavingBackgroundEventArgs => _inner;
    /// <summary>
    /// Always yields null.
    /// </summary>
    private global::WinUIExtensions.IEnteringOrLeavingBackgroundEventArgs _default { get => null; }
    public EnteringOrLeavingBackgroundEventArgs(bool bEnteringBackground)
    {
        // The factory returns a raw pointer to a new native object holding the flag; for example,
        // true presumably reads back through EnteringBackground.
        nint ____objRef = EnteringOrLeavingBackgroundEventArgs._IEnteringOrLeavingBackgroundEventArgsFactory.Instance.CreateInstance(bEnteringBackground);
        try
        {
            // Wraps the raw pointer. The finally releases that raw pointer even when wrapping
            // throws, so it is never left held by this method.
            _inner = global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface(____objRef);
        }
        finally
        {
            global::WinRT.MarshalInspectable<object>.DisposeAbi(____objRef);
        }
        // Maps the native pointer to this wrapper. It has to follow the _inner assignment because
        // ThisPtr reads _inner.
        global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
        global::WinRT.ComWrappersHelper.Init(_inner, false);
    }

        /// <summary>
        /// IntPtr.Zero gives null; any other pointer is marshaled to a wrapper.
        /// </summary>
        public static EnteringOrLeavingBackgroundEventArgs FromAbi(global::System.IntPtr thisPtr) => thisPtr == global::System.IntPtr.Zero ? null : global::WinRT.MarshalInspectable<EnteringOrLeavingBackgroundEventArgs>.FromAbi(thisPtr);
    /// <summary>
    /// Wraps an already existing native reference by querying it for the projected interface. It
    /// makes no factory call and does no registration.
    /// </summary>
    internal EnteringOrLeavingBackgroundEventArgs(global::WinRT.IObjectReference objRef) => _inner = objRef.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(global::WinUIExtensions.IEnteringOrLeavingBackgroundEventArgs))));
    /// <summary>
    /// Each side maps null to IntPtr.Zero, so null equals null but never a live wrapper. Otherwise
    /// equality is sameness of the native pointer.
    /// </summary>
    public static bool operator ==(EnteringOrLeavingBackgroundEventArgs x, EnteringOrLeavingBackgroundEventArgs y) => (x?.ThisPtr ?? global::System.IntPtr.Zero) == (y?.ThisPtr ?? global::System.IntPtr.Zero);
    public static bool operator !=(EnteringOrLeavingBackgroundEventArgs x, EnteringOrLeavingBackgroundEventArgs y) => !(x == y);
    public bool Equals(EnteringOrLeavingBackgroundEventArgs other) => this == other;
    public override bool Equals(object obj) => obj is EnteringOrLeavingBackgroundEventArgs that && this == that;
    /// <summary>
    /// Hashes the pointer that equality compares, so equal wrappers share a hash code.
    /// </summary>
    public override int GetHashCode() => ThisPtr.GetHashCode();
    bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
    global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
    private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
    {
        // Race-safe lazy creation: the dictionary from the first successful exchange is the only
        // one kept.
        global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
        return _queryInterfaceCache;
    }

    global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
    private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
    private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
    {
        global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
        return _additionalTypeData;
    }

    global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
    private volatile global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> _additionalTypeData;

    // EnteringBackground
    public bool EnteringBackground
    {
        // Each read crosses into the native object through _inner; nothing is cached here.
        get => global::ABI.WinUIExtensions.IEnteringOrLeavingBackgroundEventArgsMethods.get_EnteringBackground(_objRef_global__WinUIExtensions_IEnteringOrLeavingBackgroundEventArgs);
    }
    private bool IsOverridableInterface(global::System.Guid iid) => false;
    global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
    {
        ppv = global::System.IntPtr.Zero;
        // IInspectable stays with the runtime. IsOverridableInterface is always false, so no other
        // IID is turned away here.
        if (IsOverridableInterface(iid) || global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
        {
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
        // Other IIDs are asked of the native object. A non-negative HRESULT yields Handled with
        // ppv set; any failure returns NotHandled.
        if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
        {
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
        }
        return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
    }
  }
}
