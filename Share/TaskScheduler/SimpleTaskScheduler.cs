using NLog;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Share.TaskScheduler
{
    /// <summary>
    /// Polls every second and queues each job once when the whole seconds elapsed since
    /// StartTime reach the next multiple of its interval.
    /// </summary>
    public class SimpleTaskScheduler
    {
        private List<IJob> jobs = new List<IJob>();
        private Timer timer;

        private int intervalTime = 1;
        private DateTime StartTime { get; set; } = DateTime.UtcNow;
        /// <summary>
        /// Whole seconds elapsed at the last tick; -1 before the first.
        /// </summary>
        private int lastTimeDiff = -1;
        private readonly Logger logger = LogManager.GetCurrentClassLogger();

        public SimpleTaskScheduler()
        {
            // The timer starts firing immediately on construction, before Start is called.
            timer = new Timer(CheckAndCreateJobs, null, 0, intervalTime * 1000);
        }

        public void AddJob(IJob job)
        {
            lock (jobs)
                jobs.Add(job);
        }

        private double GetTimeDiff()
        {
            return (DateTime.UtcNow - StartTime).TotalSeconds;
        }

        private void CheckAndCreateJobs(object state)
        {
            try
            {
                // Locked so that AddJob and Start wait until the tick has gone through the jobs.
                lock (jobs)
                {
                    var timeDiff = (int)GetTimeDiff();
                    var previousTimeDiff = lastTimeDiff;
                    lastTimeDiff = timeDiff;

                    foreach (var job in jobs)
                    {
                        // With Interval 5, a job runs once on the first tick at or past elapsed
                        // seconds 0, 5, 10, so two ticks in one second or a skipped second change
                        // nothing; an Interval of 0 throws, is caught and logged.
                        if (timeDiff - timeDiff % job.Interval > previousTimeDiff)
                        {
                            // Jobs run on the thread pool, so a slow job does not delay the next tick.
                            ThreadPool.QueueUserWorkItem(job.Execute);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error when check and create jobs");
            }
        }

        public void Stop()
        {
            timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Start()
        {
            // Resets the reference time so job intervals count from now, and restarts a stopped
            // timer.
            lock (jobs)
            {
                StartTime = DateTime.UtcNow;
                lastTimeDiff = -1;
            }
            timer.Change(0, intervalTime * 1000);
            Console.WriteLine("Start");
        }
    }
}
