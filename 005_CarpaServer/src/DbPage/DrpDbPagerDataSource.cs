/*
 * Adds query-parameter cleanup and optional per-session result caching to a pager data source.
 * Both CacheDataTable overloads read the object that GetQueryParams returns, which is the
 * protected queryParams field. They cache only when it is a HashObject whose "__IsSelfCacheDS__"
 * flag is true, and they key the entry on its "__DsKey__" value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.Web;
using System.Data;

namespace CarpaServer.DbPage
{
    [Serializable]
    public class DrpDbPagerDataSource : DrpDbPagerDataSourceBase
    {
        protected IHashObject queryParams;
       
        /// <summary>
        /// 缓存一个DataTable
        /// </summary>
        public void CacheDataTable(DataTable dt)
        {
            HashObject queryParams = this.GetQueryParams() as HashObject;
            if (queryParams == null) return;
            bool isSelfCacheDS = queryParams.GetValue<bool>("__IsSelfCacheDS__", false);
            if (!isSelfCacheDS) return;
            SessionCacheManager.Add(queryParams.GetValue<string>("__DsKey__"), AppUtils.ConvertDataTableToList(dt));
        }

        /// <summary>
        /// Unlike the one-argument overload, this stores the DataTable itself rather than a
        /// converted list. The key is the __DsKey__ value with unionKey appended, so entries with
        /// different unionKey values stay separate.
        /// </summary>
        public void CacheDataTable(DataTable dt, string unionKey)
        {
            HashObject queryParams = this.GetQueryParams() as HashObject;
            if (queryParams == null) return;
            bool isSelfCacheDS = queryParams.GetValue<bool>("__IsSelfCacheDS__", false);
            if (!isSelfCacheDS) return;
            SessionCacheManager.Add(string.Format("{0}{1}", queryParams.GetValue<string>("__DsKey__"), unionKey), dt);
        }

        public IHashObject QueryParams(IHashObject queryParams)
        {
            if (queryParams == null) return null;
            IHashObject args = queryParams.GetValue<IHashObject>("QueryParams", new HashObject());
            // Keys are copied to an array first because the loop assigns back into args while
            // walking them.
            var keysdata = new string[args.Keys.Count];
            args.Keys.CopyTo(keysdata, 0);
            foreach (string key in keysdata)
            {
                if (args.GetValue<string>(key).Contains("|||"))
                {
                    // Split treats each single '|' as a separator and drops empty pieces, so
                    // "A01|||Shoes" yields "A01". Only that first piece is kept.
                    string kval = args.GetValue<string>(key).Split("|||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
                    args[key] = kval;
                }
            }
            return args;
        }

        public DrpDbPagerDataSource(string connectionString)
            : base(connectionString)
        {

        }

        public override object GetQueryParams()
        {
            return this.queryParams;
        }
    }
}
