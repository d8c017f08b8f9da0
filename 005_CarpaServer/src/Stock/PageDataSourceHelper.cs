/*
 * Binds the other stock in/out filters to the parameters of the OtherStockInOutQuery procedure and
 * returns the table it produces.
 */
using Galbenia.Web.Script;
using System.Data;


namespace CarpaServer.Stock
{
    public class PageDataSourceHelper
    {
        private DbHelper dbhelper;

        public PageDataSourceHelper(DbHelper dbhelper)
        {
            this.dbhelper = dbhelper;
        }

        public DataTable DoQuery(IHashObject QueryParams)
        {
            // The ptypeid key must be present here. An empty value becomes "00000" for @SzParID,
            // while @Ptypeid still gets the empty string, so ptypeid "" gives SzParID "00000" and
            // Ptypeid "".
            string vPtypeId = QueryParams["ptypeid"].ToString() == "" ? "00000" : QueryParams["ptypeid"].ToString();
            dbhelper.AddParameter("@SzParID", vPtypeId);
            dbhelper.AddParameter("@Ptypeid", QueryParams.GetValue<string>("ptypeid", ""));
            dbhelper.AddParameter("@Ctypeid", QueryParams.GetValue<string>("ctypeid", ""));   //仓库Id
            dbhelper.AddParameter("@Etypeid", QueryParams.GetValue<string>("etypeid", ""));
            dbhelper.AddParameter("@Ktypeid", QueryParams.GetValue<string>("ktypeid", ""));
            dbhelper.AddParameter("@Btypeid", QueryParams.GetValue<string>("btypeid", ""));
            // This page never filters by size or color; both are always sent empty.
            dbhelper.AddParameter("@Sizeid","");
            dbhelper.AddParameter("@Colorid","");
            dbhelper.AddParameter("@BillDate_s", QueryParams.GetValue<string>("startdate", ""));
            dbhelper.AddParameter("@BillDate_e", QueryParams.GetValue<string>("enddate", ""));
            dbhelper.AddParameter("@vchcode", QueryParams.GetValue<int>("vchcode", 0));
            dbhelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
            // The mode is fixed to "S", and the operator comes from the signed-in user rather than
            // from the page.
            dbhelper.AddParameter("@cMode", "S");

            return dbhelper.ExecuteProcedure("OtherStockInOutQuery");
        }
    }
}
