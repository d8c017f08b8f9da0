/*
 * Adapters that expose the session, the application state, request parameters and one server path
 * to scripts through IPropertyGetter; ScriptContext registers each under a fixed variable name.
 * The session and application getters treat a missing or null entry as an error and throw
 * ScriptException. The request getter returns an empty string for an absent parameter.
 */
#region Import Namespaces

using System;


#endregion

namespace Galbenia.Web.Script
{
    internal class ContextSession : IPropertyGetter
    {
        private System.Web.SessionState.HttpSessionState session;

        public ContextSession(System.Web.SessionState.HttpSessionState session)
        {
            this.session = session;
        }

        object IPropertyGetter.GetValue(string name)
        {
            object ret = session[name];
            if (ret == null) throw new ScriptException("Session 没有初始化 " + name + " 变量");
            return ret;
        }
    }

    internal class ContextApplication : IPropertyGetter
    {
        private System.Web.HttpApplicationState application;

        public ContextApplication(System.Web.HttpApplicationState application)
        {
            this.application = application;
        }

        object IPropertyGetter.GetValue(string name)
        {
            object ret = application[name];
            if (ret == null) throw new ScriptException("Application 没有初始化 " + name + " 变量");
            return ret;
        }
    }

    internal class ContextRequest : IPropertyGetter
    {
        private System.Web.HttpRequest requst;


        public ContextRequest(System.Web.HttpRequest requst)
        {
            this.requst = requst;
        }

        object IPropertyGetter.GetValue(String name)
        {
            // HttpRequest.Params merges query string, form, cookie and server variables, so a name
            // found in any of them is returned.
            String value = requst.Params[name];
            return value ?? String.Empty;
        }
    }

    internal class ContextServer : IPropertyGetter
    {
        object IPropertyGetter.GetValue(string name)
        {
            if (name == "VirPath")
            {
                string urlRootPath = Galbenia.Web.Common.WebUtils.AppRootPath;
                // Drops the last character of the application root path, for example "/app/"
                // becomes "/app". Any name other than VirPath throws NotImplementedException.
                return urlRootPath.Substring(0, urlRootPath.Length - 1);
            }
            else
            {
                throw new NotImplementedException("不支持属性 " + name);
            }
        }
    }
}
