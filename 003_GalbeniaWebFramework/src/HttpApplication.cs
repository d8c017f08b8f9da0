/*
 * On start, this base application class registers the session variable names and a database helper
 * factory in Settings, then runs the subclass hook. Session start and application end also hand
 * off to overridable hooks; application end first clears all session caches and logs the shutdown.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using System.Security.Permissions;

namespace Galbenia.Web.Framework
{
	public abstract class HttpApplication : System.Web.HttpApplication
	{
		/// <summary>
		/// Builds each DbHelper from the application's ConnectionString. That value is fetched
		/// through DoGetConnectionString on every access and is never stored.
		/// </summary>
		private class DbHelperCreator : IDbHelperCreatorEx
		{
			private HttpApplication app;

			public DbHelperCreator(HttpApplication app)
			{
				this.app = app;
			}
			
			public string ConnectionString
			{
				get { return app.ConnectionString; }
			}
			
			public Galbenia.Web.Script.DbHelper CreateDbHelper()
			{
				return new Galbenia.Web.Script.DbHelper(ConnectionString, true);
			}
		}
		
		protected void Application_Start(Object sender, EventArgs e)
		{
			Settings.ProfileKeySessionVarName = "__GalbeniaDbConn";
			Settings.LoginUserSessionVarName = "__LoginUserID";
			Settings.DbHelperCreator = new DbHelperCreator(this);
			DoApplicationStart();
		}

		protected void Session_Start(Object sender, EventArgs e)
		{
			DoSessionStart();
		}
	
		protected void Application_End(Object sender, EventArgs e)
		{
			Galbenia.Web.Script.SessionCacheManager.ClearAll();
			Galbenia.Web.Common.WebUtils.LogApplicationEnd();
			DoApplicationEnd();
		}
	
		protected virtual void DoApplicationStart()
		{
		}
		
		protected virtual void DoSessionStart()
		{
		}
		
		protected virtual void DoApplicationEnd()
		{
		}
		
		public string ConnectionString
		{
			get
			{
				return DoGetConnectionString();
			}
		}
		
		/// <summary>
		/// Subclasses must supply this value; it backs ConnectionString and every DbHelper the
		/// creator makes.
		/// </summary>
		protected abstract string DoGetConnectionString();
	}
}
