/*
 * List page for ptype records. Initialize publishes a paged source over the Web_SearchBase
 * procedure, plus flags for serial-number display and for user 00001. The web methods create
 * barcodes, toggle stopbuy, and delete, stop or start records through BaseUtils, and every
 * list-changing method invalidates the pager cache first. Barcode creation and UpdateCache also
 * clear the cached ptype base info.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Common;
using System.Data.SqlClient;
using Carpa;
namespace CarpaServer.Base
{
    [NeedLogin]
    public class PtypelineService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["list"] = new PtypelinePagerDataSource(this.PageParams);
            // serialVisible is true only when AppUtils.CheckCanSerial passes and the user's
            // mngSerial setting is on.
            this.Context["serialVisible"] = AppUtils.CheckCanSerial() && UserConfig.mngSerial
                ? true
                : false;
            this.Context["isCustom"] = UserInfo.UserID == "00001";
        }

        [NeedSyncProxy]
        [WebMethod]
        public bool CheckCanSerial()
        {
            return AppUtils.CheckCanSerial();
        }

        [NeedSyncProxy]
        [WebMethod]
        public void CreateBarcode(IHashObject data)
        {
            int val = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@ParID", data.GetValue<string>("parid"));
                dbHelper.ExecuteProcedureAndReturnValue("QP_CreateBarcode", ref val);

                // Cleared after the procedure runs so that cached ptype base info does not keep
                // the state from before the barcodes were created.
                XWProfileCache.Current.ClearBaseInfoCache("ptype");

            }
        }

        [WebMethod]
        public void StopBuy(string ptypeid, int val)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", ptypeid);
                // The flag is inverted: StopBuy(id, 0) stores stopbuy 1, and StopBuy(id, 1) or any
                // other non-zero value stores 0. The sonnum=0 condition limits the update to rows
                // with no children.
                dbHelper.AddParameter("@stopbuy", val == 0 ? 1 : 0);
                string strSql = "Update ptype SET stopbuy=@stopbuy WHERE typeid=@typeid AND sonnum=0";
                dbHelper.ExecuteNonQuerySQL(strSql);
            }
        }

        /// <summary>
        /// 保存后，客户端清除基础资料的缓存
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public void UpdateCache()
        {
            XWProfileCache.Current.ClearBaseInfoCache("ptype");

        }

        [NeedSyncProxy]
        [WebMethod]
        public string GetPath(string typeId)
        {
            return PtypePageHelper.GetPath(typeId);
        }

        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            this.InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.DeleteBase(obj, BaseTypeOfDeleteBaseInfo.Ptype);
        }

        [WebMethod]
        public bool Stop(HashObject obj, string pagerId)
        {
            this.InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Stop(obj, BaseTypeOfDeleteBaseInfo.Ptype);

        }

        [WebMethod]
        public bool Start(HashObject obj, string pagerId)
        {
            this.InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Start(obj, BaseTypeOfDeleteBaseInfo.Ptype);
        }


    }

    [Serializable]
    class PtypelinePagerDataSource : XWSpPagerDataSource
    {
        /// <summary>
        /// pagesize comes from the user's row-count setting. barcode is copied from entrycode after
        /// entrycode has a default. ifDeleted starts at 0, which makes DoQuery leave out deleted
        /// rows.
        /// </summary>
        public PtypelinePagerDataSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {

            queryParams = qeryParams;
            this.queryParams["MagEType"] = UserInfo.UserID;
            this.queryParams["mode"] = BaseTypeOfSearch.Ptype;
            this.queryParams.CheckSetValue("parid", "00000");
            this.queryParams.CheckSetValue("usercode", "");
            this.queryParams.CheckSetValue("fullname", "");
            this.queryParams.CheckSetValue("entrycode", "");
            this.queryParams["FiltVal"] = "";
            this.queryParams["barcode"] = queryParams["entrycode"];
            this.queryParams["ktypeid"] = "00000";
            this.queryParams["startdate"] = "";
            this.queryParams["enddate"] = "";
            this.queryParams["pageno"] = 999999;
            this.queryParams["pagecount"] = 999999;
            this.queryParams["PageNumber"] = 0;
            this.queryParams["PageNumberCount"] = 0;
            this.queryParams["PageRows"] = 0;
            this.queryParams["pagesize"] = UserInfo.UserDeRowCount;
            this.queryParams["ifDeleted"] = 0;

        }


        /// <summary>
        /// The totals are empty. The item count is the PageRows value that the last DoQuery read
        /// from the procedure's output parameters, so DoQuery must have run before this.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data.GetValue<int>("PageRows");
           

            return new HashObject();
        }
        [NeedSerialized]
        IHashObject data;
        /// <summary>
        /// Turns the pager's zero-based first row and row count into a one-based page number. For
        /// example, first 0 and count 20 give page 1, and first 40 and count 20 give ceiling(41/20)
        /// = 3. Reporting instead asks for page 1 with 9999999 rows.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            if (this.IsReporting)
            {
                this.queryParams["PageNumber"] = 1;
                this.queryParams["PageSize"] = 9999999;
            }
            else
            {

                this.queryParams["PageNumber"] = Math.Ceiling((decimal)(first + 1) / count);
                this.queryParams["PageSize"] = count;
            }

            // Refreshed on every query so Barcode follows the current entrycode.
            this.queryParams["Barcode"] = queryParams["entrycode"];


            DataTable dt = AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchBase", queryParams,out data);

            // With ifDeleted 0, rows whose deleted column is 1 are dropped by copying the other
            // rows into an empty clone with the same columns. Any other ifDeleted value returns
            // the procedure's table unchanged.
            DataTable dtNew = dt.Clone();
            if (queryParams.GetValue<int>("ifDeleted") == 0)
            {
                DataRow[] rows = dt.Select("deleted <> 1");
                foreach (DataRow v in rows)
                {
                    var v1 = dtNew.NewRow();
                    v1.ItemArray = (object[])v.ItemArray.Clone();
                    dtNew.Rows.Add(v1);
                }
            }
            else
            {
                dtNew = dt;
            }

            return dtNew;

        }

    }

}
