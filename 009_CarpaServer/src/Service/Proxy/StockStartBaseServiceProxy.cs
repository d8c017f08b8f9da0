/*
 * Proxy for the stock-start service, exposing lookups on goods, storage locations and serial
 * numbers, plus an operation that clears stored data. Each method names a remote operation, packs
 * its arguments into a HashObject and calls Invoke. Most lookups come as a pair: a blocking
 * overload that returns the value and a callback overload that passes it to onSuccess. GetSerial
 * and TranSaveAccount have only the callback form.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Service.StockStartBaseService.ajax
    /// </summary>
    public class StockStartBaseServiceProxy : PageServiceProxy {
        public StockStartBaseServiceProxy() : base("CarpaServer/CarpaServer.Service.StockStartBaseService.ajax") { }
        
		/// <summary>
        /// GetSerial
        /// </summary>
        /// <param name="obj"></param>
		public void GetSerial(IHashObject obj,WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The whole obj map is sent under the key obj, and the reply is itself an IHashObject,
			// so callers read fields from the returned map.
			this.Invoke<IHashObject>("GetSerial", new HashObject(new []{"obj"},new object[]{obj}) , onSuccess, null);
		}
		
		/// <summary>
		/// The blocking overload comes before its callback twin, and both send the same ktypeid
		/// key. Changing one without the other would make the two forms send different requests.
		/// </summary>
		public string GetStypeid(string ktypeid) {
			return this.Invoke<string>("GetStypeid", new HashObject(new []{"ktypeid"},new object[]{ktypeid}));
		}
		public void GetStypeid(string ktypeid,WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("GetStypeid", new HashObject(new []{"ktypeid"},new object[]{ktypeid}) , onSuccess, null);
		}
		
        public string GetSerialType() {
			return this.Invoke<string>("GetSerialType", new HashObject());
		}
		public void GetSerialType(WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("GetSerialType", new HashObject() , onSuccess, null);
		}
		
        /// <summary>
        /// The bool array b is sent as a single value under the key b together with ptypeid. The
        /// proxy does not check its length or contents.
        /// </summary>
        public bool GoodsNoCargoItemEnable(string ptypeid, bool[] b) {
			return this.Invoke<bool>("GoodsNoCargoItemEnable", new HashObject(new []{"ptypeid", "b"},new object[]{ptypeid, b}));
		}
		public void GoodsNoCargoItemEnable(string ptypeid, bool[] b,WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("GoodsNoCargoItemEnable", new HashObject(new []{"ptypeid", "b"},new object[]{ptypeid, b}) , onSuccess, null);
		}
		
        public bool CargoItemEnable(string ptypeid) {
			return this.Invoke<bool>("CargoItemEnable", new HashObject(new []{"ptypeid"},new object[]{ptypeid}));
		}
		public void CargoItemEnable(string ptypeid,WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("CargoItemEnable", new HashObject(new []{"ptypeid"},new object[]{ptypeid}) , onSuccess, null);
		}
		
        /// <summary>
        /// Passes an empty HashObject because the operation takes no arguments, and returns the
        /// bool answer directly.
        /// </summary>
        public bool ExistsNoSaveAccount() {
			return this.Invoke<bool>("ExistsNoSaveAccount", new HashObject());
		}
		public void ExistsNoSaveAccount(WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("ExistsNoSaveAccount", new HashObject() , onSuccess, null);
		}
		
		/// <summary>
        /// 删除in_s和kc_s的数据，准备重新生成期初数据
        /// </summary>
        /// <param name="stypeid"></param>
		public void TranSaveAccount(string stypeid,WebServiceSucceedEventHandler<bool> onSuccess) {
			// Only a callback form exists, so callers see the bool outcome only inside onSuccess
			// and must start any later steps from there.
			this.Invoke<bool>("TranSaveAccount", new HashObject(new []{"stypeid"},new object[]{stypeid}) , onSuccess, null);
		}
		
		/// <summary>
        /// 检查仓位信息是否有效
        /// </summary>
        /// <param name="ktypeid"></param>
        /// <param name="cargoid"></param>
		public void CheckCargo(string ktypeid, int cargoid,WebServiceSucceedEventHandler<bool> onSuccess) {
			// cargoid is an int while ktypeid is a string; each is sent under its own lowercase
			// key.
			this.Invoke<bool>("CheckCargo", new HashObject(new []{"ktypeid", "cargoid"},new object[]{ktypeid, cargoid}) , onSuccess, null);
		}
		public bool CheckCargo(string ktypeid, int cargoid) {
			return this.Invoke<bool>("CheckCargo", new HashObject(new []{"ktypeid", "cargoid"},new object[]{ktypeid, cargoid}));
		}
		
		public void FloatNum(string ptypeid,WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("FloatNum", new HashObject(new []{"ptypeid"},new object[]{ptypeid}) , onSuccess, null);
		}
		public bool FloatNum(string ptypeid) {
			return this.Invoke<bool>("FloatNum", new HashObject(new []{"ptypeid"},new object[]{ptypeid}));
		}
		
		/// <summary>
		/// Returns a decimal, the only decimal result in this class.
		/// </summary>
		public void NqtyRate(string ptypeid,WebServiceSucceedEventHandler<decimal> onSuccess) {
			this.Invoke<decimal>("NqtyRate", new HashObject(new []{"ptypeid"},new object[]{ptypeid}) , onSuccess, null);
		}
		public decimal NqtyRate(string ptypeid) {
			return this.Invoke<decimal>("NqtyRate", new HashObject(new []{"ptypeid"},new object[]{ptypeid}));
		}
		
		public void GetSerialInfo(string ptypeid, string ktypeid,WebServiceSucceedEventHandler<string> onSuccess) {
			this.Invoke<string>("GetSerialInfo", new HashObject(new []{"ptypeid", "ktypeid"},new object[]{ptypeid, ktypeid}) , onSuccess, null);
		}
		public string GetSerialInfo(string ptypeid, string ktypeid) {
			return this.Invoke<string>("GetSerialInfo", new HashObject(new []{"ptypeid", "ktypeid"},new object[]{ptypeid, ktypeid}));
		}
		
		/// <summary>
		/// type comes first in both the key array and the value array, ahead of ktypeid and
		/// ptypeid. The result is a non-generic IList.
		/// </summary>
		public void GetIniSockAge(int type, string ktypeid, string ptypeid,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			this.Invoke<System.Collections.IList>("GetIniSockAge", new HashObject(new []{"type", "ktypeid", "ptypeid"},new object[]{type, ktypeid, ptypeid}) , onSuccess, null);
		}
		public System.Collections.IList GetIniSockAge(int type, string ktypeid, string ptypeid) {
			return this.Invoke<System.Collections.IList>("GetIniSockAge", new HashObject(new []{"type", "ktypeid", "ptypeid"},new object[]{type, ktypeid, ptypeid}));
		}
    }
}
