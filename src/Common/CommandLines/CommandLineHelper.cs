using System;
using System.Globalization;
using System.Collections.Generic;

namespace Nokia.Multimedia.Euphoria.Common.CommandLines
{
    /// <summary>
    /// Command line utilities for processing, checking and providing runtime helpers.
    /// </summary>
    public static class CommandLineHelper
    {
        private const string CommEmbeddingSwitch = @"embedding";
        private const string CommandSwitch = @"command:";
		private const string DeviceSwitch = @"device:";
        public const string OviScheme = @"oviplayer";
		
        #region Fields
        
		private static CommandLineLaunchMode _launchMode;

        #endregion Fields

        #region Methods 

        /// <summary>
        /// Checks if the current command line has a command (case, whitespace insensitive).
        /// </summary>
        /// <param name="command">The command to be checked for.</param>
        /// <returns>A bool indicating whether the command was found.</returns>
        public static bool IsLaunchCommand(CommandArg command)
        {
            string commandLine = Environment.CommandLine;
            if (string.IsNullOrEmpty(commandLine))
            {
                return false;
            }
            else
            {
                return IsCommand(commandLine, command);
            }
        }

        /// <summary>
        /// Gets a command line suitable for passing to other processes.
        /// </summary>
        /// <param name="commandArg">The command to be used.</param>
        /// <returns>A command line.</returns>
        public static string GetCommandLine(CommandArg commandArg)
        {
            return GetCommandLine(commandArg, new object[] { string.Empty });
        }

        /// <summary>
        /// Gets a command line suitable for passing to other processes.
        /// </summary>
        /// <param name="commandArg">The command to be used.</param>
        /// <param name="parameters">Parameters that need to be passed with the command.</param>
        /// <returns>A command line.</returns>
        public static string GetCommandLine(CommandArg commandArg, params object[] parameters)
        {
            int arraySize = 1;
            if (parameters != null)
            {
                arraySize = parameters.Length + 1;
            }
            object[] args = new object[arraySize];
            
            args[0] = CommandArgToString(commandArg);

            if (parameters != null)
            {
                parameters.CopyTo(args, 1);
            }

            string format = @"/{0}";
            switch (commandArg)
            {
                case CommandArg.Play:
                case CommandArg.Queue:
                case CommandArg.Launch:
                case CommandArg.Ovi:
                    format = @"/{0} ""{1}""";
                    break;

                case CommandArg.Rip:
                case CommandArg.Burn:
                case CommandArg.PlayCD:
                    format = @"/{0} {1} /" + CommandArgToString(CommandArg.CD) + @" {1}";
                    break;

                case CommandArg.Sync:
                case CommandArg.Device:
                case CommandArg.CD:
                case CommandArg.Tab:
                    format = @"/{0} {1}";
                    break;
					
				case CommandArg.LanguageInstall:
                    format = @"/{0} ""{1}"" {2}";
                    break;

                case CommandArg.WMUpdate:
                    format = @"/{0} {1} {2}";
                    break;

                case CommandArg.ActivateWindow:
                default:
                    break;
            }

            return String.Format(CultureInfo.InstalledUICulture, format, args);
        }

        /// <summary>
        /// Gets the launch mode. Defaults to normal.
        /// </summary>
        public static CommandLineLaunchMode LaunchMode
        {
            get
            {
                if (_launchMode == CommandLineLaunchMode.None)
                {
                    if (Environment.GetCommandLineArgs().Length == 2 &&
                        IsLaunchCommand( CommandArg.Embedding))
                    {
                        _launchMode = CommandLineLaunchMode.LaunchedByCom;
                    }
                    else if (IsLaunchCommand(CommandArg.Install) ||
                            IsLaunchCommand(CommandArg.Uninstall) ||
                            IsLaunchCommand(CommandArg.LanguageInstall))
                    {
                        _launchMode = CommandLineLaunchMode.Install;
                    }
                    else if (IsLaunchCommand(CommandArg.Shutdown))
                    {
                        _launchMode = CommandLineLaunchMode.Shutdown;
                    }
                    else if (IsLaunchCommand(CommandArg.WMUpdate))
                    {
                        _launchMode = CommandLineLaunchMode.SoftwareUpdate;
                    }
					else if (IsLaunchCommand(CommandArg.Register) ||
							 IsLaunchCommand(CommandArg.HideIcons) ||
							 IsLaunchCommand(CommandArg.ShowIcons))
					{
						_launchMode = CommandLineLaunchMode.SetProgramAccessAndDefaults;
					}
                    else if (IsLaunchCommand(CommandArg.FastStart))
                    {
                        _launchMode = CommandLineLaunchMode.FastStart;
                    }
                    else
                    {
                        _launchMode = CommandLineLaunchMode.Normal;
                    }
                }
                return _launchMode;
            }
        }

        /// <summary>
        /// Converts a CommandArg to its string representation.
        /// </summary>
        /// <param name="commandArg">The command to be converted to a string.</param>
        /// <returns>A string representing CommandArg.</returns>
        public static string CommandArgToString(CommandArg commandArg)
        {
            string commandSwitch = string.Empty;

            switch (commandArg)
            {
                case CommandArg.Embedding:
                    commandSwitch = commandArg.ToString();
                    break;

				case CommandArg.Device:
				case CommandArg.CD:
					commandSwitch = DeviceSwitch + commandArg.ToString();
					break;				

                default:
                    commandSwitch = CommandSwitch + commandArg.ToString();
                    break;
            }

            return commandSwitch.ToLower(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Removes leading and ending whitespace, removes extra double quotes around
        /// a command line argument, trims the resulting string.
        /// </summary>
        /// <param name="commandLine">A command line to be cleaned.</param>
        /// <returns>A command line argument with leading and ending instances
        /// of whitespace and double quotes removed
        /// </returns>
        public static string CleanCommandLineArgument(string commandLine)
        {
            string result = commandLine;
            if (string.IsNullOrEmpty(commandLine))
            {
                return result;
            }

            result = commandLine.Trim();

            if (result.Length > 2 && result.StartsWith("\"") && result.EndsWith("\""))
            {
                result = result.Substring(1, result.Length - 2).Trim();
            }
            return result;
        }

        /// <summary>
        /// Determines if the command line is an ovi player command.
        /// </summary>
        /// <param name="commandLine">The command to be evaluated.</param>
        /// <returns>A bool indicating whether the command is an ovi player command.</returns>
        public static bool IsOviCommand(string commandLine)
        {
            if (string.IsNullOrEmpty(commandLine))
            {
                return false;
            }

            return Uri.IsWellFormedUriString(commandLine, UriKind.Absolute) && CommandLineHelper.IsOviCommand(new Uri(commandLine));
        }

        /// <summary>
        /// Determines if the command line is an ovi player command.
        /// </summary>
        /// <param name="commandUri">The command to be evaluated.</param>
        /// <returns>A bool indicating whether the command is an ovi player command.</returns>
        public static bool IsOviCommand(Uri commandUri)
        {
            if (commandUri == null)
            {
                return false;
            }

            return string.Equals(commandUri.Scheme, CommandLineHelper.OviScheme, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Determines if the command line is an ovi destination command.
        /// </summary>
        /// <param name="commandLine">The command to be evaluated.</param>
        /// <param name="domain">The domain to be looked for.</param>
        /// <returns>A bool indicating whether the command is an ovi destination command.</returns>
        public static bool IsOviCommand(string commandLine, OviDomain domain)
        {
            if (string.IsNullOrEmpty(commandLine))
            {
                return false;
            }

            return Uri.IsWellFormedUriString(commandLine, UriKind.Absolute) && CommandLineHelper.IsOviCommand(new Uri(commandLine), domain);
        }

        /// <summary>
        /// Determines if the command line is an ovi destination command.
        /// </summary>
        /// <param name="commandUri">The command to be evaluated.</param>
        /// <param name="domain">The domain to be looked for.</param>
        /// <returns>A bool indicating whether the command is an ovi destination command.</returns>
        public static bool IsOviCommand(Uri commandUri, OviDomain domain)
        {
            if (commandUri == null)
            {
                return false;
            }

            return CommandLineHelper.IsOviCommand(commandUri) && commandUri.Host.IndexOf(domain.ToString(), StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        /// <summary>
        /// Checks if the command line has a command (case, whitespace insensitive).
        /// </summary>
        /// <param name="commandLine">The command line to be checked.</param>
        /// <param name="command">The command to be checked for.</param>
        /// <returns>A bool indicating whether the command was found.</returns>
        public static bool IsCommand(string commandLine, CommandArg command)
        {
            if (string.IsNullOrEmpty(commandLine))
            {
                return false;
            }   

            string commandString = CommandArgToString(command);
            
            return -1 < commandLine.IndexOf(commandString, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Gets the appropriate parameters for a particular command.
        /// </summary>
        /// <param name="commandArg">The command to get parameters.</param>
        /// <param name="parameters">The raw parameters to be transformed.</param>
        /// <returns>An array of parameters.</returns>
        public static string[] GetCommandParameters(CommandArg commandArg, string parameters)
        {
            switch (commandArg)
            {
                case CommandArg.Install:
                case CommandArg.Play:
                case CommandArg.Queue:
                case CommandArg.Launch:
                case CommandArg.Rip:
                case CommandArg.Burn:
                case CommandArg.PlayCD:
                case CommandArg.Device:
                case CommandArg.CD:
                case CommandArg.Tab:
                    return new string[] { CleanCommandLineArgument(parameters) };

                case CommandArg.WMUpdate:
                case CommandArg.LanguageInstall:
                    return string.IsNullOrEmpty(parameters) ? null : parameters.Split(' ');

                case CommandArg.ActivateWindow:
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Retrieves the command found in the command line provided.
        /// </summary>
        /// <param name="commandLine"></param>
        /// <returns></returns>
        public static CommandArg GetCommandArg(string commandLine)
        {
            if (commandLine != null && !string.IsNullOrEmpty(commandLine.Trim()))
            {
                string commandArg = commandLine.Split(' ')[0].Replace(CommandSwitch, string.Empty).Replace(DeviceSwitch, string.Empty).Trim();

                try
                {
                    if (!string.IsNullOrEmpty(commandArg))
                    {
                        return (CommandArg)Enum.Parse(typeof(CommandArg), commandArg, true);
                    }
                }
                catch (ArgumentException)
                {
                    // If we can't parse the kind of command we just code it as a FilePath
                    // part of the string being passed down.
                }
                return CommandArg.FilePath;
            }
            return CommandArg.None;
        }

        #endregion Methods 
    }
}
