/*
 * Wraps a native Windows Runtime object, created for a given XAML Window, that opens an
 * email-compose view for a message. A nested factory class holds one shared activation factory,
 * which the public constructor uses to build the native object. The resulting reference in _inner
 * carries the compose call, equality checks and interface queries. Two lazily built dictionaries
 * hold per-object interop caches. The Bindable attribute exposes the class to XAML data binding.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 67 // event never used
#pragma warning disable 169 // private property or field is never used
using Windows.UI.Xaml.Data;

namespace WinUIExtensions
{
    [global::WinRT.WindowsRuntimeType("WinUIExtensions")]
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.WinUIExtensions.EmailManager))]
    [global::WinRT.ProjectedRuntimeClass(typeof(global::WinUIExtensions.IEmailManager))]
    [global::WinRT.ObjectReferenceWrapper("_inner")]
    [Bindable]
    public sealed partial class EmailManager : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable, global::System.IEquatable<EmailManager>
    {
        internal sealed partial class _IEmailManagerFactory : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
        {
            private global::WinRT.IObjectReference _obj;
            private nint ThisPtr => _obj.ThisPtr;
            /// <summary>
            /// Created when the nested class is first used, so the activation-factory lookup
            /// happens once and every new EmailManager shares it.
            /// </summary>
            private static EmailManager._IEmailManagerFactory _instance = new EmailManager._IEmailManagerFactory();

            /// <summary>
            /// Casts the activation factory of EmailManager to the factory interface whose IID
            /// comes from that interface's helper type.
            /// </summary>
            public _IEmailManagerFactory() => _obj = global::WinRT.ActivationFactory<EmailManager>.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(global::WinUIExtensions.IEmailManagerFactory))));

            internal static EmailManager._IEmailManagerFactory Instance => _instance;

            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _obj;

            bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => false;

            private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
            {
                // Only the first CompareExchange against null publishes a dictionary, so
                // concurrent callers all end up with the same cache.
                global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
                return _queryInterfaceCache;
            }

            /// <summary>
            /// Built on first read; after that the volatile field is returned directly.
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
    /// Native object on its projected interface. Each constructor sets it, and ThisPtr, the compose
    /// call and the interface query read it.
    /// </summary>
    private global::WinRT.IObjectReference _inner;
    /// <summary>
    /// Native pointer that equality, hashing and registration are based on.
    /// </summary>
    private nint ThisPtr => _inner is null ? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr : _inner.ThisPtr;
    private global::WinRT.IObjectReference _objRef_global__WinUIExtensions_IEmailManager => _inner;
    /// <summary>
    /// Always yields null.
    /// </summary>
    private global::WinUIExtensions.IEmailManager _default { get => null; }
    public EmailManager(global::Microsoft.UI.Xaml.Window window)
    {
        // The factory returns a raw pointer to a new native object tied to the passed window.
        nint ____objRef = EmailManager._IEmailManagerFactory.Instance.CreateInstance(window);
        try
        {
            // Converts the raw pointer to an object reference. The finally releases the raw
            // pointer whether or not this throws.
            _inner = global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface(____objRef);
        }
        finally
        {
            global::WinRT.MarshalInspectable<object>.DisposeAbi(____objRef);
        }
        // Registers this wrapper under its native pointer. This step needs _inner already
        // assigned, because ThisPtr reads it.
        global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
        global::WinRT.ComWrappersHelper.Init(_inner, false);
    }

        /// <summary>
        /// A zero pointer maps to null; any other pointer is marshaled to a wrapper instance.
        /// </summary>
        public static EmailManager FromAbi(global::System.IntPtr thisPtr) => thisPtr == global::System.IntPtr.Zero ? null : global::WinRT.MarshalInspectable<EmailManager>.FromAbi(thisPtr);
    /// <summary>
    /// Builds a wrapper from an existing native reference by querying for the projected interface,
    /// without calling the factory or registering.
    /// </summary>
    internal EmailManager(global::WinRT.IObjectReference objRef) => _inner = objRef.As(global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(global::WinUIExtensions.IEmailManager))));
    /// <summary>
    /// Null becomes IntPtr.Zero on either side, so two nulls are equal. Otherwise two wrappers are
    /// equal exactly when they hold the same native pointer.
    /// </summary>
    public static bool operator ==(EmailManager x, EmailManager y) => (x?.ThisPtr ?? global::System.IntPtr.Zero) == (y?.ThisPtr ?? global::System.IntPtr.Zero);
    public static bool operator !=(EmailManager x, EmailManager y) => !(x == y);
    public bool Equals(EmailManager other) => this == other;
    public override bool Equals(object obj) => obj is EmailManager that && this == that;
    /// <summary>
    /// Uses the pointer that equality compares, so equal wrappers hash alike.
    /// </summary>
    public override int GetHashCode() => ThisPtr.GetHashCode();
    bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
    global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
    private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
    {
        // The same lazy, race-safe creation as the factory's cache.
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

    // Methods
    public global::Windows.Foundation.IAsyncAction ShowComposeNewEmailAsync(global::Windows.ApplicationModel.Email.EmailMessage message)
    {
        // Forwards the message to the native object and returns its asynchronous action unchanged;
        // awaiting it is left to the caller.
        return global::ABI.WinUIExtensions.IEmailManagerMethods.ShowComposeNewEmailAsync(_objRef_global__WinUIExtensions_IEmailManager, message);
    }
    private bool IsOverridableInterface(global::System.Guid iid) => false;
    global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out nint ppv)
    {
        ppv = global::System.IntPtr.Zero;
        // IInspectable is left to the runtime. IsOverridableInterface always returns false, so it
        // never claims an IID here.
        if (IsOverridableInterface(iid) || global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
        {
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
        // Other IIDs are queried on the native object. A non-negative HRESULT returns Handled with
        // the pointer in ppv; a failure falls through to NotHandled.
        if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
        {
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
        }
        return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
    }
  }
}
