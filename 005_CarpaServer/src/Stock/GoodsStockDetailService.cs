/*
 * Prepares the goods stock detail page. Initialize puts the title, the assistant types, the price
 * types without the "LSSJ1" entry, a GoodsStockDetailDataSource built on the page parameters, and
 * several permission-based flags into Context.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    /// <summary>
    /// GoodsStockDetailService 的摘要说明
    /// </summary>
    public class GoodsStockDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "库存状况表--明细";
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            IHashObjectList pricelist = AppUtils.GetPriceList("R,S", false, "");
            IHashObjectList newList = new HashObjectList();
            foreach (IHashObject item in pricelist)
            {
                if (item.GetValue<string>("id") != "LSSJ1")
                {
                    newList.Add(item);
                }

            }
            Context["pricetypes"] = newList;
            Context["GoodsStockDetailDataSource"] = new GoodsStockDetailDataSource(this.PageParams);
            Context["obj"] = this.PageParams;
            Context["enablePrint"] = UserLimit.KCZKB_DY;

            // Without the KCZKB_CBCK permission, the view gets "****" as its replacement text.
            // ShowRetailTotal is masked the same way unless the price list holds "LSSJ1"; that
            // check ignores case, while the filter above matches exactly.
            Context["ReplaceText"] = UserLimit.KCZKB_CBCK == true ? "" : "****";
            bool ShowRetail = false;
            if (pricelist.Count > 0)
            {
                foreach (IHashObject dr in pricelist)
                {
                    if (dr["id"].ToString().ToUpper() == "LSSJ1")
                    {
                        ShowRetail = true; break;
                    }
                }
            }
            Context["ShowRetailTotal"] = ShowRetail == true ? "" : "****";

            // Operators for whom IsJmOperator is true get both the branch choice and ShowDD turned
            // off.
            bool Operatortype = AppUtils.UserInfo.IsJmOperator;
            Context["BranchIsEnabled"] = !Operatortype;
            Context["ShowDD"] = !Operatortype;
            //是否是选择计量方式
            Context["IsMutiUnitMode"] = IsMutiUnitMode();
        }

        private bool IsMutiUnitMode()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT SubValue FROM dbo.SysData WHERE SubName = 'goodsInputStyle'";
                // Multi-unit mode is on only when the goodsInputStyle value in SysData reads 1.
                return dbHelper.ExecuteIntSQL(sql) == 1;

            }
        }
    }
}
