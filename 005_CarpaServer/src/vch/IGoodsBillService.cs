/*
 * Disposable contract for goods-bill services: it initializes, creates, loads, saves and audits
 * bills, gives voucher numbers, and runs grid, price, unit, VIP and branch lookups. Bills and
 * parameters travel as IHashObject maps, and grid queries return plain lists.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.DbPage;

#endregion

namespace CarpaServer.vch
{
	public interface IGoodsBillService : IDisposable
	{
		IHashObject PageParams { get; set; }
		void InitializeBill();
		IHashObject NewBill();
		IHashObject NewBranchPHApplyBill(IHashObject Bill);
		IHashObject LoadBillFromBtn(IHashObject Params);
		IHashObject LoadBill(Int32 VchCode, Int32 LoadTag);
		IHashObject LoadSelectBill(IHashObject Params);
		IHashObject SaveBill(IHashObject Bill);
		/// <summary>
		/// Unlike the money-bill variant, this also takes an old voucher code and a tag.
		/// </summary>
		void IfBillAuditing(bool ifConfirm, int billIndexType, int vchcode, int oldvchcode, int tag);
		String GetVchNumber(IHashObject Bill);
		IList QueryGridBaseInfo(IHashObject Params);
		IList QueryGridBaseInfo_EntryCode(IHashObject Params);
		IList QueryGridBaseInfo_Import(IHashObject Params);
		IHashObject QueryGridBaseInfo_GetPrice(IHashObject Params, Boolean dbUnit);
		IHashObject QueryBtypeInfo(string typeid);
		IHashObject QueryVipInfo(string vipcardid, string vchcode);
		IHashObject QueryBCtypeInfo(string branchid);
	}
}
