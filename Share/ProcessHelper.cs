/*
 * Starts a hidden child process and watches its output lines. StartLongRunningProcess redirects
 * all three standard streams and sends each non-null output or error line to optional callbacks.
 * WaitForOutputLineAsync adds a second output handler and returns a task. The task completes with
 * the first later line that matches the predicate. It fails when the process exits first, when the
 * timeout passes or when the predicate throws. Lines read before the wait begins are not seen, so
 * the wait should start before the expected line can arrive.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Share
{
    public static class ProcessHelper
    {
        public static Process StartLongRunningProcess(string file, string args, Action<string> onStdOut = null, Action<string> onStdErr = null)
        {
            // Standard input is redirected as well, so callers can write to proc.StandardInput.
            // Shell execution is turned off, which redirection requires.
            var psi = new ProcessStartInfo
            {
                FileName = file,
                Arguments = args,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            // Raising events is switched on so that Exited fires, which WaitForOutputLineAsync
            // depends on.
            var proc = new Process { StartInfo = psi, EnableRaisingEvents = true };
            // A null Data marks the end of the stream and is not passed on. Without a callback,
            // lines are read and dropped.
            proc.OutputDataReceived += (s, e) => { if (e.Data != null) onStdOut?.Invoke(e.Data); };
            proc.ErrorDataReceived += (s, e) => { if (e.Data != null) onStdErr?.Invoke(e.Data); };

            proc.Start();
            // Asynchronous line reading may begin only after Start, and it keeps the output
            // buffers drained.
            proc.BeginOutputReadLine();
            proc.BeginErrorReadLine();

            return proc;
        }

        public static Task<string> WaitForOutputLineAsync(Process proc, Func<string, bool> predicate, TimeSpan timeout)
        {
            if (proc == null) throw new ArgumentNullException(nameof(proc));
            if (!proc.StartInfo.RedirectStandardOutput)
                throw new ArgumentException("Process must have RedirectStandardOutput = true", nameof(proc));

            // The exit handler, the timeout and the output handler can all try to finish the task,
            // so each one uses TrySet and only the first succeeds. Continuations run
            // asynchronously, so awaiting code does not run on the thread that reads output.
            var tcs = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);

            DataReceivedEventHandler handler = null;
            EventHandler exitedHandler = null;

            handler = (s, e) =>
            {
                try
                {
                    if (e.Data == null) return;                 // stream closed
                    if (predicate(e.Data))
                        tcs.TrySetResult(e.Data);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            };

            exitedHandler = (s, e) =>
            {
                // Exited can come before the last buffered lines; WaitForExit waits until they
                // have been handed to the handlers.
                proc.WaitForExit();
                // if the prompt never appears and the process exits, surface that
                if (!tcs.Task.IsCompleted)
                    tcs.TrySetException(new InvalidOperationException("Process exited before the expected output appeared."));
            };

            // This handler adds to any callbacks given at start and does not replace them.
            proc.OutputDataReceived += handler;
            proc.Exited += exitedHandler; // requires EnableRaisingEvents = true

            // The token is cancelled once the timeout has passed, and the registered callback then
            // fails the task with TimeoutException.
            var timeoutCts = new CancellationTokenSource(timeout);
            timeoutCts.Token.Register(() =>
            {
                if (!tcs.Task.IsCompleted)
                    tcs.TrySetException(new TimeoutException("Timed out waiting for process output."));
            });

            // cleanup regardless of how we finish
            tcs.Task.ContinueWith(_ =>
            {
                try
                {
                    proc.OutputDataReceived -= handler;
                    if (exitedHandler != null) proc.Exited -= exitedHandler;
                }
                finally
                {
                    timeoutCts.Dispose();
                }
            }, TaskContinuationOptions.ExecuteSynchronously);

            return tcs.Task;
        }
    }
}
