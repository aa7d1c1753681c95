/*
 * Wraps a native Windows Runtime object that holds a single boolean, read back through Suspend.
 * Constructing one from a bool goes through a lazily built factory singleton. The factory returns
 * a raw pointer, which is wrapped into _inner and then released. The wrapper is registered against
 * that pointer afterwards. Wrappers built from an existing reference, or from FromAbi, skip the
 * factory. Identity, hashing, the Suspend read and interface queries all go through the native
 * pointer, and two interop dictionaries are published once on demand.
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
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.WinUIExtensions.SuspendOrResumeEventArgs))]
    [global::WinRT.ProjectedRuntimeClass(typeof(ISuspendOrResumeEventArgs))]
    [global::WinRT.ObjectReferenceWrapper(nameof(_inner))]
    public sealed partial class SuspendOrResumeEventArgs : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
    {
        /// <summary>
        /// Holds the only link to the native object, and every member reads through it.
        /// </summary>
        private global::WinRT.IObjectReference _inner;
        private ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
        private ConcurrentDictionary<RuntimeTypeHandle, object> _additionalTypeData;
        /// <summary>
        /// Both branches end at _inner, because NativeObject returns that same field.
        /// </summary>
        private global::System.IntPtr ThisPtr => _inner is not null ? _inner.ThisPtr : ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr;
        private global::WinRT.IObjectReference _objRef_global__WinUIExtensions_ISuspendOrResumeEventArgs => _inner;
        private global::WinUIExtensions.ISuspendOrResumeEventArgs _default => null;

        public SuspendOrResumeEventArgs(bool bSuspend)
        {
            // bSuspend is handed to the native factory unchanged; the pointer that comes back is
            // owned here until the finally block.
            global::System.IntPtr ptr = _ISuspendOrResumeEventArgsFactory.Instance.CreateInstance(bSuspend);
            try
            {
                // Wrapping takes a separate reference, which is why the raw pointer can be
                // released right after.
                _inner = global::WinRT.ComWrappersSupport.GetObjectReferenceForInterface(ptr);
            }
            finally
            {
                // Releases the factory's pointer whether or not wrapping succeeded.
                global::WinRT.MarshalInspectable<object>.DisposeAbi(ptr);
            }

            // Registration needs ThisPtr, so it must come after _inner is assigned.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }

        /// <summary>
        /// Zero maps to null instead of a wrapper.
        /// </summary>
        public static global::WinUIExtensions.SuspendOrResumeEventArgs FromAbi(global::System.IntPtr thisPtr) => thisPtr == global::System.IntPtr.Zero ? null : (global::WinUIExtensions.SuspendOrResumeEventArgs)global::WinRT.MarshalInspectable<global::WinUIExtensions.SuspendOrResumeEventArgs>.FromAbi(thisPtr);

        internal SuspendOrResumeEventArgs(global::WinRT.IObjectReference objRef)
        {
            // The given reference is queried for this class's interface id; this path does not
            // register the wrapper or call the helper's Init.
            _inner = objRef.As(new Guid(global::ABI.WinUIExtensions.ISuspendOrResumeEventArgs.IID));
        }

        /// <summary>
        /// Equal exactly when both sides resolve to the same native pointer, with null standing in
        /// as zero; two separate native objects holding the same Suspend value are unequal.
        /// </summary>
        public static bool operator ==(SuspendOrResumeEventArgs x, SuspendOrResumeEventArgs y) => (x is null ? global::System.IntPtr.Zero : x.ThisPtr) == (y is null ? global::System.IntPtr.Zero : y.ThisPtr);
        public static bool operator !=(SuspendOrResumeEventArgs x, SuspendOrResumeEventArgs y) => !(x == y);
        public bool Equals(SuspendOrResumeEventArgs other) => this == other;
        /// <summary>
        /// A non-matching type or null returns false before the pointer comparison.
        /// </summary>
        public override bool Equals(object obj) => obj is SuspendOrResumeEventArgs && this == (SuspendOrResumeEventArgs)obj;
        /// <summary>
        /// Built on the pointer so it stays consistent with ==.
        /// </summary>
        public override int GetHashCode() => ThisPtr.GetHashCode();

        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        private ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            // The compare-exchange keeps only the first dictionary stored, so racing threads all
            // return the same one.
            Interlocked.CompareExchange(ref _queryInterfaceCache, new(), null);
            return _queryInterfaceCache;
        }

        /// <summary>
        /// Goes through the interlocked path only while the field is still null.
        /// </summary>
        ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();

        private ConcurrentDictionary<RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            // Same first-writer-wins publication as the query cache.
            Interlocked.CompareExchange(ref _additionalTypeData, new(), null);
            return _additionalTypeData;
        }

        ConcurrentDictionary<RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        /// <summary>
        /// Not cached; every read is a call to the native getter.
        /// </summary>
        public bool Suspend => global::ABI.WinUIExtensions.ISuspendOrResumeEventArgsMethods.get_Suspend(_objRef_global__WinUIExtensions_ISuspendOrResumeEventArgs);
        private bool IsOverridableInterface(Guid iid)
        {
            // Never claims an id, so IInspectable is the only id the first check in GetInterface
            // turns away.
            return false;
        }

        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref Guid iid, out IntPtr ppv)
        {
            // Gives the out pointer a zero value before any return.
            ppv = IntPtr.Zero;
            // IInspectable goes to the default handling instead of the native object.
            if (IsOverridableInterface(iid) || global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }

            // Other ids are answered by the native object; a non-negative HRESULT means ppv now
            // holds the interface.
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }

            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }

        internal sealed partial class _ISuspendOrResumeEventArgsFactory : global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
        {
            private global::WinRT.IObjectReference _obj;
            private ConcurrentDictionary<RuntimeTypeHandle, global::WinRT.IObjectReference> _queryInterfaceCache;
            private ConcurrentDictionary<RuntimeTypeHandle, object> _additionalTypeData;
            private global::System.IntPtr ThisPtr => _obj.ThisPtr;

            public _ISuspendOrResumeEventArgsFactory()
            {
                // Resolves the class's activation factory, cast to the interface identified
                // through ISuspendOrResumeEventArgsFactory's helper type.
                _obj = global::WinRT.ActivationFactory<global::WinUIExtensions.SuspendOrResumeEventArgs>.As(global::WinRT.GuidGenerator.GetIID(typeof(ISuspendOrResumeEventArgsFactory).GetHelperType()));
            }

            /// <summary>
            /// Initialised on first use of the nested type; a failure here surfaces as a type
            /// initialization error on the first constructor call.
            /// </summary>
            private static readonly _ISuspendOrResumeEventArgsFactory _instance = new();
            internal static _ISuspendOrResumeEventArgsFactory Instance => _instance;

            global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _obj;
            /// <summary>
            /// The factory reference is reported as not unwrappable, the opposite of the outer
            /// class.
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
