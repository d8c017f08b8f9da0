/*
 * Client calls for editing an operation-sort entry. Save and Add each send an object under "obj"
 * and report a bool. Exist sends the same kind of object and reports an int, either through
 * onSuccess or as a return value.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.OtherInOutBill.Proxy
{
    public class OtherOperationSortEdiServiceProxy:PageServiceProxy
    {
    	public OtherOperationSortEdiServiceProxy() : base("CarpaServer/CarpaServer.OtherInOutBill.OtherOperationSortEdiService.ajax") {}
        
        
        
        
        
        //方式修改 
        
		public void Save(Carpa.Collections.IHashObject obj,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			Invoke<bool>("Save",
				new Carpa.Collections.HashObject(new string[]{"obj"},new object[]{obj}),
				onSuccess,
				null);
		}
         
        
        //添加方式 
        
		public void Add(Carpa.Collections.IHashObject obj,
			Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
			Invoke<bool>("Add",
				new Carpa.Collections.HashObject(new string[]{"obj"},new object[]{obj}),
				onSuccess,
				null);
		}
         
        
        //方式存在 
        
		public void Exist(Carpa.Collections.IHashObject obj,
			Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
			// Exist's reply is an int rather than a bool, so the callback receives a number, not
			// true or false.
			Invoke<int>("Exist",
				new Carpa.Collections.HashObject(new string[]{"obj"},new object[]{obj}),
				onSuccess,
				null);
		}
		/// <summary>
		/// Returns Invoke's int directly and uses the same "obj" key as the callback form above.
		/// </summary>
		public int Exist(Carpa.Collections.IHashObject obj) {
			return Invoke<int>("Exist",
				new Carpa.Collections.HashObject(new string[]{"obj"},new object[]{obj}));
		}
    }
}
