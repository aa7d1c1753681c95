using ABI.WinUIExtensions;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WinRT;
using Windows.Foundation;
#pragma warning disable 169    // warning CS0169: The field '...' is never used
#pragma warning disable 649    // warning CS0649: Field '...' is never assigned to, and will always have its default value null
#pragma warning disable 1591   // warning CS1591: Missing XML comment for publicly visible type or member '...'
namespace ABI.WinUIExtensions
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public struct SystemEvents
    {
        public static IObjectReference CreateMarshaler(global::WinUIExtensions.SystemEvents obj) => obj is not null ? MarshalInspectable<global::WinUIExtensions.SystemEvents>.CreateMarshaler<global::WinRT.Interop.IUnknownVftbl>(obj, new Guid(InterfaceIIDs.GetSystemEventsIID()), true) : null;
        public static ObjectReferenceValue CreateMarshaler2(global::WinUIExtensions.SystemEvents obj) => MarshalInspectable<object>.CreateMarshaler2(obj, new Guid(InterfaceIIDs.GetSystemEventsIID()), true);

        public static IntPtr GetAbi(IObjectReference value) => value is not null ? MarshalInterfaceHelper<object>.GetAbi(value) : IntPtr.Zero;

        public static global::WinUIExtensions.SystemEvents FromAbi(IntPtr thisPtr) => global::WinUIExtensions.SystemEvents.FromAbi(thisPtr);

        public static IntPtr FromManaged(global::WinUIExtensions.SystemEvents obj) => obj is not null ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;

        public static MarshalInterfaceHelper<global::WinUIExtensions.SystemEvents>.MarshalerArray CreateMarshalerArray(global::WinUIExtensions.SystemEvents[] array) => MarshalInterfaceHelper<global::WinUIExtensions.SystemEvents>.CreateMarshalerArray2(array, CreateMarshaler2);
        public static (int length, IntPtr data) GetAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.SystemEvents>.GetAbiArray(box);
        public static global::WinUIExtensions.SystemEvents[] FromAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.SystemEvents>.FromAbiArray(box, FromAbi);
        public static (int length, IntPtr data) FromManagedArray(global::WinUIExtensions.SystemEvents[] array) => MarshalInterfaceHelper<global::WinUIExtensions.SystemEvents>.FromManagedArray(array, FromManaged);
        public static void DisposeMarshaler(IObjectReference value) => MarshalInspectable<object>.DisposeMarshaler(value);
        public static void DisposeMarshalerArray(MarshalInterfaceHelper<global::WinUIExtensions.SystemEvents>.MarshalerArray array) => MarshalInterfaceHelper<global::WinUIExtensions.SystemEvents>.DisposeMarshalerArray(array);
        public static void DisposeAbi(IntPtr abi) => MarshalInspectable<object>.DisposeAbi(abi);
        public static unsafe void DisposeAbiArray(object box) => MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
