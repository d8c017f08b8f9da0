using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 进销存明细（InOutStockTotalDetailService）的数据源：维修仓库的 WxFillInOutStockDetailDataSource 的库存版，
    /// 明细过程取汇总过程 Comm_StockChangeRep 的明细（Comm_StockChangeRep_Mx，同 Comm_Wx_StockChangeRep 与其 _Mx），
    /// 期初结存取 StockUtils.GetPreDateQtyOrTotal（同页面的期初数量、金额）；每行分出入库数量与出库数量并累计结存
    /// </summary>
    [Serializable]
    public class FillInOutStockDetailDataSource : XWDbPagerDataSource
    {
        public FillInOutStockDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["sortfield"] = "ByDate_a";
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["showRedWord"] = '0';
            queryParams["intType"] = 0;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            queryParams["BeginDate"] = queryParams["startdate"];
            queryParams["AtypeId"] = "0000100001";
            queryParams["BtypeId"] = 0;
            queryParams["cMode"] = "";
            queryParams["PreQty"] = 0;
            queryParams["PreTotal"] = 0;
            queryParams["OrderBy"] = queryParams["sortfield"];
            queryParams["PtypeId"] = queryParams["ptypeid"];
            return GetResultTable(AppUtilsFunction.ExecuteProcedure("Comm_StockChangeRep_Mx", queryParams), queryParams["startdate"].ToString(), queryParams["ptypeid"].ToString(), queryParams["ktypeid"].ToString(), queryParams.GetValue<string>("etypeid", ""), queryParams.GetValue<string>("stypeid", UserInfo.StypeID));
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("rqty");
            items.Add("cqty");
        }

        private DataTable GetResultTable(DataTable dt, string startdate, string typeid, string ktypeid, string etypeid, string stypeid)
        {
            dt.Columns.Add("rqty", typeof(decimal));
            dt.Columns.Add("cqty", typeof(decimal));
            dt.Columns.Add("leftqty", typeof(decimal));
            dt.Columns.Add("lefttotal", typeof(decimal));
            decimal leftqty = StockUtils.GetPreDateQtyOrTotal(startdate, UserInfo.UserID, typeid, ktypeid, etypeid, stypeid, 0);
            decimal lefttotal = StockUtils.GetPreDateQtyOrTotal(startdate, UserInfo.UserID, typeid, ktypeid, etypeid, stypeid, 1);
            foreach (DataRow row in dt.Rows)
            {
                if ((decimal)row["qty"] >= 0)
                    row["rqty"] = (decimal)row["qty"];
                else
                    row["cqty"] = Math.Abs((decimal)row["qty"]);
                leftqty += (decimal)row["qty"];
                lefttotal += (decimal)row["costtotal"];
                row["leftqty"] = leftqty;
                row["lefttotal"] = lefttotal;
            }
            return dt;
        }
    }
}
