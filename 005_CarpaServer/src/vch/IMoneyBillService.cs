/*
 * Disposable contract for money-bill services, parallel to the goods-bill one. It adds NewLoadBill
 * and a balance query, has no goods grid, price or VIP lookups, and its audit call takes no old
 * voucher code or tag.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


using System.Collections;

#endregion

namespace CarpaServer.vch
{
	public interface IMoneyBillService : IDisposable
	{
		IHashObject PageParams { get; set; }
		void InitializeBill();
		IHashObject NewBill();
		IHashObject NewLoadBill();
		IHashObject LoadBillFromBtn(IHashObject Params);
		IHashObject LoadBill(Int32 VchCode, Int32 LoadTag);
		IHashObject SaveBill(IHashObject Bill);
		void IfBillAuditing(bool ifConfirm, int billIndexType, int vchcode);
		String GetVchNumber(IHashObject Bill);
		IList QueryGridBaseInfo(IHashObject Params);
		IHashObject QueryBtypeInfo(string typeid);
		IHashObject QueryBtypeBalance(IHashObject Params);
	}
}
