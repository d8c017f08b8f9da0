/*
 * Client-side proxy that turns local method calls into named remote operations on the lend/borrow
 * service path given to the base constructor. Each operation packs its arguments into a
 * HashObject, pairing a name array with a value array by position, and hands it to Invoke with the
 * operation name. Account and GetAllStypeIniInfo each come as a pair: a callback form that returns
 * nothing and passes the bool to onSuccess, and a blocking form that returns it directly.
 * GoodsNumItemEnable has only the callback form.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy {
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.LendBorrow.Js_LendStarBaseService.ajax
    /// </summary>
    public class Js_LendStarBaseServiceProxy : PageServiceProxy {
        public Js_LendStarBaseServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.Js_LendStarBaseService.ajax") { }
        
		/// <summary>
        /// 对方往来科目是否启用:1 启用 0 未启用
        /// </summary>
        /// <param name="ktypeid"></param>
		public void Account(string ktypeid,WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("Account", new HashObject(new []{"ktypeid"},new object[]{ktypeid}) , onSuccess, null);
		}
		public bool Account(string ktypeid) {
			return this.Invoke<bool>("Account", new HashObject(new []{"ktypeid"},new object[]{ktypeid}));
		}
		
		/// <summary>
        /// 是否是期初录入的
        /// </summary>
		public void GetAllStypeIniInfo(WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("GetAllStypeIniInfo", new HashObject() , onSuccess, null);
		}
		public bool GetAllStypeIniInfo() {
			return this.Invoke<bool>("GetAllStypeIniInfo", new HashObject());
		}
		
		/// <summary>
        /// false 非批号管理的商品  true 需要批号管理商品
        /// Lot_used=1 
        /// </summary>
        /// <param name="ptypeid"></param>
		public void GoodsNumItemEnable(string ptypeid,WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("GoodsNumItemEnable", new HashObject(new []{"ptypeid"},new object[]{ptypeid}) , onSuccess, null);
		}
    }
}
