/*
 * Serves the ptype search page. Initialize puts a PtypeQueryResultPagerDataSource and two
 * visibility flags into Context, and the web methods change ptype rows and clear the cached ptype
 * base info. The pager source fixes most arguments of the Web_SearchBase procedure in its
 * constructor. Its DoQuery sends them with the requested page and stores the procedure's output
 * parameters in a field, which DoSum then reads for the item count. AlldiTrans runs the same
 * procedure as one large page to collect the matching typeids, then copies UserCode into EntryCode
 * for those rows.
 */
using System;
using System.Data;
using System.Text;
using Carpa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class PtypeQueryResultService : DbPageService
    {

        public override void Initialize()
        {
            base.Initialize();
            // The source receives PageParams itself and writes its fixed query values into that
            // same object.
            Context["list"] = new PtypeQueryResultPagerDataSource(base.PageParams);
            // Serial columns show only when the serial check passes and the user's mngSerial
            // setting is on.
            Context["serialVisible"] = AppUtils.CheckCanSerial() && UserConfig.mngSerial;
            // True only for the user whose ID is exactly "00001".
            Context["isCustom"] = UserInfo.UserID == "00001";
        }
        /// <summary>
        /// 检查是否能应用序列号
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool CheckCanSerial()
        {
            return AppUtils.CheckCanSerial();
        }

        [WebMethod]
        public bool AlldiTrans(HashObject hash)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
            dbHelper.AddParameter("MagEType", UserInfo.UserID);
            dbHelper.AddParameter("mode", BaseTypeOfSearch.Ptype);
            dbHelper.AddParameter("parid", "00000");
            dbHelper.AddParameter("FiltVal", "");
            dbHelper.AddParameter("ktypeid", "00000");
            dbHelper.AddParameter("startdate", "");
            dbHelper.AddParameter("enddate", "");
            // PageNumber 1 with a 999999 page size asks for a single large page, so the loop below
            // works on whatever rows that one call returns.
            dbHelper.AddParameter("pageno", 999999);
            dbHelper.AddParameter("pagecount", 999999);
            dbHelper.AddParameter("pagesize", 999999);
            dbHelper.AddParameter("PageNumber", 1);
            // Only these three filters come from the caller's hash; every other argument is fixed.
            dbHelper.AddParameter("usercode", hash["usercode"]);
            dbHelper.AddParameter("fullname", hash["fullname"]);
            dbHelper.AddParameter("Barcode", hash["Barcode"]);
            dbHelper.AddOutputParameter("PageRows", 99999);
            dbHelper.AddOutputParameter("PageNumberCount", 1);
            DataTable dt = dbHelper.ExecuteProcedure("Web_SearchBase");

            StringBuilder strbilder = new StringBuilder(" ("); 
            // With no rows there is no update and the result is false; this check also keeps the
            // IN list from being just " (".
            if (dt.Rows.Count == 0) return false; 
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                // Each typeid is quoted and any quote inside it is doubled, so ab'c becomes
                // 'ab''c'; two rows a and b build " ('a','b'," before the trailing comma is
                // replaced.
                strbilder.Append("'").Append(Convert.ToString(row["typeid"]).Replace("'", "''")).Append("'").Append(",");
            }
            strbilder.Replace(",", ")", strbilder.Length - 1, 1);//利用StringBuilder替换掉For循环处理后产生的“，”末尾的逗号。把它替换成“）”
            // Only rows whose IfUseEntryCode is 1 are changed.
            String selectsql = string.Format("UPDATE dbo.ptype SET EntryCode=UserCode WHERE typeid in {0} and IfUseEntryCode = 1", strbilder.ToString());
            int ret = dbHelper.ExecuteNonQuerySQL(selectsql);
            //更新缓存  属性存在Context
            XWProfileCache.Current.ClearBaseInfoCache("ptype");
            // The cache is cleared before ret is checked, so it is cleared even when ret is
            // negative.
            if (ret < 0) return false;
            else return true;
            }
        }


        [WebMethod]
        public void StopBuy(string ptypeid, int val)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", ptypeid);
                // The stored flag is the inverse of val: 0 stores 1, and any other value stores 0.
                // Only rows whose sonnum is 0 are updated.
                dbHelper.AddParameter("@stopbuy", val == 0 ? 1 : 0);
                string sql = "Update ptype SET stopbuy=@stopbuy WHERE typeid=@typeid AND sonnum=0";
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 更新缓存
        /// </summary>
        [NeedSyncProxy, WebMethod]
        public void UpdateCache()
        {
            XWProfileCache.Current.ClearBaseInfoCache("ptype");
        }
         
        [WebMethod, NeedSyncProxy]
        public string GetPath(string typeId)
        {
            return PtypePageHelper.GetPath(typeId);
        }

        [WebMethod]
        public bool Delete(HashObject obj,string pagerId)
        {
            // Drops the cached pages for pagerId before BaseUtils changes data, so the next load
            // queries again.
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.DeleteBase(obj, BaseTypeOfDeleteBaseInfo.Ptype);
        }

        [WebMethod]
        public bool Stop(HashObject obj, string pagerId)
        {
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Stop(obj,BaseTypeOfDeleteBaseInfo.Ptype);
        }

        [WebMethod]
        public bool Start(HashObject obj, string pagerId)
        {
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Start(obj, BaseTypeOfDeleteBaseInfo.Ptype);
        }
    }

    [Serializable]
    class PtypeQueryResultPagerDataSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Holds the output parameters of the last DoQuery call and is not serialized, so DoSum
        /// depends on DoQuery having filled it in the same live instance.
        /// </summary>
        [NonSerialized]
        private IHashObject data;
        public PtypeQueryResultPagerDataSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = qeryParams;
            queryParams["MagEType"] = UserInfo.UserID;
            queryParams["mode"] = BaseTypeOfSearch.Ptype;
            queryParams["parid"] = "00000";
            queryParams["FiltVal"] = "";
            queryParams["entrycode"] = queryParams["entrycode"];
            queryParams["ktypeid"] = "00000";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            queryParams["pageno"] = 999999;
            queryParams["pagecount"] = 999999;
            // The page size comes from the user's row-count setting and is used by DoQuery when
            // not reporting.
            queryParams["pagesize"] =UserInfo.UserDeRowCount;
            // Set to 0 here, so DoQuery drops deleted rows unless ifDeleted is changed later in
            // queryParams.
            queryParams["ifDeleted"] = 0;
        }
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // PageRows is an output parameter of Web_SearchBase and is read as the total item
            // count; the returned summary is empty.
            itemCount = (int)data["PageRows"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // Reporting asks for page 1 with a 9999999 page size, one page for the whole result.
            if (IsReporting )
            {
                dbHelper.AddParameter("PageNumber", 1);
                dbHelper.AddParameter("pagesize", 9999999);
            }
            else
            {
                dbHelper.AddParameter("pagesize", queryParams["pagesize"]);
                // Turns the zero-based offset into a one-based page number: first 40 with count 20
                // gives ceiling(41/20) = 3, and first 0 gives 1.
                dbHelper.AddParameter("PageNumber", Math.Ceiling((decimal)(first + 1) / count));
            }
            dbHelper.AddParameter("MagEType", queryParams["MagEType"]);
            dbHelper.AddParameter("mode", queryParams["mode"]);
            dbHelper.AddParameter("parid", queryParams["parid"]);
            dbHelper.AddParameter("FiltVal", queryParams["FiltVal"]);
            dbHelper.AddParameter("ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("startdate", queryParams["startdate"]);
            dbHelper.AddParameter("enddate", queryParams["enddate"]);
            dbHelper.AddParameter("pageno", queryParams["pageno"]);
            dbHelper.AddParameter("pagecount", queryParams["pagecount"]);
            dbHelper.AddParameter("usercode", queryParams["usercode"]);
            dbHelper.AddParameter("fullname", queryParams["fullname"]);
            // The Barcode argument takes the entrycode value.
            dbHelper.AddParameter("Barcode", queryParams["entrycode"]);
            dbHelper.AddParameter("ifdeleted", queryParams["ifDeleted"]);

            dbHelper.AddOutputParameter("PageRows", 0);
            dbHelper.AddOutputParameter("PageNumberCount", 0);
            DataTable dt = dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchBase", out data);
            // Clone copies only the columns, giving an empty table to fill.
            DataTable dtResult = dt.Clone();
            if (queryParams.GetValue<int>("ifDeleted") == 0)
            {
                DataRow[] dr = dt.Select("deleted <> 1");
                foreach (DataRow row in dr)
                {
                    DataRow drnew = dtResult.NewRow();
                    // Values go into a new row because a DataRow that belongs to dt cannot be
                    // added to another table.
                    drnew.ItemArray = (object[])row.ItemArray.Clone();
                    dtResult.Rows.Add(drnew);
                }
            }
            else
            {
                // When ifDeleted is not 0, the procedure's result is returned unfiltered.
                dtResult = dt;
            }

            return dtResult;

        }
    }
}
