/*
 * HTTP module that times each request and builds a WebLogItem across three pipeline events.
 * BeginRequest starts a stopwatch and registers the item with LogQueue. PostRequestHandlerExecute
 * adds session and user details once session state is available. EndRequest completes the item and
 * queues it if the request was slow enough and the user may be logged. Each handler returns early
 * when LogQueue.LogDbEnabled is false, and the static constructor reads the threshold and can load
 * an ILogManager named in settings.
 */
using System.Web;
using System.Diagnostics;
using Galbenia;
using Galbenia.Logging;
using System.Threading;
using Galbenia.Web.Ajax;
using System.Web.SessionState;
using Encoding = System.Text.Encoding;
using Thread = System.Threading.Thread;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using System;
namespace Galbenia.Web.Handlers
{
	public class LogModule : IHttpModule
	{
		/// <summary>
		/// Instance state shared by the three handlers. ASP.NET runs one request at a time on each
		/// HttpApplication instance, so these fields belong to the request currently in progress.
		/// </summary>
		private Stopwatch watch;
		private WebLogItem logItem;
		private static readonly int LogWebElapsedThreshold;
		private static readonly string LogManagerType;

		void IHttpModule.Dispose()
		{
		}

		static LogModule()
		{
			// Requests faster than this many milliseconds are not logged. With a threshold of 500,
			// a 300 ms request is dropped in DoEndRequest.
			LogWebElapsedThreshold = AppSettings.GetInt("LogModule.LogWebElapsedThreshold");
			LogManagerType = AppSettings.GetString("LogModule.LogManagerType");
			CreateNosqlLogManager(LogManagerType);
		}

		private static void CreateNosqlLogManager(string logManagerType)
		{
			if (string.IsNullOrEmpty(LogManagerType))
			{
				return;
			}
			// The setting is read as class name, comma, assembly name. With fewer than two parts,
			// LogWriter.LogManager is left unchanged, and any parts after the second are ignored.
			string[] names = logManagerType.Split(',');
			if (names.Length < 2)
			{
				return;
			}
			string className = names[0];
			string assemblyName = names[1];
			try
			{
				// CreateInstance returns null for an unknown class and as yields null for an
				// object that is not an ILogManager, so LogManager can become null without an
				// exception. Load failures are rethrown, which makes the static constructor fail.
				LogWriter.LogManager = System.Reflection.Assembly.Load(assemblyName).CreateInstance(className) as ILogManager;
			}
			catch (Exception exp)
			{
				throw new Exception("创建日志管理对象出错，请检查Web.config中“LogModule.LogManagerType”配置是否正确", exp);
			}
		}

		public static void RegisterLogManager(ILogManager logManager)
		{
			if (logManager == null)
			{
				throw new Exception("注册sqllog数据管理器sqlLogWriter不能为null");
			}
			LogWriter.LogManager = logManager;
		}

		void IHttpModule.Init(HttpApplication app)
		{
			app.BeginRequest += DoBeginRequest;
			app.PostRequestHandlerExecute += DoPostRequest;
			app.EndRequest += DoEndRequest;
			LogWriter.Start();
		}

		private void DoBeginRequest(object sender, EventArgs e)
		{
			if (!LogQueue.LogDbEnabled)
			{
				return;
			}
			HttpApplication app = (HttpApplication)sender;
			try
			{
				watch = Stopwatch.StartNew();
				logItem = new WebLogItem();
				logItem.DateTime = DateTime.Now;
				logItem.RequestId = Cuid.NewCuid();
				// The item is placed on the request context before the handler runs; DoEndRequest
				// later leaves Url, Params and Referrer alone if Url was already set.
				LogQueue.SetLogItem(app.Context, logItem);
			}
			catch (Exception ex)
			{
				Log.Error("[DoBeginRequest] " + app.Request.RawUrl, ex);
			}
		}

		private void DoPostRequest(object sender, EventArgs e)
		{
			if (!LogQueue.LogDbEnabled)
			{
				return;
			}
			HttpApplication app = (HttpApplication)sender;
			try
			{
				// Session state is only available after it has been acquired, which is why user
				// details are read here. When it is null, a POST still yields the session id from
				// the ASP.NET_SessionId cookie.
				HttpSessionState session = app.Context.Session;
				if (session != null)
				{
					object obj = session[LogQueue.GetUserSesstionKey()];
					logItem.UserId = obj == null ? string.Empty : obj.ToString();
					logItem.SessionId = session.SessionID;
					LogQueue.LogSessionVar(logItem, session);
				}
				else if (app.Request.HttpMethod == "POST")
				{
					HttpCookie cookie = app.Request.Cookies["ASP.NET_SessionId"];
					if (cookie != null)
					{
						logItem.SessionId = cookie.Value;
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error("[DoPostRequest] " + app.Request.RawUrl, ex);
			}
		}

		private void DoEndRequest(object sender, EventArgs e)
		{
			if (!LogQueue.LogDbEnabled)
			{
				return;
			}
			HttpApplication app = (HttpApplication)sender;
			try
			{
				// watch is null when DoBeginRequest returned or failed before starting it, so
				// there is nothing to measure.
				if (watch == null)
				{
					return;
				}

				long elapsed = watch.ElapsedMilliseconds;
				if (elapsed < LogWebElapsedThreshold)
				{
					return;
				}
				if (!LogQueue.CanWrittenLog(logItem.UserId))
				{
					return;
				}
				logItem.EndDateTime = DateTime.Now;
				logItem.ElapsedMilliseconds = (elapsed > 0 ? elapsed : 0);

				HttpRequest request = app.Request;

				// Context.Error is non-null when an unhandled exception occurred during the
				// request.
				logItem.IsError = (app.Context.Error != null);
				logItem.Server = request.Url.Scheme + "://" + request.Url.Authority;
				// Url, Params and Referrer are filled from the request only when nothing set Url
				// earlier in the request.
				if (logItem.Url == null)
				{
					logItem.Url = request.Path;
					logItem.Params = request.PathInfo + request.QueryString;
					logItem.Referrer = (request.UrlReferrer == null ? null : request.UrlReferrer.AbsoluteUri);
				}
				logItem.IPAddress = WebUtils.GetIP();
				logItem.HostName = request.UserHostName;
				logItem.Status = app.Response.StatusCode;
				logItem.ContentType = app.Response.ContentType;
				logItem.Browser = request.UserAgent;
				logItem.ProcessId = GetCurrentProcessId();
				logItem.ThreadId = GetCurrentThreadId();
				LogQueue.Add(logItem);
			}
			catch (Exception ex)
			{
				Log.Error("[DoEndRequest] " + app.Request.RawUrl, ex);
			}
		}

		private static int GetCurrentProcessId()
		{
			try
			{
				return Process.GetCurrentProcess().Id;
			}
			catch (Exception ex)
			{
				Log.Error("GetCurrentProcessId", ex);
				return 0;
			}
		}

		private static int GetCurrentThreadId()
		{
			try
			{
				return Thread.CurrentThread.ManagedThreadId;
			}
			catch (Exception ex)
			{
				Log.Error("GetCurrentThreadId", ex);
				return 0;
			}
		}


		private void DoError(object sender, EventArgs e)
		{
		}

	}
}
