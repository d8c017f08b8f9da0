/*
 * Client proxy for the BtypeLineService endpoint. It covers record calls (Save, Delete, Stop,
 * Start, BtypeBatchRevise), lookups (GetPath, IsBtypeAll), a cache refresh and an export. Every
 * call puts its arguments into a HashObject under fixed keys and forwards them through Invoke.
 * Handler-based calls hand onSuccess to Invoke, while the overloads without a handler block and
 * return the result. Delete, Stop and Start all send the same obj and pagerId pair, and Stop adds
 * the bool stop flag alongside them.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class BtypeLineServiceProxy : Carpa.Net.PageServiceProxy
    {
		public BtypeLineServiceProxy() : base("CarpaServer/CarpaServer.Base.BtypeLineService.ajax") { }
		
        /// <summary>
		/// 保存
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="onSuccess"></param>
		public void Save(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("Save",new HashObject( new string[]{ "obj" }, new object[]{ obj }), onSuccess, null);
		}
    

        /// <summary>
		/// 取得单位类型的路径
		/// </summary>
		/// <param name="typeId">单位类型</param>
		/// <param name="onSuccess"></param>
		public void GetPath(string typeId, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess){
				this.Invoke<string>("GetPath",new HashObject( new string[]{ "typeId" }, new object[]{ typeId }), onSuccess, null);
		}
    
		/// <summary>
		/// Blocking form of GetPath: it returns the path string from Invoke instead of passing it
		/// to a handler.
		/// </summary>
		public string GetPath(string typeId){
				return this.Invoke<string>("GetPath",new HashObject( new string[]{ "typeId" }, new object[]{ typeId }));
		}
		

        /// <summary>
		/// 删除
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="pagerId"></param>
		/// <param name="onSuccess"></param>
		public void Delete(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("Delete",new HashObject( new string[]{ "obj","pagerId" }, new object[]{ obj, pagerId }), onSuccess, null);
		}
    

        /// <summary>
		/// 冻结/解冻
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="pagerId"></param>
		/// <param name="stop"></param>
		/// <param name="onSuccess"></param>
		public void Stop(IHashObject obj, string pagerId, bool stop, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				// stop is boxed into the value array as a bool, so one remote method serves both
				// settings of the flag.
				this.Invoke<bool>("Stop",new HashObject( new string[]{ "obj","pagerId","stop" }, new object[]{ obj, pagerId, stop }), onSuccess, null);
		}
    

        /// <summary>
		/// （删除后的）启用
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="pagerId"></param>
		/// <param name="onSuccess"></param>
		public void Start(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("Start",new HashObject( new string[]{ "obj","pagerId" }, new object[]{ obj, pagerId }), onSuccess, null);
		}
    

        /// <summary>
		/// 更新缓存
		/// </summary>
		/// <param name="onSuccess"></param>
		public void UpdateCache(Carpa.Net.WebServiceSucceedEventHandler onSuccess){
				// UpdateCache has no result type, so it uses the non-generic Invoke and handler
				// and sends an empty HashObject.
				this.Invoke("UpdateCache",new HashObject(), onSuccess, null);
		}
    
		public void UpdateCache(){
				this.Invoke("UpdateCache",new HashObject());
		}
		

        /// <summary>
        /// Sends the whole obj under the key "obj". It is the only call in this proxy whose result
        /// is an IHashObject.
        /// </summary>
        public void BtypeBatchRevise(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess){
				this.Invoke<IHashObject>("BtypeBatchRevise",new HashObject( new string[]{ "obj" }, new object[]{ obj }), onSuccess, null);
		}
    
		public IHashObject BtypeBatchRevise(IHashObject obj){
				return this.Invoke<IHashObject>("BtypeBatchRevise",new HashObject( new string[]{ "obj" }, new object[]{ obj }));
		}
		

        /// <summary>
		/// 判断用户是否取到所有单位
		/// </summary>
		/// <param name="onSuccess"></param>
		public void IsBtypeAll(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				this.Invoke<bool>("IsBtypeAll",new HashObject(), onSuccess, null);
		}
    
		public bool IsBtypeAll(){
				return this.Invoke<bool>("IsBtypeAll",new HashObject());
		}
		

        /// <summary>
        /// Sends the filepath and usercode strings together with the queryParam hash in one
        /// argument set and expects a string back. The path is not checked on this side.
        /// </summary>
        public void Export(string filepath, IHashObject queryParam, string usercode, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess){
				this.Invoke<string>("Export",new HashObject( new string[]{ "filepath","queryParam","usercode" }, new object[]{ filepath, queryParam, usercode }), onSuccess, null);
		}
    }
}
