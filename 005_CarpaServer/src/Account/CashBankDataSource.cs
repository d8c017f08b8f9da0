/*
 * Serves the cash and bank query page: the data source holds the page parameters and hands
 * querying to the helper, which runs FZGetAtypeInfo with the mode, period and ctypeid the service
 * placed in those parameters plus the current user. The helper then adds a "yue" column to the
 * returned rows.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account {
	[Serializable]
	[DelayQuery]
	public class CashBankDataSource : XWDbPagerDataSource
	{
		public CashBankDataSource( IHashObject pageParams)
			: base( AppUtils.UserInfo.ConnectionString )
		{
			this.queryParams = pageParams;
		}

		protected override DataTable DoQuery( DbHelper dbHelper )
		{
			CashBankDataSourceHelper helper = new CashBankDataSourceHelper( dbHelper );
			return helper.DoQuery( queryParams );
		}
	}

    public class CashBankDataSourceHelper
    {
        private DbHelper dbHelper;
        public CashBankDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// The second argument is fixed at "00000" and the fourth and fifth are empty strings; only
        /// mode, period, ctypeid and user come from the caller.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dt = dbHelper.ExecuteProcedure("FZGetAtypeInfo", new object[] { queryParams["fbtCMode"], "00000", queryParams["szPeriod"], "", "", queryParams["ctypeid"], AppUtils.UserInfo.UserID });

            return GetResultDataTable(dt);
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
			dt.Columns.Add( "yue", typeof( decimal ) );

			foreach (DataRow row in dt.Rows)
			{
				// yue is ttl plus ttl00, e.g. ttl 100 and ttl00 -30 give 70; a DBNull cell makes
				// Convert.ToDecimal throw InvalidCastException.
				row["yue"] = Convert.ToDecimal(row["ttl"]) + Convert.ToDecimal(row["ttl00"]);
			}        
            return dt;
        }
    }
}
