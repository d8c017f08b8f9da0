/*
 * Exposes session-read-only web methods for client diagnostics: a fixed status string, free-text
 * error logging tagged with the caller's address, session ID and user agent, and forwarding of
 * client speed and info data to loggers taken from Settings.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Logging;

namespace Galbenia.Web.Admin {
	public class AdminService : WebService {
		[WebMethod(ReadOnlySession = true)]
		public string GetServerStatus() {
			return "在线";
		}

		[WebMethod(ReadOnlySession = true)]
		public void Log(string message) {
			// Stays null when there is no session, so the concatenation below simply leaves the
			// session ID out.
			string ss = null;
			if(HttpContext.Session != null) {
				ss = HttpContext.Session.SessionID + " ";
			}
			Galbenia.Logging.Log.Error(HttpContext.Request.UserHostAddress + " " + ss + HttpContext.Request.UserAgent + " " + message);
		}

		[NeedSyncProxy]
		[WebMethod(ReadOnlySession = true)]
		public void LogDataGridError(string message) {
			Log(message);
		}

		[WebMethod(ReadOnlySession = true)]
		public void LogClientSpeed(HashObject data) {
			IClientSpeedLogger logger = Settings.ClientSpeedLogger;
			// A missing logger or missing data makes the call a silent no-op.
			if(logger == null || data == null) return;
			logger.LogClientSpeed(data);
		}

		[WebMethod(ReadOnlySession = true)]
		public void LogClientInfo(HashObject data) {
			IClientInfoLogger logger = Settings.ClientInfoLogger;
			if(logger == null || data == null) return;
			logger.LogClientInfo(data);
		}
	}
}
