/*
 * Fills a paged grid with rows from the stored procedure QP_web_EventALert. The data source keeps
 * the page parameters and fills in blank sort settings when they are absent. On each query it
 * creates a helper that passes the current user id, intday, sort field and sort type to the
 * procedure, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.SessionState;
using System.Web.UI;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.QP;
using Galbenia.Web.UI;
using CarpaServer.Common;
using System.Data.SqlClient;
using CarpaServer.Vch;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.UI;
using CarpaServer.Nvip;
using CarpaServer.AC;

namespace CarpaServer.QP.Nvip
{
	[Serializable]
	internal class EALertBaseSource : XWDbPagerDataSource
	{
		public EALertBaseSource( IHashObject pageParams ) : base( UserInfo.ConnectionString )
		{
			// queryParams is the same object as pageParams, so the sort defaults below are also
			// written into the caller's parameter set.
			this.queryParams = pageParams;
			if ( !pageParams.ContainsKey( "sortfild" ) )
				queryParams[ "sortfild" ] = "";
			if ( !pageParams.ContainsKey( "sorttype" ) )
				queryParams[ "sorttype" ] = "";
		}

		protected override DataTable DoQuery( DbHelper dbHelper )
		{
			EALertDataSourceHelper helper = new EALertDataSourceHelper( dbHelper );
			return helper.DoQuery( queryParams );
		}
	}

	internal class EALertDataSourceHelper
	{
		private DbHelper dbHelper;
		public EALertDataSourceHelper( DbHelper dbHelper )
		{
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery( IDictionary<String, object> queryParams )
		{
			// Arguments are positional. intday is used as given and is not defaulted like the two
			// sort keys.
			return dbHelper.ExecuteProcedure( "QP_web_EventALert" , UserInfo.UserID , queryParams["intday"] , queryParams["sortfild"] , queryParams["sorttype"] );
		}

	}
}
