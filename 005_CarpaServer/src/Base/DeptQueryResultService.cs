/*
 * Serves a department query-result page. Initialize builds a pager data source that searches
 * departments through BaseUtils.SearchBase with fixed parameters. Save returns false without
 * saving when the user lacks the edit right on the department module. Delete clears the pager
 * cache first and deletes by the record's typeid.
 */
using System;
using System.Data;

using Galbenia.XiWa.Script;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Common;




namespace CarpaServer.Base
{
    [NeedLogin]
    public class DeptQueryResultService : DbPageService
    {
        #region Overrides of PageService

        public override void Initialize()
        {
            base.Initialize();

            this.Context["list"] = new DeptQueryResultPagerDataSource(this.PageParams);
        }

        [WebMethod]
        public bool Save(HashObject obj)
        {
            if (!AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_BM_LIMIT_010103, ActionList.ACTION_XG_LIMIT_003))
                return false;
            return DeptPageHelper.Save(obj);
        }

        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            InvalidatePagerDataSourceCache(pagerId);
            // Only obj["typeid"] identifies the department to delete, so obj must carry that key.
            return BaseUtils.DeleteBase(obj["typeid"].ToString(), "department", "dtype", "");
        }

        #endregion
    }

    [Serializable]
    class DeptQueryResultPagerDataSource : XWDbPagerDataSource
    {
        public DeptQueryResultPagerDataSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = qeryParams;
            this.queryParams["MagEType"]=UserInfo.UserID;
            this.queryParams["mode"]=BaseTypeOfSearch.DeptType;
            // parid, the date range and the 999999 page settings are overwritten on every
            // construction, replacing any values the page sent for these keys.
            this.queryParams["parid"]="00000";
            this.queryParams["FiltVal"]="";
            this.queryParams["barcode"]="";
            this.queryParams["ktypeid"]="00000";
            this.queryParams["startdate"]="";
            this.queryParams["enddate"]="";
            this.queryParams["pageno"]=999999;
            this.queryParams["pagecount"]=999999;
            this.queryParams["pagesize"] = 999999;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return BaseUtils.SearchBase(this.queryParams);
        }

    }
}
