using System;
using System.IO;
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
            public void Execute(object state) => ExecuteAction();
        }

        [Fact]
        public void SchedulerRunsJobUntilStopped()
        {
            var job = new CountingJob();
            job.ExecuteAction = () => Interlocked.Increment(ref job.Runs);
            var scheduler = new SimpleTaskScheduler();
            scheduler.AddJob(job);
            scheduler.Start();
            Thread.Sleep(2500);
            scheduler.Stop();
            Assert.True(job.Runs > 1);

            Thread.Sleep(200);
            var runs = job.Runs;
            Thread.Sleep(1500);
            Assert.Equal(runs, job.Runs);
        }

        static System.Diagnostics.Process Shell(string script) =>
            ProcessHelper.StartLongRunningProcess("/bin/sh", $"-c \"{script}\"");

        [Fact]
        public async Task WaitForOutputLineReturnsFirstMatch()
        {
            using var proc = Shell("sleep 0.5; echo one; echo match-2; echo match-3; sleep 10");
            var line = await ProcessHelper.WaitForOutputLineAsync(proc, l => l.StartsWith("match"), TimeSpan.FromSeconds(10));
            Assert.Equal("match-2", line);
            proc.Kill();
        }

        [Fact]
        public async Task WaitForOutputLineFaultsOnExitAndTimeout()
        {
            using var exits = Shell("sleep 0.5; echo one");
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

            using var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            Assert.Matches(new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{4} ERROR logged message System\.Exception: boom", RegexOptions.Multiline), reader.ReadToEnd());
        }
    }
}
