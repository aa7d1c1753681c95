// Stand-in for WinUI 3 (Microsoft.UI.Xaml) and the UI calls of the Windows Runtime that the
// crash dialog makes (Windows.UI.Popups, Windows.System.Launcher, WinRT.Interop's window handle).
// Application.Start runs a UI-thread dispatcher on the calling thread; an exception thrown by a
// callback there is raised as Application.UnhandledException and, when no handler marks it
// handled, ends the process.
// LoadComponent builds a .xaml file into its component; a plain console renderer shows the open
// dialog and takes its input.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using Windows.UI.Popups;
using Windows.Foundation;

namespace Microsoft.UI.Xaml
{
    public delegate void ApplicationInitializationCallback(ApplicationInitializationCallbackParams p);

    public delegate void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e);

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public sealed class ApplicationInitializationCallbackParams
    {
    }

    public sealed class LaunchActivatedEventArgs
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
            dispatcher.Post(_ =>
            {
                callback(new ApplicationInitializationCallbackParams());
                Current?.OnLaunched(new LaunchActivatedEventArgs());
            }, null);
            dispatcher.Run();
        }

        protected virtual void OnLaunched(LaunchActivatedEventArgs args)
        {
        }

        /// <summary>
        /// Ends the UI thread's dispatcher, and so Start, once the work queued before it is done.
        /// </summary>
        public void Exit()
        {
            SynchronizationContext.Current.Post(_ => exiting = true, null);
        }

        private static bool exiting;

        /// <summary>
        /// Loads the XAML that ms-appx:///&lt;path&gt; names, from the app's folder, into the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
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

                    if (exiting)
                    {
                        return;
                    }
                }
            }
        }
    }

    public sealed class XamlRoot
    {
    }

    /// <summary>
    /// Holds the {Binding} of an element's properties; bindings take their values from the
    /// DataContext, and a TwoWay binding writes a change of the element's property back to it.
    /// </summary>
    public class DependencyObject
    {
        private readonly List<(string Property, string Path, bool TwoWay)> bindings = new List<(string, string, bool)>();
        private object source;

        internal void AddBinding(string property, string path, bool twoWay)
        {
            bindings.Add((property, path, twoWay));
        }

        /// <summary>
        /// Bindings are read once, when DataContext is set. Unlike the real binding engine, nothing
        /// follows later changes of the source through INotifyPropertyChanged, and a path that
        /// names no property throws here instead of failing silently.
        /// </summary>
        internal void ApplyBindings(object dataContext)
        {
            source = dataContext;
            foreach (var binding in bindings)
            {
                PropertyInfo target = GetType().GetProperty(binding.Property);
                target.SetValue(this, XamlLoader.Convert(dataContext.GetType().GetProperty(binding.Path).GetValue(dataContext), target.PropertyType));
            }
        }

        protected void OnPropertyChanged(string property, object value)
        {
            foreach (var binding in bindings.Where(binding => binding.TwoWay && binding.Property == property && null != source))
            {
                PropertyInfo path = source.GetType().GetProperty(binding.Path);
                path.SetValue(source, XamlLoader.Convert(value, path.PropertyType));
            }
        }

        internal virtual IEnumerable<DependencyObject> ChildNodes => Enumerable.Empty<DependencyObject>();

        internal virtual void AddChild(DependencyObject child)
        {
            throw new InvalidOperationException(GetType().Name + " takes no child elements");
        }

        internal IEnumerable<DependencyObject> DescendantsAndSelf()
        {
            return new[] { this }.Concat(ChildNodes.SelectMany(child => child.DescendantsAndSelf()));
        }
    }

    public class UIElement : DependencyObject
    {
        public XamlRoot XamlRoot { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        private object dataContext;

        public string Name { get; set; }

        /// <summary>
        /// Setting it binds this element and the elements under it.
        /// </summary>
        public object DataContext
        {
            get
            {
                return dataContext;
            }
            set
            {
                // Only elements already in the tree are bound, whereas the real DataContext is
                // inherited, so elements added later also pick it up.
                dataContext = value;
                foreach (DependencyObject element in DescendantsAndSelf())
                {
                    element.ApplyBindings(value);
                }
            }
        }
    }

    public class Window
    {
        private static int windows;
        private UIElement content;

        /// <summary>
        /// The handle is a per-process counter starting at 1, not an OS window handle; it is enough
        /// for the owner check in MessageDialog.
        /// </summary>
        internal IntPtr Handle { get; } = new IntPtr(Interlocked.Increment(ref windows));

        /// <summary>
        /// Shows the window's content in the console renderer.
        /// </summary>
        public void Activate()
        {
            ConsoleRenderer.Open(content);
        }

        public UIElement Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
                // A null Content throws NullReferenceException here, whereas the real Window
                // accepts null.
                content.XamlRoot = new XamlRoot();
            }
        }
    }

    /// <summary>
    /// Builds the elements of a .xaml file into a component: each element as the stand-in control
    /// of its name, x:Name into the component's field, event attributes to the component's
    /// handlers, other attributes to properties; layout attributes the stand-in has no property
    /// for are left out.
    /// </summary>
    internal static class XamlLoader
    {
        internal static void Load(object component, Uri resourceLocator)
        {
            // Reads the .xaml text from the app folder at run time, whereas the real LoadComponent
            // loads the compiled XAML (.xbf) packaged with the app.
            string file = Path.Combine(AppContext.BaseDirectory, resourceLocator.AbsolutePath.TrimStart('/'));
            Build(XDocument.Load(file).Root, (DependencyObject)component, component);
        }

        private static DependencyObject Build(XElement element, DependencyObject instance, object component)
        {
            // An element with no matching type here makes First throw InvalidOperationException,
            // whereas the real parser raises XamlParseException.
            instance ??= (DependencyObject)Activator.CreateInstance(typeof(Application).Assembly.GetTypes()
                .First(type => type.Name == element.Name.LocalName && type.Namespace.StartsWith("Microsoft.UI.Xaml")));
            const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            foreach (XAttribute attribute in element.Attributes().Where(attribute => !attribute.IsNamespaceDeclaration && "Class" != attribute.Name.LocalName))
            {
                string name = attribute.Name.LocalName;
                EventInfo handler = instance.GetType().GetEvent(name);
                PropertyInfo property = instance.GetType().GetProperty(name);
                Match binding = Regex.Match(attribute.Value, @"^\{Binding\s+(\w+)\s*(,\s*Mode=(\w+)\s*)?\}$");
                if ("Name" == name)
                {
                    component.GetType().GetField(attribute.Value, members)?.SetValue(component, instance);
                    if (instance is FrameworkElement framework)
                    {
                        framework.Name = attribute.Value;
                    }
                }
                else if (null != handler)
                {
                    handler.AddEventHandler(instance, component.GetType().GetMethod(attribute.Value, members).CreateDelegate(handler.EventHandlerType, component));
                }
                else if (null != property && binding.Success)
                {
                    instance.AddBinding(name, binding.Groups[1].Value, "TwoWay" == binding.Groups[3].Value);
                }
                else if (null != property)
                {
                    property.SetValue(instance, Convert(attribute.Value, property.PropertyType));
                }
            }

            foreach (XElement child in element.Elements())
            {
                instance.AddChild(Build(child, null, component));
            }
            return instance;
        }

        internal static object Convert(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (null == value)
            {
                return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            }
            if (target == typeof(Uri) && value is string uri)
            {
                return new Uri(uri);
            }
            // Strings become other types only through ChangeType, so an enum name or a structured
            // value such as a Thickness throws here, whereas real XAML converts them.
            return value is string text && target != typeof(string) && target != typeof(object)
                ? System.Convert.ChangeType(text, target, CultureInfo.InvariantCulture) : value;
        }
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

        internal override IEnumerable<DependencyObject> ChildNodes => Content is DependencyObject child ? new[] { child } : Enumerable.Empty<DependencyObject>();

        internal override void AddChild(DependencyObject child)
        {
            Content = child;
        }
    }

    public class StackPanel : FrameworkElement
    {
        public IList<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<DependencyObject> ChildNodes => Children;

        internal override void AddChild(DependencyObject child)
        {
            Children.Add((UIElement)child);
        }
    }

    public sealed class ContentDialogClosingEventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// ShowAsync shows the dialog over the window and ends when Hide is called and no Closing
    /// handler cancels it.
    /// </summary>
    public class ContentDialog : ContentControl
    {
        private TaskCompletionSource<ContentDialogResult> shown;

        public object Title { get; set; }

        public event TypedEventHandler<ContentDialog, ContentDialogClosingEventArgs> Closing;

        /// <summary>
        /// Nothing checks that XamlRoot is set or that no other dialog is open, so dialogs can
        /// stack here, whereas the real ShowAsync throws in both cases. Only Hide completes the
        /// task, so the result is always None.
        /// </summary>
        public Task<ContentDialogResult> ShowAsync()
        {
            shown = new TaskCompletionSource<ContentDialogResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            ConsoleRenderer.Open(this);
            return shown.Task;
        }

        public void Hide()
        {
            var args = new ContentDialogClosingEventArgs();
            Closing?.Invoke(this, args);
            if (!args.Cancel)
            {
                ConsoleRenderer.Close(this);
                shown?.TrySetResult(ContentDialogResult.None);
            }
        }
    }

    public class TextBlock : FrameworkElement
    {
        private readonly List<DependencyObject> inlines = new List<DependencyObject>();

        public string Text { get; set; }

        internal override IEnumerable<DependencyObject> ChildNodes => inlines;

        internal override void AddChild(DependencyObject child)
        {
            inlines.Add(child);
        }
    }

    public class TextBox : Control
    {
        /// <summary>
        /// Starts as null, whereas the real TextBox.Text starts as an empty string.
        /// </summary>
        private string text;

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                // Writes back to a TwoWay source on every change, whereas the real TextBox by
                // default does so only when it loses focus.
                OnPropertyChanged(nameof(Text), value);
            }
        }

        public string PlaceholderText { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class CheckBox : ContentControl
    {
        private bool? isChecked = false;

        public bool? IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                OnPropertyChanged(nameof(IsChecked), value);
            }
        }

        public event RoutedEventHandler Click;

        internal void Toggle()
        {
            // Flips only between true and false, whereas a real three-state CheckBox also passes
            // through null.
            IsChecked = true != IsChecked;
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    /// <summary>
    /// A plain console renderer. The open dialog (else the window) is printed, then takes one line
    /// of input per enabled text box (empty keeps the text), per check box ("y" toggles it and
    /// raises its Click), and one for the button or link to choose (its number or its text); a
    /// message dialog takes one line to close. Input is awaited off the UI thread, which goes on
    /// with its other work meanwhile.
    /// </summary>
    internal static class ConsoleRenderer
    {
        private static readonly List<object> surfaces = new List<object>();
        private static bool running;

        internal static void Open(object surface)
        {
            surfaces.Add(surface);
            if (!running)
            {
                running = true;
                SynchronizationContext.Current.Post(Pass, null);
            }
        }

        internal static void Close(object surface)
        {
            surfaces.Remove(surface);
        }

        private static async void Pass(object state)
        {
            running = 0 < surfaces.Count && await Interact(surfaces[surfaces.Count - 1]);
            if (running)
            {
                SynchronizationContext.Current.Post(Pass, null);
            }
        }

        /// <summary>
        /// One round of printing and input on the topmost surface; false when the input has ended.
        /// </summary>
        private static async Task<bool> Interact(object surface)
        {
            Console.WriteLine();
            if (surface is MessageDialog message)
            {
                Console.WriteLine("=== Message ===");
                Console.WriteLine(message.Content);
                Console.WriteLine("[button] Close");
                string closing = await Ask("press Enter to close");
                Close(message);
                message.Closed();
                return null != closing;
            }

            var elements = ((UIElement)surface).DescendantsAndSelf().ToList();
            var choices = new List<(string Label, Action Choose)>();
            if (surface is ContentDialog dialog)
            {
                Console.WriteLine("=== " + dialog.Title + " ===");
            }
            foreach (DependencyObject element in elements)
            {
                switch (element)
                {
                    case TextBlock block when !string.IsNullOrEmpty(block.Text):
                        Console.WriteLine(block.Text);
                        break;
                    case TextBox box:
                        Console.WriteLine("[text" + (box.IsEnabled ? string.Empty : ", disabled") + "] " + (box.Text ?? string.Empty) + " (" + Label(box) + ")");
                        break;
                    case CheckBox check:
                        Console.WriteLine((true == check.IsChecked ? "[x] " : "[ ] ") + check.Content);
                        break;
                    case Hyperlink link:
                        string text = string.Concat(link.Inlines.OfType<Run>().Select(run => run.Text));
                        Console.WriteLine("[link " + (choices.Count + 1) + "] " + text + (null == link.NavigateUri ? string.Empty : " <" + link.NavigateUri + ">"));
                        choices.Add((text, link.RaiseClick));
                        break;
                    case Button button:
                        Console.WriteLine("[button " + (choices.Count + 1) + "] " + button.Content);
                        choices.Add((button.Content?.ToString(), button.RaiseClick));
                        break;
                }
            }

            foreach (DependencyObject element in elements)
            {
                if (element is TextBox box && box.IsEnabled)
                {
                    string line = await Ask(Label(box));
                    if (null == line)
                    {
                        return false;
                    }
                    if (0 < line.Length)
                    {
                        box.Text = line;
                    }
                }
                else if (element is CheckBox check && check.IsEnabled)
                {
                    string line = await Ask("toggle \"" + check.Content + "\"? (y/n)");
                    if (null == line)
                    {
                        return false;
                    }
                    if ("y".Equals(line.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        check.Toggle();
                    }
                }
            }

            string choice = await Ask("choose a button or link (number or text)");
            if (null == choice)
            {
                return false;
            }
            choices.Where((option, index) => (index + 1).ToString() == choice.Trim() || choice.Trim().Equals(option.Label, StringComparison.OrdinalIgnoreCase))
                .Select(option => option.Choose).FirstOrDefault()?.Invoke();
            return true;
        }

        private static string Label(TextBox box)
        {
            return string.IsNullOrEmpty(box.PlaceholderText) ? box.Name : box.PlaceholderText;
        }

        private static Task<string> Ask(string prompt)
        {
            return Task.Run(() =>
            {
                Console.Write(prompt + "> ");
                string line = Console.In.ReadLine();
                if (Console.IsInputRedirected)
                {
                    Console.WriteLine(line);
                }
                return line;
            });
        }
    }
}

namespace Microsoft.UI.Xaml.Documents
{
    public sealed class HyperlinkClickEventArgs
    {
    }

    public class Run : DependencyObject
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// Click raises the handlers; a NavigateUri is opened, here by printing it.
    /// </summary>
    public class Hyperlink : DependencyObject
    {
        internal List<DependencyObject> Inlines { get; } = new List<DependencyObject>();

        public Uri NavigateUri { get; set; }

        public event TypedEventHandler<Hyperlink, HyperlinkClickEventArgs> Click;

        internal override IEnumerable<DependencyObject> ChildNodes => Inlines;

        internal override void AddChild(DependencyObject child)
        {
            Inlines.Add(child);
        }

        internal void RaiseClick()
        {
            Click?.Invoke(this, new HyperlinkClickEventArgs());
            if (null != NavigateUri)
            {
                Console.WriteLine("Opened link: " + NavigateUri);
            }
        }
    }
}

namespace Windows.UI.Popups
{
    /// <summary>
    /// Shown over everything in the console renderer; ShowAsync ends when it is closed. As in a
    /// desktop app, it needs its owner window's handle first (InitializeWithWindow).
    /// </summary>
    public sealed class MessageDialog
    {
        private readonly TaskCompletionSource<object> closed = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);

        public MessageDialog(string content)
        {
            Content = content;
        }

        internal string Content { get; }

        internal IntPtr Owner { get; set; }

        public Task ShowAsync()
        {
            if (IntPtr.Zero == Owner)
            {
                throw new global::System.Runtime.InteropServices.COMException("Invalid window handle.", unchecked((int)0x80070578));
            }
            Microsoft.UI.Xaml.Controls.ConsoleRenderer.Open(this);
            return closed.Task;
        }

        internal void Closed()
        {
            closed.TrySetResult(null);
        }
    }
}

namespace WinRT.Interop
{
    /// <summary>
    /// A window's handle, and handing it to a message dialog as its owner.
    /// </summary>
    public static class WindowNative
    {
        public static IntPtr GetWindowHandle(object target)
        {
            return ((Microsoft.UI.Xaml.Window)target).Handle;
        }
    }

    public static class InitializeWithWindow
    {
        /// <summary>
        /// Only a MessageDialog is accepted and any other target fails the cast, whereas the real
        /// method takes any object that implements IInitializeWithWindow, such as the pickers.
        /// </summary>
        public static void Initialize(object target, IntPtr hwnd)
        {
            ((Windows.UI.Popups.MessageDialog)target).Owner = hwnd;
        }
    }
}

namespace Windows.System
{
    using Windows.Storage;

    /// <summary>
    /// Opening a folder is shown by printing its path.
    /// </summary>
    public static class Launcher
    {
        public static Task<bool> LaunchFolderAsync(StorageFolder folder)
        {
            Console.WriteLine("Opened folder: " + folder.Path);
            // Nothing is launched; the result only says whether the directory exists, whereas the
            // real call reports whether the folder was opened.
            return Task.FromResult(global::System.IO.Directory.Exists(folder.Path));
        }
    }
}
