/*
 * Lets several HttpLogger objects share one background LoggerWorker thread. The first constructor
 * creates the worker with its url and size limit and starts the thread, and every log call hands
 * the logger's package, prefix and message to that worker. The worker is static and created only
 * once, so it ignores the url and size limit passed to later loggers; only their package differs.
 */
using System;
using System.Net.Sockets;

namespace BrariRio.ClientAPI
{
    class HttpLogger
    {
        //  CONSTANTS defined here
        static int MAX_LOG_SIZE = 200;

        string _url;
        string _package;

        static LoggerWorker logWorker = null;
        static System.Threading.Thread logWorkerThread = null;
        static Object logLock = new Object();

        public string url
        {
            get { return this._url; }
            set { this._url = value; }
        }

        public string package
        {
            get { return this._package; }
            set { this._package = value; }
        }

        /// <summary>
        /// Called only under logLock right after logWorker is set; as a background thread it does
        /// not keep the process alive.
        /// </summary>
        private void start()
        {
            logWorkerThread = new System.Threading.Thread(logWorker.run);
            logWorkerThread.IsBackground = true;
            logWorkerThread.Start();
        }

        public HttpLogger(string url, string package)
        {
            this._url = url;
            this._package = package;

            lock (logLock)
            {
                // Checking for null under the lock means concurrent first constructions create and
                // start exactly one worker.
                if (logWorker == null)
                {
                    logWorker = new LoggerWorker(MAX_LOG_SIZE);
                    logWorker.url = url;
                    start();
                }
            }
        }

        public HttpLogger(string url, string package, int maxLogSize)
        {
            this._url = url;
            this._package = package;

            lock (logLock)
            {
                if (logWorker == null)
                {
                    logWorker = new LoggerWorker(maxLogSize);
                    logWorker.url = url;
                    start();
                }
            }
        }

        /// <summary>
        /// Reads the package property, so changing package after construction changes the tag on
        /// later entries.
        /// </summary>
        public void log(string prefix, string message)
        {
            logWorker.log(this.package, prefix, message);
        }

        //  only for test
        static void Main_logger(string[] args) {
            System.Console.WriteLine("HttpLog test is ready to run");
            string url = "http://log-server.example:7890";
            HttpLogger logger = new HttpLogger(url, "package-1");
            for (int i = 0; i < 20; ++i)
            {
                logger.log("log", "first test message No." + i);
                System.Console.WriteLine("first test message No." + i);

                System.Threading.Thread.Sleep(100);
            }

            System.Console.WriteLine("HttpLog test is ready to quit");

            HttpLogger logger2 = new HttpLogger(url, "package-2");
            for (int i = 0; i < 20; ++i)
            {
                logger2.log("log", "second test message No." + i);
                System.Console.WriteLine("second test message No." + i);

                System.Threading.Thread.Sleep(100);
            }
            System.Console.WriteLine("HttpLog test is ready to quit");
            // The worker is a background thread, so this long sleep keeps the process running
            // while queued entries are handled.
            System.Threading.Thread.Sleep(500000);

        }
     }
}
