/*
 * Tests for Share: SimpleTaskScheduler starting, stopping and counting runs; ProcessHelper waiting
 * on a process's output lines; and the logger's file layout. The scheduler tests rest on timed
 * sleeps, so they depend on wall-clock timing. The second scheduler test calls the private
 * CheckAndCreateJobs by reflection to control exactly when ticks happen. The process tests run
 * /bin/sh, so they need a Unix shell.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using Share;
using Share.TaskScheduler;
using Xunit;

namespace Tests
{
    public class ShareTests
    {
        class CountingJob : IJob
        {
            public int Runs;
            public Action ExecuteAction { get; set; }
            public int Interval { get; set; } = 1;
            /// <summary>
            /// Counts with Interlocked because Execute may run on scheduler threads. ExecuteAction
            /// is not used by Execute.
            /// </summary>
            public void Execute(object state) => Interlocked.Increment(ref Runs);
        }

        [Fact]
        public void SchedulerRunsJobUntilStopped()
        {
            var job = new CountingJob();
            var scheduler = new SimpleTaskScheduler();
            scheduler.AddJob(job);
            scheduler.Start();
            Thread.Sleep(2500);
            scheduler.Stop();
            // 2.5 seconds with a 1-second interval should give more than one run.
            Assert.True(job.Runs > 1);

            // The 200 ms pause lets a run already under way finish before the count is taken,
            // after which no new runs are expected.
            Thread.Sleep(200);
            var runs = job.Runs;
            Thread.Sleep(1500);
            Assert.Equal(runs, job.Runs);

            // The scheduler is expected to restart after Stop.
            scheduler.Start();
            Thread.Sleep(1500);
            scheduler.Stop();
            Assert.True(job.Runs > runs);
        }

        [Fact]
        public void SchedulerRunsJobOncePerIntervalWhateverTheTicks()
        {
            // Found by name, so renaming the method makes tick null and the Invoke calls throw.
            var tick = typeof(SimpleTaskScheduler).GetMethod("CheckAndCreateJobs", BindingFlags.NonPublic | BindingFlags.Instance);
            var clock = Stopwatch.StartNew();
            var scheduler = new SimpleTaskScheduler();
            Thread.Sleep(200);
            // Stops the scheduler's own ticking so that only the reflected calls below drive the
            // jobs.
            scheduler.Stop();
            var everySecond = new CountingJob();
            var everyTwoSeconds = new CountingJob { Interval = 2 };
            scheduler.AddJob(everySecond);
            scheduler.AddJob(everyTwoSeconds);

            // Two ticks in second 1, none in second 2, two in second 3.
            foreach (var at in new[] { 1500, 3500 })
            {
                // Sleeps to absolute stopwatch times of 1500 and 3500 ms. The expected (2, 1)
                // means doubled ticks in a second do not double the runs.
                Thread.Sleep(at - (int)clock.ElapsedMilliseconds);
                tick.Invoke(scheduler, new object[] { null });
                tick.Invoke(scheduler, new object[] { null });
            }
            // Gives runs started by the ticks time to finish before counting.
            Thread.Sleep(200);
            Assert.Equal((2, 1), (everySecond.Runs, everyTwoSeconds.Runs));
        }

        static System.Diagnostics.Process Shell(string script) =>
            ProcessHelper.StartLongRunningProcess("/bin/sh", $"-c \"{script}\"");

        [Fact]
        public async Task WaitForOutputLineReturnsFirstMatch()
        {
            using var proc = Shell("sleep 0.5; echo one; echo match-2; echo match-3; sleep 10");
            var line = await ProcessHelper.WaitForOutputLineAsync(proc, l => l.StartsWith("match"), TimeSpan.FromSeconds(10));
            // The first matching line is returned, not a later one.
            Assert.Equal("match-2", line);
            proc.Kill();
        }

        [Fact]
        public async Task WaitForOutputLineFaultsOnExitAndTimeout()
        {
            using var exits = Shell("sleep 0.5; echo one");
            // A process that exits without a match faults with InvalidOperationException. A silent
            // process past the 300 ms timeout faults with TimeoutException.
            await Assert.ThrowsAsync<InvalidOperationException>(() =>
                ProcessHelper.WaitForOutputLineAsync(exits, l => l == "two", TimeSpan.FromSeconds(10)));

            using var sleeps = Shell("sleep 10");
            await Assert.ThrowsAsync<TimeoutException>(() =>
                ProcessHelper.WaitForOutputLineAsync(sleeps, l => true, TimeSpan.FromMilliseconds(300)));
            sleeps.Kill();
        }

        [Fact]
        public void LoggerWritesToGivenFileInLayout()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
            LoggerHepler.InitLogger(path);
            LogManager.GetLogger("test").Error(new Exception("boom"), "logged message");
            LogManager.Flush();

            // The file is opened with FileShare.ReadWrite because the logger may still hold it.
            // The pattern expects a four-digit fraction of a second, an upper-case level, then the
            // exception type and message.
            using var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            Assert.Matches(new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{4} ERROR logged message System\.Exception: boom", RegexOptions.Multiline), reader.ReadToEnd());
        }
    }
}
