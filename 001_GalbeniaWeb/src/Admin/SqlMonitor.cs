/*
 * Puts the caller's SQL log queue ID, as SqlLog.GetQueueId computes it, into the script context
 * under queueId.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace Galbenia.Web.Admin {
	public class SqlMonitor : Page {
		public override void Initialize() {
			base.Initialize();
			this.Context["queueId"] = SqlLog.GetQueueId(Context.HttpContext);
		}
	}
}
