/*
 * Builds a paged sales detail grid whose rows carry product, color and size id fields, with
 * subtotals and a summary row. DoQuery calls FZGetAllVchLbkCS with "S" as @cMode, using the parid,
 * btypeid, etypeid, ktypeid, date and branch filters from the page parameters. It then adds the
 * two computed decimal columns that the subtotal and summary lists refer to.
 */
using System;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    [Serializable]
    public class UQrySaleListPDetailDataSource : DressDbPagerDataSource
    {
        public UQrySaleListPDetailDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            // Tells the base class which result columns hold the ptypeid, pctypeid, pstypeid and
            // qty values, and lists the columns that get subtotals. Note that xxtotal and
            // gaintotal only exist after DoQuery adds them.
            queryParams = pageParams;
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "qty";
            NeedSubtotalFields.Add("qty");
            NeedSubtotalFields.Add("xxtotal");
            NeedSubtotalFields.Add("taxtotal");
            NeedSubtotalFields.Add("tax_total");
            NeedSubtotalFields.Add("costtotal");
            NeedSubtotalFields.Add("gaintotal");
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("TaxTotal");
            items.Add("Tax_Total");
            items.Add("Total");
            items.Add("xxtotal");
            items.Add("costprice");
            items.Add("costtotal");
            items.Add("gaintotal"); 


        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            
            dbHelper.AddParameter("@cMode", "S");
            dbHelper.AddParameter("@szAtypeId", "");
            // Missing filters become empty strings, and parid, not ptypeid, supplies @szPtypeId.
            dbHelper.AddParameter("@szPtypeId", queryParams["parid"] ?? "");
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"] ?? "");
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"] ?? "");
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"] ?? "");
            dbHelper.AddParameter("@szInputno", "");

            dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndData", queryParams["enddate"]);
            dbHelper.AddParameter("@szKtypeIdOut", "");

            dbHelper.AddParameter("@ifjs", "0");
            dbHelper.AddParameter("@PriceMode", "");
            dbHelper.AddParameter("@szCategory", "0");
            dbHelper.AddParameter("@szSeason", "0");

            // Without a ctypeid, the branch defaults to "00001".
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"] ?? "00001");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);

            DataTable dt = dbHelper.ExecuteProcedure("FZGetAllVchLbkCS");

            // xxtotal is Tax_Total minus taxtotal for each row, so 100 and 13 give 87. gaintotal
            // is xxtotal minus costtotal, so it must be added after xxtotal; with costtotal 60 it
            // comes to 27.
            DataColumn facol = dt.Columns.Add("xxtotal", typeof(decimal));
            facol.Expression = "Tax_Total - taxtotal";
            DataColumn fbcol = dt.Columns.Add("gaintotal", typeof(decimal));
            fbcol.Expression = "xxtotal - costtotal";
            return dt;

        }
        /// <summary>
        /// Returns true for user "00000" without querying. Otherwise it is true only when
        /// employeepower holds a row for module '030701', action '011' and the current user.
        /// </summary>
        private bool SetFilter()
        {
            if (AppUtils.UserInfo.UserID.Equals("00000"))
                return true;

            string sql = "SELECT  * FROM  employeepower WHERE  [ModuleId]='030701' AND [ActionId]='011' AND [EtypeId]=@EtypeId";
            bool haspermission = false;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@EtypeId", AppUtils.UserInfo.UserID);
                DataTable dt = dbHelper.ExecuteSQL(sql);
                haspermission = dt.Rows.Count > 0;
                dt.Dispose();
            }
            return haspermission;
        }
    }
}
