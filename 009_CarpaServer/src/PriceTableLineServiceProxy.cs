/*
 * Client calls for price-table lines. Two of them use the non-generic Invoke and handler, so no
 * typed result is named. QueryAdjustmentByID returns a bool, either through a callback or as the
 * method's result.
 */
using Carpa.Net;
using Carpa.Collections;

namespace
 CarpaServer.PriceProtect.Proxy
{
    public class PriceTableLineServiceProxy:PageServiceProxy
    {
    	public PriceTableLineServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.PriceTableLineService.ajax") {}
        
        
        
        //暂停价格表商品档案 
        
		public void PriceTableBatchDeleteStopAduit(Carpa.Collections.IHashObject pageParams,
			Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// The single key "pageParams" matches the parameter name.
			Invoke("PriceTableBatchDeleteStopAduit",
				new Carpa.Collections.HashObject(new string[]{"pageParams"},new object[]{pageParams}),
				onSuccess,
				null);
		}
        
        
		/// <summary>
		/// The key "PriceRuleID" keeps the parameter's capitalisation exactly.
		/// </summary>
		public void CheckStypeLimitByModify(string PriceRuleID,
			Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			Invoke("CheckStypeLimitByModify",
				new Carpa.Collections.HashObject(new string[]{"PriceRuleID"},new object[]{PriceRuleID}),
				onSuccess,
				null);
		}
        
        //查询实际调价的数量 
        
		public void QueryAdjustmentByID(string PirceDetailID,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// The key string "PirceDetailID" matches the parameter letter for letter; the string,
			// not the C# name, is what travels in the map.
			Invoke<bool>("QueryAdjustmentByID",
				new Carpa.Collections.HashObject(new string[]{"PirceDetailID"},new object[]{PirceDetailID}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Returning form of QueryAdjustmentByID, with the same key and the bool given back
		/// directly.
		/// </summary>
		public bool QueryAdjustmentByID(string PirceDetailID) {
			return Invoke<bool>("QueryAdjustmentByID",
				new Carpa.Collections.HashObject(new string[]{"PirceDetailID"},new object[]{PirceDetailID}));
		}
    }
}
