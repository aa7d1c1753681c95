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
    public struct SuspendOrResumeEventArgs
    {
        public static IObjectReference CreateMarshaler(global::WinUIExtensions.SuspendOrResumeEventArgs obj) => obj is not null ? MarshalInspectable<global::WinUIExtensions.SuspendOrResumeEventArgs>.CreateMarshaler<global::WinRT.Interop.IUnknownVftbl>(obj, new Guid(InterfaceIIDs.GetSuspendOrResumeEventArgsIID()), true) : null;
        public static ObjectReferenceValue CreateMarshaler2(global::WinUIExtensions.SuspendOrResumeEventArgs obj) => MarshalInspectable<object>.CreateMarshaler2(obj, new Guid(InterfaceIIDs.GetSuspendOrResumeEventArgsIID()), true);

        public static IntPtr GetAbi(IObjectReference value) => value is not null ? MarshalInterfaceHelper<object>.GetAbi(value) : IntPtr.Zero;

        public static global::WinUIExtensions.SuspendOrResumeEventArgs FromAbi(IntPtr thisPtr) => global::WinUIExtensions.SuspendOrResumeEventArgs.FromAbi(thisPtr);

        public static IntPtr FromManaged(global::WinUIExtensions.SuspendOrResumeEventArgs obj) => obj is not null ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;

        public static MarshalInterfaceHelper<global::WinUIExtensions.SuspendOrResumeEventArgs>.MarshalerArray CreateMarshalerArray(global::WinUIExtensions.SuspendOrResumeEventArgs[] array) => MarshalInterfaceHelper<global::WinUIExtensions.SuspendOrResumeEventArgs>.CreateMarshalerArray2(array, CreateMarshaler2);
        public static (int length, IntPtr data) GetAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.SuspendOrResumeEventArgs>.GetAbiArray(box);
        public static global::WinUIExtensions.SuspendOrResumeEventArgs[] FromAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.SuspendOrResumeEventArgs>.FromAbiArray(box, FromAbi);
        public static (int length, IntPtr data) FromManagedArray(global::WinUIExtensions.SuspendOrResumeEventArgs[] array) => MarshalInterfaceHelper<global::WinUIExtensions.SuspendOrResumeEventArgs>.FromManagedArray(array, FromManaged);
        public static void DisposeMarshaler(IObjectReference value) => MarshalInspectable<object>.DisposeMarshaler(value);
        public static void DisposeMarshalerArray(MarshalInterfaceHelper<global::WinUIExtensions.SuspendOrResumeEventArgs>.MarshalerArray array) => MarshalInterfaceHelper<global::WinUIExtensions.SuspendOrResumeEventArgs>.DisposeMarshalerArray(array);
        public static void DisposeAbi(IntPtr abi) => MarshalInspectable<object>.DisposeAbi(abi);
        public static unsafe void DisposeAbiArray(object box) => MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
