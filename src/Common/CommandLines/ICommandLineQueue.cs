using System;

namespace Nokia.Multimedia.Euphoria.Common.CommandLines
{
    /// <summary>
    /// The commands that can be passed on the command line
    /// </summary>
    public enum CommandArg
    {
        None,
        ActivateWindow,
        WMUpdate,
        FastStart,
        HideIcons,
        Install,
        Embedding,
        Play,
        Queue,
        Register,
        Shutdown,
        ShowIcons,
        Uninstall,
        Launch,
        Rip,
        Burn,
        PlayCD,
        Sync,
        Device,
        CD,
        OviSuiteWarning,
        Tab,
        LanguageInstall,
        FilePath,
        Download,
        Navigate,
        Ovi,
        SetTerritory
    }

    /// <summary>
    /// The mode in which the application was launched from the command line
    /// </summary>
    public enum CommandLineLaunchMode
    {
        None,
        Normal,
        FastStart,
        SoftwareUpdate,
        LaunchedByCom,
        Shutdown,
        Install,
        SetProgramAccessAndDefaults
    }

    /// <summary>
    /// A queue of command lines waiting to be processed
    /// </summary>
    public interface ICommandLineQueue
    {
        /// <summary>
        /// Occurs when a command has been queued.
        /// </summary>
        event EventHandler CommandQueued;

        /// <summary>
        /// Removes and returns the next queued command line.
        /// </summary>
        /// <returns>The next command line.</returns>
        CommandLine DequeueCommandLine();

        /// <summary>
        /// Gets a value indicating whether command lines are queued.
        /// </summary>
        bool HasCommandLines { get; }

        /// <summary>
        /// Queues the specified raw command line.
        /// </summary>
        /// <param name="commandLine">The command line text.</param>
        void QueueCommandLine(string commandLine);

        /// <summary>
        /// Queues the specified command with its parameters.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="parameters">The command parameters.</param>
        void QueueCommand(CommandArg command, params string[] parameters);

        /// <summary>
        /// Queues the specified command line.
        /// </summary>
        /// <param name="commandLine">The command line.</param>
        void QueueCommand(CommandLine commandLine);
    }

    /// <summary>
    /// The Ovi domains that can be targeted
    /// </summary>
    public enum OviDomain
    {
        MusicPlayer,
        Player,
        Contacts,
        Maps,
        Share,
        Games,
        Files,
        Calendar
    }
}
