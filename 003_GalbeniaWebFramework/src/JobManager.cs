/*
 * Runs submitted jobs on background threads and tracks them in one shared list guarded by locking
 * that list. AddJob returns the job's hash code as a token, which callers later use to drain
 * progress messages or remove the job. When a job ends, a success or failure message is queued and
 * the job is marked for removal two minutes later, leaving time for its client to read that final
 * message. A one-second timer started by the first AddJob drops expired entries, and JobExists
 * also purges them, logging each one with its unread messages.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Galbenia.Common;
using Galbenia.Logging;

namespace Galbenia.Web.Framework {
	/// <summary>
	/// 作业管理器。
	/// </summary>
	public sealed class JobManager {

		#region Remove Finished Jobs

		/// <summary>
		/// Created lazily by the first AddJob and never stopped; it first fires one second after
		/// creation and then every second.
		/// </summary>
		Timer removeTimer;
		private void DoRemoveJobs(object state) {
			try {
				IList<JobItem> removes = new List<JobItem>();
				// The scan and the removal both hold the lock, so a job added meanwhile cannot break the scan.
				lock (jobs) {
					foreach (JobItem jobItem in jobs) {
						// RemoveTime stays null while a job runs and is set only when it ends, so
						// running jobs are never collected here.
						if (jobItem.RemoveTime != null && DateTime.Now >= jobItem.RemoveTime) {
							removes.Add(jobItem);
						}
					}
					foreach (JobItem removeItem in removes) {
						jobs.Remove(removeItem);
					}
				}
			}
			catch (Exception ex) {
				Log.Error("DoRemoveJobs", ex);
			}
		}

		/// <summary>
		/// Removes every finished job whose removal time has passed, and logs it with its unread
		/// messages.
		/// </summary>
		private void CheckRemoveFinishedJob() {
			IList<JobItem> removes = new List<JobItem>();
			// The scan takes no lock of its own and relies on its caller, JobExists, already
			// holding the jobs lock.
			foreach (JobItem jobItem in jobs) {
				if (jobItem.RemoveTime != null && DateTime.Now >= jobItem.RemoveTime) {
					removes.Add(jobItem);
				}
			}
			if (removes.Count > 0) {
				lock (jobs) {
					foreach (JobItem removeItem in removes) {
						LogJobItemRemove(removeItem);
						jobs.Remove(removeItem);
					}
				}
			}
		}

		#endregion // Remove Finished Jobs

		/// <summary>
		/// 作业是已经存在。
		/// </summary>
		public bool JobExists(string sessionID, string jobName) {
			// Finished jobs past their removal time are dropped first; a finished job never counts as
			// existing, but stays until then so that its client can still read the final message.
			lock (jobs) {
				CheckRemoveFinishedJob();

				foreach (JobItem item in jobs) {
					if (item.RemoveTime == null && item.SessionID == sessionID && item.JobName == jobName) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 加入作业。
		/// </summary>
		public int AddJob(string sessionID, string jobName, IDictionary<string, object> jobParams, JobObject job) {
			// The session is copied onto the job too, so the job can see which session started it.
			job.SessionID = sessionID;

			JobItem jobItem = new JobItem {
				SessionID = sessionID,
				JobName = jobName,
				JobParams = jobParams,
				Job = job,
			};

			Thread thread = new Thread(ProcessJob);
			thread.IsBackground = true;
			// The item is listed before its thread starts, so a token lookup or the removal timer
			// can see it even if the job finishes at once.
			lock (jobs) {
				jobs.Add(jobItem);
			}
			thread.Start(jobItem);

			if (removeTimer == null) {
				lock (typeof(JobManager)) {
					if (removeTimer == null) {
						removeTimer = new Timer(DoRemoveJobs, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
					}
				}
			}
			// The token is the job's hash code; FindByToken returns the first listed job with an
			// equal hash, so two jobs sharing a hash code cannot be told apart.
			return job.GetHashCode();
		}

		private IList<JobItem> jobs = new List<JobItem>();

		private void ProcessJob(object state) {
			JobItem jobItem = (JobItem)state;
			try {
				// The cast sits inside the try, so a job object that does not implement IJob is
				// reported as a failed job instead of ending the thread with an exception.
				IJob jobTarget = (IJob)jobItem.Job;
				object result = jobTarget.Execute();
				DoEnd(jobItem, Internal.JobProgressMessageKind.Succeed, result);
			}
			catch (Exception ex) {
				LogException(jobItem, ex);
			}
		}

		private static void DoEnd(JobItem jobItem, Internal.JobProgressMessageKind messageKind, object result) {
			jobItem.Job.Progressor.AddProgressMessage(messageKind, result);
			// A job ending at 10:00:00 becomes removable from 10:02:00; the timer picks it up
			// within about a second after that.
			jobItem.RemoveTime = DateTime.Now + TimeSpan.FromMinutes(2);
		}

		private static void LogException(JobItem jobItem, Exception ex) {
			string str = string.Format("执行作业“{0}”出错，{1}", jobItem.JobName, ex.Message);

			// The formatted error text becomes the value of the Failed message the client reads.
			DoEnd(jobItem, Internal.JobProgressMessageKind.Failed, str);

			StringBuilder sb = new StringBuilder();
			FormatJobItemInfo(jobItem, str, sb);
			Log.Error(sb.ToString(), ex);
		}

		internal sealed class JobItem {
			public string SessionID { get; set; }
			public string JobName { get; set; }
			public IDictionary<string, object> JobParams { get; set; }
			public JobObject Job { get; set; }
            public DateTime? RemoveTime { get; set; }
		}

		/// <summary>
		/// 获取进度消息。
		/// </summary>
		public Internal.JobProgressMessage[] GetJobProgressMessages(int jobToken) {
			JobItem jobItem = FindByToken(jobToken);
			// An unknown or already removed token yields null, whereas a known job with nothing
			// queued yields an empty array.
			if (jobItem == null) return null;
			return GetJobProgressMessages(jobItem);
		}
		private static Internal.JobProgressMessage[] GetJobProgressMessages(JobItem jobItem) {
			JobObject job = jobItem.Job;
			Queue<Internal.JobProgressMessage> messageQueue = job.MessageQueue;
			List<Internal.JobProgressMessage> messageList = new List<Internal.JobProgressMessage>();
			if (messageQueue != null) {
				lock (messageQueue) {
					// Draining empties the queue, so each message is returned once and a later
					// call sees only messages added since.
					while (messageQueue.Count > 0) {
						Internal.JobProgressMessage msg = messageQueue.Dequeue();
						messageList.Add(msg);
					}
				}
			}
			return messageList.ToArray();
		}
		private JobItem FindByToken(int jobToken) {
			lock (jobs) {
				foreach (JobItem jobItem in jobs) {
					if (jobItem.Job.GetHashCode() == jobToken) {
						return jobItem;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 移除作业。
		/// </summary>
		public void RemoveJob(int jobToken) {
			// Only the list entry is dropped; nothing here stops the job's thread, which keeps
			// running if the job has not ended.
			JobItem jobItem = FindByToken(jobToken);
			if (jobItem != null) {
				lock (jobs) {
					jobs.Remove(jobItem);
				}
			}
		}

		private static void LogJobItemRemove(JobItem jobItem) {
			string msg = string.Format("作业“{0}”超时后被移除", jobItem.JobName);
			StringBuilder sb = new StringBuilder();
			FormatJobItemInfo(jobItem, msg, sb);
			// Unread messages are drained into the log entry, so they are recorded even though no
			// client read them.
			Internal.JobProgressMessage[] msgs = GetJobProgressMessages(jobItem);
			foreach (Internal.JobProgressMessage m in msgs) {
				sb.Append(m.ToString()).Append(" ").Append(LogUtils.FormatObject(m.Value));
				sb.AppendLine();
			}
			Log.Error(sb.ToString());
		}

		private static void FormatJobItemInfo(JobItem jobItem, string message, StringBuilder sb) {
			sb.AppendLine(message);
			if (jobItem.JobParams != null) {
				foreach (KeyValuePair<string, object> entry in jobItem.JobParams) {
					object paramValue = entry.Value;
					// Each parameter is written on its own line, indented two spaces as key=value.
					sb.Append("  ").Append(entry.Key).Append('=').Append(LogUtils.FormatObject(paramValue));
					sb.AppendLine();
				}
			}
		}
	}
}
