/*
 * Declares the logging contract of the message engine: four levels (debug, info, warn, error),
 * each taking an exception, a plain message or a format string with arguments, tagged with the
 * type that logs.
 */
using System;

namespace MessageEngine
{
    public interface ILogHelper
    {
        void WriteDebugLog(Type t, Exception ex);
        void WriteInfoLog(Type t, Exception ex);
        void WriteWarnLog(Type t, Exception ex);
        void WriteErrorLog(Type t, Exception ex);
        void WriteDebugLog(Type t, String msg);
        void WriteInfoLog(Type t, String msg);
        void WriteWarnLog(Type t, String msg);
        void WriteErrorLog(Type t, String msg);
        /// <summary>
        /// The format overloads take a composite format string and its arguments, as String.Format
        /// does.
        /// </summary>
        void WriteDebugLog(Type t, String format, params Object[] args);
        void WriteInfoLog(Type t, String format, params Object[] args);
        void WriteWarnLog(Type t, String format, params Object[] args);
        void WriteErrorLog(Type t, String format, params Object[] args);
    }
}
