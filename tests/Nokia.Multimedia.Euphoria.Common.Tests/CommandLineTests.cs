/*
 * Tests the parsing and formatting of command lines. CommandLineQueue splits a line into commands
 * with their parameters and rewrites some of them. It raises CommandQueued from its timer and
 * yields CommandArg.None once empty. CommandLineHelper formats each command as text, reads a
 * command and its parameters back, and recognises Ovi links and commands.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Nokia.Multimedia.Euphoria.Common.CommandLines;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class CommandLineTests
    {
        /// <summary>
        /// Feeds every line to one new queue, then drains it in dequeue order. It checks that
        /// HasCommandLines agrees with Count before draining and is false afterwards.
        /// </summary>
        private static List<CommandLine> Queue(params string[] commandLines)
        {
            List<CommandLine> commands = new List<CommandLine>();
            using (CommandLineQueue queue = new CommandLineQueue())
            {
                foreach (string commandLine in commandLines)
                {
                    queue.QueueCommandLine(commandLine);
                }
                Assert.Equal(queue.Count > 0, queue.HasCommandLines);
                while (queue.Count > 0)
                {
                    commands.Add(queue.DequeueCommandLine());
                }
                Assert.False(queue.HasCommandLines);
            }
            return commands;
        }

        private static void AssertCommand(CommandArg command, string parameter, CommandLine commandLine)
        {
            Assert.Equal(command, commandLine.Command);
            Assert.Equal(new[] { parameter }, commandLine.Parameters);
        }

        [Fact]
        public void QueueCommandLineSplitsCommandsWithTheirParameters()
        {
            // Quotes around a parameter are dropped, and each /command: starts a new command.
            List<CommandLine> commands = Queue("/command:play \"a.mp3\" /command:tab store");

            Assert.Equal(2, commands.Count);
            AssertCommand(CommandArg.Play, "a.mp3", commands[0]);
            AssertCommand(CommandArg.Tab, "store", commands[1]);
            // The expected value is built with a new array, so this equality must compare
            // parameters by content, not by reference.
            Assert.True(commands[0] == new CommandLine(CommandArg.Play, new[] { "a.mp3" }));
        }

        [Fact]
        public void QueueCommandLineNormalisesFilesOviLinksRepeatedPlaysAndEmbedding()
        {
            // Five lines give five commands only because the Ovi link yields two, Tab and
            // Navigate, while /embedding yields none.
            List<CommandLine> commands = Queue(
                "\"/music/a b.mp3\"",
                "/command:ovi \"oviplayer://musicplayer/?tab=music&navigate=store/album%201\"",
                "/command:play b.mp3",
                "/command:play c.mp3",
                "/embedding");

            Assert.Equal(5, commands.Count);
            AssertCommand(CommandArg.FilePath, "/music/a b.mp3", commands[0]);
            AssertCommand(CommandArg.Tab, "music", commands[1]);
            // The escaped space in the link comes back as a plus.
            AssertCommand(CommandArg.Navigate, "store/album+1", commands[2]);
            AssertCommand(CommandArg.Play, "b.mp3", commands[3]);
            // A play that follows an earlier play in the same batch becomes Queue.
            AssertCommand(CommandArg.Queue, "c.mp3", commands[4]);
        }

        [Fact]
        public void CommandQueuedIsRaisedByTheQueuesTimer()
        {
            using (CommandLineQueue queue = new CommandLineQueue())
            using (ManualResetEvent queued = new ManualResetEvent(false))
            {
                queue.CommandQueued += delegate { queued.Set(); };
                // Nothing is dequeued until the event is seen, so the wait checks that the queue
                // raises CommandQueued by itself.
                queue.QueueCommand(CommandArg.ActivateWindow);

                Assert.True(queued.WaitOne(TimeSpan.FromSeconds(5)));
                Assert.Equal(CommandArg.ActivateWindow, queue.DequeueCommandLine().Command);
                // An empty queue answers with a CommandLine whose command is None instead of
                // throwing; Program's dequeue loop stops on this.
                Assert.Equal(CommandArg.None, queue.DequeueCommandLine().Command);
            }
        }

        [Fact]
        public void GetCommandLineFormatsEachCommandAndParsesBack()
        {
            // A text parameter is quoted whether or not it holds a space, as fi-FI shows, while a
            // number such as 2 is not.
            Assert.Equal("/command:play \"a b.mp3\"", CommandLineHelper.GetCommandLine(CommandArg.Play, "a b.mp3"));
            // Rip also appends a /device:cd part for the same drive, and Device is written under
            // /device: rather than /command:.
            Assert.Equal("/command:rip E: /device:cd E:", CommandLineHelper.GetCommandLine(CommandArg.Rip, "E:"));
            Assert.Equal("/device:device 12", CommandLineHelper.GetCommandLine(CommandArg.Device, "12"));
            Assert.Equal("/command:languageinstall \"fi-FI\" 2", CommandLineHelper.GetCommandLine(CommandArg.LanguageInstall, "fi-FI", 2));
            Assert.Equal("/command:activatewindow", CommandLineHelper.GetCommandLine(CommandArg.ActivateWindow));
            Assert.Equal("/embedding", CommandLineHelper.GetCommandLine(CommandArg.Embedding));

            // GetCommandArg takes the text after the slash; text with no prefix is read as a file
            // path, and blank text as None.
            Assert.Equal(CommandArg.Play, CommandLineHelper.GetCommandArg("command:play \"a.mp3\""));
            Assert.Equal(CommandArg.CD, CommandLineHelper.GetCommandArg("device:cd E:"));
            Assert.Equal(CommandArg.FilePath, CommandLineHelper.GetCommandArg("a.mp3"));
            Assert.Equal(CommandArg.None, CommandLineHelper.GetCommandArg(" "));

            // Surrounding spaces and quotes are trimmed and unquoted parameters split on spaces.
            // Empty text, or a command that takes no parameters, gives null, not an empty array.
            Assert.Equal(new[] { "a b.mp3" }, CommandLineHelper.GetCommandParameters(CommandArg.Play, " \"a b.mp3\" "));
            Assert.Equal(new[] { "1", "2" }, CommandLineHelper.GetCommandParameters(CommandArg.WMUpdate, "1 2"));
            Assert.Null(CommandLineHelper.GetCommandParameters(CommandArg.WMUpdate, ""));
            Assert.Null(CommandLineHelper.GetCommandParameters(CommandArg.ActivateWindow, "x"));
        }

        [Fact]
        public void OviCommandsAndTheLaunchModeAreTold()
        {
            // The oviplayer scheme is matched regardless of case, and the domain overload also
            // checks the host. Other schemes, or text that is not a URI, give false.
            Assert.True(CommandLineHelper.IsOviCommand("OviPlayer://musicplayer/?tab=music"));
            Assert.True(CommandLineHelper.IsOviCommand("oviplayer://musicplayer/?tab=music", OviDomain.MusicPlayer));
            Assert.False(CommandLineHelper.IsOviCommand("oviplayer://maps/", OviDomain.MusicPlayer));
            Assert.False(CommandLineHelper.IsOviCommand("http://musicplayer/"));
            Assert.False(CommandLineHelper.IsOviCommand("not a uri"));

            // IsCommand finds the command anywhere in the line, regardless of case.
            Assert.True(CommandLineHelper.IsCommand("x /COMMAND:Play y", CommandArg.Play));
            Assert.Equal(CommandLineLaunchMode.Normal, CommandLineHelper.LaunchMode);
        }
    }
}
