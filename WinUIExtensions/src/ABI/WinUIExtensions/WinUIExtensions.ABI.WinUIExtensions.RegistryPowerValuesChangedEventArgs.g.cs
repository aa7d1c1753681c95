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
    public struct RegistryPowerValuesChangedEventArgs
    {
        public static IObjectReference CreateMarshaler(global::WinUIExtensions.RegistryPowerValuesChangedEventArgs obj) => obj is not null ? MarshalInspectable<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.CreateMarshaler<global::WinRT.Interop.IUnknownVftbl>(obj, new Guid(InterfaceIIDs.GetRegistryPowerValuesChangedEventArgsIID()), true) : null;
        public static ObjectReferenceValue CreateMarshaler2(global::WinUIExtensions.RegistryPowerValuesChangedEventArgs obj) => MarshalInspectable<object>.CreateMarshaler2(obj, new Guid(InterfaceIIDs.GetRegistryPowerValuesChangedEventArgsIID()), true);

        public static IntPtr GetAbi(IObjectReference value) => value is not null ? MarshalInterfaceHelper<object>.GetAbi(value) : IntPtr.Zero;

        public static global::WinUIExtensions.RegistryPowerValuesChangedEventArgs FromAbi(IntPtr thisPtr) => global::WinUIExtensions.RegistryPowerValuesChangedEventArgs.FromAbi(thisPtr);

        public static IntPtr FromManaged(global::WinUIExtensions.RegistryPowerValuesChangedEventArgs obj) => obj is not null ? CreateMarshaler2(obj).Detach() : IntPtr.Zero;

        public static MarshalInterfaceHelper<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.MarshalerArray CreateMarshalerArray(global::WinUIExtensions.RegistryPowerValuesChangedEventArgs[] array) => MarshalInterfaceHelper<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.CreateMarshalerArray2(array, CreateMarshaler2);
        public static (int length, IntPtr data) GetAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.GetAbiArray(box);
        public static global::WinUIExtensions.RegistryPowerValuesChangedEventArgs[] FromAbiArray(object box) => MarshalInterfaceHelper<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.FromAbiArray(box, FromAbi);
        public static (int length, IntPtr data) FromManagedArray(global::WinUIExtensions.RegistryPowerValuesChangedEventArgs[] array) => MarshalInterfaceHelper<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.FromManagedArray(array, FromManaged);
        public static void DisposeMarshaler(IObjectReference value) => MarshalInspectable<object>.DisposeMarshaler(value);
        public static void DisposeMarshalerArray(MarshalInterfaceHelper<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.MarshalerArray array) => MarshalInterfaceHelper<global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>.DisposeMarshalerArray(array);
        public static void DisposeAbi(IntPtr abi) => MarshalInspectable<object>.DisposeAbi(abi);
        public static unsafe void DisposeAbiArray(object box) => MarshalInspectable<object>.DisposeAbiArray(box);
    }
}
