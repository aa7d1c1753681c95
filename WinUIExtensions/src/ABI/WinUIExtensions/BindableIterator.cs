/*
 * Converts WinUIExtensions.BindableIterator objects to and from the native interface pointers used
 * at the Windows Runtime boundary, one element or one array at a time, by delegating to the WinRT
 * marshaling helpers with a fixed IID. Each conversion that hands out a pointer or reference has a
 * matching Dispose method that releases it.
 */
namespace ABI.WinUIExtensions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.InteropServices;
    using global::WinRT;
    
    /// <summary>
    /// The attribute hides this struct from IntelliSense; it holds no fields and every member is
    /// static.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct BindableIterator
    {
        /// <summary>
        /// A null object gives a null reference rather than a marshaler, and GetAbi turns that null
        /// back into IntPtr.Zero.
        /// </summary>
        public static IObjectReference CreateMarshaler(global::WinUIExtensions.BindableIterator obj) => (obj is not null) ? MarshalInspectable<global::WinUIExtensions.BindableIterator>.CreateMarshaler<WinRT.Interop.IUnknownVftbl>(obj, new Guid("87c2c522-ca4f-5ac5-8369-325e775c11f7"), true) : null;
        /// <summary>
        /// Unlike CreateMarshaler, this makes no null test of its own; null handling is left to
        /// MarshalInspectable.
        /// </summary>
        public static WinRT.ObjectReferenceValue CreateMarshaler2(global::WinUIExtensions.BindableIterator obj) => MarshalInspectable<object>.CreateMarshaler2(obj, new Guid("87c2c522-ca4f-5ac5-8369-325e775c11f7"), true);
        public static IntPtr GetAbi(WinRT.IObjectReference value) => (value is not null) ? MarshalInterfaceHelper<object>.GetAbi(value) : IntPtr.Zero;
        public static global::WinUIExtensions.BindableIterator FromAbi(IntPtr thisPtr) => global::WinUIExtensions.BindableIterator.FromAbi(thisPtr);
        /// <summary>
        /// Detach hands the caller the reference held by the marshaler, so the returned pointer is
        /// released through DisposeAbi rather than by the marshaler; null maps to IntPtr.Zero.
        /// </summary>
        public static IntPtr FromManaged(global::WinUIExtensions.BindableIterator obj) => (obj is not null) ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;
        public static MarshalInterfaceHelper<global::WinUIExtensions.BindableIterator>.MarshalerArray CreateMarshalerArray(global::WinUIExtensions.BindableIterator[] array) => MarshalInterfaceHelper<global::WinUIExtensions.BindableIterator>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        public static (int length, IntPtr data) GetAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.BindableIterator>.GetAbiArray(box);
        public static global::WinUIExtensions.BindableIterator[] FromAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.BindableIterator>.FromAbiArray(box, global::ABI.WinUIExtensions.BindableIterator.FromAbi);
        /// <summary>
        /// Each element goes through FromManaged, so the array holds detached references that
        /// DisposeAbiArray releases.
        /// </summary>
        public static (int length, IntPtr data) FromManagedArray(global::WinUIExtensions.BindableIterator[] array) => MarshalInterfaceHelper<global::WinUIExtensions.BindableIterator>.FromManagedArray(array, (o) => FromManaged(o));
        public static unsafe void DisposeMarshaler(WinRT.IObjectReference value) => MarshalInspectable<object>.DisposeMarshaler(value);
        public static unsafe void DisposeMarshalerArray(MarshalInterfaceHelper<global::WinUIExtensions.BindableIterator>.MarshalerArray array) => MarshalInterfaceHelper<global::WinUIExtensions.BindableIterator>.DisposeMarshalerArray(array);
        public static unsafe void DisposeAbi(IntPtr abi) => MarshalInspectable<object>.DisposeAbi(abi);
        public static unsafe void DisposeAbiArray(object box) => MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
