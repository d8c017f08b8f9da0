/*
 * Supplies product stock in/out distribution data. The constructor sets ptypeid as the key field
 * and ktypeid as the distributing field, and lists four quantity fields to show. Each query goes
 * to InOutStockDstDataSourceHelper, which calls FZGetStockInOut with branch, warehouse, product,
 * date range, a fixed mode of 0 and the operator id. AddSummaryItems keeps the base summary items
 * and adds the four quantity columns.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.DbPage;

namespace CarpaServer.Stock
{
    [Serializable]
    [DelayQuery]
    public class InOutStockDstDataSource : DistributingDbPagerDataSource
    {
        public InOutStockDstDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Rows are identified by ptypeid, and their values are spread by ktypeid. The base
            // class uses these settings together with the expand column name and the base type
            // name set below.
            this.KeyField = "ptypeid";
            this.DistributingField = "ktypeid";
            ShowFields.Add("QCqty");
            ShowFields.Add("InQty");
            ShowFields.Add("OutQty");
            ShowFields.Add("Qmqty");
            DistributingExpandColumnName = "DistributingExpand";
            DistributingBaseTypeName = "ktype";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            InOutStockDstDataSourceHelper inOutStockDstDataSourceHelper = new InOutStockDstDataSourceHelper(dbHelper);
            return inOutStockDstDataSourceHelper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The base summary items are added first, and the four quantity columns are appended
            // after them.
            base.AddSummaryItems(items);
            items.Add("qcqty");
            items.Add("InQty");
            items.Add("OutQty");
            items.Add("Qmqty");
        }
    }

    public class InOutStockDstDataSourceHelper
    {
        private DbHelper dbHelper;

        public InOutStockDstDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The ctypeid, ktypeid, ptypeid, StartDate and Enddate keys must all be present with
            // non-null values, because each is read with ToString.
            dbHelper.AddParameter("BranchIdList", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("KtypeidList", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("PtypeiD", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("DateBegin", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("DateEnd", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("Mode", 0);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            DataTable table = dbHelper.ExecuteProcedure("FZGetStockInOut");

            return table;
        }	
    }
}
