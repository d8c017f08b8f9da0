/*
 * Lets the user choose which bill categories are checked in qp_mulstockconfig. Initialize loads
 * the checked billtypes as a comma list, the category choices for this installation, and a paged
 * data source. SaveConfigData sends the chosen list to Qp_DealMulStockConfig, then clears the
 * MulStockConfig cache.
 */
using System;
using System.Linq;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class MulStockConfigService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
           base.Initialize();
           base.Context["MulStockConfigDataSource"] = new MulStockConfigDataSource(base.PageParams);

           // Joins the checked billtype values with commas. For example, rows 0 and 3 give "0,3";
           // no checked rows leaves an empty string.
           string hSelBillTypes = "";
           using(DbHelper dbHelper = AppUtils.CreateDbHelper())
           {
               DataTable dt = dbHelper.ExecuteSQL("select billtype from qp_mulstockconfig where ischecked = 1");
               foreach(DataRow dr in dt.Rows)
               {
                   if(hSelBillTypes == "")
                   {
                       hSelBillTypes = dr["billtype"].ToString();
                   }
                   else
                   {
                       hSelBillTypes = hSelBillTypes + "," + dr["billtype"].ToString();
                   }
               }
           }
           base.Context["hBillTypes"] = hSelBillTypes;
           base.Context["ListItems"] = GetListItems();

        }


        [Galbenia.Web.Ajax.WebMethod]
        public int SaveConfigData(string billtypes)
        {
            int ret = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.AddParameter("@billtypes",billtypes);
                    // ret receives the procedure's return value, which the web method hands back
                    // to the page.
                    dbHelper.ExecuteProcedureAndReturnValue("Qp_DealMulStockConfig", ref ret);
                }
                catch (Exception e)
                {
                    // Any failure is rethrown with the original exception text appended. The cache
                    // invalidation below is then skipped, because it runs only after this block
                    // completes.
                    throw new Exception("执行保存算法失败！" + e);
                }
            }
            MulStockConfig.InvalidateCache();
            return ret;
        }

        private string GetListItems()
        {
            // The result is code=label pairs separated by commas. Each later matching tag
            // overwrites the result, so the last match wins. For example, an installation tagged
            // Qp_Mr and also in A8VersionList gets the A8 list.
            string result = "0=销售类,1=采购类,2=库存类,3=维修类,4=会员类";
            if (AppUtils.IncludeVersionTag(AppUtils.V3VersionList + "," + AppUtils.A8VersionList))
            {
                result = "0=销售类,1=采购类,2=库存类,4=会员类";
            }
            if (AppUtils.IncludeVersionTag("Qp_Pj"))
            {
                result = "0=销售类,1=采购类,3=维修类";
            }
            if (AppUtils.IncludeVersionTag("Qp_Mr"))
            {
                result = "0=销售类,1=采购类,3=维修类,4=会员类";
            }
            if (AppUtils.IncludeVersionTag(AppUtils.A8VersionList))
            {
                result = "0=销售类,1=采购类,2=库存类,4=会员类";
            }
            return result;
        }

    }

    [Serializable]
    public class MulStockConfigDataSource : XWDbPagerDataSource
    {
        public MulStockConfigDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // flag is fixed to "0" and OperatorId to the current user, overriding any page values.
            this.queryParams["flag"] = "0";
            this.queryParams["OperatorId"] = UserInfo.UserID;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_QueryMulStockConfig", queryParams);
        }

    }

}
