/*
 * A job runs its work through Execute, whose (object state) signature fits
 * ThreadPool.QueueUserWorkItem. SimpleTaskScheduler reads Interval as a count of whole seconds.
 */
using System;

namespace Share.TaskScheduler
{
    public interface IJob
    {
        Action ExecuteAction { get; set; }
        int Interval { get; set; }
        void Execute(object state);
    }
}
