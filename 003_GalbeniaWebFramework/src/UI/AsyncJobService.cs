/*
 * Starts named background jobs through one static JobManager shared by all requests. Clients poll
 * progress messages or remove a job using the token it returns.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;

namespace Galbenia.Web.Framework.UI
{
	public class AsyncJobService : WebService
	{
		private static readonly JobManager jobManager = new JobManager();

		[WebMethod]
		public int ExecuteJob(string jobName, HashObject jobParams)
		{
			// A session may run a given job name only once at a time; a second request throws.
			if (jobManager.JobExists(Session.SessionID, jobName))
			{
				throw new InvalidOperationException(
                    string.Format("同一个用户“{0}”同时只能执行一个线程", jobName));
			}
						
			IJob job = ObjectFactory.GetFacade<IJob>(jobName);
			ObjectFactory.ApplyProperties(job, jobParams);
			
			// The created facade must derive from JobObject; otherwise InvalidOperationException
			// is thrown.
			if (!(job is JobObject))
				throw new InvalidOperationException(string.Format("{0} 要求从 AsyncJob 继承", job.GetType().FullName));
			
			return jobManager.AddJob(Session.SessionID, jobName, jobParams, (JobObject)job);
		}
		
		[WebMethod]
		public object GetJobProgressMessages(int jobToken)
		{
			return jobManager.GetJobProgressMessages(jobToken);
		}
		
		[WebMethod]
		public void RemoveJob(int jobToken)
		{
			jobManager.RemoveJob(jobToken);
		}
	}
}
