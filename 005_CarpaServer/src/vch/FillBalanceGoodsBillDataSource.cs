using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 商品单据的结算明细：单表格单据的各行（InOrOut 空），取自 Web_GetBalanceGoodread，
    /// 同换货单的入、出库两表（FillBalanceShowDblGoodsProcessIn/OutDataSource）
    /// </summary>
    [Serializable]
    public class FillBalanceGoodsBillDataSource : XWDbPagerDataSource
    {
        public FillBalanceGoodsBillDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("BillNumberId", queryParams["goodsbillnumberid"]);
            dbHelper.AddParameter("MBillNumberId", queryParams["moneybillnumberid"]);
            dbHelper.AddParameter("InOrOut", "");
            return dbHelper.ExecuteProcedure("Web_GetBalanceGoodread");
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("totalmoney");
            items.Add("completeqty");
            items.Add("completetotal");
        }
    }
}
