/*
 * Wraps the account-table page service. Each method sends one named operation through Invoke, with
 * its arguments packed into a HashObject keyed by the parameter names. Most operations exist only
 * in the callback form, where the result goes to onSuccess. GetIsUsedByAcID and CheckV3Account
 * also have a form that returns the result directly. GetGridData differs from the rest because it
 * unpacks two entries from its argument instead of sending the argument whole.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	public class AccountTableServiceProxy : PageServiceProxy
	{
		public AccountTableServiceProxy()
			: base("CarpaServer/CarpaServer.Account.AccountTableService.ajax")
		{
		}
	
		/// <summary>
		/// Operations that take no parameters still send an empty HashObject, not null.
		/// </summary>
		public void GetTreeData(WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetTreeData", new HashObject(), onSuccess, null);
		}
	
		public void GetIsUsedByAcID(Int32 acid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("GetIsUsedByAcID", new HashObject(new String[] { "acid" }, new Object[] { acid }), onSuccess, null);
		}
	
		public int GetIsUsedByAcID(Int32 acid)
		{
			return base.Invoke<int>("GetIsUsedByAcID", new HashObject(new String[] { "acid" }, new Object[] { acid }));
		}
	
		public void GtAccountUsage(IHashObject param, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("GtAccountUsage", new HashObject(new String[] { "param" }, new Object[] { param }), onSuccess, null);
		}
	
		public void StartAndStop(IHashObject obj, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("StartAndStop", new HashObject(new String[] { "obj" }, new Object[] { obj }), onSuccess, null);
		}
	
		/// <summary>
		/// Only the parid and stypeid entries of par are sent, and any other entries it holds are
		/// dropped before the call.
		/// </summary>
		public void GetGridData(IHashObject par, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The server's GetGridData(parid, stypeid), taken out of par.
			base.Invoke<IList>("GetGridData", new HashObject(new String[] { "parid", "stypeid" }, new Object[] { par["parid"], par["stypeid"] }), onSuccess, null);
		}
	
		/// <summary>
		/// Keys are sent as spelled here, so this call uses stypeId with a capital I, while
		/// GetGridData and ImportGraspAcTable send stypeid in lower case.
		/// </summary>
		public void DeleteAcAccount(String acTypeId, String stypeId, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("DeleteAcAccount", new HashObject(new String[] { "acTypeId","stypeId" }, new Object[] { acTypeId,stypeId }), onSuccess, null);
		}
	
		public void DeleteAcTable(Int32 acid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("DeleteAcTable", new HashObject(new String[] { "acid" }, new Object[] { acid }), onSuccess, null);
		}
	
		public void ImportGraspAcTable(Int32 graspSubId, String stypeid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("ImportGraspAcTable", new HashObject(new String[] { "graspSubId","stypeid" }, new Object[] { graspSubId,stypeid }), onSuccess, null);
		}
	
		public void OnlyOneAccountTable(WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("OnlyOneAccountTable", new HashObject(), onSuccess, null);
		}
	
		public void getCurrentAcTableName(WebServiceSucceedEventHandler<String> onSuccess)
		{
			base.Invoke<String>("getCurrentAcTableName", new HashObject(), onSuccess, null);
		}
	
		/// <summary>
		/// The id and the flag go into one HashObject and are paired by position in the two arrays,
		/// so their order in each array must match.
		/// </summary>
		public void ActiveAcTable(Int32 acId, Boolean bActive, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("ActiveAcTable", new HashObject(new String[] { "acId","bActive" }, new Object[] { acId,bActive }), onSuccess, null);
		}
	
		public void CheckV3Account(WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			base.Invoke<Boolean>("CheckV3Account", new HashObject(), onSuccess, null);
		}
	
		public Boolean CheckV3Account()
		{
			return base.Invoke<Boolean>("CheckV3Account", new HashObject());
		}
	}
}
