/*
 * Provides the department page for logged-in users: Initialize puts a pager data source under
 * "list" in the page context, and the Delete and Save web methods change department records. The
 * data source copies the page parameters, forces its fixed search values onto them and gets its
 * rows from BaseUtils.SearchBase.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
namespace CarpaServer.Base
{
    [NeedLogin]
    public  class DeptLineService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["list"] = new DeptLinePagerDataSource(this.PageParams);
        }

        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // The pager cache is cleared before the delete runs, so the list is queried again on
            // its next load.
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.DeleteBase(obj["typeid"].ToString(), "department", "dtype", "");
        }

        [WebMethod]
        public bool Save(HashObject obj)
        {
            // Returns false without saving when the user fails the permission check for this
            // module and action.
            if (!AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_BM_LIMIT_010103, ActionList.ACTION_XG_LIMIT_003))
                return false;
            return DeptPageHelper.Save(obj);
        }
    }

    [Serializable]
    class DeptLinePagerDataSource : XWDbPagerDataSource
    {
        public DeptLinePagerDataSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {

            queryParams = qeryParams;
            this.queryParams["MagEType"] = UserInfo.UserID;
            this.queryParams["mode"] = BaseTypeOfSearch.DeptType;
            // parid, usercode and fullname go through CheckSetValue, while the other keys are
            // assigned outright.
            this.queryParams.CheckSetValue("parid", "00000");
            this.queryParams["FiltVal"] = "";
            this.queryParams["barcode"] = "";
            this.queryParams["ktypeid"] = "00000";
            this.queryParams["startdate"] = "";
            this.queryParams["enddate"] = "";
            this.queryParams["pageno"] = 999999;
            this.queryParams["pagecount"] = 999999;
            this.queryParams["pagesize"] = 999999;
             this.queryParams.CheckSetValue("usercode", "");
            this.queryParams.CheckSetValue("fullname", "");

                  

        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {


         // Rows come from BaseUtils.SearchBase using the parameters set in the constructor.
         return   BaseUtils.SearchBase(queryParams);
           
            
        }



    }
    
}
