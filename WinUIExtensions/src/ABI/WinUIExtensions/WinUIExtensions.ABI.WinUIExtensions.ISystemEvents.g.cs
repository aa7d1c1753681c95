using ABI.WinUIExtensions;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using WinRT;
using Windows.Foundation;
using WinUIExtensions;
#pragma warning disable 169    // warning CS0169: The field '...' is never used
#pragma warning disable 649    // warning CS0649: Field '...' is never assigned to, and will always have its default value null
#pragma warning disable 1591   // warning CS1591: Missing XML comment for publicly visible type or member '...'
namespace ABI.WinUIExtensions
{
    internal static partial class ISystemEventsMethods
    {
        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>>> MakeDisplayChangedTable() { _ = Interlocked.CompareExchange(ref _DisplayChanged_, new ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>>>(), null); return _DisplayChanged_; }
        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>>> _DisplayChanged => _DisplayChanged_ ?? MakeDisplayChangedTable();

        public static unsafe (Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>>, Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.DisplayChangedEventArgs>>) Get_DisplayChanged(global::WinRT.IObjectReference _obj, object _thisObj)
        {
            return _DisplayChanged.GetValue(_thisObj, (key) => CreateDisplayChangedEventSource(_obj, key)).EventActions;
        }

        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>>> MakeEnteringOrLeavingBackgroundTable() { _ = Interlocked.CompareExchange(ref _EnteringOrLeavingBackground_, new ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>>>(), null); return _EnteringOrLeavingBackground_; }
        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>>> _EnteringOrLeavingBackground => _EnteringOrLeavingBackground_ ?? MakeEnteringOrLeavingBackgroundTable();

        public static unsafe (Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>>, Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.EnteringOrLeavingBackgroundEventArgs>>) Get_EnteringOrLeavingBackground(global::WinRT.IObjectReference _obj, object _thisObj)
        {
            return _EnteringOrLeavingBackground.GetValue(_thisObj, (key) => CreateEnteringOrLeavingBackgroundEventSource(_obj, key)).EventActions;
        }

        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>>> MakeFontChangedTable() { _ = Interlocked.CompareExchange(ref _FontChanged_, new ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>>>(), null); return _FontChanged_; }
        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>>> _FontChanged => _FontChanged_ ?? MakeFontChangedTable();

        public static unsafe (Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>>, Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.FontChangedEventArgs>>) Get_FontChanged(global::WinRT.IObjectReference _obj, object _thisObj)
        {
            return _FontChanged.GetValue(_thisObj, (key) => CreateFontChangedEventSource(_obj, key)).EventActions;
        }

        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>>> MakeRegistryPowerValuesChangedTable() { _ = Interlocked.CompareExchange(ref _RegistryPowerValuesChanged_, new ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>>>(), null); return _RegistryPowerValuesChanged_; }
        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>>> _RegistryPowerValuesChanged => _RegistryPowerValuesChanged_ ?? MakeRegistryPowerValuesChangedTable();

        public static unsafe (Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>>, Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.RegistryPowerValuesChangedEventArgs>>) Get_RegistryPowerValuesChanged(global::WinRT.IObjectReference _obj, object _thisObj)
        {
            return _RegistryPowerValuesChanged.GetValue(_thisObj, (key) => CreateRegistryPowerValuesChangedEventSource(_obj, key)).EventActions;
        }

        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>>> MakeSuspendOrResumeTable() { _ = Interlocked.CompareExchange(ref _SuspendOrResume_, new ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>>>(), null); return _SuspendOrResume_; }
        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>>> _SuspendOrResume => _SuspendOrResume_ ?? MakeSuspendOrResumeTable();

        public static unsafe (Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>>, Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.SuspendOrResumeEventArgs>>) Get_SuspendOrResume(global::WinRT.IObjectReference _obj, object _thisObj)
        {
            return _SuspendOrResume.GetValue(_thisObj, (key) => CreateSuspendOrResumeEventSource(_obj, key)).EventActions;
        }

        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>>> MakeThemeChangedTable() { _ = Interlocked.CompareExchange(ref _ThemeChanged_, new ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>>>(), null); return _ThemeChanged_; }
        private static ConditionalWeakTable<object, EventSource<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>>> _ThemeChanged => _ThemeChanged_ ?? MakeThemeChangedTable();

        public static unsafe (Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>>, Action<global::Windows.Foundation.TypedEventHandler<global::WinUIExtensions.SystemEvents, global::WinUIExtensions.ThemeChangedEventArgs>>) Get_ThemeChanged(global::WinRT.IObjectReference _obj, object _thisObj)
        {
            return _ThemeChanged.GetValue(_thisObj, (key) => CreateThemeChangedEventSource(_obj, key)).EventActions;
        }
    }
}
