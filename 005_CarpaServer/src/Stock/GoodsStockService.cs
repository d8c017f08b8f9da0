/*
 * Prepares the stock status report page. It fills Context with dates, price types, print and cost
 * permissions, branch defaults and the unit mode, and registers a GoodsStockDataSource over the
 * page parameters. Price types come from AppUtils.GetPriceList; the "LSSJ1" entry is left out of
 * the selectable list but decides whether the retail total is shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Common;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 库存状况表服务类
    /// </summary>
    public class GoodsStockService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "库存状况表";
            // A null mode parameter throws here, because ToString is called on it.
            Context["FTag"] = PageParams["mode"].ToString();
            Context["StartDate"] = AppUtils.CheckMonthProcDate();
            Context["Enddate"] = AppUtils.GetCruDate();
            IHashObjectList priceTypeList = AppUtils.GetPriceList("R,S", false);
            IHashObjectList priceTypeNoRetail = new HashObjectList();
            foreach (IHashObject priceType in priceTypeList)
            {
                if (priceType.GetValue<string>("id") != "LSSJ1")
                {
                    priceTypeNoRetail.Add(priceType);
                }
            }
            Context["pricetypes"] = priceTypeNoRetail;
            Context["GoodsStockDataSource"] = new GoodsStockDataSource(PageParams);
            Context["enablePrint"] = UserLimit.KCZKB_DY;
            // Users without the cost permission get "****" as replacement text, and everyone else
            // gets an empty string. ShowRetailTotal below follows the same convention.
            Context["ReplaceText"] = UserLimit.KCZKB_CBCK ? "" : "****";
            bool isRetail = false;
            if (priceTypeList.Count > 0)
            {
                foreach (IHashObject loop in priceTypeList)
                {
                    // The id is upper-cased before comparing, so any casing of LSSJ1 turns the
                    // retail column on.
                    if (loop["id"].ToString().ToUpper() == "LSSJ1")
                    {
                        isRetail = true;
                        break;
                    }
                }
            }
            Context["ShowRetailTotal"] = isRetail ? "" : "****";
            IHashObject info = new HashObject();
            // For an IsJmOperator user, the branch is fixed to the user's own branch and the
            // branch field is disabled. Other users start with no branch selected and can choose
            // one.
            bool isJMBranch = AppUtils.UserInfo.IsJmOperator;
            string branchId = AppUtils.UserInfo.BranchID.ToString();
            info["ctypeid"] = isJMBranch ? branchId : "";
            info["cfullname"] = isJMBranch ? AppUtils.GetBaseFullName("Branch", branchId) : "";            
            Context["BranchIsEnabled"] = !isJMBranch;
            Context["info"] = info;
            Context["ShowDD"] =!isJMBranch;
            Context["IsMutiUnitMode"] = IsMutiUnitMode();
        }

        private bool IsMutiUnitMode()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT SubValue FROM dbo.SysData WHERE SubName = 'goodsInputStyle'";
                // Only a goodsInputStyle value of 1 counts as multi-unit mode; any other value
                // gives false.
                return dbHelper.ExecuteIntSQL(sql) == 1;
            }
        }

    }
}
