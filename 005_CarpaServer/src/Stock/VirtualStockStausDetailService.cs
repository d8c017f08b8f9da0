/*
 * Drives a login-only virtual stock detail query page on top of XWDbQueryPageService. Initialize
 * names the data source and the Gp_VirtualStockStatusDetail procedure, and picks the summary
 * columns by selecttype. It copies the filters from the page parameters into QueryParams under the
 * names the procedure expects, and sets context values for bill types and column visibility. For
 * selecttype jj or jc it also runs Gp_LendInit once to show an opening count.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Service;

namespace CarpaServer.Stock
{
	/// <summary>
	/// 虚拟库存数据查询
	/// </summary>
	[ NeedLogin ]
	public class VirtualStockStausDetailService : XWDbQueryPageService
	{
		public override void Initialize ( )
		{
			base.Initialize ( );

			PagerDataSourceName = "VirtualStockStausDetailDataSource";
			ProcedureName = "Gp_VirtualStockStatusDetail";

			// ycgdhqty and yxsdhqty also total taxtotal and orderqty. Every other selecttype,
			// including a missing one, totals qty only.
			if ( PageParams.GetValue<string>( "selecttype", "" ) == "ycgdhqty" || PageParams.GetValue<string>( "selecttype", "" ) == "yxsdhqty" )
				SummaryFields = "qty,taxtotal,orderqty";
			else
				SummaryFields = "qty";


			QueryParams[ "OperatorId" ] = UserInfo.UserID;
			QueryParams[ "parid" ] = PageParams.GetValue<string>( "parid" );
			// Two names change on the way: ktypeid becomes szKtypeId and entryCode becomes
			// entrycode. The other keys keep their page names.
			QueryParams[ "szKtypeId" ] = PageParams.GetValue<string>( "ktypeid" );
			QueryParams[ "sortfield" ] = PageParams.GetValue<string>( "sortfield" );
			QueryParams[ "entrycode" ] = PageParams.GetValue<string>( "entryCode" );
			QueryParams[ "standard" ] = PageParams.GetValue<string>( "standard" );
			QueryParams[ "ptypeid" ] = PageParams.GetValue<string>( "ptypeid" );
			QueryParams[ "area" ] = PageParams.GetValue<string>( "area" );
			QueryParams[ "stypeid" ] = PageParams.GetValue<string>( "stypeid" );
			QueryParams[ "billtype" ] = PageParams.GetValue<string>( "billtype" );
			QueryParams[ "selecttype" ] = PageParams.GetValue<string>( "selecttype" );
			QueryParams[ "startdate" ] = PageParams.GetValue<string>( "startdate" );
			QueryParams[ "enddate" ] = PageParams.GetValue<string>( "enddate" );
			QueryParams[ "etypeid" ] = PageParams.GetValue<string>( "etypeid" );
			QueryParams[ "isetyperightenable" ] = PageParams.GetValue<int>( "isetyperightenable" );
			// A fixed ORDER BY clause is passed as a parameter, so rows come sorted by product
			// user code and then full name.
			QueryParams[ "Order" ] = " ORDER BY P.UserCode,p.FullName";

			// This processor's DoAfterJoin override is empty.
			PagerDataProcessor = new VirtualStockStausDetailXWDbPagerDataProcessor ( );

			// 单据类型
			Context[ "billTypes" ] = AppUtils.GetBillTypeList( );

			OperatorBillAuthority authBase = new OperatorBillAuthority( UserInfo.UserID, "stockStatus" );
			// 表格字段显示控制
			Dictionary<string, string> authSet = new Dictionary<string, string>();
			// The column shows only if the stockStatus authority of the current user allows the
			// current selecttype. A missing selecttype is checked as an empty string.
			Context["qtyVisible"] = authBase.CanShow(PageParams.GetValue<string>("selecttype", ""));

			// 可仓内调拨数量
			Context[ "isInitVisible" ] = false;
			Context[ "innitCount" ] = 0;
			// Gp_LendInit runs with the same QueryParams and only its first row is read. jj shows
			// BorrowInit and jc shows LendInit, both formatted by FormatNumberZeroQty with 4. No
			// rows leaves the count at 0.
			if ( PageParams.GetValue<string>( "selecttype", "" ) == "jj" || PageParams.GetValue<string>( "selecttype", "" ) == "jc" )
			{
				Context[ "isInitVisible" ] = true;
				DataTable pDataTable = AppUtilsFunction.ExecuteProcedure( "Gp_LendInit", QueryParams );
				if ( pDataTable.Rows.Count > 0 )
				{
					if ( PageParams.GetValue<string>( "selecttype", "" ) == "jj" )
						Context[ "innitCount" ] = AppUtils.FormatNumberZeroQty ( pDataTable.Rows[ 0 ][ "BorrowInit" ], 4 );
					if ( PageParams.GetValue<string>( "selecttype", "" ) == "jc" )
						Context[ "innitCount" ] = AppUtils.FormatNumberZeroQty ( pDataTable.Rows[ 0 ][ "LendInit" ], 4 );
				}
				else
					Context[ "innitCount" ] = 0;
			}
		}
	}

	[Serializable ]
	public class VirtualStockStausDetailXWDbPagerDataProcessor : XWDbPagerDataProcessor
	{
		/// <summary>
		/// An empty override, so this step adds no work on the table.
		/// </summary>
		protected override void DoAfterJoin ( DbHelper dbHelper , DataTable table )
		{
		}
	}
}
