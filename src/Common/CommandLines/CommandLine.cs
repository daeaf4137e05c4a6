using System;
using System.Collections;
using System.IO;

namespace Nokia.Multimedia.Euphoria.Common.CommandLines
{
    /// <summary>
    /// A structure for normalizing an instance of the command line.
    /// </summary>
    public struct CommandLine
    {
        private CommandArg _command;
        private string[] _parameters;

        internal CommandLine(CommandArg command, string[] parameters)
        {
            _command = command;
            _parameters = parameters;
        }
 
        /// <summary>
        /// The command being executed on the command line.
        /// </summary>
        public CommandArg Command
        {
            get { return _command; }
            set { _command = value; }
        }

        /// <summary>
        /// The optional command parameters.
        /// </summary>
        public string[] Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// The first parameter.
        /// </summary>
        public string InitialParameter
        {
            get
            {
                // The result is an empty string, never null, when Parameters is null or empty.
                string result = string.Empty;
                if (this.Parameters != null && this.Parameters.Length > 0)
                {
                    result = this.Parameters[0];
                }

                // A bare drive such as "C:" gets a separator appended, giving "C:\" on Windows.
                // The bare form names the current directory on that drive rather than its root.
                // Longer values such as "C:\a" are left as they are.
                if (!string.IsNullOrEmpty(result) && result.Length == 2 && result.Length > 1 && result[1] == ':')
                {
                    result = result + Path.DirectorySeparatorChar;
                }

                return result;
            }
        }

        /// <summary>
        /// Determines whether this object instance is equal to another specified object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Only a boxed CommandLine can be equal; any other type, or null, gives false.
            return (obj is CommandLine)? this.Equals((CommandLine)obj) : false;
        }

        /// <summary>
        /// Determines whether this instance and another specified CommandLine object have the same value.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(CommandLine obj)
        {
            // Parameter arrays are compared element by element, so two distinct arrays holding the
            // same strings are equal. Two null arrays are equal too.
            return object.Equals(this.Command, obj.Command) && StructuralComparisons.StructuralEqualityComparer.Equals(this.Parameters, obj.Parameters);
        }

        /// <summary>
        /// Determines whether two specified CommandLine objects have the same value.
        /// </summary>
        public static bool operator ==(CommandLine x, CommandLine y)
        {
            return x.Equals(y);
        }

        /// <summary>
        /// Indicates whether the values of two specified CommandLine objects are not equal.
        /// </summary>
        public static bool operator !=(CommandLine x, CommandLine y)
        {
            return !x.Equals(y);
        }

        /// <summary>
        /// Returns the hashcode for this object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash is the command name plus the joined parameters, so equal instances always
            // hash alike. {"ab"} and {"a","b"} also collide, which affects only bucket spread.
            string hashString = this.Command.ToString();
            if (this.Parameters != null)
            {
                hashString = hashString + string.Join(string.Empty, this.Parameters);
            }
            return hashString.GetHashCode();
        }
    }
}
