/*
 * Paged data source for the stocktake preparation query. Its query is deferred and runs through
 * PdPrepareDataSourceHelper with the page parameters it was given when built.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data.Common;
using System.Data.OleDb;

namespace CarpaServer.Stock.PanDian
{
	/// <summary>
	/// 盘点准备查询
	/// </summary>
	[Serializable]
    [DelayQuery]
	public class PdPrepareDataSource : XWDbPagerDataSource
	{
		public PdPrepareDataSource(IHashObject pageParams)
			: base(AppUtils.UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		/// <summary>
		/// A fresh helper is made for each call and given the stored parameters. The helper reads
		/// ktypeid, StartDate and EndDate from them.
		/// </summary>
		protected override DataTable DoQuery(DbHelper dbHelper)
		{

            var h = new PdPrepareDataSourceHelper(dbHelper);
            
            return h.DoQuery(queryParams);
           

		}

        /// <summary>
        /// The summary row totals only these two count columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("PdNumber");
            items.Add("NoPdNumber");
        }

	}
}
