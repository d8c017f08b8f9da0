/*
 * Sends one hash object to the stock star editing service's save method asynchronously and passes
 * the IHashObject the server returns to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 表示库存五角星代理服务调用类。
    /// </summary>
    public class StockFingerStarEditServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示库存五角星代理服务调用类。
		/// </summary>
        public StockFingerStarEditServiceProxy()
            : base("CarpaServer/CarpaServer.Service.StockFingerStarEditService.ajax")
		{
			
		}
		
		
	
		/// <summary>
		/// 异步请求StockFingerStarEditService的StockFingerStarEditSave方法
		/// </summary>
		/// <param name="obj">参数obj</param>
		/// <param name="onSuccess">请求成功后执行的代理</param>
		public void StockFingerStarEditSave(IHashObject obj, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// obj goes under the single key "obj", and the reply is typed as IHashObject to match
			// the handler's type argument.
			Invoke<IHashObject>("StockFingerStarEditSave", new HashObject(new string[] {"obj"}, new object[] { obj }), onSuccess, null);
		}
	    
    }

}
