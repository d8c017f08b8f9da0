using System;
using System.Data;
using CarpaServer.DbPage;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    /// <summary>
    /// 分支机构应收（flag 为 p 时应付）查询的线性表：btypeid 下各末级往来单位在各分支机构的余额，
    /// 列分页同列表 ArApQueryListDataSource。应收为 ar 应收、ap 预收，应付为 ar 应付、ap 预付，
    /// 同期初往来（btype_start_edit）所分的列；cid 为 0 时不分币种
    /// </summary>
    [Serializable]
    public class ArApQueryLineDataSource : DistributingDbPagerDataSource
    {
        public ArApQueryLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["pageno"] = 1;

            KeyField = "typeid";
            DistributingField = "stypeid";
            ShowFields.Add("ar");
            ShowFields.Add("ap");

            DistributingExpandColumnName = "Customer";
            DistributingBaseTypeName = "stype";

            NeedColumnPager = true;
            ColumnPagerSize = 1;
            ColumnPagerIndex = 1;
        }

        public override void SetQueryParams(IHashObject queryParams)
        {
            ColumnPagerIndex = queryParams.ContainsKey("pageno") ? Convert.ToInt32(queryParams["pageno"].ToString()) : 1;
            base.SetQueryParams(queryParams);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@flag", queryParams.GetValue<string>("flag", "a"));
            dbHelper.AddParameter("@btypeid", queryParams.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("@cid", queryParams.GetValue<int>("cid", 0));
            // BType_ARAPTotal's columns as btype_start_edit.GetArapIniDetails and BillUtils.GetBtypePrintInfo read them
            return dbHelper.ExecuteSQL("SELECT b.TypeID AS typeid, b.UserCode AS usercode, b.FullName AS fullname, t.STypeID AS stypeid, "
                + "SUM(CASE WHEN @flag = 'p' THEN ISNULL(t.APTotal, 0) ELSE ISNULL(t.ARTotal, 0) END) AS ar, "
                + "SUM(CASE WHEN @flag = 'p' THEN ISNULL(t.YFTotal, 0) ELSE ISNULL(t.YSTotal, 0) END) AS ap "
                + "FROM Btype b INNER JOIN BType_ARAPTotal t ON t.BTypeID = b.TypeID "
                + "WHERE b.SonNum = 0 AND b.TypeID LIKE @btypeid + '%' AND (@cid = 0 OR t.cid = @cid) "
                + "GROUP BY b.TypeID, b.UserCode, b.FullName, t.STypeID");
        }
    }
}
