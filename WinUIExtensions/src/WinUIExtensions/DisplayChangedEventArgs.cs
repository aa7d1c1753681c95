/*
 * Wraps a native Windows Runtime event-arguments object that carries a display rotation, so
 * managed code can create one or receive one from native code. A nested factory class holds one
 * shared activation factory, which the public constructor uses to build the native object. The
 * reference stored in _inner then serves the Rotation read, equality and interface queries. Two
 * lazily built dictionaries hold per-object interop caches. Equality and hashing follow the native
 * pointer, so two wrappers of the same native object compare equal.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 67 // event never used
#pragma warning disable 169 // private property or field is never used
namespace WinUIExtensions
{
    [global::WinRT.WindowsRuntimeType("WinUIExtensions")]
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.WinUIExtensions.DisplayChangedEventArgs))]
    [global::WinRT.ProjectedRuntimeClass(typeof(global::WinUIExtensions.IDisplayChangedEventArgs))]
    [global::WinRT.ObjectReferenceWrapper("_inner")]
    public sealed partial class DisplayChangedEventArgs : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.IEquatable<DisplayChangedEventArgs>
        {
        internal sealed partial class _IDisplayChangedEventArgsFactory : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
        {
            private global::WinRT.IObjectReference _obj;
            private nint ThisPtr => _obj.ThisPtr;
            /// <summary>
            /// Built once when the nested class is first used, so the activation-factory lookup
            /// below runs a single time and every public constructor call reuses it.
            /// </summary>
            private static DisplayChangedEventArgs._IDisplayChangedEventArgsFactory _instance = new DisplayChangedEventArgs._IDisplayChangedEventArgsFactory();

            /// <summary>
            /// Asks the outer class's activation factory for the factory interface, identified by
            /// the IID computed from that interface's helper type.
            /// </summary>
            public _IDisplayChangedEventArgsFactory() => _obj = global::WinRT.ActivationFactory<DisplayChangedEventArgs>.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(global::WinUIExtensions.IDisplayChangedEventArgsFactory))));

            internal static DisplayChangedEventArgs._IDisplayChangedEventArgsFactory Instance => _instance;

            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _obj;

            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => false;

            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                // CompareExchange stores the new dictionary only while the field is still null, so
                // racing threads all return the one instance that won and any losing dictionary is
                // dropped.
                global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
                return _queryInterfaceCache;
            }

            /// <summary>
            /// The first read builds the cache through MakeQueryInterfaceCache, and later reads
            /// take the volatile field directly.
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
    /// Native object on its projected interface. Either constructor sets it, and ThisPtr, Rotation
    /// and the interface query all read it.
    /// </summary>
    private global::WinRT.IObjectReference _inner;
    /// <summary>
    /// Native pointer used for equality, hashing and registration with the interop runtime.
    /// </summary>
    private nint ThisPtr => _inner is null ? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr : _inner.ThisPtr;
    private global::WinRT.IObjectReference _objRef_global__WinUIExtensions_IDisplayChangedEventArgs => _inner;
    /// <summary>
    /// Always yields null.
    /// </summary>
    private global::WinUIExtensions.IDisplayChangedEventArgs _default { get => null; }
    public DisplayChangedEventArgs(global::WinUIExtensions.DisplayRotation rotation)
    {
        // The factory hands back a raw native pointer to a new object initialised with the given
        // rotation.
        nint ____objRef = DisplayChangedEventArgs._IDisplayChangedEventArgsFactory.Instance.CreateInstance(rotation);
        try
        {
            // Wraps the raw pointer in an object reference. The finally below releases the raw
            // pointer even if wrapping throws, so the local never outlives this constructor.
            _inner = global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface(____objRef);
        }
        finally
        {
            global::WinRT.MarshalInspectable<object>.DisposeAbi(____objRef);
        }
        // Maps the native pointer back to this wrapper for later marshaling. It must come after
        // _inner is set, because ThisPtr reads _inner.
        global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
        global::WinRT.ComWrappersHelper.Init(_inner, false);
    }

        /// <summary>
        /// A zero pointer gives null; any other pointer is marshaled into a wrapper.
        /// </summary>
        public static DisplayChangedEventArgs FromAbi(global::System.IntPtr thisPtr) => thisPtr == global::System.IntPtr.Zero ? null : global::WinRT.MarshalInspectable<DisplayChangedEventArgs>.FromAbi(thisPtr);
    /// <summary>
    /// Wraps an existing native reference by querying it for the projected interface; unlike the
    /// public constructor, no factory call or registration happens here.
    /// </summary>
    internal DisplayChangedEventArgs(global::WinRT.IObjectReference objRef) => _inner = objRef.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(global::WinUIExtensions.IDisplayChangedEventArgs))));
    /// <summary>
    /// Both sides map null to IntPtr.Zero, so two nulls are equal but null and a live wrapper are
    /// not. Otherwise, two wrappers obtained from the same pointer p compare p with p and are
    /// equal.
    /// </summary>
    public static bool operator ==(DisplayChangedEventArgs x, DisplayChangedEventArgs y) => (x?.ThisPtr ?? global::System.IntPtr.Zero) == (y?.ThisPtr ?? global::System.IntPtr.Zero);
    public static bool operator !=(DisplayChangedEventArgs x, DisplayChangedEventArgs y) => !(x == y);
    public bool Equals(DisplayChangedEventArgs other) => this == other;
    public override bool Equals(object obj) => obj is DisplayChangedEventArgs that && this == that;
    /// <summary>
    /// Hashes the same pointer that equality compares, so equal wrappers always share a hash code.
    /// </summary>
    public override int GetHashCode() => ThisPtr.GetHashCode();
    bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
    global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
    private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
    {
        // Same race-safe lazy creation as in the factory: only the first successful
        // CompareExchange publishes its dictionary.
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

    // Rotation
    public global::WinUIExtensions.DisplayRotation Rotation
    {
        // Every read calls into the native object; the value is not cached on the managed side.
        get => global::ABI.WinUIExtensions.IDisplayChangedEventArgsMethods.get_Rotation(_objRef_global__WinUIExtensions_IDisplayChangedEventArgs);
    }
    private bool IsOverridableInterface(global::System.Guid iid) => false;
    global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
    {
        ppv = global::System.IntPtr.Zero;
        // IInspectable queries are left NotHandled so the runtime answers them itself.
        // IsOverridableInterface is always false, so this check is the only one that matters.
        if (IsOverridableInterface(iid) || global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
        {
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
        // Any other IID goes to the native object. A non-negative HRESULT means success, and ppv
        // then holds the interface pointer.
        if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
        {
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
        }
        return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
    }
  }
}
