/*
 * Proxy for the multi-level range settings service, covering a check, a save, a remove, a modify
 * and a maximum-number query. Arguments are wrapped in a HashObject keyed by name and passed to
 * Invoke. Paired overloads either hand the result to onSuccess or return it directly.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Service.MultiLevelRangeSettingsService.ajax
    /// </summary>
    public class MultiLevelRangeSettingsServiceProxy : PageServiceProxy {
        public MultiLevelRangeSettingsServiceProxy() : base("CarpaServer/CarpaServer.Service.MultiLevelRangeSettingsService.ajax") { }
        
		/// <summary>
		/// Sends four values: the key etypeID keeps its mixed case, and type and subType are sent
		/// as ints.
		/// </summary>
		public bool subMultiLevelRangeCheck(string typeid, string etypeID, int type, int subType) {
			return this.Invoke<bool>("subMultiLevelRangeCheck", new HashObject(new []{"typeid", "etypeID", "type", "subType"},new object[]{typeid, etypeID, type, subType}));
		}
		public void subMultiLevelRangeCheck(string typeid, string etypeID, int type, int subType,WebServiceSucceedEventHandler<bool> onSuccess) {
			this.Invoke<bool>("subMultiLevelRangeCheck", new HashObject(new []{"typeid", "etypeID", "type", "subType"},new object[]{typeid, etypeID, type, subType}) , onSuccess, null);
		}
		
		public void SaveMultiLevelSettings(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("SaveMultiLevelSettings", new HashObject(new []{"data"},new object[]{data}) , onSuccess, null);
		}
		public int SaveMultiLevelSettings(IHashObject data) {
			return this.Invoke<int>("SaveMultiLevelSettings", new HashObject(new []{"data"},new object[]{data}));
		}
		
		public void GetMaxNum(WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("GetMaxNum", new HashObject() , onSuccess, null);
		}
		/// <summary>
		/// Sends no arguments and returns the int result synchronously.
		/// </summary>
		public int GetMaxNum() {
			return this.Invoke<int>("GetMaxNum", new HashObject());
		}
		
		/// <summary>
		/// Remove and ModifySubMultiLevelSettings have only callback forms. Modify sends a whole
		/// IList under the single key data instead of a map.
		/// </summary>
		public void RemoveMultiLevelSettings(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("RemoveMultiLevelSettings", new HashObject(new []{"data"},new object[]{data}) , onSuccess, null);
		}
		
		public void ModifySubMultiLevelSettings(System.Collections.IList data,WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("ModifySubMultiLevelSettings", new HashObject(new []{"data"},new object[]{data}) , onSuccess, null);
		}
    }
}
