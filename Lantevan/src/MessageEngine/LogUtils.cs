/*
 * getLogger hands every caller the same static logger, a private console logger. All twelve of its
 * methods funnel into one Write helper, so the four levels look alike in the output.
 */
using System;

namespace MessageEngine
{
    /// <summary>
    /// Hands out the message engine's logger: one that writes every level to the console as
    /// "Type - message", so a console program such as MessageClientDemo shows what happens.
    /// </summary>
    public class LogUtils
    {
        /// <summary>
        /// Built once by the static initializer and shared by all callers; getLogger never makes a
        /// new one.
        /// </summary>
        private static ILogHelper logger = new ConsoleLogger();

        public static ILogHelper getLogger()
        {
            return logger;
        }

        private class ConsoleLogger : ILogHelper
        {
            private static void Write(Type t, string msg)
            {
                // t.Name is the short type name without its namespace; a null t throws here.
                Console.WriteLine(t.Name + " - " + msg);
            }

            /// <summary>
            /// ToString writes the exception's type, message and stack trace.
            /// </summary>
            public void WriteDebugLog(Type t, Exception ex) { Write(t, ex.ToString()); }
            public void WriteInfoLog(Type t, Exception ex) { Write(t, ex.ToString()); }
            public void WriteWarnLog(Type t, Exception ex) { Write(t, ex.ToString()); }
            public void WriteErrorLog(Type t, Exception ex) { Write(t, ex.ToString()); }
            public void WriteDebugLog(Type t, String msg) { Write(t, msg); }
            public void WriteInfoLog(Type t, String msg) { Write(t, msg); }
            public void WriteWarnLog(Type t, String msg) { Write(t, msg); }
            public void WriteErrorLog(Type t, String msg) { Write(t, msg); }
            /// <summary>
            /// String.Format throws a FormatException when the format refers to a missing argument,
            /// such as "{1}" with only one argument.
            /// </summary>
            public void WriteDebugLog(Type t, String format, params Object[] args) { Write(t, String.Format(format, args)); }
            public void WriteInfoLog(Type t, String format, params Object[] args) { Write(t, String.Format(format, args)); }
            public void WriteWarnLog(Type t, String format, params Object[] args) { Write(t, String.Format(format, args)); }
            public void WriteErrorLog(Type t, String format, params Object[] args) { Write(t, String.Format(format, args)); }
        }
    }
}
