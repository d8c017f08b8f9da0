/*
 * Prepares a commission list page. getbase fills in the cost column width, the serial button
 * visibility and a header object, and then the BCommissionListDataSource is created. getHaveData
 * tells the page whether a chosen bill has any product detail rows.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class NewB_Js_CommissionListBaseService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            getbase(this.PageParams);
            this.Context["BCommissionListDataSource"] = new BCommissionListDataSource(this.PageParams);
        }

        private void getbase(IHashObject PageParams)
        {
            // A missing type becomes an empty string, which gives width 80 and hides the serial
            // button.
            string type = PageParams.GetValue<string>("type", string.Empty);

            //计算成本列宽度
            Context["costTotalWidth"]=type == "WB" || type == "SB" ? 100 : 80;

            //流水查看按钮初始化：有流水权限并且是零售类型
            this.Context["seriralBtnVisible"] = (type == "WK" || type == "SK") && Limit.LIMIT_SERIAL_DEAL && AppUtils.CheckCanSerial() ? true : false;

            HashObject obj = new HashObject();
            obj["startdate"] = SysData.SysStartDate;
            // ifall is "1" only when PublicManBtyM is "00001" and PublicManBty2M is "00002";
            // otherwise it is "0".
            obj["ifall"] = UserInfo.PublicManBtyM == "00001" && UserInfo.PublicManBty2M == "00002" ? "1" : "0";

            this.Context["obj"] = obj;
        }

        #region 逐笔详细表--点开单据时获取当前单据数据
        /// <summary>
        /// 获取明细详细
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public Boolean getHaveData(HashObject queryParams)
        {
            DataTable haveData=new DataTable();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                haveData= dbHelper.ExecuteProcedure("GP_GetProductDiscFromCommission",
                    UserInfo.UserID,
                    queryParams["type"],
                    queryParams["curId"],
                    queryParams["jtype"],
                    queryParams["stypeid"]);
            }

            // The procedure runs for the current user with type, curId, jtype and stypeid. No rows
            // gives false, and one or more rows gives true.
            if (haveData.Rows.Count==0)
            {
                return false; 
            }

            return true;
        }
        #endregion
    }
}
