/*
 * Paged source that runs BaseUtils.SearchBase in Stype mode for the current user. The constructor
 * fills the shared parameter object with fixed search values. DoQuery passes that object on
 * without using the DbHelper it is given.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Base
{
    [Serializable]
    class StypelineBaseSource:XWDbPagerDataSource
    {
        public StypelineBaseSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = qeryParams;
            // MagEType and mode are always overwritten, so every search runs for the logged-in
            // user whatever the caller sent.
            queryParams["MagEType"] = UserInfo.UserID;
            queryParams["mode"] = BaseTypeOfSearch.Stype;
            queryParams.CheckSetValue("parid", "00000");
            queryParams["FiltVal"] = "";
            queryParams["barcode"] = "";
            queryParams["ktypeid"] = "00000";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            // The three paging values are fixed at 999999 regardless of any paging the caller set.
            queryParams["pageno"] = 999999;
            queryParams["pagecount"] = 999999;
            queryParams["pagesize"] = 999999;
            queryParams.CheckSetValue("usercode","");
            queryParams.CheckSetValue("fullname","");
            
            
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return BaseUtils.SearchBase(queryParams);
        }
    }
}
