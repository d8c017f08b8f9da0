/*
 * Builds the detail ledger of one unit between two dates, with a running balance. The helper runs
 * FZMXZBGetAllList on the pager's DbHelper and drops red-flagged rows unless "ifshowred" is true.
 * It then reads the unit's total up to the start date through FZGetCurrentTotal on a new
 * connection. Both the list query and the total use the same branch, dates and include flag. The
 * total is combined row by row with the movements into "yue". Summary totals cover the reduce and
 * increase columns.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account {
	[Serializable]
	[DelayQuery]
	public class ShouldPorRBillDetailDataSource : XWDbPagerDataSource
	{
		public ShouldPorRBillDetailDataSource( IHashObject pageParams )
			: base( AppUtils.UserInfo.ConnectionString )
		{
			this.queryParams = pageParams;
		}

		protected override DataTable DoQuery( DbHelper dbHelper )
		{
			ShouldPorRBillDetailDataSourceHelper helper = new ShouldPorRBillDetailDataSourceHelper( dbHelper );
			return helper.DoQuery( queryParams );
		}

		public override void AddSummaryItems( SummaryItemCollection items )
		{
			// These column names must match the columns returned by FZMXZBGetAllList.
			items.Add( "reduce" );
			items.Add("increase");
		}
	}

    public class ShouldPorRBillDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public ShouldPorRBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            //Get DataAR
            bool ifshow = (bool)queryParams["ifshowred"];

            string szBtypeid = queryParams["btypeid"].ToString();

            int includeYS = queryParams.GetValue<int>("includeYS");
            int includeYF = queryParams.GetValue<int>("includeYF");
            // Either flag being positive turns inclusion on, e.g. includeYS 1 and includeYF 0 give
            // 1. The same value is used for both flags in the balance call below.
            int include = (includeYS + includeYF) > 0 ? 1 : 0;
			
            this.dbHelper.AddParameter("cMode","BK");
            // The unit's first five characters choose the account. Units starting "00001" or
            // "00007" use "0000200001" and all others use "0000100005"; a btypeid shorter than
            // five characters makes Substring throw.
            this.dbHelper.AddParameter("szAtypeId", (szBtypeid.Substring(0, 5) == "00001" || szBtypeid.Substring(0, 5) == "00007") ? "0000200001" : "0000100005");
            this.dbHelper.AddParameter("szPtypeId", "");
            this.dbHelper.AddParameter("szBtypeId", szBtypeid);
            this.dbHelper.AddParameter("szEtypeId", "");
            this.dbHelper.AddParameter("szKtypeId", "");
            this.dbHelper.AddParameter("szPeriod", "");
            this.dbHelper.AddParameter("szBeginData", queryParams["startdate"]);
            this.dbHelper.AddParameter("szEndData", queryParams["enddate"]);
            this.dbHelper.AddParameter("ifjs", "0");
            this.dbHelper.AddParameter("ifstop", "");
            this.dbHelper.AddParameter("SaleTraitname", "");
            this.dbHelper.AddParameter("deptid", "");
            // The page's ctypeid is sent as the branch filter here and again to the balance query.
            this.dbHelper.AddParameter("Branchid", queryParams["ctypeid"].ToString());
            this.dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            this.dbHelper.AddParameter("IncludeYSYF", include);
            DataTable dtAR = dbHelper.ExecuteProcedure("FZMXZBGetAllList");
            if (ifshow == false)
            {
                    dtAR = FormatData(dtAR);
            }
            //Get BishouAmount
            bool BIsoriginOpposite = queryParams["btypeid"].ToString().Substring(0, 5) == "00001" || queryParams["btypeid"].ToString().Substring(0, 5) == "00007";
            // The total is taken up to the start date of the list.
            decimal BincomeAmount = GetBalanceValue(queryParams["ctypeid"].ToString(), 
                queryParams["btypeid"].ToString(), 0, queryParams["startdate"].ToString(), include,include);
            //Foreach And UpdateORigin & AddField
            dtAR.Columns.Add("yue", typeof(decimal));
            // The running sum follows the row order returned by the procedure, or by FormatData
            // when it filters. Reordering the rows changes every yue value after the first.
            decimal newBalance = 0;
            foreach (DataRow row in dtAR.Rows)
            {
                if (BIsoriginOpposite)
                {
                    // For 00001/00007 units the running sum adds reduce and subtracts increase,
                    // and the total is subtracted. E.g. total 100 and a row with reduce 30,
                    // increase 10: newBalance 20, yue 20 - 100 = -80.
                    newBalance = newBalance + Convert.ToDecimal(row["reduce"]) - Convert.ToDecimal(row["increase"]);
                    row["yue"] = newBalance - BincomeAmount;
                }
                else
                {
                    // For other units: total 100 and a row with increase 50, reduce 20 give
                    // newBalance 30 and yue 130.
                    newBalance = newBalance + Convert.ToDecimal(row["increase"]) - Convert.ToDecimal(row["reduce"]);
                    row["yue"] = newBalance + BincomeAmount;
                }
            }

            return dtAR;

        }
        /// <summary>
        /// ToTable copies only the rows passing the filter into a new table, so the caller must use
        /// the returned table.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            DataView dv = table.DefaultView;
            dv.RowFilter = "RedOld <>'T' ";
            table = dv.ToTable();
            return table;
        }
        /// <summary>
        /// Reads the unit's total up to Enddate from a separate connection, and passes any
        /// failure on to the caller.
        /// </summary>
        private decimal GetBalanceValue(string szBranchid, string szBtypeid, int lCount, string Enddate, int includeYS,int includeYF)
        {
            // A new helper keeps these parameters apart from those already added to the list
            // query's helper.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                try
                {
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("szSelect", "btype");
                    dbHelper.AddParameter("szAtypeid", "");
                    dbHelper.AddParameter("szPtypeid", "");
                    dbHelper.AddParameter("szBtypeid", szBtypeid);
                    dbHelper.AddParameter("szEtypeid", "");
                    dbHelper.AddParameter("szKtypeid", "");
                    dbHelper.AddParameter("Enddate", Enddate);
                    // Only dTotal is read; dQty and the procedure's return value are not used.
                    dbHelper.AddOutputParameter("dQty", 0.0);
                    dbHelper.AddOutputParameter("dTotal", 0.0);
                    dbHelper.AddParameter("BranchId", szBranchid);
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                    dbHelper.AddParameter("includeYS", includeYS);
                    dbHelper.AddParameter("includeYF", includeYF);
                    IHashObject OutputValue;
                    int iThisTime = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal", out OutputValue);
                    dbHelper.CommitTransaction();
                    return OutputValue.GetValue<decimal>("dTotal");
                }
                catch 
                {
                    throw;
                }
            }
        }
    }
}
