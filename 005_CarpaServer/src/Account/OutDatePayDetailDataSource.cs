using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    /// <summary>
    /// 超期应付款列表（首页的应付款面板）：参数与合计列同应收款列表 OutDateGetDetailDataSource；应收的
    /// Web_OutDate_Gathering 的参数中没有分开应收、应付的，所以查 BillIndex：录单日期内、付款期限（alertday 天）
    /// 已过、未结金额不为 0 的应付单据（IncludeQc 为 1 时含期初单据）
    /// </summary>
    [Serializable]
    public class OutDatePayDetailDataSource : OutDateGetDetailDataSource
    {
        public OutDatePayDetailDataSource(IHashObject pageParams)
            : base(pageParams)
        {
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@startdate", queryParams["LDDate1"]);
            dbHelper.AddParameter("@enddate", queryParams["LDDate2"]);
            dbHelper.AddParameter("@includeqc", queryParams.GetValue<int>("IncludeQc", 0));
            dbHelper.AddParameter("@today", SysData.CruDate);
            dbHelper.AddParameter("@operatorid", UserInfo.UserID);
            // BillIndex's columns and unpaid remainder as BillUtils.Billincompletetotal reads them, alertday (0 or 9999: no term) as BillUtils.LoadQp_BillIndex, isini as BillUtils.ChecksAndCustomData, sfullname as BillUtils.LoadOldBill, the payables' bill types as OutDatePayInputAction (004) lists them, the operator's partners as PassVch_Helper's F_GetManDetailBType
            return dbHelper.ExecuteSQL("SELECT * FROM (SELECT b.billnumberid, b.billdate, b.billtype, b.alertday, b.billcode, b.btypeid, b.ktypeid, "
                + "b.etypeid, b.stypeid, s.fullname AS sfullname, b.totalmoney, b.comment, b.explain, "
                + "CASE WHEN (b.BillType NOT IN (160,161) AND ((ISNULL(b.TotalMoney,0)>=0 AND (ISNULL(b.TotalMoney,0)-ISNULL(b.Preferencemoney,0)) <= (ISNULL(b.CompleteTotal,0)+ISNULL(b.TotalInMoney,0))) "
                + "OR (ISNULL(b.TotalMoney,0)<0 AND (ISNULL(b.TotalMoney,0)-ISNULL(b.Preferencemoney,0)) >= (ISNULL(b.CompleteTotal,0)+ISNULL(b.TotalInMoney,0))))) "
                + "OR (b.BillType IN (160,161) AND b.jsState = '2') "
                + "THEN 0 ELSE ISNULL(b.TotalMoney,0) - ISNULL(b.TotalInMoney,0) - ISNULL(b.CompleteTotal,0) - ISNULL(b.preferencemoney,0) END AS lefttotalmoney "
                + "FROM BillIndex b LEFT JOIN Stype s ON s.TypeID = b.STypeID "
                + "WHERE b.draft = 0 AND b.ifcheck = 't' AND b.redword = 0 AND b.BillType IN (34,6,161,145,151,150,36,84,170,128,129,450,414,212,404) "
                + "AND b.AlertDay NOT IN (0, 9999) AND DATEADD(day, b.AlertDay, b.BillDate) < @today AND b.BillDate BETWEEN @startdate AND @enddate "
                + "AND (@includeqc = 1 OR b.isini = 0) AND b.BTypeID IN (SELECT TypeID FROM F_GetManDetailBType(@operatorid))) t "
                + "WHERE t.lefttotalmoney <> 0");
        }
    }
}
