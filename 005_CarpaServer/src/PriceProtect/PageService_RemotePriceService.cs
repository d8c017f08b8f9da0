/*
 * Serves the remote-price list page and deletes its records. Initialize puts a paged data source
 * and default start and end dates into Context. The data source's DoQuery goes through
 * RemotePriceDataSourceHelper to the Web_RemotePrice procedure, and DoAfterJoin then rewrites
 * display names in every returned row. DelRecord is a separate web method that removes
 * PromotePrice rows by PromoteId.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceProtect
{
    [NeedLogin]
    public class RemotePriceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["RemotePriceDataSource"] = new RemotePriceDataSource(PageParams);
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
        }
        [WebMethod]
        public int DelRecord(HashObject obj)
        {
            int iRecCount = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The id is sent as a parameter, not placed in the SQL text, and obj must carry a
                // promoteid entry.
                dbHelper.AddParameter("@nid", obj["promoteid"].ToString());
                string Sql = "DELETE FROM PromotePrice WHERE PromoteId=@nid";

                try
                {
                    // Holds the number of deleted rows, so 0 means no row had that PromoteId.
                    iRecCount = dbHelper.ExecuteNonQuerySQL(Sql);
                }
                catch (Exception)
                {
                    // Any database error is replaced by a new exception carrying only a fixed
                    // message, and the original exception is not attached.
                    throw new Exception("执行删除算法出错！");
                }
            }
            return iRecCount;
        }
    }

    [Serializable]
    public class RemotePriceDataSource : XWDbPagerDataSource
    {
        public RemotePriceDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Blanks all six filter keys, overwriting whatever the page passed in, so the
            // procedure receives empty strings for them.
            queryParams["usercode"] = "";
            queryParams["pfullname"] = "";
            queryParams["bfullname"] = "";
            queryParams["kfullname"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
        }

        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {            
            // Edits the joined rows in place and returns nothing; a null table is left alone.
            if (table != null)
            {
                foreach (DataRow dr in table.Rows)
                {
                    // Rows with the reserved id 00000 get a fixed caption instead of their stored
                    // name. These replacements run before the deleted-flag suffixes below, so a
                    // reserved row that is also flagged keeps the caption and gets the suffix
                    // appended.
                    if (dr["etypeid"].ToString().ToLower() == "00000")
                    {
                        dr["etypeid_fullname"] = "全部经手人";
                    }
                   
                    if (dr["btypeid"].ToString().ToLower() == "00000")
                    {
                        // The customer caption chosen for 00000 depends on UserConfig.BtypeAll,
                        // and it is written to both btypeid_fullname and bfullname.
                        if (!UserConfig.BtypeAll)
                        {
                            dr["btypeid_fullname"] = "所有客户";
                            dr["bfullname"] = "所有客户";
                        }
                        else
                        {
                            dr["btypeid_fullname"] = "全部客户";
                            dr["bfullname"] = "全部客户"; 
                        }
                    }
                    if (dr["ktypeid"].ToString().ToLower() == "00000")
                    {
                        dr["ktypeid_fullname"] = "全部仓库";
                    }
                    // Each deleted flag appends the same fixed suffix to its own name column.
                    // Convert.ToBoolean throws on a DBNull flag, so each of these four columns
                    // needs a value in every row.
                    if (Convert.ToBoolean(dr["pdeleted"]))
                    {
                        dr["ptypeid_fullname"] = dr["ptypeid_fullname"].ToString() + "【已停用】";
                    }
                    if (Convert.ToBoolean(dr["bdeleted"]))
                    {
                        dr["btypeid_fullname"] = dr["btypeid_fullname"].ToString() + "【已停用】";
                    }
                    if (Convert.ToBoolean(dr["kdeleted"]))
                    {
                        dr["ktypeid_fullname"] = dr["ktypeid_fullname"].ToString() + "【已停用】";
                    }
                    if (Convert.ToBoolean(dr["edeleted"]))
                    {
                        dr["etypeid_fullname"] = dr["etypeid_fullname"].ToString() + "【已停用】";
                    }
                }
            }
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            RemotePriceDataSourceHelper helper = new RemotePriceDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
    public class RemotePriceDataSourceHelper
    {
        private DbHelper dbHelper;
        public RemotePriceDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {

            // The parameters are named, so their order here does not matter. Every value, the
            // dates included, is converted to a string before it reaches the procedure.
            dbHelper.AddParameter("@chvOpeartorId", UserInfo.UserID);
            dbHelper.AddParameter("@usercode", queryParams["usercode"].ToString());
            dbHelper.AddParameter("@fullname", queryParams["pfullname"].ToString());
            dbHelper.AddParameter("@bfullname", queryParams["bfullname"].ToString());
            dbHelper.AddParameter("@kfullname", queryParams["kfullname"].ToString());
            dbHelper.AddParameter("@startdate", queryParams["startdate"].ToString());
            dbHelper.AddParameter("@enddate", queryParams["enddate"].ToString());

            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_RemotePrice"));
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
