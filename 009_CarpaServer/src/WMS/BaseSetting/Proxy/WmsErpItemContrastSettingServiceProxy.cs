/*
 * Proxy with three callback operations. Two of them, doDownInfo and doQueryLocaltionItemInfo, send
 * an int under the key type and expect an IList. The third, doSaveSetting, sends an IList and
 * expects a bool.
 */
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.WMS.BaseSetting.Proxy
{
	public class WmsErpItemContrastSettingServiceProxy : Carpa.Net.PageServiceProxy
	{
		public WmsErpItemContrastSettingServiceProxy():base("CarpaServer/CarpaServer.WMS.BaseSetting.WmsErpItemContrastSettingService.ajax") {}
		public void doDownInfo(int type,Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
		{
			
			string methodName = "doDownInfo";
			string[] parameterNames = new string[]{"type"};
			// The int type is boxed into the object array, and the proxy does no range check on
			// it.
			object[] parameterValues = new object[]{type};
			base.Invoke<IList>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
		public void doSaveSetting(IList list,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "doSaveSetting";
			string[] parameterNames = new string[]{"list"};
			// The whole list travels as one value under the key list, not as one entry per item.
			object[] parameterValues = new object[]{list};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
		public void doQueryLocaltionItemInfo(int type,Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
		{
			
			string methodName = "doQueryLocaltionItemInfo";
			string[] parameterNames = new string[]{"type"};
			// This uses the same key and int as doDownInfo, so only the operation name decides
			// which call runs.
			object[] parameterValues = new object[]{type};
			base.Invoke<IList>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
	}
}
