/*
 * Routes log calls to a single static callback set through regLoggerCallback. One lock covers both
 * registering and logging, so calls to the callback never overlap, and messages are discarded
 * while no callback is registered.
 */
using System;

namespace BrariRio.ClientAPI
{
    public class ConnectorLogger
    {
        private static onLogger loggerCallback = null;
        private static Object logLock = new Object();
        
        public static void log(string tag, string message)
        {
            lock (logLock)
            {
                if (loggerCallback != null)
                {
                    loggerCallback(tag, message);
                }
            }
        }

        public static void regLoggerCallback(onLogger callback)
        {
            lock (logLock)
            {
                loggerCallback = callback;
            }
        }
    }
}
