/*
 * Prepares the goods purchase statistics page by filling Context with the title, a default date
 * range and a QuerybuyDataSource bound to PageParams. It also adds permission flags, two operation
 * lists and the multi-unit setting read from the database.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using Galbenia.XiWa.Script;
using CarpaServer.vch;
using CarpaServer.SysUtils;
using Carpa;

namespace CarpaServer.Buy
{
    public class QuerybuyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["title"] = "商品采购统计";

            this.Context["StartDate"] = AppUtils.CheckMonthProcDate();
            this.Context["Enddate"] = AppUtils.GetCruDate();
            this.Context["QuerybuyDataSource"] = new QuerybuyDataSource(PageParams);
            this.Context["enablePrint"] = UserLimit.SPCGTJ_DY;
            // An empty string lets cost figures show, and "****" is the mask used when the user
            // lacks that right. ShowRetail follows the same rule for retail prices.
            this.Context["ReplaceText"] = UserLimit.SPCGTJ_CBCK ? "" : "****";
            this.Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            this.Context["Opid2"] = VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
            this.Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(6, AppUtils.UserInfo.BranchID);
            this.Context["IsMutiUnitMode"] = IsMutiUnitMode();
        }


        /// <summary>
        /// 是否启用多计量单位
        /// </summary>
        private bool IsMutiUnitMode()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = @"SELECT SubValue FROM dbo.SysData WHERE SubName = 'goodsInputStyle'";
                // Multi-unit mode is on only when the stored value is exactly 1.
                return dbHelper.ExecuteIntSQL(sql) == 1;
            }
        }
    }
}
