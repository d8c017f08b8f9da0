/*
 * Proxy for the PosBillSaveService endpoint, forwarding six calls through PageServiceProxy.Invoke
 * with each argument under a key equal to its parameter name. Every call takes a success handler,
 * and none returns a value directly. Five report a typed result (bool or int), while
 * BeingCombineBill reports only completion.
 */
using Carpa.Net;
using Carpa.Archives;
using Carpa.Collections;
using Carpa.Expressions;
namespace CarpaServer.Pos.Proxy
{
	public class PosBillSaveServiceProxy : PageServiceProxy
	{
		public PosBillSaveServiceProxy() : base("CarpaServer/CarpaServer.Pos.PosBillSaveService.ajax")
		{
		}
		/// <summary>
		/// Sends the bill as one string plus a database name; every call in this proxy carries
		/// database as its own key.
		/// </summary>
		public void SaveBill(string billstring, string database, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("SaveBill", new HashObject(new string[]{"billstring","database"}, new object[]{billstring,database}), onSuccess, null);
		}
		/// <summary>
		/// Mixes types: vipmoney travels as a decimal while TotalMoney and BillData are strings, so
		/// a caller sends, for example, 12.50m for vipmoney but "12.50" for TotalMoney.
		/// </summary>
		public void AddPosVipMoneyLog(string VipCardCode, decimal vipmoney, string database, string PosName, string DanjuId, string BillData, string TotalMoney, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("AddPosVipMoneyLog", new HashObject(new string[]{"VipCardCode","vipmoney","database","PosName","DanjuId","BillData","TotalMoney"}, new object[]{VipCardCode,vipmoney,database,PosName,DanjuId,BillData,TotalMoney}), onSuccess, null);
		}
		/// <summary>
		/// Unlike AddPosVipMoneyLog, both amounts here are decimals.
		/// </summary>
		public void UpdateVipCardInfo(string VipCardCode, decimal vipmoney, decimal totalmoney, string database, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("UpdateVipCardInfo", new HashObject(new string[]{"VipCardCode","vipmoney","totalmoney","database"}, new object[]{VipCardCode,vipmoney,totalmoney,database}), onSuccess, null);
		}
		/// <summary>
		/// vipmoneytotal is a string, not a decimal, so the caller formats the amount before
		/// sending.
		/// </summary>
		public void UpdateVipTotal(string vipcardcode, string vipmoneytotal, string database, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("UpdateVipTotal", new HashObject(new string[]{"vipcardcode","vipmoneytotal","database"}, new object[]{vipcardcode,vipmoneytotal,database}), onSuccess, null);
		}
		/// <summary>
		/// Identifies the card by an int VipCardID rather than the string card code the other VIP
		/// calls use, and replies with an int.
		/// </summary>
		public void GetPtypeVipCardCent(int VipCardID, string database, string details, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("GetPtypeVipCardCent", new HashObject(new string[]{"VipCardID","database","details"}, new object[]{VipCardID,database,details}), onSuccess, null);
		}
		/// <summary>
		/// Non-generic Invoke: onSuccess only signals completion.
		/// </summary>
		public void BeingCombineBill(string database, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("BeingCombineBill", new HashObject(new string[]{"database"}, new object[]{database}), onSuccess, null);
		}
	}
}
