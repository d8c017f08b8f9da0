/*
 * Produces the unit analysis list: FZWLFX returns per-unit rows for a date range, branch and user.
 * The rows are filtered on their receivable and payable totals and, by FilterIndex, on Sale. Each
 * row is then copied into a table with two text columns that show the ruplimit and puplimit flags
 * as a check mark. The data source asks for totals of sale, total, artotal and aptotal over that
 * list.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account {
	[Serializable]
	[DelayQuery]
	public class WLAanalyseDataSource : XWDbPagerDataSource
	{
		public WLAanalyseDataSource( IHashObject pageParams )
			: base( AppUtils.UserInfo.ConnectionString )
		{
			this.queryParams = pageParams;
		}

		protected override DataTable DoQuery( DbHelper dbHelper )
		{
			WLAanalyseDataSourceHelper helper = new WLAanalyseDataSourceHelper( dbHelper );
			return helper.DoQuery( queryParams );
		}
		public override void AddSummaryItems( SummaryItemCollection items )
		{
			items.Add( "sale" );
			items.Add("total");
            items.Add( "artotal" );
            items.Add( "aptotal" );
		}
	}

    public class WLAanalyseDataSourceHelper
    {
        private DbHelper dbHelper;
        public WLAanalyseDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            //Get DataA
            this.dbHelper.AddParameter( "StartDate", queryParams["StartDate"].ToString() );
            // This source reads "StartDate" and "Enddate" with these exact casings from the page
            // parameters.
            this.dbHelper.AddParameter( "EndDate", queryParams[ "Enddate" ].ToString() );
            this.dbHelper.AddParameter( "btypeid", queryParams[ "btypeid" ].ToString() );
            this.dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            this.dbHelper.AddParameter( "OperatorId", AppUtils.UserInfo.UserID );
            this.dbHelper.AddParameter("includeYS", queryParams["includeYS"]);
            this.dbHelper.AddParameter("includeYF", queryParams["includeYS"]);
            DataTable dtA = dbHelper.ExecuteProcedure("FZWLFX");
            DataView dv = dtA.DefaultView;
            // The range keeps only rows whose ARTotal and APTotal both lie within plus or minus
            // 999,999,999.
            string rowfilter = "ARTotal >= -999999999.0 and ARTotal <= 999999999.0 and " +
			    "APTotal >=-999999999.0 and APTotal <= 999999999.0";
            // 0 applies only the range, 1 also needs Sale non-zero and 2 needs Sale zero. A null
            // FilterIndex converts to 0; any other number skips filtering, keeping out-of-range
            // rows too.
            switch (Convert.ToInt32(queryParams["FilterIndex"]))
            {
                case 0:
                    dv.RowFilter = rowfilter; ;
                    dtA = dv.ToTable();
                    break;
                case 1:
                    dv.RowFilter = "(Sale <> 0 ) and (" + rowfilter + ")";
                    dtA = dv.ToTable();
                    break;
                case 2:
                    dv.RowFilter = "(Sale = 0 ) and (" + rowfilter + ")";
                    dtA = dv.ToTable();
                    break;
            }
            // The columns are added before Clone so the copy's schema carries them.
            dtA.Columns.Add( "ruplimitView", typeof( string ) );
            dtA.Columns.Add( "puplimitView", typeof( string ) );
            // Clone copies the schema only; the rows are copied one by one below.
            DataTable dt = dtA.Clone();
            DataRow newRow;

            foreach ( DataRow row in dtA.Rows )
            {
                newRow = dt.NewRow();
                // ItemArray copies every value, including the still-empty view columns, which the
                // next two lines fill.
                newRow.ItemArray = row.ItemArray;
                newRow["ruplimitView"] = ProcViewCell( row["ruplimit"].ToString() );
                newRow["puplimitView"] = ProcViewCell( row["puplimit"].ToString() );
                dt.Rows.Add( newRow );
            }

            return dt;

        }
        /// <summary>
        /// Only "1" gives a check mark; "0", an empty string from DBNull and any other text all
        /// show blank.
        /// </summary>
        private string ProcViewCell( string ViewFlag )
        {
			switch (ViewFlag)
			{
				case "0":
					return "";
				case "1":
					return "√";
				default:
					return "";
			}
        }

    }
}
