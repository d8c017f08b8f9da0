/*
 * Base class for script controllers that run against a request. The host supplies the script
 * context and object converter through the internal setters, and ConvertToType depends on the
 * converter having been set. Redirect and End only record state in RedirectUrl and IsEnded for the
 * caller to act on, except that Redirect with abort throws AbortException. Session-backed page
 * variables and pager lookups are namespaced by page or pager, and BinaryContent adds direct
 * response access with caching disabled.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Collections;
using System.Data.Common;
using System.Collections.Generic;
using System.Globalization;
using Galbenia.Web.Handlers;
using Galbenia.Logging;
using Galbenia.Web.Ajax;

namespace Galbenia.Web.Script {
	[WebService(EnableSession = true)]
	public class Controller {
		/// <summary>
		/// Pager state is stored under this prefix plus the pager ID, so pager grid1 lives under
		/// pi_grid1.
		/// </summary>
		internal const string SessionPrefixPagerInfo = "pi_";

		private ScriptContext context;
		private HttpContext httpContext;
		private string redirectUrl;
		private bool ended;
		private IObjectConverter objectConverter;
		private RequestParams requestParams;

		internal void SetContext(ScriptContext context) {
			this.context = context;
		}

		internal void SetObjectConverter(IObjectConverter objectConverter) {
			this.objectConverter = objectConverter;
		}

		protected T ConvertToType<T>(IDictionary<string, object> pageParams) {
			return (T)objectConverter.ConvertObjectToType(pageParams, typeof(T));
		}

		public virtual void SetPageParams(IDictionary<string, object> pageParams) {
		}

		public virtual void Initialize() {}

		public void Redirect(string url) {
			this.Redirect(url, false);
		}

		public void End() {
			ended = true;
		}

		/// <summary>
		/// With abort true, AbortException skips the rest of the controller code once the URL is
		/// recorded; otherwise execution continues with only RedirectUrl set.
		/// </summary>
		public void Redirect(string url, bool abort) {
			redirectUrl = url;
			if(abort) {
				throw new AbortException();
			}
		}

		internal string RedirectUrl {
			get { return redirectUrl; }
		}
		internal bool IsEnded {
			get { return ended; }
		}

		public ScriptContext Context {
			get {
				return context;
			}
		}

		public HttpContext HttpContext {
			get {
				// The script context's HttpContext is used when there is one, with
				// HttpContext.Current as the fallback. The result is cached in httpContext, so a
				// later call with neither source still returns it.
				if(context != null) {
					httpContext = context.HttpContext;
				}
				if(httpContext == null) {
					httpContext = HttpContext.Current;
				}
				if(httpContext == null) {
					throw new InvalidOperationException("找不到 HttpContext");
				}
				return httpContext;
			}
		}

		public HttpRequest Request {
			get {
				return this.HttpContext.Request;
			}
		}

		public HttpSessionState Session {
			get {
				return this.HttpContext.Session;
			}
		}

		/// <summary>
		/// A missing entry is treated as a session timeout: the session and key are logged at info
		/// level and InvalidOperationException is thrown.
		/// </summary>
		internal static PagerInfo GetPagerInfo(HttpSessionState session, string pagerId) {
			PagerInfo pi = (PagerInfo)session[SessionPrefixPagerInfo + pagerId];
			if(pi == null) {
				string msg = string.Format("会话超时，查询失败。请刷新该页，或重新登录。session={0}  key={1}", session, SessionPrefixPagerInfo + pagerId);
				Log.Info(msg);
				throw new InvalidOperationException("会话超时，查询失败。请刷新该页，或重新登录");
			}
			return pi;
		}

		private PagerInfo GetPagerInfo(string pagerId) {
			return GetPagerInfo(Session, pagerId);
		}

		protected IPagerDataSource GetPagerDataSource(string pagerId) {
			return GetPagerInfo(pagerId).DataSource;
		}

		/// <summary>
		/// Reads and writes session variables scoped to the current page through GetPageVarName.
		/// </summary>
		public object this[string name] {
			get { return Session[GetPageVarName(name)]; }
			set { Session[GetPageVarName(name)] = value; }
		}

		public void RemoveVariable(string name) {
			this.Session.Remove(this.GetPageVarName(name));
		}

		/// <summary>
		/// Prefixes the name with the lowercase hex hash code of the page's web method base path,
		/// or of the request file path when there is no script context. A hash of 255 gives
		/// ff_name, and paths with equal hash codes share variables.
		/// </summary>
		private string GetPageVarName(string name) {
			string webMethodBasePath;
			if(context != null) {
				webMethodBasePath = context.PageInfo.WebMethodBasePath;
			} else {
				webMethodBasePath = this.Request.FilePath;
			}
			return webMethodBasePath.GetHashCode().ToString("x",CultureInfo.InvariantCulture) + "_" + name;
		}

		public RequestParams RequestParams {
			get {
				// Built once per controller from the query string, together with the script
				// context's parameters when a context exists.
				if(requestParams == null) {
					requestParams = new RequestParams(this.Request.QueryString, context != null ? context.RequestParams : null);
				}
				return requestParams;
			}
		}
	}

	/// <summary>
	/// Controller that writes its output directly to the HTTP response.
	/// </summary>
	public class BinaryContent : Controller {
		public HttpResponse Response {
			get {
				return this.HttpContext.Response;
			}
		}

		/// <summary>
		/// Caching is disabled before any subclass writes output.
		/// </summary>
		public override void Initialize() {
			base.Initialize();
			Response.Cache.SetCacheability(HttpCacheability.NoCache);
		}
	}
}
