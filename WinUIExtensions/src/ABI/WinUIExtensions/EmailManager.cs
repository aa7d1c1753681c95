/*
 * Marshals WinUIExtensions.EmailManager values, singly and in arrays, to and from Windows Runtime
 * interface pointers using a fixed IID and the WinRT helper classes. Each way out has a paired
 * release: DisposeMarshaler, DisposeMarshalerArray, DisposeAbi and DisposeAbiArray.
 */
namespace ABI.WinUIExtensions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.InteropServices;
    using global::WinRT;
    
    /// <summary>
    /// A stateless holder of static methods, hidden from editor completion.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct EmailManager
    {
        /// <summary>
        /// Null input short-circuits to a null reference and never reaches MarshalInspectable.
        /// </summary>
        public static IObjectReference CreateMarshaler(global::WinUIExtensions.EmailManager obj) => (obj is not null) ? MarshalInspectable<global::WinUIExtensions.EmailManager>.CreateMarshaler<WinRT.Interop.IUnknownVftbl>(obj, new Guid("f9ae8c44-8684-5cbd-bc12-b7e6764097c3"), true) : null;
        /// <summary>
        /// There is no null test here; FromManaged tests for null before calling it.
        /// </summary>
        public static WinRT.ObjectReferenceValue CreateMarshaler2(global::WinUIExtensions.EmailManager obj) => MarshalInspectable<object>.CreateMarshaler2(obj, new Guid("f9ae8c44-8684-5cbd-bc12-b7e6764097c3"), true);
        public static IntPtr GetAbi(WinRT.IObjectReference value) => (value is not null) ? MarshalInterfaceHelper<object>.GetAbi(value) : IntPtr.Zero;
        public static global::WinUIExtensions.EmailManager FromAbi(IntPtr thisPtr) => global::WinUIExtensions.EmailManager.FromAbi(thisPtr);
        /// <summary>
        /// Hands out a pointer whose reference now belongs to the caller through Detach; null gives
        /// IntPtr.Zero.
        /// </summary>
        public static IntPtr FromManaged(global::WinUIExtensions.EmailManager obj) => (obj is not null) ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;
        /// <summary>
        /// The per-element marshalers come from CreateMarshaler2 and are freed together by
        /// DisposeMarshalerArray.
        /// </summary>
        public static MarshalInterfaceHelper<global::WinUIExtensions.EmailManager>.MarshalerArray CreateMarshalerArray(global::WinUIExtensions.EmailManager[] array) => MarshalInterfaceHelper<global::WinUIExtensions.EmailManager>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        public static (int length, IntPtr data) GetAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.EmailManager>.GetAbiArray(box);
        /// <summary>
        /// Converts each native element through this struct's FromAbi, which defers to the
        /// projected class.
        /// </summary>
        public static global::WinUIExtensions.EmailManager[] FromAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.EmailManager>.FromAbiArray(box, global::ABI.WinUIExtensions.EmailManager.FromAbi);
        public static (int length, IntPtr data) FromManagedArray(global::WinUIExtensions.EmailManager[] array) => MarshalInterfaceHelper<global::WinUIExtensions.EmailManager>.FromManagedArray(array, (o) => FromManaged(o));
        /// <summary>
        /// Releases what CreateMarshaler produced; marshalers from CreateMarshalerArray go through
        /// DisposeMarshalerArray instead.
        /// </summary>
        public static unsafe void DisposeMarshaler(WinRT.IObjectReference value) => MarshalInspectable<object>.DisposeMarshaler(value);
        public static unsafe void DisposeMarshalerArray(MarshalInterfaceHelper<global::WinUIExtensions.EmailManager>.MarshalerArray array) => MarshalInterfaceHelper<global::WinUIExtensions.EmailManager>.DisposeMarshalerArray(array);
        public static unsafe void DisposeAbi(IntPtr abi) => MarshalInspectable<object>.DisposeAbi(abi);
        public static unsafe void DisposeAbiArray(object box) => MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
