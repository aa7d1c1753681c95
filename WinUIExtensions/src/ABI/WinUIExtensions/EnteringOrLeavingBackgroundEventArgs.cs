/*
 * Bridges WinUIExtensions.EnteringOrLeavingBackgroundEventArgs objects and native Windows Runtime
 * pointers for single values and arrays, delegating the work to MarshalInspectable and
 * MarshalInterfaceHelper with a fixed IID. Outbound calls either build marshalers or detach raw
 * pointers. Inbound calls rebuild objects through the projected class's FromAbi. Whatever is
 * handed out has a Dispose counterpart here that releases it.
 */
namespace ABI.WinUIExtensions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.InteropServices;
    using global::WinRT;
    
    /// <summary>
    /// The struct holds no fields and every member is static; the attribute hides it from
    /// IntelliSense.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct EnteringOrLeavingBackgroundEventArgs
    {
        /// <summary>
        /// Returns null for a null object; otherwise it returns a reference to the interface named
        /// by the IID, which CreateMarshaler2 repeats.
        /// </summary>
        public static IObjectReference CreateMarshaler(global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs obj) => (obj is not null) ? MarshalInspectable<global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>.CreateMarshaler<WinRT.Interop.IUnknownVftbl>(obj, new Guid("d677062a-60d9-598b-9e58-7105752de7ba"), true) : null;
        public static WinRT.ObjectReferenceValue CreateMarshaler2(global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs obj) => MarshalInspectable<object>.CreateMarshaler2(obj, new Guid("d677062a-60d9-598b-9e58-7105752de7ba"), true);
        public static IntPtr GetAbi(WinRT.IObjectReference value) => (value is not null) ? MarshalInterfaceHelper<object>.GetAbi(value) : IntPtr.Zero;
        public static global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs FromAbi(IntPtr thisPtr) => global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs.FromAbi(thisPtr);
        /// <summary>
        /// Detach gives the caller ownership of the native reference, to be released by DisposeAbi;
        /// null becomes IntPtr.Zero.
        /// </summary>
        public static IntPtr FromManaged(global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs obj) => (obj is not null) ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;
        /// <summary>
        /// Each element is marshaled through CreateMarshaler2, and the returned array is released
        /// with DisposeMarshalerArray.
        /// </summary>
        public static MarshalInterfaceHelper<global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>.MarshalerArray CreateMarshalerArray(global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs[] array) => MarshalInterfaceHelper<global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        public static (int length, IntPtr data) GetAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>.GetAbiArray(box);
        public static global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs[] FromAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>.FromAbiArray(box, global::ABI.WinUIExtensions.EnteringOrLeavingBackgroundEventArgs.FromAbi);
        /// <summary>
        /// Produces a detached pointer for each element via FromManaged; release the boxed result
        /// with DisposeAbiArray.
        /// </summary>
        public static (int length, IntPtr data) FromManagedArray(global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs[] array) => MarshalInterfaceHelper<global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>.FromManagedArray(array, (o) => FromManaged(o));
        public static unsafe void DisposeMarshaler(WinRT.IObjectReference value) => MarshalInspectable<object>.DisposeMarshaler(value);
        /// <summary>
        /// Counterpart to CreateMarshalerArray.
        /// </summary>
        public static unsafe void DisposeMarshalerArray(MarshalInterfaceHelper<global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>.MarshalerArray array) => MarshalInterfaceHelper<global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>.DisposeMarshalerArray(array);
        public static unsafe void DisposeAbi(IntPtr abi) => MarshalInspectable<object>.DisposeAbi(abi);
        public static unsafe void DisposeAbiArray(object box) => MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
