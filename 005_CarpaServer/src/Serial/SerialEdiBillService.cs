/*
 * Serves a login-only goods bill page. It reuses GoodsBillService, supplies SerialEdiBillHelper
 * for bill work, puts two permission limits into the page context, and exposes a state lookup to
 * the client.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Vch;

namespace CarpaServer.Serial
{
	[NeedLogin]
	public class SerialEdiBillService : CarpaServer.Vch.GoodsBillService
	{
		//页面初始化
		public override void Initialize ( )
		{
			base.Initialize ( );

			// 载入审核记录
			Context[ "LoadAuditBill" ] = Limit.LIMIT_SERIALEDIVILL_VCHTYPE_LOAD;

			// 单据联合保存检查
			Context[ "VaildataSave" ] = Limit.LIMIT_SERIALEDIVILL_VCHTYPE_VCHPASS;
		}

		/// <summary>
		/// Each call gets a new helper bound to the DbHelper it is given.
		/// </summary>
		protected override CarpaServer.Vch.IGoodsBillHelper CreateBillHelper ( DbHelper dbHelper )
		{
			return new SerialEdiBillHelper ( dbHelper );
		}


		[ NeedSyncProxy ]
		[ WebMethod ]
		public string getstate ( int str )
		{
			// Returns BillUtils.getstate's string for the given integer unchanged.
			return BillUtils.getstate( str );
		}
	}
}
