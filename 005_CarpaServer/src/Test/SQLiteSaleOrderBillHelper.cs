/*
 * Bill helper for the sales order test page. NewBill builds a new goods bill of type 140 through
 * BillUtils.NewGoodsBill. LoadBill and SaveBill return null for every input without touching the
 * database.
 */
using Galbenia.Web.Script;
using CarpaServer.Vch;

namespace CarpaServer.Test
{
	/// <summary>
	/// 销售订单
	/// </summary>
	public class SQLiteSaleOrderBillHelper : CarpaServer.Vch.GoodsBillHelper
	{
		public SQLiteSaleOrderBillHelper ( DbHelper dbHelper ) : base( dbHelper )
		{
		}

		/// <summary>
		/// 新建单据
		/// </summary>
		/// <returns></returns>
		public override IHashObject NewBill( )
		{
			return BillUtils.NewGoodsBill( dbHelper, ( int ) 140 );
		}

		/// <summary>
		/// 载入单据
		/// </summary>
		/// <param name="billnumberId"></param>
		/// <returns>IHashObject</returns>
		public override IHashObject LoadBill( int billnumberId )
		{
			return null;
		}

		/// <summary>
		/// 保存单据
		/// </summary>
		/// <param name="bill"></param>
		/// <returns></returns>
		public override IHashObjectList SaveBill( IHashObject bill )
		{
			return null;
		}
	}
}
