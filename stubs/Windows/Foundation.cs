// Stand-in for the Windows Runtime's async interop (IAsyncOperation and AsTask) and
// Windows.Foundation's TypedEventHandler. Async calls here are Task and Task<T>, and they finish
// on the calling thread, so callers may block on them from the UI thread.
using System;
using System.Threading.Tasks;

namespace System
{
    public static class WindowsRuntimeSystemExtensions
    {
        public static Task AsTask(this Task task)
        {
            return task;
        }

        public static Task<T> AsTask<T>(this Task<T> task)
        {
            return task;
        }
    }
}

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    /// <summary>
    /// Runs an operation at once and hands its result or its exception back in a task, as a
    /// Windows Runtime async operation reports them.
    /// </summary>
    internal static class AsyncOperation
    {
        internal static Task<T> Run<T>(Func<T> operation)
        {
            try
            {
                return Task.FromResult(operation());
            }
            catch (Exception exception)
            {
                return Task.FromException<T>(exception);
            }
        }

        internal static Task Run(Action operation)
        {
            return Run<object>(() =>
            {
                operation();
                return null;
            });
        }
    }
}
