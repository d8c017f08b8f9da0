/*
 * HTTP module that times each request and queues a web log entry for it. BeginRequest starts a
 * stopwatch and attaches a new entry with start time and request ID to the context, and after the
 * handler runs the session ID is copied in. At EndRequest, requests that took at least the
 * configured threshold get their URL, client, status and process details filled in and go to
 * LogQueue.Add. The stopwatch and entry are instance fields shared by the three handlers for the
 * request this instance is serving.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Diagnostics;
using Galbenia.Logging;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Common;

namespace Galbenia.Web.Handlers
{
    /// <summary>
    /// 记录Web日志. 按照相应的配置
    /// </summary>
    public class LogModule : System.Web.IHttpModule
    {
        /// <summary>
        /// Read once per process, in milliseconds; with 500, a request taking 320 ms returns early
        /// at EndRequest and is not queued.
        /// </summary>
        private static readonly int LogWebElapsedThreshold = AppSettings.GetInt("LogModule.LogWebElapsedThreshold");
        /// <summary>
        /// ASP.NET gives each HttpApplication its own module instance and runs one request at a
        /// time on it, so these fields carry one request's data from BeginRequest to EndRequest.
        /// </summary>
        private Stopwatch watch = null;
        private WebLogItem logItem = null;

        public LogModule()
        {
        }

        #region IHttpModule Members

        void System.Web.IHttpModule.Dispose()
        {
        }

        void System.Web.IHttpModule.Init(System.Web.HttpApplication app)
        {
            app.BeginRequest += new EventHandler(this.DoBeginRequest);
            app.PostRequestHandlerExecute += new EventHandler(this.DoPostRequest);//执行完请求
            app.EndRequest += new EventHandler(this.DoEndRequest);

            // Runs for each module instance, so Start is called once per HttpApplication created.
            LogWriter.Start();
        }

        #endregion

        private void DoBeginRequest(object sender, EventArgs e)
        {
            HttpApplication app = (HttpApplication)sender;
            try
            {
                this.watch = Stopwatch.StartNew();
                this.logItem = new WebLogItem();
                logItem.DateTime = DateTime.Now;
                logItem.RequestId = Cuid.NewCuid();

                // Stored on the context so code later in the request can add to the same entry.
                LogQueue.SetLogItem(app.Context, logItem);
            }
            catch (Exception exp)
            {
                Galbenia.Logging.Log.Error("[DoBeginRequest] " + app.Request.RawUrl, exp);
            }
        }
        
        /// <summary>
        /// 记录session.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoPostRequest(object sender, EventArgs e)
        {
            HttpApplication app = (HttpApplication)sender;
            try
            {
                var session = app.Context.Session;
                if(null != session)
                {
                    logItem.SessionId = session.SessionID;
                    LogQueue.LogSessionVar(logItem, session);
                }
                else if(app.Request.HttpMethod == "POST")
                {
                    var cookie = app.Request.Cookies["ASP.NET_SessionId"];
                    if(null != cookie)
                    {
                        logItem.SessionId = cookie.Value;
                    }
                }
            }
            catch(Exception exp)
            {
                Galbenia.Logging.Log.Error("[DoPostRequest] " + app.Request.RawUrl, exp);
            }
        }

        private void DoEndRequest(object sender, EventArgs e)
        {
            HttpApplication app = (HttpApplication)sender;
            try
            {
                // Null only if BeginRequest never ran on this instance.
                if (watch == null) return;
                long elapsed = watch.ElapsedMilliseconds;

                if(elapsed < LogWebElapsedThreshold)
                {
                    return;
                }

                logItem.EndDateTime = DateTime.Now;
                logItem.ElapsedMilliseconds = (elapsed > 0) ? elapsed : 0;

                var request = app.Request;

                // Set when the request ended with an exception recorded on the context.
                logItem.IsError = null != app.Context.Error;
                logItem.Server = request.Url.Scheme + "://" + request.Url.Authority;
                if (null == logItem.Url)//Page_Load已经记录的web日志会带有url信息
                {
                    logItem.Url = request.Path;
                    // Path info and query string are joined as they are, with no separator.
                    logItem.Params = request.PathInfo + request.QueryString;
                    logItem.Referrer = (null != request.UrlReferrer) ? request.UrlReferrer.AbsoluteUri : null;
                }
                logItem.IPAddress = request.UserHostAddress;
                logItem.HostName = request.UserHostName;
                logItem.Status = app.Response.StatusCode;

                var resp = app.Response;
                logItem.ContentType = resp.ContentType;//response contentType

                logItem.Browser = request.UserAgent;
                logItem.ProcessId = GetCurrentProcessId();
                logItem.ThreadId = GetCurrentThreadId();

                LogQueue.Add(logItem);
            }
            catch (Exception exp)
            {
                Galbenia.Logging.Log.Error("[DoEndRequest] " + app.Request.RawUrl, exp);
            }
        }

        #region 取得进程线程
        /// <summary>
        /// Logs any failure and returns 0 so the entry is still queued; GetCurrentThreadId below
        /// does the same.
        /// </summary>
        private static int GetCurrentProcessId()
        {
            try
            {
                return Process.GetCurrentProcess().Id;
            }
            catch (Exception exp)
            {
                Log.Error("GetCurrentProcessId", exp);
            }
            return 0;
        }

        private static int GetCurrentThreadId()
        {
            try
            {
                return System.Threading.Thread.CurrentThread.ManagedThreadId;
            }
            catch (Exception exp)
            {
                Log.Error("GetCurrentThreadId", exp);
            }
            return 0;
        }

        #endregion



        private void DoError(object sender, EventArgs e)
        {
        }
    }
}
