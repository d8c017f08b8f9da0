/*
 * Proxy for the AtypeLineService endpoint with two handler-only calls. Save sends one IHashObject
 * and reports a bool. getAtypesLimits returns an IHashObject.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class AtypeLineServiceProxy : Carpa.Net.PageServiceProxy
    {
		public AtypeLineServiceProxy() : base("CarpaServer/CarpaServer.Base.AtypeLineService.ajax") { }
		
        /// <summary>
		/// 保存
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="onSuccess"></param>
		public void Save(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("Save",new HashObject( new string[]{ "obj" }, new object[]{ obj }), onSuccess, null);
		}
    

        /// <summary>
        /// parid and type are plain strings sent in that order. Swapping them at a call site puts
        /// each value under the other's key without any error.
        /// </summary>
        public void getAtypesLimits(string parid, string type, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess){
				this.Invoke<IHashObject>("getAtypesLimits",new HashObject( new string[]{ "parid","type" }, new object[]{ parid, type }), onSuccess, null);
		}
    }
}
