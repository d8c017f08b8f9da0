/*
 * Exposes month-end closing and its reversal as web methods, each delegating to MonthEndHelper,
 * which creates its own DbHelper per call and runs a stored procedure. Initialize puts the Sysdata
 * startdate entry into the page context as thisStart and the current date as endDate. SaveMonth
 * runs FZMonthClose and maps its negative return codes to error messages. ClearMonth runs
 * FZMonthClear. Both report success only when the procedure returns 0.
 */
using System.Web;
using System.Web.Services.Protocols;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;



namespace CarpaServer.Service
{
    /// <summary>
    /// 月结存服务
    /// </summary>
    public class MonthEndService : Galbenia.Web.Ajax.PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            IHashObject ho = global::MonthEndHelper.GetMonthEndInfo();
            // Requires a Sysdata row with subname startdate, because the first-row result is
            // indexed without a null check.
            base.Context["thisStart"] = (ho["startdate"]).ToString();
            base.Context["endDate"] = AppUtils.GetCruDate();
        }

        /// <summary>
        /// 月结存
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool SaveMonth(IHashObject data)
        {
            return global::MonthEndHelper.SaveMonth(data);
        }

        /// <summary>
        /// 反月结存
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool ClearMonth()
        {
            return global::MonthEndHelper.ClearMonth();
        }
    }
}

public class MonthEndHelper
{
    public static IHashObject GetMonthEndInfo()
    {
        using (Galbenia.Web.Script.DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper())
        {
            return dbHelper.SelectFirstRow("SELECT subValue as startdate FROM Sysdata WHERE subname= 'startdate'");
        }
    }

    public static bool ClearMonth()
    {
        int returnValue = 0;
        using (Galbenia.Web.Script.DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper())
        {
            returnValue = dbHelper.ExecuteReturnValueProcedure("FZMonthClear");
            // A return of -1 means there is no month-end record to reverse, and it is passed to
            // CheckError with that message; any other non-zero code gets no message and simply
            // yields false.
            CarpaServer.AppUtils.CheckError(returnValue == -1, "无月结存信息，不能反月结！");
        }
        return (returnValue == 0);
    }

    public static bool SaveMonth(IHashObject data)
    {
        int returnValue = 0;
        using (Galbenia.Web.Script.DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper())
        {
            // The arguments go in positionally in this order: monthName, endDate, endDate1, all
            // taken from data.
            returnValue = dbHelper.ExecuteReturnValueProcedure("FZMonthClose", data["monthName"], data["endDate"], data["endDate1"]);
        }
        switch (returnValue)
        {
            case -1:
                CarpaServer.AppUtils.CheckError(true, "系统还未开账，不允许月结存");
                break;
            case -21:
                CarpaServer.AppUtils.CheckError(true, "月结存次数已大于12个月，不能月结存");
                break;
            case -23:
                CarpaServer.AppUtils.CheckError(true, "月结存失败，结存日期小于过账日期");
                break;
            case -24:
                CarpaServer.AppUtils.CheckError(true, "月结存失败，下月开始日期小于上月结束日期");
                break;
            case -25:
                CarpaServer.AppUtils.CheckError(true, "月结存失败，结束日期不能小于开始日期");
                break;
            case -26:
                CarpaServer.AppUtils.CheckError(true, "月结存失败，本月名称重复，请重新输入本月名称");
                break;
            // These codes, and any code not listed, produce no message here; the method still
            // returns false because the value is not 0. For example, -27 breaks out silently and
            // SaveMonth returns false.
            case -27:
            case -28:
            case -29:
            case -22:
                break;
            case -30:
                CarpaServer.AppUtils.CheckError(true, "还有单据没有验收，请检查");
                break;
            case -31:
                CarpaServer.AppUtils.CheckError(true, "还有POS零售结存来的单据没有过账，请检查");
                break;
        }

        return (returnValue == 0);
    }
}
