/*
 * Sales order test page service built on GoodsBillService. It returns SQLiteSaleOrderBillHelper as
 * the bill helper and 140 as the bill type. Initialize fills the context with column visibility
 * from the operator's rights for bill type 140, read-only flags for the price and total columns,
 * and permission limits for the info panels.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Test
{
	/// <summary>
	/// 销售订单
	/// </summary>
	[ NeedLogin ]
	public class SQLiteSaleOrderBillService : CarpaServer.Vch.GoodsBillService
	{
		//页面初始化
		public override void Initialize ( )
		{
			base.Initialize ( );

			// 载入审核记录
			Context[ "LoadAuditBill" ] = true;

			// 单据联合保存检查
			Context[ "VaildataSave" ] = true;

			// 初始化权限相关
			OperatorBillAuthority authPerm = new OperatorBillAuthority( UserInfo.UserID, Convert.ToString( ( ushort ) 140 ) );

			// 单据栏位编辑权限
			Context[ "qtyVisible" ] = authPerm.CanShow( "qty" );
			Context[ "priceVisible" ] = authPerm.CanShow( "price" );
			Context[ "totalVisible" ] = authPerm.CanShow( "total" );
			// These casts need bool values under taxgridtype and discountgridtype already in
			// Context. A null or non-bool value makes the cast throw. A tax or discount column
			// shows only when its grid flag is true and the right allows it.
			Context[ "taxVisible" ] = ( bool ) Context[ "taxgridtype" ] && authPerm.CanShow( "tax" );
			Context[ "taxpriceVisible" ] = ( bool ) Context[ "taxgridtype" ] && authPerm.CanShow( "taxprice" );
			Context[ "taxtotalVisible" ] = ( bool ) Context[ "taxgridtype" ] && authPerm.CanShow( "taxtotal" );
			Context[ "discountVisible" ] = ( bool ) Context[ "discountgridtype" ] && authPerm.CanShow( "discount" );
			Context[ "discountpriceVisible" ] = ( bool ) Context[ "discountgridtype" ] && authPerm.CanShow( "discountprice" );
			Context[ "discounttotalVisible" ] = ( bool ) Context[ "discountgridtype" ] && authPerm.CanShow( "discounttotal" );
			Context[ "baseVisible" ] = authPerm.CanShow( "base" );

			// readOnly is fixed at true, so every flag below is true.
			bool readOnly = true;
			Context[ "priceReadOnly" ] = readOnly;
			Context[ "taxpriceReadOnly" ] = readOnly;
			Context[ "taxReadOnly" ] = readOnly;
			Context[ "discountpriceReadOnly" ] = readOnly;

			// Because || short-circuits and readOnly is true, the UserConfig gridtype check is
			// never evaluated.
			Context[ "totalReadOnly" ] = readOnly || ( string ) ( ( HashObject ) Context[ "UserConfig" ] )[ "gridtype" ] != "3";
			Context[ "taxtotalReadOnly" ] = readOnly;
			Context[ "discounttotalReadOnly" ] = readOnly;
			Context[ "discountReadOnly" ] = readOnly;

			#region 查看配置信息权限
			//进销存信息权限
			Context[ "showVkInfo" ] = Limit.LIMIT_QP_HISBUYORDER;
			//行项目信息权限
			Context[ "ShowPtypeDetail" ] = Limit.LIMIT_QP_PTYPEDETAIL;
			//虚拟库存询价
			Context[ "virtualKcXj" ] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;
			//历史报价
			Context[ "historyBj" ] = Limit.LIMIT_QP_HISQUOTEPRICE;
			//库存分布
			Context[ "stockDistribute" ] = Limit.LIMIT_QP_STOCKDISTRIBUTING;
			//导入单据明细
			Context[ "importBill" ] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
			#endregion
		}

		protected override CarpaServer.Vch.IGoodsBillHelper CreateBillHelper ( DbHelper dbHelper )
		{
			return new SQLiteSaleOrderBillHelper ( dbHelper );
		}

		/// <summary>
		/// Must stay equal to the 140 used in NewBill and in the authority key above.
		/// </summary>
		protected override int GetBillType ( )
		{
			return ( int ) 140;
		}
	}
}
