/*
 * Client proxy for the PromoRuleBillService at one fixed ajax path. Every method packs its
 * arguments into a HashObject, pairing each key with the value at the same index, and calls Invoke
 * with the remote method name as a string. Calls with both forms offer a callback overload that
 * returns at once and a blocking overload that returns the typed reply; several calls, including
 * Save, Stop and Delete, have only the callback form. The class declares no fields, and no call
 * here depends on another having run first.
 */
namespace CarpaServer.Vch.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	
	public partial class PromoRuleBillServiceProxy : PageServiceProxy
	{
		public PromoRuleBillServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.PromoRuleBillService.ajax")
		{
		}
		
		/// <summary>
		/// Sends two strings under "userid" and "billtype" and types the reply as int; the value
		/// order must match the key order or the two strings swap roles.
		/// </summary>
		public void DeleteImportInfo(string userid, string billtype, WebServiceSucceedEventHandler<int> onSuccess)
		{
			this.Invoke<int>("DeleteImportInfo", new HashObject(new string[] {
                            "userid",
                            "billtype"}, new object[] {
                            userid,
                            billtype}), onSuccess, null);
		}
		
		/// <summary>
		/// Blocking form that returns the int from Invoke directly, with the same two keys in the
		/// same order.
		/// </summary>
		public int DeleteImportInfo(string userid, string billtype)
		{
			return this.Invoke<int>("DeleteImportInfo", new HashObject(new string[] {
                            "userid",
                            "billtype"}, new object[] {
                            userid,
                            billtype}));
		}
		
		/// <summary>
		/// The six ShowImport...Data calls share one shape: a single IHashObject under "param" and
		/// an IList reply; only the remote name string differs, so a wrong name calls a different
		/// remote method.
		/// </summary>
		public void ShowImportCyspData(IHashObject param, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("ShowImportCyspData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}), onSuccess, null);
		}
		
		/// <summary>
		/// Blocking form; the returned IList is non-generic, so callers must cast its items.
		/// </summary>
		public System.Collections.IList ShowImportCyspData(IHashObject param)
		{
			return this.Invoke<System.Collections.IList>("ShowImportCyspData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}));
		}
		
		public void ShowImportMmzpData(IHashObject param, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("ShowImportMmzpData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}), onSuccess, null);
		}
		
		public System.Collections.IList ShowImportMmzpData(IHashObject param)
		{
			return this.Invoke<System.Collections.IList>("ShowImportMmzpData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}));
		}
		
		/// <summary>
		/// Same shape as the other ShowImport calls; only the remote name "ShowImportMgzpData" sets
		/// it apart.
		/// </summary>
		public void ShowImportMgzpData(IHashObject param, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("ShowImportMgzpData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}), onSuccess, null);
		}
		
		public System.Collections.IList ShowImportMgzpData(IHashObject param)
		{
			return this.Invoke<System.Collections.IList>("ShowImportMgzpData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}));
		}
		
		public void ShowImportMgtjData(IHashObject param, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("ShowImportMgtjData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}), onSuccess, null);
		}
		
		public System.Collections.IList ShowImportMgtjData(IHashObject param)
		{
			return this.Invoke<System.Collections.IList>("ShowImportMgtjData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}));
		}
		
		public void ShowImportMgkbData(IHashObject param, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("ShowImportMgkbData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}), onSuccess, null);
		}
		
		public System.Collections.IList ShowImportMgkbData(IHashObject param)
		{
			return this.Invoke<System.Collections.IList>("ShowImportMgkbData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}));
		}
		
		/// <summary>
		/// Same shape as the other ShowImport calls, under the remote name "ShowImportBtypeData".
		/// </summary>
		public void ShowImportBtypeData(IHashObject param, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("ShowImportBtypeData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}), onSuccess, null);
		}
		
		public System.Collections.IList ShowImportBtypeData(IHashObject param)
		{
			return this.Invoke<System.Collections.IList>("ShowImportBtypeData", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}));
		}
		
		/// <summary>
		/// Sends billcode under "billcode" and types the reply as IHashObject; the remote name is
		/// the string "GetGetPromoRuleBillDataByBillCode" as written, and there is no blocking
		/// overload.
		/// </summary>
		public void GetGetPromoRuleBillDataByBillCode(string billcode, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("GetGetPromoRuleBillDataByBillCode", new HashObject(new string[] {
                            "billcode"}, new object[] {
                            billcode}), onSuccess, null);
		}
		
		/// <summary>
		/// Sends the whole list under "list" and types the reply as int; callback-only.
		/// </summary>
		public void ReturnCheckAllPromotionData(System.Collections.IList list, WebServiceSucceedEventHandler<int> onSuccess)
		{
			this.Invoke<int>("ReturnCheckAllPromotionData", new HashObject(new string[] {
                            "list"}, new object[] {
                            list}), onSuccess, null);
		}
		
		/// <summary>
		/// etypeid is sent as a string under "etypeid"; the reply is typed as decimal, and the
		/// blocking overload below returns it directly.
		/// </summary>
		public void GetMinDiscountByEmployee(string etypeid, WebServiceSucceedEventHandler<decimal> onSuccess)
		{
			this.Invoke<decimal>("GetMinDiscountByEmployee", new HashObject(new string[] {
                            "etypeid"}, new object[] {
                            etypeid}), onSuccess, null);
		}
		
		public decimal GetMinDiscountByEmployee(string etypeid)
		{
			return this.Invoke<decimal>("GetMinDiscountByEmployee", new HashObject(new string[] {
                            "etypeid"}, new object[] {
                            etypeid}));
		}
		
		/// <summary>
		/// Takes promoRuleID as a string, while Stop and Delete below send promoRuleID as an int;
		/// the key is the same but the value type differs.
		/// </summary>
		public void GetPromoRuleBillData(string promoRuleID, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("GetPromoRuleBillData", new HashObject(new string[] {
                            "promoRuleID"}, new object[] {
                            promoRuleID}), onSuccess, null);
		}
		
		/// <summary>
		/// Sends the key "PriceRuleID" with its capital letters as written; uses the non-generic
		/// Invoke, so no typed reply is requested.
		/// </summary>
		public void CheckStypeLimitByModify(string PriceRuleID, WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("CheckStypeLimitByModify", new HashObject(new string[] {
                            "PriceRuleID"}, new object[] {
                            PriceRuleID}), onSuccess, null);
		}
		
		/// <summary>
		/// Sends the bill map under "data" and types the reply as IList; callback-only.
		/// </summary>
		public void Save(IHashObject data, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke<System.Collections.IList>("Save", new HashObject(new string[] {
                            "data"}, new object[] {
                            data}), onSuccess, null);
		}
		
		/// <summary>
		/// promoRuleID is boxed into the object array as an int; the bool reply goes to onSuccess.
		/// </summary>
		public void Stop(int promoRuleID, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("Stop", new HashObject(new string[] {
                            "promoRuleID"}, new object[] {
                            promoRuleID}), onSuccess, null);
		}
		
		/// <summary>
		/// Same key and argument as Stop but a different remote name; confusing the two strings
		/// would change which remote action runs.
		/// </summary>
		public void Delete(int promoRuleID, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("Delete", new HashObject(new string[] {
                            "promoRuleID"}, new object[] {
                            promoRuleID}), onSuccess, null);
		}
	}
}
