/*
 * Backs a selector page over records returned by Web_QuerySearchOneBaseInfo. The page service
 * passes through durl, popupflag and an optional stockcheckhint. It also sets showpd and IfNotQP,
 * which always match: both are true only when stockcheckhint is present and the edition is not QP.
 * StockTreeSingleAllDataSource fixes its query parameters, including strflag K and the user's
 * PublicManKty with no filter. Its helper passes them to the procedure by position and returns the
 * table unchanged.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockTreeSingleAllService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["StockTreeSingleAllDataSource"] = new StockTreeSingleAllDataSource(PageParams);
            // durl and popupflag are read without a presence check, unlike stockcheckhint, which
            // falls back to an empty string.
            Context["durl"] = PageParams["durl"].ToString();
            Context["popupflag"] = PageParams["popupflag"].ToString();
            Context["stockcheckhint"] = PageParams.ContainsKey("stockcheckhint") ? PageParams["stockcheckhint"].ToString() : "";
            Context["showpd"] = (PageParams.ContainsKey("stockcheckhint") && AppUtils.productName != "QP") ? true : false;
            if ((AppUtils.productName != "QP") && PageParams.ContainsKey("stockcheckhint"))
            {
                Context["IfNotQP"] = true;
            }
            else
            {
                Context["IfNotQP"] = false;
            }
            Context["sysCount"] = 5;
        }
    }

    [Serializable()]
    public class StockTreeSingleAllDataSource : XWDbPagerDataSource
    {
        public StockTreeSingleAllDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // These keys are overwritten whatever the page sent, so the query never depends on
            // page input for them.
            queryParams = pageParams;
            queryParams["strflag"] = "K";
            queryParams["strbaseid"] = UserInfo.PublicManKty;
            queryParams["filterstr"] = "";
            queryParams["btypelx"] = "1";
            queryParams["ntype"] = "0";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            StockTreeSingleAllDataSourceHelper helper = new StockTreeSingleAllDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class StockTreeSingleAllDataSourceHelper
    {
        DbHelper dbHelper;
        public StockTreeSingleAllDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Values after the user id go by position, so their order must match the procedure's
            // parameter list.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_QuerySearchOneBaseInfo",
                UserInfo.UserID,
                queryParams["strflag"],
                queryParams["strbaseid"],
                queryParams["filterstr"],
                queryParams["btypelx"],
                queryParams["ntype"]));
        }
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
