/*
 * Fetches sale bill detail rows from the FN_SaleBillDetail procedure in mode "S_SPPHB" and can
 * hide rows flagged in RedOld. Unlike the mode "B" and "E" sources, this data source keeps the
 * page parameters as they are, so the filters the page passes reach the procedure. It totals
 * OutStock, Instock and Total.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.SaleSystem
{
    [Serializable]
    [Galbenia.Web.Script.DelayQuery]
    public class UQryBPEKSaleOrderPforDetailDataSource : XWDbPagerDataSource
    {
        public UQryBPEKSaleOrderPforDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQryBPEKSaleOrderPforDetailDataSourceHelper helper = new UQryBPEKSaleOrderPforDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {

            items.Add("OutStock");
            items.Add("Instock");
            items.Add("Total");
     
        }

    }

    public class UQryBPEKSaleOrderPforDetailDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQryBPEKSaleOrderPforDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {

            // ifshowred must hold a boxed bool, and a null value makes this cast throw before any
            // parameter is added. @ifxiaopiao and @ifdraft are fixed at 0 here, while the retail
            // helper takes them from the page.
            bool ifshowred = (bool)(queryParams["ifshowred"]);
            dbHelper.AddParameter("@Mode", "S_SPPHB");
            dbHelper.AddParameter("@startdate", queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", queryParams["enddate"]);
            dbHelper.AddParameter("@PtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@BtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@EtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@ifxiaopiao", 0);
            dbHelper.AddParameter("@ifdraft", 0);

            DataTable dtMain = dbHelper.ExecuteProcedure("FN_SaleBillDetail");

            // Only when red rows are hidden does the filtered copy replace the procedure result.
            if (!ifshowred)
            {
                dtMain = FormatData(dtMain);
            }
            return dtMain;
        }

        private DataTable FormatData(DataTable table)
        {
            // Setting RowFilter on DefaultView and then calling ToTable produces a new table
            // holding only the rows whose RedOld is not 'T'. The filtered rows are in the returned
            // table, not in the one passed in.
            DataView dv = table.DefaultView;
            dv.RowFilter = "RedOld <>'T' ";
            table = dv.ToTable();

            return table;
        }
    }

}
