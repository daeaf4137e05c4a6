/*
 * Exception type that marks an unhandled failure, with the standard constructor set, including a
 * deserialization constructor.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Nokia.Multimedia.Euphoria.Common
{
    [Serializable]
    public class NokiaUnhandledException : Exception
    {
        #region Contructors and Destructors

        /// <summary>
        /// DebuggerHidden keeps the debugger from stepping into these constructors.
        /// </summary>
        [DebuggerHidden]
        public NokiaUnhandledException()
        {
        }

        [DebuggerHidden]
        public NokiaUnhandledException(string message):base(message)
        {
        }

        [DebuggerHidden]
        public NokiaUnhandledException(string message, Exception inner) : base(message, inner)
        {
        }

        [DebuggerHidden]
        protected NokiaUnhandledException(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }

        #endregion Contructors and Destructors
    }
}
