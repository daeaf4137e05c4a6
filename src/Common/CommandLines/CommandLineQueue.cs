/*
 * Turns raw command-line strings and ready-made commands into CommandLine values held in a
 * synchronized queue, and raises CommandQueued every second while entries remain. A raw string is
 * split into slash-prefixed segments that CommandLineHelper parses; unknown words become FilePath
 * entries, and oviplayer music-player URIs are unpacked into one command per recognised query key.
 * Every enqueue passes through one method that turns a Play arriving within a second of the
 * previous Play into Queue, then re-arms a one-second timer. The event carries no data, so a
 * handler pulls entries with DequeueCommandLine; the timer parks itself on a tick that finds the
 * queue empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Threading;
using System.Diagnostics;

namespace Nokia.Multimedia.Euphoria.Common.CommandLines
{
    /// <summary>
    /// Provides a queue for handling command lines.  The queue provides 
    /// additional command line like paste and normalization features.
    /// </summary>
    public class CommandLineQueue : ICommandLineQueue, IDisposable
    {
        #region Fields

        /// <summary>
        /// Measures time since the last Play was enqueued; its lock also wraps every enqueue.
        /// </summary>
        private Stopwatch _timeBetweenPlayCommands = new Stopwatch();
        /// <summary>
        /// Holds boxed CommandLine values; the synchronized wrapper guards individual calls because
        /// the timer thread reads Count while callers enqueue and dequeue.
        /// </summary>
        private Queue _commandLines = Queue.Synchronized(new Queue());

        #endregion Fields

        #region EventHandlers & Event Related
        #region Public Events

        /// <summary>
        /// An Event that indicates a command line has been added to the command line queue.
        /// </summary>
        public event EventHandler CommandQueued;
        
        #endregion Public Events
        #endregion

        #region Event Handler Implementations
        /// <summary>
        /// Created on the first enqueue; it runs QueueProcessingTimer_Tick on a thread-pool thread
        /// one second after the latest enqueue and then every second until a tick finds the queue
        /// empty.
        /// </summary>
        private Timer _queueProcessingTimer;
        /// <summary>
        /// A second Play enqueued less than this many milliseconds after the previous one is turned
        /// into Queue.
        /// </summary>
        private const long CONSECUTIVE_PLAY_COMMAND_THRESHOLD_IN_MILLISECONDS = 1000; //Milliseconds

        #endregion Event Handler Implementations

        #region Methods
        #region Public Methods
        /// <summary>
        /// Raises the CommandLineQueued event.
        /// </summary>
        private void OnCommandLineQueued()
        {
            // Copying the delegate to a local means a handler removed on another thread cannot
            // leave a null between the check and the call.
            EventHandler handler = this.CommandQueued;
            if (handler != null)
            {
               handler(null, new EventArgs());
            }
        }

        /// <summary>
        /// The argument is the timer state, which is not used.
        /// </summary>
        private void QueueProcessingTimer_Tick(object dummy)
        {
            Queue commandLines = this._commandLines;
            if (commandLines != null && commandLines.Count > 0 && this.CommandQueued != null)
            {
                this.OnCommandLineQueued();
            }
            // Enqueue always calls StartProcessingQueue after adding, and that takes this same
            // lock, so a stop made here is followed by a re-arm if an item slipped in.
            lock (this)
            {
                // Dispose, taking this lock, nulls both the queue and the timer
                if (this._commandLines != null && this._commandLines.Count == 0)
                {
                    // Infinite due time and period park the timer without disposing it, so
                    // StartProcessingQueue can reuse it.
                    this._queueProcessingTimer.Change(Timeout.Infinite, Timeout.Infinite);
                }
            }
        }

        /// <summary>
        /// Pops a command line off the queue.
        /// </summary>
        /// <returns>The next command line in the queue.</returns>
        public CommandLine DequeueCommandLine()
        {
            // An empty queue yields default(CommandLine), whose Command is the enum's default
            // value and whose Parameters are null.
            CommandLine command = new CommandLine();

            if (this._commandLines != null && this._commandLines.Count > 0)
            {
                command = (CommandLine)this._commandLines.Dequeue();
            }
            return command;
        }

        /// <summary>
        /// Queues the command lines for processing.
        /// </summary>
        /// <param name="commandLine">Command Line string</param>
        public void QueueCommandLine(string commandLine)
        {
            // Strings containing the embedding switch are dropped, and nothing is queued while the
            // process launch mode is software update or fast start.
            if (!string.IsNullOrEmpty(commandLine) &&
                !CommandLineHelper.IsCommand(commandLine, CommandArg.Embedding) &&
                CommandLineHelper.LaunchMode != CommandLineLaunchMode.SoftwareUpdate &&
                CommandLineHelper.LaunchMode != CommandLineLaunchMode.FastStart)
            {
                this.EnqueueCommandLine(commandLine);
            }
        }

        /// <summary>
        /// Queues the command for processing.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="parameters">Command Line parameters.</param>
        public void QueueCommand(CommandArg command, params string[] parameters)
        {
            // With no extra arguments, params passes an empty array rather than null.
            this.EnqueueCommandLine(new CommandLine(command, parameters));
        }

        /// <summary>
        ///  Queues the command for processing.
        /// </summary>
        /// <param name="commandLine">Command Line</param>
        public void QueueCommand(CommandLine commandLine)
        {
            this.EnqueueCommandLine(commandLine);
        }

        /// <summary>
        /// States whether the queue has any commands in it waiting to be processed.
        /// </summary>
        public bool HasCommandLines
        {
            get
            {
                return (this._commandLines != null && this._commandLines.Count > 0);
            }
        }

        private void EnqueueCommandLine(string commandLine)
        {
            if (!string.IsNullOrEmpty(commandLine))
            {
                // Splits on a leading slash or a slash after a space; for example "/command:play x
                // /command:tab y" gives "", "command:play x" and "command:tab y".
                string[] args = Regex.Split(commandLine, @"^/| /");

                foreach (string commandLineSegment in args)
                {
                    string[] commandLineParameters = null;

                    // GetCommandArg reads the first word, strips command: and device:, and parses
                    // it ignoring case; an empty segment gives None and an unknown word gives
                    // FilePath.
                    CommandArg command = CommandLineHelper.GetCommandArg(commandLineSegment);

                    switch (command)
                    {
                        case CommandArg.None:
                            // The empty first segment from a string that starts with a slash ends
                            // up here.
                            continue;

                        case CommandArg.FilePath:
                            // The whole segment, trimmed and with surrounding quotes removed,
                            // becomes the single parameter.
                            commandLineParameters = new string[] { CommandLineHelper.CleanCommandLineArgument(commandLineSegment) };
                            this.EnqueueCommandLine(new CommandLine(command, commandLineParameters));
                            continue;

                        case CommandArg.Ovi:
                            // Everything after the first space is taken as the URI; a segment with
                            // no space queues nothing.
                            int oviCommandIndex = commandLineSegment.Trim().IndexOf(' ');
                            if (oviCommandIndex > -1)
                            {
                                string oviCommand = CommandLineHelper.CleanCommandLineArgument(commandLineSegment.Substring(oviCommandIndex));
                                // Only oviplayer URIs whose host begins with the MusicPlayer
                                // domain name are unpacked; any other URI is dropped.
                                if (CommandLineHelper.IsOviCommand(oviCommand, OviDomain.MusicPlayer))
                                {
                                    Uri navigationUri = new Uri(oviCommand);
                                    System.Collections.Specialized.NameValueCollection queryParameters = HttpUtility.ParseQueryString(navigationUri.Query);
                                    // Each query key is parsed as a command name, so "tab=x"
                                    // yields a Tab command with parameter x; keys naming other
                                    // commands are ignored.
                                    foreach (string key in queryParameters.AllKeys)
                                    {
                                        command = CommandLineHelper.GetCommandArg(key);
                                        switch (command)
                                        {
                                            case CommandArg.ActivateWindow:
                                            case CommandArg.Tab:
                                			case CommandArg.Download:
                                            case CommandArg.Navigate:
                                            case CommandArg.SetTerritory:
                                                // ParseQueryString decodes '+' to a space, and this
                                                // puts the plus signs back, so "a+b" stays "a+b".
                                                commandLineParameters = new string[] { queryParameters.Get(key).Replace(' ', '+') };
                                                this.EnqueueCommandLine(new CommandLine(command, commandLineParameters));
                                                break;
                                        }
                                    }
                                }
                            }
                            // Ovi segments never reach the generic handling below.
                            continue;
                    }

                    // Parameters start at the first space; a segment holding only the command word
                    // is queued with null parameters.
                    int spaceIndex = commandLineSegment.Trim().IndexOf(' ');
					if (spaceIndex > -1)
                    {
                        // For Play, "command:play \"C:\\a b.mp3\"" yields the single parameter
                        // C:\a b.mp3 after trimming and unquoting.
                        commandLineParameters = CommandLineHelper.GetCommandParameters(command, commandLineSegment.Substring(spaceIndex));                            
                    }
					this.EnqueueCommandLine(new CommandLine(command, commandLineParameters));
                }
            }
        } 

        /// <summary>
        /// Every enqueue ends up here: it applies the Play-to-Queue rule, adds the item and re-arms
        /// the timer.
        /// </summary>
        private void EnqueueCommandLine(CommandLine commandLine)
        {
            lock (this._timeBetweenPlayCommands)
            {
                if (commandLine.Command == CommandArg.Play)
                {
                    //If there was a play command but consequtive then change it to queue
                    if (this._timeBetweenPlayCommands.IsRunning &&
                        this._timeBetweenPlayCommands.ElapsedMilliseconds < CONSECUTIVE_PLAY_COMMAND_THRESHOLD_IN_MILLISECONDS)
                    {
                        // Plays at 0, 400 and 1500 ms give Play, Queue and Play, because the
                        // stopwatch restarts on every Play, including one that was converted.
                        commandLine = new CommandLine(CommandArg.Queue, commandLine.Parameters);
                    }

                    //Save the time of this play command
                    this._timeBetweenPlayCommands.Reset();
                    this._timeBetweenPlayCommands.Start();
                }

                // Enqueuing inside the same lock keeps two concurrent Plays from both reading the
                // old stopwatch time.
                this._commandLines.Enqueue(commandLine);
            }

            // Called after the stopwatch lock is released; it takes the lock on this instead.
            this.StartProcessingQueue();
        }

        private void StartProcessingQueue()
        {
            lock (this)
            {
                if (this._queueProcessingTimer == null)
                {
                    // The timer is created with no schedule; the Change call below starts it.
                    this._queueProcessingTimer = new Timer(new TimerCallback(this.QueueProcessingTimer_Tick));
                }

                // Each call moves the next tick one second out, so a burst of enqueues delays the
                // first CommandQueued until one second after the last one.
                this._queueProcessingTimer.Change(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
            }
        } 

        /// <summary>
        /// The number of command lines that are currently in the queue waiting to be processed.
        /// </summary>
        public int Count
        {
            get { return this._commandLines.Count; }
        }
        #endregion Public Methods

        #region IDisposable Members

        /// <summary>
        /// Manual release of unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Uses the same lock as the timer's stop check and StartProcessingQueue, so
                // neither runs while these fields are being nulled.
                lock (this)
                {
                    if (this._timeBetweenPlayCommands != null)
                    {
                        this._timeBetweenPlayCommands = null;
                    }
                    if (this._commandLines != null)
                    {
                        // The queue is cleared before the field is nulled, so a tick holding the
                        // same reference in a local sees it as empty.
                        this._commandLines.Clear();
                        this._commandLines = null;
                    }
                
                    if(this._queueProcessingTimer != null)
                    {
                        // Disposing the timer stops any further callbacks from being scheduled.
                        this._queueProcessingTimer.Dispose();
                        this._queueProcessingTimer = null;
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
