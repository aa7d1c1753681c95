/*
 * Wraps a Windows Runtime object as the managed ThemeChangedEventArgs type, and supplies the event
 * plumbing that lets managed TypedEventHandler delegates subscribe to SystemEvents events. The
 * wrapper holds a single native object reference in _inner. Identity, equality, hashing and
 * interface queries all resolve through that reference's native pointer. Two concurrent
 * dictionaries are created lazily on first access and are exposed to the runtime through
 * IWinRTObject. Each of the six event source classes turns a managed handler into a native
 * marshaler on subscription, and its nested EventState builds one invoke delegate that forwards
 * native callbacks to the handler held at call time.
 */
#pragma warning disable 0169 // The field '...' is never used
#pragma warning disable 0414 // The field '...' is assigned but its value is never used
#pragma warning disable 0649 // Field '...' is never assigned to
#pragma warning disable 8305 // Type 'Point' is for evaluation purposes only and is subject to change or removal in future updates.
namespace WinUIExtensions
{
    [global::WinRT.WindowsRuntimeType("WinUIExtensions")]
    [global::WinRT.WindowsRuntimeHelperType(typeof(global::ABI.WinUIExtensions.ThemeChangedEventArgs))]
    [global::WinRT.ProjectedRuntimeClass(typeof(global::WinUIExtensions.IThemeChangedEventArgs))]
    [global::WinRT.ObjectReferenceWrapper("_inner")]
    public sealed partial class ThemeChangedEventArgs : global::System.Runtime.InteropServices.ICustomQueryInterface, global::WinRT.IWinRTObject, global::System.Runtime.InteropServices.IDynamicInterfaceCastable
    {
        /// <summary>
        /// Reads the pointer from _inner when it is set, and otherwise goes through the
        /// IWinRTObject.NativeObject view. Equality, hashing and registration all key on this
        /// value.
        /// </summary>
        private global::System.IntPtr ThisPtr => _inner?.ThisPtr ?? ((global::WinRT.IWinRTObject)this).NativeObject.ThisPtr;
        /// <summary>
        /// The default-interface reference is the same _inner object, so no separate interface
        /// query is made for it.
        /// </summary>
        private global::WinRT.IObjectReference _objRef_global__WinUIExtensions_IThemeChangedEventArgs => _inner;
        private global::WinUIExtensions.IThemeChangedEventArgs _default => null;
        /// <summary>
        /// The chained constructor activates a fresh native instance through the activation factory
        /// and hands it to the internal constructor, which narrows it to the IID. That must happen
        /// first, because the body reads ThisPtr and passes _inner on, and both require _inner to
        /// be assigned.
        /// </summary>
        public ThemeChangedEventArgs() :
            this(global::WinRT.ActivationFactory<ThemeChangedEventArgs>.ActivateInstance<global::WinRT.Interop.IUnknownVftbl>())
        {
            // Associates this managed wrapper with its native pointer in the runtime's ComWrappers
            // support layer.
            global::WinRT.ComWrappersSupport.RegisterObjectForInterface(this, ThisPtr);
            global::WinRT.ComWrappersHelper.Init(_inner, false);
        }

        /// <summary>
        /// A zero pointer short-circuits to null without touching the marshaler; any other pointer
        /// is handed to MarshalInspectable to obtain the managed wrapper.
        /// </summary>
        public static global::WinUIExtensions.ThemeChangedEventArgs FromAbi(global::System.IntPtr thisPtr) => thisPtr == global::System.IntPtr.Zero ? null : global::WinRT.MarshalInspectable<global::WinUIExtensions.ThemeChangedEventArgs>.FromAbi(thisPtr);
        /// <summary>
        /// Used both by the public constructor and for wrapping existing native objects; every
        /// other member relies on the _inner reference set here.
        /// </summary>
        internal ThemeChangedEventArgs(global::WinRT.IObjectReference objRef)
        {
            // Queries the incoming reference for the IID supplied by IidProvider and keeps the
            // resulting reference as the wrapper's only native handle.
            _inner = objRef.As(new global::System.Guid(IidProvider.GetThemeChangedEventArgsIid()));
        }

        /// <summary>
        /// Compares native pointers, not managed references, so two distinct wrapper objects over
        /// the same native instance are equal. A null side counts as IntPtr.Zero: null == null is
        /// true, and null against a live wrapper with pointer 0x1000 compares Zero with 0x1000 and
        /// yields false.
        /// </summary>
        public static bool operator ==(ThemeChangedEventArgs x, global::WinUIExtensions.ThemeChangedEventArgs y) => (x is null ? global::System.IntPtr.Zero : x.ThisPtr) == (y is null ? global::System.IntPtr.Zero : y.ThisPtr);
        public static bool operator !=(ThemeChangedEventArgs x, global::WinUIExtensions.ThemeChangedEventArgs y) => !(x == y);
        /// <summary>
        /// Delegates to the operator so that typed equality follows the same pointer rule.
        /// </summary>
        public bool Equals(ThemeChangedEventArgs other) => this == other;
        /// <summary>
        /// A null argument or an object of any other type fails the pattern match and returns false
        /// before any pointer is read.
        /// </summary>
        public override bool Equals(object obj) => obj is ThemeChangedEventArgs that && this == that;
        /// <summary>
        /// Hashes the same pointer that equality compares, so wrappers that are equal always
        /// produce equal hash codes.
        /// </summary>
        public override int GetHashCode() => ThisPtr.GetHashCode();
        bool global::WinRT.IWinRTObject.HasUnwrappableNativeObject => true;
        /// <summary>
        /// Returns the same reference used for ThisPtr and for GetInterface's TryAs query.
        /// </summary>
        global::WinRT.IObjectReference global::WinRT.IWinRTObject.NativeObject => _inner;
        /// <summary>
        /// Thread-safe lazy creation: CompareExchange stores the new dictionary only if the field
        /// is still null. If two threads race, both allocate, but only the first store sticks. Each
        /// thread then returns the field rather than its own allocation, so both get the same
        /// instance.
        /// </summary>
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> MakeQueryInterfaceCache()
        {
            _ = global::System.Threading.Interlocked.CompareExchange(ref _queryInterfaceCache, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference>(), null);
            return _queryInterfaceCache;
        }

        /// <summary>
        /// The common path reads the field directly; only a null field falls through to the
        /// creation method.
        /// </summary>
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, global::WinRT.IObjectReference> global::WinRT.IWinRTObject.QueryInterfaceCache => _queryInterfaceCache ?? MakeQueryInterfaceCache();
        /// <summary>
        /// Same lazy, race-tolerant pattern as the query-interface cache, applied to the per-type
        /// data dictionary.
        /// </summary>
        private global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> MakeAdditionalTypeData()
        {
            // A losing thread's dictionary is discarded, because the returned value is re-read
            // from the field after the exchange.
            _ = global::System.Threading.Interlocked.CompareExchange(ref _additionalTypeData, new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object>(), null);
            return _additionalTypeData;
        }

        /// <summary>
        /// Returns the existing dictionary when present and creates it only on first use.
        /// </summary>
        global::System.Collections.Concurrent.ConcurrentDictionary<global::System.RuntimeTypeHandle, object> global::WinRT.IWinRTObject.AdditionalTypeData => _additionalTypeData ?? MakeAdditionalTypeData();
        /// <summary>
        /// Returns false for every IID, so the first condition in GetInterface never selects the
        /// early return by itself.
        /// </summary>
        private bool IsOverridableInterface(global::System.Guid iid)
        {
            return false;
        }

        /// <summary>
        /// Answers COM interface queries from the native side by forwarding them to the wrapped
        /// native object, except for IInspectable.
        /// </summary>
        global::System.Runtime.InteropServices.CustomQueryInterfaceResult global::System.Runtime.InteropServices.ICustomQueryInterface.GetInterface(ref global::System.Guid iid, out global::System.IntPtr ppv)
        {
            // Ensures every NotHandled path reports a zero pointer.
            ppv = global::System.IntPtr.Zero;
            // IInspectable is left NotHandled so that the default handling answers it instead of
            // the wrapped native object.
            if (IsOverridableInterface(iid) ||
                global::WinRT.InterfaceIIDs.IInspectable_IID == iid)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
            }
            // TryAs returns an HRESULT; any non-negative value counts as success and ppv carries
            // the resulting interface pointer. A negative HRESULT falls through to NotHandled.
            if (((global::WinRT.IWinRTObject)this).NativeObject.TryAs(iid, out ppv) >= 0)
            {
                return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.Handled;
            }
            return global::System.Runtime.InteropServices.CustomQueryInterfaceResult.NotHandled;
        }
    }
}
namespace WinRT
{
    /// <summary>
    /// Event source for SystemEvents events whose arguments are
    /// EnteringOrLeavingBackgroundEventArgs. The constructor passes the native object reference and
    /// a factory that produces the sender's CCW to the base EventSource, which holds them for
    /// subscription.
    /// </summary>
    internal sealed class @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_EnteringOrLeavingBackgroundEventArgs_ : global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>>
    {
        internal @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_EnteringOrLeavingBackgroundEventArgs_(global::WinRT.IObjectReference nativeObjectReference, global::WinRT.CreateCCWForObject<global::WinUIExtensions.SystemEvents> objReferenceFactory) : base(nativeObjectReference, objReferenceFactory)
        {
        }

        /// <summary>
        /// Converts the managed handler into the native marshaler value through the ABI
        /// TypedEventHandler helper for this argument type.
        /// </summary>
        protected override global::WinRT.ObjectReferenceValue CreateMarshaler(global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs> del)
        {
            return global::ABI.Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>.CreateMarshaler2(del);
        }

        /// <summary>
        /// Creates the per-event state from the native pointer of the source object and the base
        /// class's _index.
        /// </summary>
        protected override global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>>.State CreateEventState() => new EventState(this._obj.ThisPtr, _index);
        /// <summary>
        /// Holds the subscription state for one event; the base State keeps the combined managed
        /// handler in del.
        /// </summary>
        private sealed class EventState: global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>>.State
        {
            public EventState(global::System.IntPtr obj, int index) : base(obj, index)
            {
            }

            /// <summary>
            /// Builds one forwarding delegate. Because del is read on each invocation, handlers
            /// added or removed later take effect without rebuilding this delegate.
            /// </summary>
            protected override global::System.Delegate GetEventInvoke()
            {
                return new global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>((sender, args) => 
                {
                    // del is stored as a plain Delegate, so it is cast back to the typed handler
                    // before it is invoked.
                    var handler = (global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>)del;
                    // When every handler has been removed, del is null and a native raise is
                    // silently ignored.
                    if (handler is not null)
                        handler(sender, args);
                });
            }
        }
    }
    /// <summary>
    /// Same subscription pattern, specialised for FontChangedEventArgs from SystemEvents.
    /// </summary>
    internal sealed class @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_FontChangedEventArgs_ : global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>>
    {
        internal @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_FontChangedEventArgs_(global::WinRT.IObjectReference nativeObjectReference, global::WinRT.CreateCCWForObject<global::WinUIExtensions.SystemEvents> objReferenceFactory) : base(nativeObjectReference, objReferenceFactory)
        {
        }

        /// <summary>
        /// Marshals a font-change handler through the ABI helper for the FontChangedEventArgs
        /// delegate type.
        /// </summary>
        protected override global::WinRT.ObjectReferenceValue CreateMarshaler(global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs> del)
        {
            return global::ABI.Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>.CreateMarshaler2(del);
        }

        /// <summary>
        /// Pairs the native source pointer with this event's _index to form the state object.
        /// </summary>
        protected override global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>>.State CreateEventState() => new EventState(this._obj.ThisPtr, _index);
        private sealed class EventState: global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>>.State
        {
            public EventState(global::System.IntPtr obj, int index) : base(obj, index)
            {
            }

            /// <summary>
            /// The returned wrapper defers to del at call time instead of capturing a handler when
            /// it is created.
            /// </summary>
            protected override global::System.Delegate GetEventInvoke()
            {
                return new global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>((sender, args) => 
                {
                    var handler = (global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>)del;
                    // A null del means no managed subscribers remain, so the callback does
                    // nothing.
                    if (handler is not null)
                        handler(sender, args);
                });
            }
        }
    }
    /// <summary>
    /// Event source for theme changes, carrying the ThemeChangedEventArgs wrapper defined above as
    /// its argument type.
    /// </summary>
    internal sealed class @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_ThemeChangedEventArgs_ : global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>>
    {
        internal @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_ThemeChangedEventArgs_(global::WinRT.IObjectReference nativeObjectReference, global::WinRT.CreateCCWForObject<global::WinUIExtensions.SystemEvents> objReferenceFactory) : base(nativeObjectReference, objReferenceFactory)
        {
        }

        /// <summary>
        /// Produces the native marshaler for a TypedEventHandler over SystemEvents and
        /// ThemeChangedEventArgs.
        /// </summary>
        protected override global::WinRT.ObjectReferenceValue CreateMarshaler(global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs> del)
        {
            return global::ABI.Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>.CreateMarshaler2(del);
        }

        /// <summary>
        /// The state is keyed by the native pointer and the event index inherited from EventSource.
        /// </summary>
        protected override global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>>.State CreateEventState() => new EventState(this._obj.ThisPtr, _index);
        private sealed class EventState: global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>>.State
        {
            public EventState(global::System.IntPtr obj, int index) : base(obj, index)
            {
            }

            /// <summary>
            /// Forwards sender and args unchanged to the handler currently stored in del.
            /// </summary>
            protected override global::System.Delegate GetEventInvoke()
            {
                return new global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>((sender, args) => 
                {
                    var handler = (global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>)del;
                    // Skips invocation when del is null, for example after the last handler is
                    // removed.
                    if (handler is not null)
                        handler(sender, args);
                });
            }
        }
    }
    /// <summary>
    /// Event source for registry power value changes, using RegistryPowerValuesChangedEventArgs as
    /// the argument type.
    /// </summary>
    internal sealed class @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_RegistryPowerValuesChangedEventArgs_ : global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>>
    {
        internal @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_RegistryPowerValuesChangedEventArgs_(global::WinRT.IObjectReference nativeObjectReference, global::WinRT.CreateCCWForObject<global::WinUIExtensions.SystemEvents> objReferenceFactory) : base(nativeObjectReference, objReferenceFactory)
        {
        }

        /// <summary>
        /// Wraps the managed handler for native use through the matching ABI TypedEventHandler
        /// helper.
        /// </summary>
        protected override global::WinRT.ObjectReferenceValue CreateMarshaler(global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs> del)
        {
            return global::ABI.Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.CreateMarshaler2(del);
        }

        /// <summary>
        /// Creates the state from this source's native pointer and _index, as in the other event
        /// sources.
        /// </summary>
        protected override global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>>.State CreateEventState() => new EventState(this._obj.ThisPtr, _index);
        private sealed class EventState: global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>>.State
        {
            public EventState(global::System.IntPtr obj, int index) : base(obj, index)
            {
            }

            /// <summary>
            /// Returns a single forwarding delegate that reads del each time it fires.
            /// </summary>
            protected override global::System.Delegate GetEventInvoke()
            {
                return new global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>((sender, args) => 
                {
                    var handler = (global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>)del;
                    // Guards against a null del so that raises arriving with no subscribers are
                    // ignored.
                    if (handler is not null)
                        handler(sender, args);
                });
            }
        }
    }
    /// <summary>
    /// Event source for display changes, carrying DisplayChangedEventArgs.
    /// </summary>
    internal sealed class @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_DisplayChangedEventArgs_ : global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>>
    {
        internal @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_DisplayChangedEventArgs_(global::WinRT.IObjectReference nativeObjectReference, global::WinRT.CreateCCWForObject<global::WinUIExtensions.SystemEvents> objReferenceFactory) : base(nativeObjectReference, objReferenceFactory)
        {
        }

        /// <summary>
        /// Builds the native marshaler for the DisplayChangedEventArgs handler type.
        /// </summary>
        protected override global::WinRT.ObjectReferenceValue CreateMarshaler(global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs> del)
        {
            return global::ABI.Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>.CreateMarshaler2(del);
        }

        /// <summary>
        /// Binds the event state to the native pointer held by _obj and to this event's _index.
        /// </summary>
        protected override global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>>.State CreateEventState() => new EventState(this._obj.ThisPtr, _index);
        private sealed class EventState: global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>>.State
        {
            public EventState(global::System.IntPtr obj, int index) : base(obj, index)
            {
            }

            /// <summary>
            /// The forwarding delegate looks up del on each raise, so the current subscriber set is
            /// always the one invoked.
            /// </summary>
            protected override global::System.Delegate GetEventInvoke()
            {
                return new global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>((sender, args) => 
                {
                    var handler = (global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>)del;
                    // A null del means nothing is subscribed; the raise returns without calling
                    // anything.
                    if (handler is not null)
                        handler(sender, args);
                });
            }
        }
    }
    /// <summary>
    /// Event source for suspend and resume notifications, using SuspendOrResumeEventArgs as the
    /// argument type.
    /// </summary>
    internal sealed class @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_SuspendOrResumeEventArgs_ : global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>>
    {
        internal @_EventSource_global__Windows_Foundation_TypedEventHandler_global__WinUIExtensions_SystemEvents__global__WinUIExtensions_SuspendOrResumeEventArgs_(global::WinRT.IObjectReference nativeObjectReference, global::WinRT.CreateCCWForObject<global::WinUIExtensions.SystemEvents> objReferenceFactory) : base(nativeObjectReference, objReferenceFactory)
        {
        }

        /// <summary>
        /// Marshals the suspend/resume handler through the ABI helper for its delegate type.
        /// </summary>
        protected override global::WinRT.ObjectReferenceValue CreateMarshaler(global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs> del)
        {
            return global::ABI.Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>.CreateMarshaler2(del);
        }

        /// <summary>
        /// Constructs the state from the native source pointer and the inherited _index.
        /// </summary>
        protected override global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>>.State CreateEventState() => new EventState(this._obj.ThisPtr, _index);
        private sealed class EventState: global::WinRT.EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>>.State
        {
            public EventState(global::System.IntPtr obj, int index) : base(obj, index)
            {
            }

            /// <summary>
            /// Produces the forwarding delegate that reads del at invocation time.
            /// </summary>
            protected override global::System.Delegate GetEventInvoke()
            {
                return new global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>((sender, args) => 
                {
                    var handler = (global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>)del;
                    // Invokes the handler only when del is non-null; otherwise the native raise is
                    // dropped.
                    if (handler is not null)
                        handler(sender, args);
                });
            }
        }
    }
}
