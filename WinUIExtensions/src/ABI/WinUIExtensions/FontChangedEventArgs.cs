/*
 * Carries WinUIExtensions.FontChangedEventArgs objects across the Windows Runtime boundary as
 * interface pointers, singly or in arrays, by forwarding to the WinRT marshaling helpers with a
 * fixed IID. Pointers made by FromManaged and FromManagedArray carry references owned by the
 * caller until DisposeAbi or DisposeAbiArray releases them.
 */
namespace ABI.WinUIExtensions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.InteropServices;
    using global::WinRT;
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct FontChangedEventArgs
    {
        /// <summary>
        /// A null object maps to a null reference. The IID literal is shared with CreateMarshaler2;
        /// if only one were changed, the two paths would ask for different interfaces.
        /// </summary>
        public static IObjectReference CreateMarshaler(global::WinUIExtensions.FontChangedEventArgs obj) => (obj is not null) ? MarshalInspectable<global::WinUIExtensions.FontChangedEventArgs>.CreateMarshaler<WinRT.Interop.IUnknownVftbl>(obj, new Guid("8edeb9d9-b8e4-522f-9136-547ae053a69c"), true) : null;
        public static WinRT.ObjectReferenceValue CreateMarshaler2(global::WinUIExtensions.FontChangedEventArgs obj) => MarshalInspectable<object>.CreateMarshaler2(obj, new Guid("8edeb9d9-b8e4-522f-9136-547ae053a69c"), true);
        /// <summary>
        /// IntPtr.Zero stands in for a null reference.
        /// </summary>
        public static IntPtr GetAbi(WinRT.IObjectReference value) => (value is not null) ? MarshalInterfaceHelper<object>.GetAbi(value) : IntPtr.Zero;
        public static global::WinUIExtensions.FontChangedEventArgs FromAbi(IntPtr thisPtr) => global::WinUIExtensions.FontChangedEventArgs.FromAbi(thisPtr);
        /// <summary>
        /// Uses CreateMarshaler2 and then Detach, so the reference moves from the marshaler to the
        /// returned pointer, which is freed with DisposeAbi.
        /// </summary>
        public static IntPtr FromManaged(global::WinUIExtensions.FontChangedEventArgs obj) => (obj is not null) ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;
        public static MarshalInterfaceHelper<global::WinUIExtensions.FontChangedEventArgs>.MarshalerArray CreateMarshalerArray(global::WinUIExtensions.FontChangedEventArgs[] array) => MarshalInterfaceHelper<global::WinUIExtensions.FontChangedEventArgs>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        public static (int length, IntPtr data) GetAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.FontChangedEventArgs>.GetAbiArray(box);
        /// <summary>
        /// Each element is converted through this struct's FromAbi.
        /// </summary>
        public static global::WinUIExtensions.FontChangedEventArgs[] FromAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.FontChangedEventArgs>.FromAbiArray(box, global::ABI.WinUIExtensions.FontChangedEventArgs.FromAbi);
        public static (int length, IntPtr data) FromManagedArray(global::WinUIExtensions.FontChangedEventArgs[] array) => MarshalInterfaceHelper<global::WinUIExtensions.FontChangedEventArgs>.FromManagedArray(array, (o) => FromManaged(o));
        public static unsafe void DisposeMarshaler(WinRT.IObjectReference value) => MarshalInspectable<object>.DisposeMarshaler(value);
        public static unsafe void DisposeMarshalerArray(MarshalInterfaceHelper<global::WinUIExtensions.FontChangedEventArgs>.MarshalerArray array) => MarshalInterfaceHelper<global::WinUIExtensions.FontChangedEventArgs>.DisposeMarshalerArray(array);
        /// <summary>
        /// Releases a pointer returned by FromManaged.
        /// </summary>
        public static unsafe void DisposeAbi(IntPtr abi) => MarshalInspectable<object>.DisposeAbi(abi);
        /// <summary>
        /// Releases the boxed array returned by FromManagedArray.
        /// </summary>
        public static unsafe void DisposeAbiArray(object box) => MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
