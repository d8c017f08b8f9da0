/*
 * Holds the report query hash for a paged data source. SetQueryParams stores the hash, resetting
 * the column pager when FirstColumnPage is set, and GetQueryParams hands it back. GetItemsCount
 * reads the hash's nested "QueryParams" entry and runs the count procedure with an optional
 * extension handler. QueryParams gives subclasses that nested hash with "|||" values cut down to
 * their first piece.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Data.SqlClient;
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaClient.SysUtils;

namespace CarpaServer.DbPage
{
    [Serializable]
    public abstract class SpDrpDbPagerDataSource : SpDrpDbPagerDataSourceBase
    {
        protected IHashObject queryParams;

        public IHashObject QueryParams(IHashObject queryParams)
        {
            if (queryParams == null)
                return null;
            IHashObject qp = queryParams.GetValue<IHashObject>("QueryParams", new HashObject());
            // The keys are copied to an array first because the loop assigns qp[key], and changing
            // the hash while enumerating its live key collection would throw.
            string[] keys = new string[qp.Keys.Count];
            qp.Keys.CopyTo(keys, 0);
            foreach (string key in keys)
            {
                if (qp.GetValue<string>(key).Contains("|||"))
                {
                    // Splitting by a char array cuts at every single '|' and drops the empty
                    // pieces, so "12|||Red" gives ["12","Red"] and only "12" is kept.
                    string value = qp.GetValue<string>(key).Split("|||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
                    qp[key] = value;
                }
            }
            return qp;
        }

        public SpDrpDbPagerDataSource(string connectionString)
            : base(connectionString)
        {
        }

        public override object GetQueryParams()
        {
            return queryParams;
        }

        public override void SetQueryParams(Galbenia.Web.Script.IHashObject queryParams)
        {
            // When FirstColumnPage is true, column paging restarts at index 1 before the base
            // class sees the new parameters.
            if (queryParams.GetValue<bool>("FirstColumnPage"))
            {
                ColumnPagerIndex = 1;
            };

            base.SetQueryParams(queryParams);
            // The hash is stored after the base call. GetItemsCount and subclasses read this
            // field, so SetQueryParams must run before them.
            this.queryParams = queryParams;
        }

        protected virtual ReportParamExtHandler QeueryParamExtHanlder
        {
            // Returns null here; subclasses override it to hand a handler to GetReportQueryWrapper
            // in GetItemsCount.
            get { return null; }
        }

        protected override int GetItemsCount()
        {
            IHashObject queryParams = this.queryParams.GetValue<HashObject>("QueryParams", new HashObject());
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQueryWrapper = GetReportQueryWrapper(true, QeueryParamExtHanlder);
                // The value of __notusequery__traitfield is passed as the special traitFields
                // parameter, or null when that key is absent.
                reportQueryWrapper.AddQueryParam("traitFields", queryParams.GetValue<string>("__notusequery__traitfield", null), ReportParamType.Special);
                return reportQueryWrapper.ExecuteDataCountProc(dbHelper);
            }
        }
    }
}
