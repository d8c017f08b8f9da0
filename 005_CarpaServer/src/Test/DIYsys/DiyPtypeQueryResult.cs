/*
 * Backs a logged-in page with a paged data source that runs the Web_SearchBase stored procedure.
 * The service passes its page parameters to the data source. The constructor fixes most search
 * filters to constants and copies entrycode into barcode. Each query repeats that copy and then
 * runs the procedure through AppUtilsFunction.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Test.DIYsys
{
    [NeedLogin]
    public class DiyPtypeQueryResultService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
              Context["list"] = new PtypeQueryResultPagerDataSource(PageParams);
        }
    }

    [System.Serializable]
    internal class PtypeQueryResultPagerDataSource : XWDbPagerDataSource
    {
        public PtypeQueryResultPagerDataSource(IHashObject qeryParams):base(UserInfo.ConnectionString) 
        {
            // The page's parameter object is kept, not copied, so the overrides below are also
            // written into the PageParams the service passed in.
            queryParams = qeryParams;
            queryParams["MagEType"] = UserInfo.UserID;
            queryParams["parid"] = "00000";
            queryParams["FiltVal"] = "";
            queryParams["barcode"] = queryParams["entrycode"];
            queryParams["ktypeid"] = "00000";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            queryParams["pageno"] = 999999;
            queryParams["pagecount"] = 999999;
            queryParams["pagesize"] = 999999;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // Copied again at query time, so barcode holds the entrycode value present when the
            // query runs and not only the one seen at construction.
            queryParams["barcode"] = queryParams["entrycode"];
            return AppUtilsFunction.ExecuteProcedure("Web_SearchBase", queryParams);
        }
    }
  
   
}
