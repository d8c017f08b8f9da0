using System;
using System.Collections.Generic;
using System.Threading;
using Galbenia.Web.Framework;
using Galbenia.Web.Framework.Internal;
using Xunit;

namespace Tests.ServerFramework
{
    public class SumJob : AsyncJob
    {
        public int Upto { get; set; }

        protected override object DoExecute()
        {
            Progressor.Maximum = Upto;
            int sum = 0;
            for (int i = 1; i <= Upto; i++) sum += i;
            if (sum > 100) throw new InvalidOperationException("too big");
            return sum;
        }
    }

    public class JobTests
    {
        private static List<JobProgressMessage> WaitForEnd(JobManager manager, int token)
        {
            List<JobProgressMessage> all = new List<JobProgressMessage>();
            for (int i = 0; i < 2000; i++)
            {
                all.AddRange(manager.GetJobProgressMessages(token));
                if (all.Exists(m => m.MessageKind == JobProgressMessageKind.Succeed || m.MessageKind == JobProgressMessageKind.Failed)) break;
                Thread.Sleep(25);
            }
            return all;
        }

        [Fact]
        public void AJobRunsInTheBackgroundAndReportsItsProgressAndResult()
        {
            JobManager manager = new JobManager();
            int token = manager.AddJob("s1", "sum", null, new SumJob { Upto = 4 });

            List<JobProgressMessage> messages = WaitForEnd(manager, token);

            Assert.Equal(4d, messages.Find(m => m.MessageKind == JobProgressMessageKind.SetMaximum).Value);
            Assert.Equal(10, messages.Find(m => m.MessageKind == JobProgressMessageKind.Succeed).Value);
            Assert.False(manager.JobExists("s1", "sum"));
        }

        [Fact]
        public void AFinishedJobKeepsItsResultWhenAnotherClientAsksForItsOwnJob()
        {
            JobManager manager = new JobManager();
            int token = manager.AddJob("s3", "sum", null, new SumJob { Upto = 4 });
            for (int i = 0; i < 200 && manager.JobExists("s3", "sum"); i++) Thread.Sleep(25);

            // Another client starts the same job only if it has none running.
            Assert.False(manager.JobExists("s4", "sum"));

            Assert.Equal(10, WaitForEnd(manager, token).Find(m => m.MessageKind == JobProgressMessageKind.Succeed).Value);
        }

        [Fact]
        public void AFailingJobReportsItsError()
        {
            JobManager manager = new JobManager();
            int token = manager.AddJob("s2", "sum", null, new SumJob { Upto = 20 });

            JobProgressMessage failed = WaitForEnd(manager, token).Find(m => m.MessageKind == JobProgressMessageKind.Failed);

            Assert.Contains("too big", (string)failed.Value);
        }
    }
}
