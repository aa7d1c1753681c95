/*
 * Marshals WinUIExtensions.BindableVector objects and arrays across the Windows Runtime boundary
 * through the WinRT helper classes. Outgoing objects are wrapped as references and later released
 * by the matching Dispose method, while incoming pointers are turned back into objects by the
 * projected class's own FromAbi.
 */
namespace ABI.WinUIExtensions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.InteropServices;
    using global::WinRT;
    
    /// <summary>
    /// Marshaling helpers for BindableVector. The interface requested is BindableVector's own,
    /// IBindableVector, whose IID comes from its helper type.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct BindableVector
    {
        /// <summary>
        /// The IID is recomputed through GuidGenerator on every call rather than stored; null input
        /// yields a null reference instead of a marshaler.
        /// </summary>
        public static IObjectReference CreateMarshaler(global::WinUIExtensions.BindableVector obj) => (obj is not null) ? MarshalInspectable<global::WinUIExtensions.BindableVector>.CreateMarshaler<WinRT.Interop.IUnknownVftbl>(obj, global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(global::WinUIExtensions.IBindableVector))), true) : null;
        public static WinRT.ObjectReferenceValue CreateMarshaler2(global::WinUIExtensions.BindableVector obj) => MarshalInspectable<object>.CreateMarshaler2(obj, global::WinRT.GuidGenerator.GetIID(global::WinRT.TypeExtensions.GetHelperType(typeof(global::WinUIExtensions.IBindableVector))), true);
        /// <summary>
        /// Returns IntPtr.Zero for a null reference, which pairs with the null result
        /// CreateMarshaler gives for a null object.
        /// </summary>
        public static IntPtr GetAbi(WinRT.IObjectReference value) => (value is not null) ? MarshalInterfaceHelper<object>.GetAbi(value) : IntPtr.Zero;
        public static global::WinUIExtensions.BindableVector FromAbi(IntPtr thisPtr) => global::WinUIExtensions.BindableVector.FromAbi(thisPtr);
        /// <summary>
        /// Detach moves ownership of the native reference to the caller, who releases it through
        /// DisposeAbi; a null object gives IntPtr.Zero with nothing to release.
        /// </summary>
        public static IntPtr FromManaged(global::WinUIExtensions.BindableVector obj) => (obj is not null) ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;
        /// <summary>
        /// Builds one marshaler per element through CreateMarshaler2; the result is released with
        /// DisposeMarshalerArray.
        /// </summary>
        public static MarshalInterfaceHelper<global::WinUIExtensions.BindableVector>.MarshalerArray CreateMarshalerArray(global::WinUIExtensions.BindableVector[] array) => MarshalInterfaceHelper<global::WinUIExtensions.BindableVector>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        public static (int length, IntPtr data) GetAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.BindableVector>.GetAbiArray(box);
        /// <summary>
        /// Each native element is converted through this struct's FromAbi, which forwards to the
        /// projected class.
        /// </summary>
        public static global::WinUIExtensions.BindableVector[] FromAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.BindableVector>.FromAbiArray(box, global::ABI.WinUIExtensions.BindableVector.FromAbi);
        public static (int length, IntPtr data) FromManagedArray(global::WinUIExtensions.BindableVector[] array) => MarshalInterfaceHelper<global::WinUIExtensions.BindableVector>.FromManagedArray(array, (o) => FromManaged(o));
        public static unsafe void DisposeMarshaler(WinRT.IObjectReference value) => MarshalInspectable<object>.DisposeMarshaler(value);
        public static unsafe void DisposeMarshalerArray(MarshalInterfaceHelper<global::WinUIExtensions.BindableVector>.MarshalerArray array) => MarshalInterfaceHelper<global::WinUIExtensions.BindableVector>.DisposeMarshalerArray(array);
        /// <summary>
        /// Releases a pointer obtained from FromManaged.
        /// </summary>
        public static unsafe void DisposeAbi(IntPtr abi) => MarshalInspectable<object>.DisposeAbi(abi);
        public static unsafe void DisposeAbiArray(object box) => MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
