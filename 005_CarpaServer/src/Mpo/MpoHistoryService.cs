/*
 * Backs the import-history page. The data source lists every MpoImport row, with the voucher type
 * name and the operator's full name, ordered by import time. OnClearHistory deletes the whole
 * table.
 */
using System;
using Galbenia.Common;
using Galbenia.Web.Common;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Ajax;

namespace CarpaServer.Mpo
{
    public class MpoHistoryService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["DS"] = new MpoHistoryDS(this.PageParams);
        }

        /// <summary>
        /// 清除历史记录
        /// </summary>
        [Galbenia.Web.Ajax.WebMethod]
        public bool OnClearHistory(IHashObject Params)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                bool result = false;

                //清除历史记录
                try
                {
                    // There is no WHERE clause, so the delete removes every row for every user.
                    dbHelper.ExecuteNonQuerySQL("delete MpoImport");
                    result = true;
                }
                catch
                {
                }

                return result;
            }
        }
    }

    [Serializable]
    public class MpoHistoryDS : XWDbPagerDataSource
    {
        public MpoHistoryDS(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // TypeNo is cast to INT for the join, so a non-numeric TypeNo makes the query fail.
            // The left joins keep import rows that have no matching type or employee, with null
            // names.
            string subSql = "Select i.*,bt.Name as billtypename, o.FullName oprname \r\n                From MpoImport i\r\n                Left Join vchtype bt On bt.vchtype=CAST(i.TypeNo AS INT)\r\n                Left Join dbo.Employee o On o.TypeId=i.oprid\r\n                Order by i.importtime";
            DataTable dtMain = null;
            dtMain =dbHelper.ExecuteSQL(subSql);
            
            return dtMain;
        }
    }
}
