/*
 * Converts WinUIExtensions.DisplayChangedEventArgs between managed objects and native Windows
 * Runtime pointers by forwarding to MarshalInspectable and MarshalInterfaceHelper with one fixed
 * IID. Marshalers come in two forms: an IObjectReference from CreateMarshaler and an
 * ObjectReferenceValue from CreateMarshaler2. The second form feeds both FromManaged and the array
 * marshaler.
 */
namespace ABI.WinUIExtensions
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.InteropServices;
    using global::WinRT;
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct DisplayChangedEventArgs
    {
        /// <summary>
        /// Checks for null before calling the generic marshaler and returns null, so no native
        /// reference is created.
        /// </summary>
        public static IObjectReference CreateMarshaler(global::WinUIExtensions.DisplayChangedEventArgs obj) => (obj is not null) ? MarshalInspectable<global::WinUIExtensions.DisplayChangedEventArgs>.CreateMarshaler<WinRT.Interop.IUnknownVftbl>(obj, new Guid("d43e490e-4a80-5620-966f-eb3bdc1a7a57"), true) : null;
        public static WinRT.ObjectReferenceValue CreateMarshaler2(global::WinUIExtensions.DisplayChangedEventArgs obj) => MarshalInspectable<object>.CreateMarshaler2(obj, new Guid("d43e490e-4a80-5620-966f-eb3bdc1a7a57"), true);
        /// <summary>
        /// A null reference, as CreateMarshaler returns for a null object, gives IntPtr.Zero.
        /// </summary>
        public static IntPtr GetAbi(WinRT.IObjectReference value) => (value is not null) ? MarshalInterfaceHelper<object>.GetAbi(value) : IntPtr.Zero;
        /// <summary>
        /// Turning a native pointer into an object is left to the projected class's FromAbi;
        /// FromAbiArray uses this method for each element.
        /// </summary>
        public static global::WinUIExtensions.DisplayChangedEventArgs FromAbi(IntPtr thisPtr) => global::WinUIExtensions.DisplayChangedEventArgs.FromAbi(thisPtr);
        /// <summary>
        /// Detach transfers the reference to the caller, who releases it with DisposeAbi.
        /// </summary>
        public static IntPtr FromManaged(global::WinUIExtensions.DisplayChangedEventArgs obj) => (obj is not null) ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;
        public static MarshalInterfaceHelper<global::WinUIExtensions.DisplayChangedEventArgs>.MarshalerArray CreateMarshalerArray(global::WinUIExtensions.DisplayChangedEventArgs[] array) => MarshalInterfaceHelper<global::WinUIExtensions.DisplayChangedEventArgs>.CreateMarshalerArray2(array, (o) => CreateMarshaler2(o));
        public static (int length, IntPtr data) GetAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.DisplayChangedEventArgs>.GetAbiArray(box);
        public static global::WinUIExtensions.DisplayChangedEventArgs[] FromAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.DisplayChangedEventArgs>.FromAbiArray(box, global::ABI.WinUIExtensions.DisplayChangedEventArgs.FromAbi);
        public static (int length, IntPtr data) FromManagedArray(global::WinUIExtensions.DisplayChangedEventArgs[] array) => MarshalInterfaceHelper<global::WinUIExtensions.DisplayChangedEventArgs>.FromManagedArray(array, (o) => FromManaged(o));
        /// <summary>
        /// Frees a marshaler obtained from CreateMarshaler.
        /// </summary>
        public static unsafe void DisposeMarshaler(WinRT.IObjectReference value) => MarshalInspectable<object>.DisposeMarshaler(value);
        public static unsafe void DisposeMarshalerArray(MarshalInterfaceHelper<global::WinUIExtensions.DisplayChangedEventArgs>.MarshalerArray array) => MarshalInterfaceHelper<global::WinUIExtensions.DisplayChangedEventArgs>.DisposeMarshalerArray(array);
        public static unsafe void DisposeAbi(IntPtr abi) => MarshalInspectable<object>.DisposeAbi(abi);
        /// <summary>
        /// Frees an array produced by FromManagedArray, which is passed in boxed form.
        /// </summary>
        public static unsafe void DisposeAbiArray(object box) => MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
