/*
 * Drives a batch-number selection page for one goods item in one stock. Initialize builds display
 * names, permission-based flags and a paged SelectGoodsNumberDataSource from PageParams.
 * getDataSource runs the same Web_StockGoodsNumber procedure at once and returns a row only when
 * exactly one comes back. Both paths pass twelve positional arguments whose order must match the
 * procedure's parameters. The data source stores them in SelectGoodsNumberQueryParams so DoQuery
 * can resend them for each page.
 */
using System;
using System.Collections.Generic;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class SelectGoodsNumberService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject itemData = this.PageParams;
            // Names are looked up from the ptypeid and ktypeid page parameters and prefixed with
            // labels for goods and stock.
            Context["PtypeName"] = "商品：" + AppUtils.GetBaseFullName("ptype", PageParams.GetValue<string>("ptypeid"));
            Context["KtypeName"] = "仓库：" + AppUtils.GetBaseFullName("stock", PageParams.GetValue<string>("ktypeid"));

            Context["IfUseCargoSpace"] = UserConfig.mngcargospace;
            // The same serial-or-edition-"6" test decides ExplainVisible here and gates IfSale
            // below.
            if (AppUtils.CheckCanSerial() || AppUtils.GetEdition() == "6")
            { Context["ExplainVisible"] = true; }
            else { Context["ExplainVisible"] = false; }
            //是否有成本权限
            if (Limit.LIMIT_CHECKCOSTPRICE)
            {
                // Users with the cost-price permission get an empty replacement; all others get
                // "****".
                Context["costReplace"] = "";
            }
            else
            {
                Context["costReplace"] = "****";
            }
            //选中批号中的时间控件需要用到时间
            Context["DateNow"] = DateTime.Now.Date;
            //是否滞销
            Context["IfSale"] = false;
            // IfSale becomes true only when serial or edition "6" applies, InvalidGoodsForbidSale
            // is set, and billtype is 11, 305, 140, 160, 139 or 183. The casts throw if billtype
            // is missing or not a boxed int.
            if ((AppUtils.CheckCanSerial() || AppUtils.GetEdition() == "6") && UserConfig.InvalidGoodsForbidSale)
            {
                if ((Int32)itemData["billtype"] == 11 || (Int32)itemData["billtype"] == 305 || (Int32)itemData["billtype"] == 140 || (Int32)itemData["billtype"] == 160 || (Int32)itemData["billtype"] == 139 || (Int32)itemData["billtype"] == 183)
                {
                    Context["IfSale"] = true;
                }
            }


            int goodsnumberflag = 0;
            // Batch mode needs IsSelectGoodsNumber to equal "goodsnumber". CheckIsuserGoodsnumber
            // runs first and raises its error through VchUtils.CheckError if the goods item has no
            // batch numbers enabled.
            if (itemData.ContainsKey("IsSelectGoodsNumber") && itemData["IsSelectGoodsNumber"] != null && itemData["IsSelectGoodsNumber"].ToString() == "goodsnumber")
            {
                CheckIsuserGoodsnumber();
                goodsnumberflag = 1;
            }
            int alldata = 0;
            if (PageParams.ContainsKey("alldata"))
                alldata = PageParams.GetValue<int>("alldata", 0);

            // A missing or empty cargoid becomes -1; any other value goes through int.Parse, which
            // throws if it is not numeric.
            Context["GoodsNumberDataSource"] = new SelectGoodsNumberDataSource(UserInfo.UserID, (String)itemData["ktypeid"], (String)itemData["ptypeid"], goodsnumberflag, (Int32)itemData["billtype"], (String)itemData["btypeid"], int.Parse(string.IsNullOrEmpty(PageParams.GetValue<string>("cargoid")) ? "-1" : PageParams.GetValue<string>("cargoid")), PageParams.GetValue<int>("wxproperty"), PageParams.GetValue<int>("itemid", 0), PageParams.GetValue<int>("iscombined", 0), PageParams.GetValue<string>("stypeid", string.Empty), alldata);
        }

        [NeedSyncProxy]
        [WebMethod]
        public IHashObject getDataSource(IHashObject PageParams)
        {
            // The parameter shadows the PageParams property. In batch mode, a goods item without
            // IfUseGoodsNum=1 returns null here instead of raising an error.
            IHashObject itemData = PageParams;
            int goodsnumberflag = 0;
            if (itemData.ContainsKey("IsSelectGoodsNumber") && itemData["IsSelectGoodsNumber"] != null && itemData["IsSelectGoodsNumber"].ToString() == "goodsnumber")
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@typeId", PageParams.GetValue<string>("ptypeid") ?? string.Empty);
                    DataRow pTypeRow = dbHelper.ExecuteFirstRowSQL("SELECT * FROM dbo.ptype WHERE typeId=@typeId AND IfUseGoodsNum=1");
                    if (pTypeRow == null) return null;
                }
                goodsnumberflag = 1;
            }
            int alldata = 0;
            if (PageParams.ContainsKey("alldata"))
                alldata = PageParams.GetValue<int>("alldata", 0);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Unlike the paged source, cargoid is fixed at -1 here.
                DataTable dataSource =  dbHelper.ExecuteProcedure("Web_StockGoodsNumber", UserInfo.UserID, (String)itemData["ktypeid"], (String)itemData["ptypeid"], goodsnumberflag, (Int32)itemData["billtype"], (String)itemData["btypeid"], -1, PageParams.GetValue<int>("wxproperty"), PageParams.GetValue<int>("itemid", 0), PageParams.GetValue<int>("iscombined", 0), PageParams.GetValue<string>("stypeid", string.Empty), alldata);
                // A single result row is returned as an object after the total column is dropped;
                // zero or several rows give null.
                if (dataSource.Rows.Count == 1 && dataSource.Rows[0]["ptypeid"] != null)
                {
                    dataSource.Columns.Remove("total");
                    return DbHelper.DataRowToObject(dataSource.Rows[0]);
                }
                else
                {
                    return null;
                }
            }
        }

        //检查商品是否启用了批号
        public void CheckIsuserGoodsnumber()
        {
            // Reads ptypeid from the page's own PageParams, not from a method argument.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeId", PageParams.GetValue<string>("ptypeid") ?? string.Empty);
                DataRow pTypeRow = dbHelper.ExecuteFirstRowSQL("SELECT * FROM dbo.ptype WHERE typeId=@typeId AND IfUseGoodsNum=1");
                VchUtils.CheckError(pTypeRow == null, "当前商品没有启用批号！");
            }
        }
    }

    [Serializable]
    public class SelectGoodsNumberQueryParams
    {
        public string userId;
        public string ktypeid;
        public string ptypeid;
        public string btypeid;
        public string stypeid;
        public int isgoodsnumber;
        //Web_StockGoodsNumber中的@billtypeid参数名称与Carpa不统一
        public int billtypeid;
        public int cargoid;
        //是否为无序列号税改商品
        public int wxproperty;
        //明细id
        public int itemid;
        public int iscombined;
        //是否统计所有数据
        public int isall;
    }

    [Serializable]
    public class SelectGoodsNumberDataSource : XWDbPagerDataSource<SelectGoodsNumberQueryParams>
    {
        /// <summary>
        /// Copies each argument into queryParams and passes the logged-in user's connection string
        /// to the pager base.
        /// </summary>
        public SelectGoodsNumberDataSource(string userId, string ktypeid, string ptypeid, int isgoodsnumber, int billtypeid, string btypeid, int cargoid, int wxproperty, int itemid, int iscombined, string stypeid, int isall)
            : base(UserInfo.ConnectionString)
        {
            queryParams.userId = userId;
            queryParams.ktypeid = ktypeid;
            queryParams.ptypeid = ptypeid;
            queryParams.isgoodsnumber = isgoodsnumber;
            queryParams.billtypeid = billtypeid;
            queryParams.btypeid = btypeid;
            queryParams.cargoid = cargoid;
            queryParams.wxproperty = wxproperty;
            queryParams.itemid = itemid;
            queryParams.iscombined = iscombined;
            queryParams.stypeid = stypeid;
            queryParams.isall = isall;
        }


        /// <summary>
        /// The pager totals the qty and Total columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
        }

        /// <summary>
        /// The arguments follow the same positional order as the direct call in getDataSource, with
        /// isall last.
        /// </summary>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {

            return dbHelper.ExecuteProcedure("Web_StockGoodsNumber", queryParams.userId, queryParams.ktypeid, queryParams.ptypeid, queryParams.isgoodsnumber, queryParams.billtypeid, queryParams.btypeid, queryParams.cargoid, queryParams.wxproperty, queryParams.itemid, queryParams.iscombined, queryParams.stypeid, queryParams.isall);
        }
    }
}
