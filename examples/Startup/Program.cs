using System;
using System.IO;
using System.Linq;
using System.Threading;
using Nokia.Multimedia.Euphoria.Common;
using Nokia.Multimedia.Euphoria.Common.CommandLines;

namespace Startup
{
    /// <summary>
    /// What an application does at its start: configures the Factory, then queues its command line.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            FactoryConfiguration.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Factory.xml"));
            ICommandLineQueue queue = Factory.GetInstance<ICommandLineQueue>();
            Console.WriteLine("ICommandLineQueue -> " + queue.GetType().FullName);

            using (ManualResetEvent queued = new ManualResetEvent(false))
            {
                queue.CommandQueued += delegate { queued.Set(); };
                queue.QueueCommandLine(string.Join(" ", args.Select(arg => arg.Contains(" ") ? "\"" + arg + "\"" : arg)));
                if (!queued.WaitOne(TimeSpan.FromSeconds(5)))
                {
                    Console.WriteLine("No command queued.");
                    return;
                }

                // dequeue before the event is disposed: the queue's timer raises CommandQueued while commands wait
                for (CommandLine command = queue.DequeueCommandLine(); command.Command != CommandArg.None; command = queue.DequeueCommandLine())
                {
                    Console.WriteLine(command.Command + ": " + string.Join(" | ", command.Parameters ?? new string[0]));
                }
            }
        }
    }
}
