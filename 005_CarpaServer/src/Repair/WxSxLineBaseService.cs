/*
 * Serves a report page. Initialize puts a paged data source into Context, then adds display
 * defaults taken from the page parameters and the user's settings. The data source sends the page
 * parameters to the Web_WxSxLineQuery procedure, after forcing the operator, zero-row and sort
 * values. WxSxLineHelper runs the same procedure on a DbHelper the caller supplies, passing
 * arguments by position instead of as one parameter object.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Repair
{
    /// <summary>
    /// 外修入库结算报表表示层
    /// </summary>
    [NeedLogin]//除登陆外的操作均需要登陆
    public class WxSxLineBaseService : PageService
    {
        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The data source is built from PageParams before SetContext reads them, and its
            // constructor writes extra keys into that same object.
            Context["WxSxLineDataSource"] = new WxSxLineDataSource(PageParams);
            SetContext(PageParams);
        }
        private void SetContext(IHashObject PageParams)
        {
            // The default date range runs from 1901-01-01 to 2100-01-01, so a default query covers
            // any date in that span.
            Context["startdate"] = "1901-01-01";
            Context["enddate"] = "2100-01-01";
            if (PageParams.ContainsKey("chkPt"))
            {
                bool visible = Convert.ToBoolean(PageParams["chkPt"]);
                Context["visible"] = visible;
            }
            Context["visible"] = 1;
            Context["showZero"] = 1;
            // Serial columns show only when the serial-handling limit is on and
            // AppUtils.CheckCanSerial also returns true.
            Context["serialVisible"] = Limit.LIMIT_SERIAL_DEAL && AppUtils.CheckCanSerial();
            // ifall is the string "1" only when PublicManBtyM is "00001" and PublicManBty2M is
            // "00002"; any other pair gives "0".
            Context["ifall"] = (UserInfo.PublicManBtyM == "00001" && UserInfo.PublicManBty2M == "00002") ? "1" : "0";
        }
    }

    #region 数据源
    [Serializable]
    public class WxSxLineDataSource : XWDbPagerDataSource
    {
        public WxSxLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // These assignments overwrite any values the caller supplied, so the query always runs
            // for the logged-in user, with showZero 1 and ascending usercode order.
            queryParams["chvOperatorID"] = UserInfo.UserID;
            queryParams["showZero"] = 1;
            queryParams["sortfield"] = "usercode";
            queryParams["sorttype"] = "asc";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The whole parameter object, including the keys forced in the constructor, is handed
            // to AppUtilsFunction.ExecuteProcedure.
            return AppUtilsFunction.ExecuteProcedure("Web_WxSxLineQuery",queryParams);
        }
        /// <summary>
        /// 添加小计项目
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only the qty column gets a footer total.
            items.Add("qty");
        }
    }
    #endregion 数据源

    #region 帮助类
    /// <summary>
    /// 外修入库结算报表帮助类
    /// </summary>
    public class WxSxLineHelper
    {
        private DbHelper dbHelper;
        public WxSxLineHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// 查询报表数据
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Arguments go by position in this fixed order: user id, ptypeid, btypeid, etypeid,
            // ktypeid, showZero, sortfield, sorttype. Each of these keys must be present in
            // queryParams.
            DataTable result = new DataTable();
            result = dbHelper.ExecuteProcedure("Web_WxSxLineQuery", UserInfo.UserID,
                queryParams["ptypeid"], queryParams["btypeid"], queryParams["etypeid"], queryParams["ktypeid"], queryParams["showZero"],
                queryParams["sortfield"], queryParams["sorttype"]);
            return result;
        }
    }
    #endregion 帮助类
}
