/*
 * Typed client calls for a fee-editing service, each packing its arguments into a HashObject keyed
 * by parameter name before handing it to Invoke with the method name. Save and Add send one object
 * under "obj" and report a bool through a callback. Two existence checks send a data object plus
 * an id string. Each existence check has a callback form that returns nothing and a form that
 * returns Invoke's bool. Both forms build the same key set, so a key change must be made in both.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.CarMgr.Proxy
{
    public class FeeEditServiceProxy:PageServiceProxy
    {
    	public FeeEditServiceProxy() : base("CarpaServer/CarpaServer.CarMgr.FeeEditService.ajax") {}
        
        
        
        
        
        //添加或修改档案 
        
		public void Save(Carpa.Collections.IHashObject obj,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// Save and Add build identical argument maps and differ only in the method name
			// string, so that string alone selects the server action.
			Invoke<bool>("Save",
				new Carpa.Collections.HashObject(new string[]{"obj"},new object[]{obj}),
				onSuccess,
				null);
		}
         
        
        //添加档案 
        
		public void Add(Carpa.Collections.IHashObject obj,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			Invoke<bool>("Add",
				new Carpa.Collections.HashObject(new string[]{"obj"},new object[]{obj}),
				onSuccess,
				null);
		}
 
        
        //查询费用类别编号是否存在 
        
		public void IsExistsFeeType(Carpa.Collections.IHashObject data,string typeid,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// The names and values arrays are parallel: "data" pairs with data and "typeid" with
			// typeid, so reordering one array without the other would swap them.
			Invoke<bool>("IsExistsFeeType",
				new Carpa.Collections.HashObject(new string[]{"data","typeid"},new object[]{data,typeid}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Same key set as the callback overload above, but the bool comes back as this method's
		/// return value.
		/// </summary>
		public bool IsExistsFeeType(Carpa.Collections.IHashObject data,string typeid) {
			return Invoke<bool>("IsExistsFeeType",
				new Carpa.Collections.HashObject(new string[]{"data","typeid"},new object[]{data,typeid}));
		}
         
        
        //查询用户编号是否存在 
        
		public void IsExistsFeeUsercode(Carpa.Collections.IHashObject data,string typeid,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			// Although it checks a user code, this call takes its string as typeid and sends it
			// under the key "typeid".
			Invoke<bool>("IsExistsFeeUsercode",
				new Carpa.Collections.HashObject(new string[]{"data","typeid"},new object[]{data,typeid}),
				onSuccess,
				null);
		}
		public bool IsExistsFeeUsercode(Carpa.Collections.IHashObject data,string typeid) {
			return Invoke<bool>("IsExistsFeeUsercode",
				new Carpa.Collections.HashObject(new string[]{"data","typeid"},new object[]{data,typeid}));
		}
        
    }
}
