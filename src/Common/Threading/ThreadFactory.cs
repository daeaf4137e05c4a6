using System.Threading;

namespace Nokia.Multimedia.Euphoria.Common.Threading
{
    /// <summary>
    /// Creates the threads that the library runs its background work on.
    /// </summary>
    public static class ThreadFactory
    {
        /// <summary>
        /// Creates a thread, not yet started, that runs the specified method at the specified priority.
        /// </summary>
        /// <param name="start">The method the thread runs.</param>
        /// <param name="priority">The scheduling priority of the thread.</param>
        /// <returns>The new thread.</returns>
        public static Thread CreateThread(ThreadStart start, ThreadPriority priority)
        {
            Thread thread = new Thread(start);
            thread.Priority = priority;
            return thread;
        }
    }
}
