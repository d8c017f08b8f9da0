/*
 * Stock query result page. Initialize puts a pager data source built from PageParams into Context,
 * and the Save web method passes the posted hash straight to StockPageHelper.Save. The data source
 * pins most search parameters to fixed values and gets its table from BaseUtils.SearchBase.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class StockQueryResultService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            this.Context["list"] = new StockQueryResultPagerDataSource(PageParams);
        }

        [WebMethod]
        public bool Save(HashObject obj) {

            return StockPageHelper.Save(obj);
        }

    }

    [Serializable]
    class StockQueryResultPagerDataSource : XWDbPagerDataSource
    {
        public StockQueryResultPagerDataSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {

            // queryParams is the page's own hash, so each fixed value below overwrites whatever
            // the page posted under that key.
            this.queryParams = qeryParams;
            queryParams["MagEType"] = UserInfo.UserID;
            queryParams["mode"] = BaseTypeOfSearch.Ktype;
            queryParams["parid"] = "00000";
            queryParams["FiltVal"] = "";
            queryParams["barcode"] = "";
            queryParams["ktypeid"] = "00000";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            // The three paging keys are fixed at 999999, whatever the request asked for.
            queryParams["pageno"] = 999999;
            queryParams["pagecount"] = 999999;
            queryParams["pagesize"] = 999999;

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable table = BaseUtils.SearchBase(queryParams);
            
            return table;
        }


    }
}
