/*
 * Keeps one LiteDB database handle per file path in a static dictionary, so callers share one open
 * instance rather than opening the file again. Every read or change of the dictionary in the
 * methods below happens under the same static lock. Disposing closes a handle and drops its entry,
 * and a reset rebuilds the file and caches a fresh handle.
 */
using LiteDB;
using Share;
using System;
using System.Collections.Generic;

namespace DataProvider
{
    public class DatabaseProviderFactory
    {
        static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private static readonly object _lock = new object();
        /// <summary>
        /// Created on first use by LiteDatabases and keyed by the string passed to GetDatabase,
        /// which is also the file name in the connection string.
        /// </summary>
        private static Dictionary<string, ILiteDatabase> liteDatabases;
        public static Dictionary<string, ILiteDatabase> LiteDatabases
        {
            get
            {
                if (liteDatabases == null)
                {
                    liteDatabases = [];
                }

                return liteDatabases;
            }
        }

        /// <summary>
        /// Returns the cached handle for a path, or opens one in LiteDB's shared connection mode
        /// and caches it, so repeat calls with the same string get the same instance.
        /// </summary>
        public static ILiteDatabase GetDatabase(string connectionString)
        {
            lock (_lock)
            {
                // Read under the lock, since other threads may add or remove entries; without the
                // check Add would throw on a duplicate key.
                if (LiteDatabases.ContainsKey(connectionString))
                    return LiteDatabases[connectionString];

                var liteDatabase = new LiteDatabase("FileName=" + connectionString + ";Connection=shared");
                LiteDatabases.Add(connectionString, liteDatabase);
                return liteDatabase;
            }
        }

        /// <summary>
        /// Closes the handle before removing it, so a later GetDatabase opens a new one; an unknown
        /// path does nothing.
        /// </summary>
        public static void DisposeLiteDatabase(string connectionString)
        {
            lock (_lock)
            {
                if (LiteDatabases.ContainsKey(connectionString))
                {
                    LiteDatabases[connectionString].Dispose();
                    LiteDatabases.Remove(connectionString);
                }
            }
        }

        public static FunctionExecuteOnce resetDatabaseFunctionExecuteOnce = new FunctionExecuteOnce();

        /// <summary>
        /// Errors are logged, not rethrown, so the caller carries on; a path that is not cached is
        /// left alone.
        /// </summary>
        public static void ResetDatabase(string connectionString)
        {
            try
            {
                _logger.Info("reset data base " + connectionString);
                resetDatabaseFunctionExecuteOnce.Execute(() =>
                {

                    lock (_lock)
                    {
                        if (LiteDatabases.ContainsKey(connectionString))
                        {
                            var litedatabase = LiteDatabases[connectionString];
                            if (litedatabase != null)
                            {
                                // Rebuild needs the open handle, so it runs before Dispose; the
                                // new handle goes under the same key for later GetDatabase calls.
                                litedatabase.Rebuild();
                                litedatabase.Dispose();
                                LiteDatabases.Remove(connectionString);
                            }
                            var liteDatabase = new LiteDatabase("FileName=" + connectionString + ";Connection=shared");
                            LiteDatabases.Add(connectionString, liteDatabase);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error in ResetDatabase");
            }
        }
    }
}
