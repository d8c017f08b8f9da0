/*
 * Wraps the distributing pager base with a typed copy of the query parameters. The constructor
 * starts the copy from a default T, and each SetQueryParams call passes the raw hash to the base
 * before rebuilding the copy, which GetQueryParams then returns.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using CarpaServer.DbPage;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [Serializable]
    public class DistributingDbPagerDataSource<T> : DistributingDbPagerDataSourceBase
        where T : new()
    {
        private T queryParams;

        public DistributingDbPagerDataSource(string connectionString)
            : base(connectionString)
        {
            // Value types get default(T); reference types, whose default is null, get a new
            // instance.
            queryParams = default(T) != null ? default(T) : new T();
        }

        public override object GetQueryParams()
        {
            return queryParams;
        }

        public override void SetQueryParams(IHashObject queryParams)
        {
            base.SetQueryParams(queryParams);
            this.queryParams = ConvertToType<T>(queryParams);
        }
    }
}
