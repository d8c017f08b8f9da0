/*
 * Gives pages typed access to their parameters. RequestParams reads a named value from the
 * supplied parameter dictionary first and falls back to the query string. Page<T> keeps the
 * parameters as an instance of T, built empty at construction and replaced by a converted copy
 * when SetPageParams is called. FileContent is a controller whose responses are marked publicly
 * cacheable during initialization.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.SessionState;
using System.Runtime.CompilerServices;

using Galbenia;
using Galbenia.Web;
using Galbenia.Web.Configuration;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script.UI;
using Galbenia.Web.Validation;
using Galbenia.Web.Common;

namespace Galbenia.Web.Script
{
    public class RequestParams
    {
        private NameValueCollection queryString;
        private IDictionary<string, object> requestParams;

        internal RequestParams(NameValueCollection queryString, IDictionary<string, object> requestParams)
        {
            this.queryString = queryString;
            this.requestParams = requestParams;
        }

        /// <summary>
        /// A name found in the dictionary wins even when the query string also has it; its value is
        /// cast to string, so a non-string value throws InvalidCastException. A null dictionary
        /// sends every lookup to the query string.
        /// </summary>
        public string this[string name]
        {
            get
            {
                if(null != requestParams && requestParams.ContainsKey(name))
                {
                    return (string)requestParams[name];
                }
                else
                {
                    return queryString[name];
                }
            }
        }
    }

    public class Page<T> : Page where T : new()
    {
        protected T pageParams;

        public Page()
        {
            // The new() constraint lets the page start with a default T, so pageParams is not null
            // before SetPageParams runs.
            pageParams = new T();
        }

        public override void SetPageParams(IDictionary<string, object> pageParams)
        {
            this.pageParams = ConvertToType<T>(pageParams);
        }
    }

    public class FileContent : Controller
    {
        public System.Web.HttpResponse Response
        {
            get { return HttpContext.Response; }
        }

        /// <summary>
        /// Base initialization runs first; the response is then marked public so shared caches may
        /// store the file content.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Response.Cache.SetCacheability(System.Web.HttpCacheability.Public);
        }
    }
}
