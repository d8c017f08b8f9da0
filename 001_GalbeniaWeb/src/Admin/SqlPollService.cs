/*
 * Collects SQL execution timings into per-queue message queues and lets clients long-poll them.
 * SqlLog.Log builds a _ScriptLogItem and appends it to the queue chosen from the current request.
 * SqlPollService.Receive blocks on that queue until something arrives or the client disconnects,
 * then returns everything queued. Either side creates a queue on first use, and no queue is ever
 * removed.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;

namespace Galbenia.Web.Admin {
	public class SqlPollService : WebServiceWithoutSession {
		[WebMethod]
		public object Receive(string queueId) {
			return SqlLog.WaitFor(queueId, this.HttpContext.Response);
		}
	}

	public sealed class _ScriptLogItem {
		public string message;
		public DateTime startTime;
		public int executeElapsedMilliseconds;
		public int rowCount;
		public int fetchElapsedMilliseconds;
		public int elapsedMilliseconds;
	}

	internal static class SqlLog {
		private static System.Collections.Hashtable queues = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());

		internal static string GetQueueId(HttpContext context) {
			// Local requests, and requests with no context or no session, all share the localhost
			// queue; every other request gets one queue per session ID.
			return context == null || context.Session == null || context.Request.IsLocal ? "localhost" : context.Session.SessionID;
		}

		internal static void Log(string message, DateTime startTime, long executeElapsedMilliseconds, int rowCount, long fetchElapsedMilliseconds, long elapsedMilliseconds) {
			_ScriptLogItem sli = new _ScriptLogItem();
			sli.message = message;
			sli.startTime = startTime;
			sli.executeElapsedMilliseconds = (int)executeElapsedMilliseconds;
			sli.fetchElapsedMilliseconds = (int)fetchElapsedMilliseconds;
			sli.rowCount = rowCount;
			sli.elapsedMilliseconds = (int)elapsedMilliseconds;
			MessageQueue mq = GetQueue(GetQueueId(HttpContext.Current));
			mq.AddMessage(sli);
		}

		private static MessageQueue GetQueue(string queueId) {
			// The lookup and insert run under one lock, so two callers cannot create separate
			// queues for the same ID.
			lock(queues.SyncRoot) {
				MessageQueue mq = (MessageQueue)queues[queueId];
				if(mq == null) {
					mq = new MessageQueue();
					queues.Add(queueId, mq);
				}
				return mq;
			}
		}

		internal static object WaitFor(string queudId, HttpResponse response) {
			return GetQueue(queudId).WaitFor(response);
		}
	}

	internal class MessageQueue {
		private System.Collections.Queue queue = new System.Collections.Queue();
		private System.Threading.ManualResetEvent waitHandle = new System.Threading.ManualResetEvent(false);

		public void AddMessage(object message) {
			lock(queue) {
				queue.Enqueue(message);
				// The signal is raised while the lock is still held, pairing each enqueue with the
				// wake-up of a waiting WaitFor.
				waitHandle.Set();
			}
		}

		public System.Collections.ArrayList WaitFor(HttpResponse response) {//当返回null时，指明连接已断开。
			// Polls every 10 ms and returns null once the client disconnects; otherwise it waits
			// without limit for the first message.
			while(!waitHandle.WaitOne(10, false)) {
				if(!response.IsClientConnected) {
					return null;
				}
			}

			System.Collections.ArrayList items = new System.Collections.ArrayList();
			lock(queue) {
				while(queue.Count > 0) {
					items.Add(queue.Dequeue());
				}
			}
			// Resetting after the drain makes the next call wait for a later AddMessage.
			waitHandle.Reset();
			return items;
		}
	}
}
