/*
 * Stock in/out running ledger for the WeChat repair client. Initialize reads the user's stock
 * display config row once, writes the strBdSp flag from it into PageParams, builds the
 * WxFillInOutStockTotalLine data source on that same PageParams object, and then fills the context
 * with the date range, the selected product, stock and handler names, and per-bill-type column
 * visibility. At query time the data source rewrites the page parameters into the argument names
 * Comm_Wx_StockChangeRep expects, and AddSummaryItems reads the config again to decide on totals.
 */
using System;
using System.Web;
using System.Web.Services;
using ElreRia.Repair;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Repair
{
	/// <summary>
	/// 进销存流水帐服务(微信)
	/// </summary>
	[NeedLogin]
    public class InOutStockTotalLineService : PageService
    {
        

        public override void Initialize()
        {
            base.Initialize();
            
            // A null row means the user has no saved config; AddPageParamsValue and SetContext
            // both fall back to defaults then.
            System.Data.DataRow userConfig = RepairUtils.GetUserWxStockConfig();
            AddPageParamsValue(userConfig);
            Context["WxinOutLineDs"] = new WxFillInOutStockTotalLine(PageParams);
            SetContext(userConfig);


        }
        /// <summary>
        /// showBdPType 0 gives P; any other value, or no config row, gives A, which DoQuery passes
        /// on as szFlag.
        /// </summary>
        private void AddPageParamsValue(System.Data.DataRow row)
        {
            string appStr = "A";
            if (row !=null)
            {
                if (row["showBdPType"].ToString() == "0") appStr = "P";
                else  appStr = "A";
            }            
            PageParams["strBdSp"] = appStr;
        }

        private void SetContext(System.Data.DataRow row)
        {
            // Without a config row showsum defaults to 1, the same case in which AddSummaryItems
            // adds totals.
            string appStr = "1";
            if (row != null) {
                appStr = row["showsum"].ToString();
            }
            Context["showsum"] = appStr;

            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            // An empty ptypeid or ktypeid falls back to the user's public default before the name
            // lookup, e.g. ptypeid "" looks up the name of UserInfo.PublicManPty.
            Context["pfullname"] = AppUtils.GetUserSelectNameFromId(PageParams["ptypeid"].ToString() == "" ? UserInfo.PublicManPty : PageParams["ptypeid"].ToString(), "ptype");
            Context["kfullname"] = AppUtils.GetUserSelectNameFromId(PageParams["ktypeid"].ToString() == "" ? UserInfo.PublicManKty : PageParams["ktypeid"].ToString(), "stock");

            string etypeid = PageParams["etypeid"].ToString() == "" ? UserInfo.PublicManEty : PageParams["etypeid"].ToString();
            // etypeid 00001 is shown as 全部经手人 without a lookup; DoQuery likewise clears 00001 to
            // an empty value.
            Context["efullname"] = etypeid == "00001" ? "全部经手人" : AppUtils.GetUserSelectNameFromId(etypeid, "employee");
            // All five product detail columns follow the single showptypeinfo flag and are shown
            // only when it is 1.
            Context["showtm"] = (PageParams["showptypeinfo"].ToString() == "1" ? true : false) ;
            Context["showgg"] = (PageParams["showptypeinfo"].ToString() == "1" ? true : false) ;
            Context["showxh"] = (PageParams["showptypeinfo"].ToString() == "1" ? true : false) ;
            Context["showcd"] = (PageParams["showptypeinfo"].ToString() == "1" ? true : false) ;
            Context["showdw"] = (PageParams["showptypeinfo"].ToString() == "1" ? true : false) ;
            Context["showptypeinfo"] = PageParams["showptypeinfo"].ToString();

            // Without a config row every bill-type quantity column is shown; otherwise each
            // column's visibility comes from RepairUtils.GetUserWxStockConfigBill for its bill
            // type number.
            if (row == null)
            {
                Context["showjjrkqty"] = true;
                Context["showwxdrqty"] = true;
                Context["showzxwxrkqty"] = true;
                Context["showsmwxrkqty"] = true;
                Context["showsxfhrkqty"] = true;
                Context["showbyqty"] = true;
                Context["showwxdbdrqty"] = true;
                Context["showwxdcqty"] = true;
                Context["showzxwxckqty"] = true;
                Context["showzjghckqty"] = true;
                Context["showwxqjckqty"] = true;
                Context["showsmwxckqty"] = true;
                Context["showsxckqty"] = true;
                Context["showbsqty"] = true;
                Context["showwxdbdcqty"] = true;
            }
            else{
                Context["showjjrkqty"] = RepairUtils.GetUserWxStockConfigBill(165);
                Context["showwxdrqty"] = RepairUtils.GetUserWxStockConfigBill(173);
                Context["showzxwxrkqty"] = RepairUtils.GetUserWxStockConfigBill(16601);
                Context["showsmwxrkqty"] = RepairUtils.GetUserWxStockConfigBill(17201);
                Context["showsxfhrkqty"] = RepairUtils.GetUserWxStockConfigBill(170);
                Context["showbyqty"] = RepairUtils.GetUserWxStockConfigBill(9);
                Context["showwxdbdrqty"] = RepairUtils.GetUserWxStockConfigBill(17501);
                Context["showwxdcqty"] = RepairUtils.GetUserWxStockConfigBill(174);
                Context["showzxwxckqty"] = RepairUtils.GetUserWxStockConfigBill(16602);
                Context["showzjghckqty"] = RepairUtils.GetUserWxStockConfigBill(16802);
                Context["showwxqjckqty"] = RepairUtils.GetUserWxStockConfigBill(167);
                Context["showsmwxckqty"] = RepairUtils.GetUserWxStockConfigBill(17202);
                Context["showsxckqty"] = RepairUtils.GetUserWxStockConfigBill(169);
                Context["showbsqty"] = RepairUtils.GetUserWxStockConfigBill(14);
                Context["showwxdbdcqty"] = RepairUtils.GetUserWxStockConfigBill(17502);

            
            }

        }

    }


    /// <summary>
    /// 单据查询
    /// </summary>
    [global::System.Serializable]
    public class WxFillInOutStockTotalLine : XWDbPagerDataSource
    {

        /// <summary>
        /// queryParams is the page's PageParams object, so everything set here and in DoQuery also
        /// changes PageParams.
        /// </summary>
        public WxFillInOutStockTotalLine(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // 00000 for product or stock and 00001 for handler are cleared before they are copied
            // into szPtypeId, szKtypeId and szEtypeId below, so the cleared values are what the
            // procedure gets.
            if (queryParams["ptypeid"].ToString() == "00000") queryParams["ptypeid"] = "";
            if (queryParams["etypeid"].ToString() == "00001") queryParams["etypeid"] = "";
            if (queryParams["ktypeid"].ToString() == "00000") queryParams["ktypeid"] = "";
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);

            queryParams["BeginDate"] = queryParams["startdate"];
            queryParams["szPtypeId"] = queryParams["ptypeid"];
            queryParams["szKtypeId"] = queryParams["ktypeid"];
            queryParams["szEtypeId"] = queryParams["etypeid"];
            queryParams["szFlag"] = queryParams["strBdSp"];
            // Fixed arguments: page 1 of 14 rows, product kind one, and an empty PTypeid, while
            // the chosen product goes in szPtypeId.
            queryParams["Web"] = 0;
            queryParams["PTypeid"] = "";
            queryParams["PageRows"] = 14;
            queryParams["GoPageFlag"] = 1;
            queryParams["PageNo"] = 1;
            queryParams["szPTypeKind"] = "one";

            // Entry code, user code and full name filters are copied from their lower-case page
            // keys to the procedure's names.
            queryParams["szPEntryCode"] = queryParams["entrycode"];
            queryParams["UserCode"] = queryParams["usercode"];
            queryParams["FullName"] = queryParams["fullname"];      

            return AppUtilsFunction.ExecuteProcedure("Comm_Wx_StockChangeRep", queryParams);
        }

        /// <summary>
        /// Totals sqcqty, bqcqty and every bill-type quantity column only when the user has no
        /// config row or its showsum is 1; the config is read again here instead of using the value
        /// Initialize put into the context.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            System.Data.DataRow userConfig = RepairUtils.GetUserWxStockConfig();
            if (userConfig == null || userConfig["showsum"].ToString() == "1")
            {
                items.Add("sqcqty");
                items.Add("bqcqty");

                items.Add("jjrkqty");
                items.Add("wxdrqty");
                items.Add("zxwxrkqty");
                items.Add("smwxrkqty");
                items.Add("sxfhrkqty");
                items.Add("byqty");
                items.Add("wxdbdrqty");
                items.Add("wxdcqty");
                items.Add("zxwxckqty");
                items.Add("zjghckqty");
                items.Add("wxqjckqty");
                items.Add("smwxckqty");
                items.Add("sxckqty");
                items.Add("bsqty");
                items.Add("wxdbdcqty");
            }

        }


    }
}
