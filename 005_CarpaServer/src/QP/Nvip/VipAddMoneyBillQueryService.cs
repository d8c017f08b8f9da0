/*
 * Lists the result of the stored procedure Qp_Web_VipAddValuesQuery in a paged grid. Initialize
 * copies the start and end dates into the page context, builds the data source from the page
 * parameters, and flags whether the product is QP. Before the procedure runs, the data source
 * binds the operator id and five filter values as named parameters. The grid totals four of the
 * result columns.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.UI;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.UI;
using CarpaServer.AC;
using CarpaServer.Common;
using CarpaServer.QP;
using CarpaServer.Vch;
using System;
using System.Data;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class VipAddValuesQueryService : PageService
    {
        public override void Initialize() {
            base.Initialize();
            Context[ "startdate" ] = PageParams[ "startdate" ];
            Context[ "enddate" ] = PageParams[ "enddate" ];
            Context[ "VipCzqueryDataSource" ] = new VipCzQueryDataSourse( PageParams );

		    Context[ "showQp" ] = AppUtils.productName == "QP" ;
    		
        }
    }
    [Serializable]
    public class VipCzQueryDataSourse : XWDbPagerDataSource
    {
        public VipCzQueryDataSourse( IHashObject pageParams ) : base( UserInfo.ConnectionString )
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery( DbHelper dbHelper ) {
            // ExecuteProcedure is called with only the procedure name, so every parameter must be
            // added to dbHelper by name before it.
            dbHelper.AddParameter( "@OperatorID" , UserInfo.UserID );
            dbHelper.AddParameter( "@StartDate" , queryParams[ "startdate" ] );            
            dbHelper.AddParameter( "@EndDate" , queryParams[ "enddate" ] );
            dbHelper.AddParameter( "@vipCardId" , queryParams[ "vipcardid" ] );
            dbHelper.AddParameter( "@vipType" , queryParams[ "viptype" ] );
            dbHelper.AddParameter( "@STypeId" , queryParams[ "stypeid" ] );

            return dbHelper.ExecuteProcedure( "Qp_Web_VipAddValuesQuery" );
        }

        /// <summary>
        /// Registers these four result columns as the grid's summary items.
        /// </summary>
        public override void AddSummaryItems( SummaryItemCollection items ) {
            items.Add( "ssje" );
            items.Add( "yhje" );
            items.Add( "czje" );
            items.Add( "czcs" );
        }

    }
}
