/*
 * Wraps a promotion service with callback-only remote calls. DeleteAllPromotionData,
 * CheckAllPromotionData, ReturnCheckAllPromotionData and InvaildAllPromotionData each send one
 * IList under the key "list" and report an Int32 through onSuccess. GetData instead sends a query
 * HashObject and returns an IList.
 */
using System;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy
{
	public class ShowSalesPromotionServiceProxy : PageServiceProxy
	{
		public ShowSalesPromotionServiceProxy():base("CarpaServer/CarpaServer.Vch.ShowSalesPromotionService.ajax")
		{}
		/// <summary>
		/// The whole list is sent as one parameter keyed "list", and the Int32 result goes to
		/// onSuccess.
		/// </summary>
		public void DeleteAllPromotionData(IList list, WebServiceSucceedEventHandler<Int32> onSuccess)
		{
			string[] paramKeys=new string[]{"list"};
			object[] paramValues=new object[]{list};
			base.Invoke<Int32>("DeleteAllPromotionData",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// This method builds its payload exactly like DeleteAllPromotionData; only the remote
		/// method name differs.
		/// </summary>
		public void CheckAllPromotionData(IList list, WebServiceSucceedEventHandler<Int32> onSuccess)
		{
			string[] paramKeys=new string[]{"list"};
			object[] paramValues=new object[]{list};
			base.Invoke<Int32>("CheckAllPromotionData",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// This method uses the same single "list" payload, sent to the remote
		/// ReturnCheckAllPromotionData.
		/// </summary>
		public void ReturnCheckAllPromotionData(IList list, WebServiceSucceedEventHandler<Int32> onSuccess)
		{
			string[] paramKeys=new string[]{"list"};
			object[] paramValues=new object[]{list};
			base.Invoke<Int32>("ReturnCheckAllPromotionData",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// The remote method name is spelled "InvaildAllPromotionData" and is sent exactly as
		/// written.
		/// </summary>
		public void InvaildAllPromotionData(IList list, WebServiceSucceedEventHandler<Int32> onSuccess)
		{
			string[] paramKeys=new string[]{"list"};
			object[] paramValues=new object[]{list};
			base.Invoke<Int32>("InvaildAllPromotionData",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// queryParams is sent under its own name, and the rows come back as an IList through
		/// onSuccess.
		/// </summary>
		public void GetData(IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			string[] paramKeys=new string[]{"queryParams"};
			object[] paramValues=new object[]{queryParams};
			base.Invoke<IList>("GetData",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
	}
}
