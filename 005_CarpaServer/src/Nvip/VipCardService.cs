/*
 * Serves a paged list of every row in the nVipJfSet table, ordered by Title.
 * VipCardJfSetDataSource keeps the page parameters, and on each query it hands the DbHelper it
 * receives to a new VipCardJfSetDataSourceHelper, whose GetResultDataTable returns the selected
 * table unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Nvip
{
    [Serializable]
    public class VipCardJfSetDataSource : XWDbPagerDataSource
    {
        public VipCardJfSetDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// The base pager calls this override with its DbHelper, and a fresh helper is built on
        /// each call, so the helper holds no state between queries.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            var obj = new VipCardJfSetDataSourceHelper(dbHelper);
            return obj.DoQuery(queryParams);
        }
    }

    public class VipCardJfSetDataSourceHelper
    {
        DbHelper dbHelper;

        public VipCardJfSetDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
           return GetResultDataTable(dbHelper.ExecuteSQL("SELECT * FROM nVipJfSet ORDER BY Title"));
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
