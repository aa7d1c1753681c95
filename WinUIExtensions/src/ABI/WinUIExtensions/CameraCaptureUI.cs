/*
 * Moves WinUIExtensions.CameraCaptureUI instances between managed code and Windows Runtime
 * interface pointers, for single values and arrays, requesting the interface by a fixed IID.
 * Marshalers and pointers handed out here are freed with the Dispose method of the same shape.
 */
namespace ABI.WinUIExtensions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.InteropServices;
    using global::WinRT;
    
    /// <summary>
    /// EditorBrowsable Never keeps this static-only helper out of IntelliSense listings.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct CameraCaptureUI
    {
        /// <summary>
        /// The IID literal is repeated in CreateMarshaler2; changing one without the other would
        /// make the two paths request different interfaces.
        /// </summary>
        public static IObjectReference CreateMarshaler(global::WinUIExtensions.CameraCaptureUI obj) => (obj is not null) ? MarshalInspectable<global::WinUIExtensions.CameraCaptureUI>.CreateMarshaler<WinRT.Interop.IUnknownVftbl>(obj, new Guid("430e00a1-6e45-5dce-af0a-dfd828163c0b"), true) : null;
        public static WinRT.ObjectReferenceValue CreateMarshaler2(global::WinUIExtensions.CameraCaptureUI obj) => MarshalInspectable<object>.CreateMarshaler2(obj, new Guid("430e00a1-6e45-5dce-af0a-dfd828163c0b"), true);
        public static IntPtr GetAbi(WinRT.IObjectReference value) => (value is not null) ? MarshalInterfaceHelper<object>.GetAbi(value) : IntPtr.Zero;
        public static global::WinUIExtensions.CameraCaptureUI FromAbi(IntPtr thisPtr) => global::WinUIExtensions.CameraCaptureUI.FromAbi(thisPtr);
        /// <summary>
        /// A null object maps to IntPtr.Zero; otherwise the detached pointer owns a reference that
        /// the caller frees with DisposeAbi.
        /// </summary>
        public static IntPtr FromManaged(global::WinUIExtensions.CameraCaptureUI obj) => (obj is not null) ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;
        public static MarshalInterfaceHelper<global::WinUIExtensions.CameraCaptureUI>.MarshalerArray CreateMarshalerArray(global::WinUIExtensions.CameraCaptureUI[] array) => MarshalInterfaceHelper<global::WinUIExtensions.CameraCaptureUI>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        /// <summary>
        /// Returns the length and data pointer of a boxed native array.
        /// </summary>
        public static (int length, IntPtr data) GetAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.CameraCaptureUI>.GetAbiArray(box);
        public static global::WinUIExtensions.CameraCaptureUI[] FromAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.CameraCaptureUI>.FromAbiArray(box, global::ABI.WinUIExtensions.CameraCaptureUI.FromAbi);
        /// <summary>
        /// Elements are converted through FromManaged, so null elements become IntPtr.Zero entries
        /// and the rest are detached references freed by DisposeAbiArray.
        /// </summary>
        public static (int length, IntPtr data) FromManagedArray(global::WinUIExtensions.CameraCaptureUI[] array) => MarshalInterfaceHelper<global::WinUIExtensions.CameraCaptureUI>.FromManagedArray(array, (o) => FromManaged(o));
        public static unsafe void DisposeMarshaler(WinRT.IObjectReference value) => MarshalInspectable<object>.DisposeMarshaler(value);
        public static unsafe void DisposeMarshalerArray(MarshalInterfaceHelper<global::WinUIExtensions.CameraCaptureUI>.MarshalerArray array) => MarshalInterfaceHelper<global::WinUIExtensions.CameraCaptureUI>.DisposeMarshalerArray(array);
        public static unsafe void DisposeAbi(IntPtr abi) => MarshalInspectable<object>.DisposeAbi(abi);
        public static unsafe void DisposeAbiArray(object box) => MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
