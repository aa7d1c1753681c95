// Stand-in for WinUI 3 (Microsoft.UI.Xaml) and the UI calls of the Windows Runtime that the
// crash dialog makes (Windows.UI.Popups, Windows.System.Launcher). Application.Start runs a
// UI-thread dispatcher on the calling thread; an exception thrown by a callback there is raised
// as Application.UnhandledException and, when no handler marks it handled, ends the process.
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;

namespace Microsoft.UI.Xaml
{
    public delegate void ApplicationInitializationCallback(ApplicationInitializationCallbackParams p);

    public delegate void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e);

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public sealed class ApplicationInitializationCallbackParams
    {
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public sealed class UnhandledExceptionEventArgs
    {
        internal UnhandledExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
        public string Message => Exception.Message;
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public event UnhandledExceptionEventHandler UnhandledException;

        /// <summary>
        /// Makes the calling thread the UI thread: the callback and everything posted to its
        /// synchronization context run there, one at a time, until the process ends.
        /// </summary>
        public static void Start(ApplicationInitializationCallback callback)
        {
            var dispatcher = new DispatcherSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(dispatcher);
            dispatcher.Post(_ => callback(new ApplicationInitializationCallbackParams()), null);
            dispatcher.Run();
        }

        /// <summary>
        /// Loads the XAML of a component into it; the crash dialog's loading is not part of this
        /// stand-in yet.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            throw new NotSupportedException("The WinUI stand-in does not load XAML yet: " + resourceLocator);
        }

        internal bool RaiseUnhandledException(Exception exception)
        {
            var args = new UnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        private sealed class DispatcherSynchronizationContext : SynchronizationContext
        {
            private readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state)
            {
                queue.Add((d, state));
            }

            internal void Run()
            {
                foreach (var (callback, state) in queue.GetConsumingEnumerable())
                {
                    try
                    {
                        callback(state);
                    }
                    catch (Exception exception) when (null != Application.Current && Application.Current.RaiseUnhandledException(exception))
                    {
                    }
                    catch (Exception exception)
                    {
                        ExceptionDispatchInfo.Throw(exception);
                    }
                }
            }
        }
    }

    public sealed class XamlRoot
    {
    }

    public class UIElement
    {
        public XamlRoot XamlRoot { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        public object DataContext { get; set; }
    }

    public class Window
    {
        public UIElement Content { get; set; }
    }
}

namespace Microsoft.UI.Xaml.Media
{
    public class ImageSource
    {
    }
}

namespace Microsoft.UI.Xaml.Media.Imaging
{
    public sealed class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; }
    }
}

namespace Microsoft.UI.Xaml.Controls
{
    public enum ContentDialogResult
    {
        None,
        Primary,
        Secondary
    }

    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public sealed class ContentDialogClosingEventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// ShowAsync ends when Hide is called and no Closing handler cancels it.
    /// </summary>
    public class ContentDialog : ContentControl
    {
        private TaskCompletionSource<ContentDialogResult> shown;

        public object Title { get; set; }

        public event TypedEventHandler<ContentDialog, ContentDialogClosingEventArgs> Closing;

        public Task<ContentDialogResult> ShowAsync()
        {
            shown = new TaskCompletionSource<ContentDialogResult>();
            return shown.Task;
        }

        public void Hide()
        {
            var args = new ContentDialogClosingEventArgs();
            Closing?.Invoke(this, args);
            if (!args.Cancel)
            {
                shown?.TrySetResult(ContentDialogResult.None);
            }
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : Control
    {
        public string Text { get; set; }
        public string PlaceholderText { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;
    }

    public class CheckBox : ContentControl
    {
        public bool? IsChecked { get; set; }

        public event RoutedEventHandler Click;
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }
}

namespace Microsoft.UI.Xaml.Documents
{
    public sealed class HyperlinkClickEventArgs
    {
    }

    public class Run
    {
        public string Text { get; set; }
    }

    public class Hyperlink
    {
        public Uri NavigateUri { get; set; }

        public event TypedEventHandler<Hyperlink, HyperlinkClickEventArgs> Click;
    }
}

namespace Windows.UI.Popups
{
    public sealed class MessageDialog
    {
        private readonly string content;

        public MessageDialog(string content)
        {
            this.content = content;
        }

        public Task ShowAsync()
        {
            Console.WriteLine(content);
            return Task.CompletedTask;
        }
    }
}

namespace Windows.System
{
    using Windows.Storage;

    public static class Launcher
    {
        public static Task<bool> LaunchFolderAsync(StorageFolder folder)
        {
            Console.WriteLine("Opened folder: " + folder.Path);
            return Task.FromResult(global::System.IO.Directory.Exists(folder.Path));
        }
    }
}
