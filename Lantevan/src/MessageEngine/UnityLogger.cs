/*
 * Routes ILogHelper calls to Unity's console and keeps only warnings and errors, because the Debug
 * and Info overloads are empty. The message and format overloads build their text as thread
 * prefix, level word, type name and message. The exception overloads log only the type name joined
 * to the stack trace.
 */
using System;
using UnityEngine;
using Object = System.Object;

namespace MessageEngine
{
    public class UnityLogger : ILogHelper
    {
        public UnityLogger() { }

        #region ILogHelper 成员

        public void WriteDebugLog(Type t, Exception ex)
        {
        }

        public void WriteInfoLog(Type t, Exception ex)
        {
        }

        public void WriteWarnLog(Type t, Exception ex)
        {
            // No prefix or separator is added and the exception message itself is not logged; an
            // exception that was never thrown has a null StackTrace, leaving just the type name.
            Debug.LogWarning(t.ToString() + ex.StackTrace);
        }

        public void WriteErrorLog(Type t, Exception ex)
        {
            Debug.LogError(t.ToString() + ex.StackTrace);
        }

        public void WriteDebugLog(Type t, String msg)
        {
        }

        public void WriteInfoLog(Type t, String msg)
        {
        }

        public void WriteWarnLog(Type t, String msg)
        {
            Debug.LogWarning(prefix + "WARN " + t.ToString() + " - " + msg);
        }

        public void WriteErrorLog(Type t, String msg)
        {
            Debug.LogError(prefix + "ERROR " + t.ToString() + " - " + msg);
        }

        public void WriteDebugLog(Type t, String format, params Object[] args)
        {
        }

        public void WriteInfoLog(Type t, String format, params Object[] args)
        {
        }

        public void WriteWarnLog(Type t, String format, params Object[] args)
        {
            Debug.LogWarning(prefix + "WARN " + t.ToString() + " - " + String.Format(format, args));
        }

        public void WriteErrorLog(Type t, String format, params Object[] args)
        {
            Debug.LogError(prefix + "ERROR " + t.ToString() + " - " + String.Format(format, args));
        }
        #endregion

        private String prefix
        {
            get
            {
                // A named thread gives "[Worker] ", and an unnamed one falls back to its managed
                // id, for example "[Thread - 5] ".
                String name = System.Threading.Thread.CurrentThread.Name;
                if (name == null)
                {
                    return "[Thread - " + System.Threading.Thread.CurrentThread.ManagedThreadId + "] ";
                }
                else
                {
                    return "[" + name + "] ";
                }
            }
        }
    }
}
