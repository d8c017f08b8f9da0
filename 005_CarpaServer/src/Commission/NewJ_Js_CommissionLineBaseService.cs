/*
 * Prepares a commission line page with a JCommissionLineDataSource. getHaveData runs
 * GP_GetProductDiscFromCommission for the current user with type, curId, jtype and stypeid, and
 * reports whether it returned any rows.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class NewJ_Js_CommissionLineBaseService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["JCommissionLineDataSource"] = new JCommissionLineDataSource(this.PageParams);
        }

        #region 逐笔详细表--点开单据时获取当前单据数据
        /// <summary>
        /// 获取明细详细
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public Boolean getHaveData(HashObject queryParams)
        {
            DataTable haveData = new DataTable();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                haveData=dbHelper.ExecuteProcedure("GP_GetProductDiscFromCommission",
                       UserInfo.UserID,
                       queryParams["type"],
                       queryParams["curId"],
                       queryParams["jtype"],
                       queryParams["stypeid"]);
            }

            // An empty result gives false, and any returned row gives true.
            if (haveData.Rows.Count == 0)
            {
                return false;
            }

            return true;
        }
        #endregion



        
    }
}
