/*
 * Implements ILogHelper as a logger that discards everything: every overload, for all four levels
 * and all three argument shapes, has an empty body, so calls produce no output and cost only the
 * call itself.
 */
using System;

namespace MessageEngine
{
    public class DummyLogger : ILogHelper
    {
        public DummyLogger() { }

        #region ILogHelper 成员

        /// <summary>
        /// The exception, message and format overloads all ignore their arguments, so a null type,
        /// a null exception or a malformed format string raises nothing here.
        /// </summary>
        public void WriteDebugLog(Type t, Exception ex)
        {
        }

        public void WriteInfoLog(Type t, Exception ex)
        {
        }

        public void WriteWarnLog(Type t, Exception ex)
        {
        }

        public void WriteErrorLog(Type t, Exception ex)
        {
        }

        public void WriteDebugLog(Type t, String msg)
        {
        }

        public void WriteInfoLog(Type t, String msg)
        {
        }

        public void WriteWarnLog(Type t, String msg)
        {
        }

        public void WriteErrorLog(Type t, String msg)
        {
        }

        public void WriteDebugLog(Type t, String format, params Object[] args)
        {
        }

        public void WriteInfoLog(Type t, String format, params Object[] args)
        {
        }

        public void WriteWarnLog(Type t, String format, params Object[] args)
        {
        }

        public void WriteErrorLog(Type t, String format, params Object[] args)
        {
        }

        #endregion
    }
}
