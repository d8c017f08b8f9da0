/*
 * Gives Ajax web services access to the current request's context, application, server and session
 * objects.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace Galbenia.Web.Ajax {
	public class WebServiceBase {
		private HttpContext context;
		public HttpContext HttpContext {
			get {
				// The context is captured from HttpContext.Current on first use and reused
				// afterwards; when none is available, every accessor throws
				// InvalidOperationException.
				if(context == null) {
					context = HttpContext.Current;
				}
				if(context == null) {
					throw new InvalidOperationException("找不到 HttpContext");
				}
				return context;
			}
		}
		public HttpApplicationState Application {
			get {
				return HttpContext.Application;
			}
		}
		public HttpServerUtility Server {
			get {
				return HttpContext.Server;
			}
		}
		public HttpSessionState Session {
			get {
				return HttpContext.Session;
			}
		}
	}
}
