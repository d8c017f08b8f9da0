/*
 * Backs a login-only query page. Initialize hands PageParams to StypeMoveDataSource, which adds
 * the current user's id and runs the Web_StypeMoveQuery procedure with those parameters for each
 * data request.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
	[NeedLogin]
    public class StypeMoveQueryService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["StypeMoveDataSource"] = new StypeMoveDataSource(PageParams);
        }
    }

	[Serializable]
	public class StypeMoveDataSource : XWDbPagerDataSource
	{
		public StypeMoveDataSource ( IHashObject pageParams ) : base( UserInfo.ConnectionString )
		{
			queryParams = pageParams;
			// queryParams is the same object as PageParams, so OperatorId is written into the page
			// parameters too and replaces any client value.
			queryParams[ "OperatorId" ] = UserInfo.UserID;
		}

		protected override System.Data.DataTable DoQuery ( Galbenia.Web.Script.DbHelper dbHelper )
		{
			return AppUtilsFunction.ExecuteProcedure( "Web_StypeMoveQuery" , queryParams );
		}

		/// <summary>
		/// The six columns, covering send, receive and miss quantity and total, get summary rows.
		/// </summary>
		public override void AddSummaryItems( SummaryItemCollection items)
		{
			items.Add("sendqty");
			items.Add("sendtotal");
			items.Add("recqty");
			items.Add("rectotal");
			items.Add("missqty");
			items.Add("misstotal");
		}
	}
}
