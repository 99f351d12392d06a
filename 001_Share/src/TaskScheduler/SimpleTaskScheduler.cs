using NLog;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Share.TaskScheduler
{
    /// <summary>
    /// Polls every second and queues each job whose interval divides the whole seconds elapsed
    /// since StartTime.
    /// </summary>
    public class SimpleTaskScheduler
    {
        private List<IJob> jobs = new List<IJob>();
        private Timer timer;

        private int intervalTime = 1;
        /// <summary>
        /// Seconds since midnight, so the elapsed difference turns negative after the clock passes
        /// midnight.
        /// </summary>
        private double StartTime { get; set; } = DateTime.Now.TimeOfDay.TotalSeconds;
        private readonly Logger logger = LogManager.GetCurrentClassLogger();

        public SimpleTaskScheduler()
        {
            // The timer starts firing immediately on construction, before Start is called.
            timer = new Timer(CheckAndCreateJobs, null, 0, intervalTime * 1000);
        }

        public void AddJob(IJob job)
        {
            jobs.Add(job);
        }

        private double GetTimeDiff()
        {
            return DateTime.Now.TimeOfDay.TotalSeconds - StartTime;
        }

        private void CheckAndCreateJobs(object state)
        {
            try
            {
                var timeDiff = (int)GetTimeDiff();

                foreach (var job in jobs)
                {
                    // With Interval 5, a job runs at elapsed seconds 0, 5, 10; an Interval of 0
                    // throws, is caught and logged.
                    if (timeDiff % job.Interval == 0)
                    {
                        // Jobs run on the thread pool, so a slow job does not delay the next tick.
                        ThreadPool.QueueUserWorkItem(job.Execute);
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
            timer.Dispose();
        }

        public void Start()
        {
            // Resets the reference time so job intervals count from now.
            StartTime = DateTime.Now.TimeOfDay.TotalSeconds;
            Console.WriteLine("Start");
        }
    }
}
