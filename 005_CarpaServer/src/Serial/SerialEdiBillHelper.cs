using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.Vch;

namespace CarpaServer.Serial
{
	/// <summary>
	/// 序列号调整单（确认配件序列号入库）：主表、明细由 BillUtils 的序列号调整单装载，保存交 PassVchSerialEditBill
	/// </summary>
	public class SerialEdiBillHelper : GoodsBillHelper
	{
		public SerialEdiBillHelper ( DbHelper dbHelper ) : base ( dbHelper ) { }

		public override IHashObject NewBill ( )
		{
			return BillUtils.NewGoodsBill ( dbHelper, (int)BillType.SERIALEDIVILL_VCHTYPE );
		}

		public override IHashObject LoadBill ( int billNumberId )
		{
			IHashObject bill = BillUtils.LoadSerialEdiBillIndex ( dbHelper, billNumberId );
			if ( bill == null ) return null;
			BillUtils.LoadSerialEdiBillDetails ( dbHelper, bill );
			return bill;
		}

		public override IHashObjectList SaveBill ( IHashObject bill )
		{
			return new PassVchSerialEditBill ( ).Pass ( bill );
		}
	}
}
