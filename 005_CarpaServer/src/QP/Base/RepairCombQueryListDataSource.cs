/*
 * Paged data source for the repair package query list. DoQuery hands the stored page parameters to
 * RepairCombQueryListDataSourceHelper. The helper calls QP_QueryRepairCombQueryList with
 * positional arguments: the current user, then fullname, usercode and typeid from the parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web;

namespace CarpaServer.QP.Base
{
    [Serializable]
    public class RepairCombQueryListDataSource : XWDbPagerDataSource
    {
        public RepairCombQueryListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
 
        //执行查询（数据专员）
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            RepairCombQueryListDataSourceHelper helper = new RepairCombQueryListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class RepairCombQueryListDataSourceHelper
    {
        private DbHelper dbHelper;
        public RepairCombQueryListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string,object> queryParams)
        {
            // The arguments are positional, so this order must match the procedure's parameter
            // order.
            return GetResultTable(dbHelper.ExecuteProcedure("QP_QueryRepairCombQueryList",new object[]{
                UserInfo.UserID,
                queryParams["fullname"],
                queryParams["usercode"],
                queryParams["typeid"]
            }));
        }

        /// <summary>
        /// Returns the procedure's table unchanged.
        /// </summary>
        public DataTable GetResultTable(DataTable dt)
        {
            return dt;
        }
    }
}
