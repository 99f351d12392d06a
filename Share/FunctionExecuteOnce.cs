using System;
using System.Threading;

namespace Share
{
    /// <summary>
    /// Runs an action unless an earlier call is still running, in which case the call is skipped.
    /// </summary>
    public class FunctionExecuteOnce
    {
        private int running = 0;

        public void Execute(Action action)
        {
            if (Interlocked.CompareExchange(ref running, 1, 0) != 0)
            {
                return;
            }
            try
            {
                action();
            }
            finally
            {
                running = 0;
            }
        }
    }
}
