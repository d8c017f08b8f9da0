/*
 * Client-side proxy for the btype list service endpoint. Each method wraps its arguments in a
 * HashObject whose string keys pair by position with the values, then passes it with an operation
 * name to the inherited Invoke. Callback forms hand the result to onSuccess with null in the final
 * slot, while blocking forms return what Invoke gives back. No fields are kept, so calls are
 * independent of each other and of their order. Export is the only call here that takes a file
 * path and a user code together with a query object.
 */
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	public class BtypeListServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// This endpoint path is the only difference in wiring from the sibling list proxies that
		/// share these operation names.
		/// </summary>
		public BtypeListServiceProxy():base("CarpaServer/CarpaServer.Base.BtypeListService.ajax") {}
		public void GetPath(string typeId,Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			
			string methodName = "GetPath";
			// The single key typeId is paired with the value at the same index.
			string[] parameterNames = new string[]{"typeId"};
			object[] parameterValues = new object[]{typeId};
			base.Invoke<string>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        public void Delete(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "Delete";
			string[] parameterNames = new string[]{"obj","pagerId"};
			object[] parameterValues = new object[]{obj,pagerId};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        /// <summary>
        /// The key here is spelled typeid in lower case, unlike typeId in GetPath, and each call
        /// sends its own spelling.
        /// </summary>
        public void GetTypeidAll(string typeid, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {

            string methodName = "GetTypeidAll";
            string[] parameterNames = new string[] { "typeid" };
            object[] parameterValues = new object[] { typeid };
            base.Invoke<IList>(methodName, new HashObject(parameterNames, parameterValues), onSuccess, null);
        }

        /// <summary>
        /// This is the blocking form. It sends the same name and key as the callback overload above
        /// and returns the IList from Invoke.
        /// </summary>
        public IList GetTypeidAll(string typeid)
        {

            string methodName = "GetTypeidAll";
            string[] parameterNames = new string[] { "typeid" };
            object[] parameterValues = new object[] { typeid };
            return base.Invoke<IList>(methodName, new HashObject(parameterNames, parameterValues));
        }
        public void BatchDeleteBase(IHashObject obj, int count, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
			
			string methodName = "BatchDeleteBase";
			string[] parameterNames = new string[]{"obj","count"};
            // The int count is boxed into the object array next to obj, and index 1 in the names
            // pairs with index 1 in the values.
            object[] parameterValues = new object[] { obj, count };
			base.Invoke<int>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        public int BatchDeleteBase(IHashObject obj, int count)
        {
			
			string methodName = "BatchDeleteBase";
			string[] parameterNames = new string[]{"obj","count"};
            object[] parameterValues = new object[] { obj, count };
			// The int result is handed straight back to the caller, and the proxy does not check
			// or adjust it.
			return base.Invoke<int>(methodName,new HashObject(parameterNames,parameterValues));
		}
		public void Stop(IHashObject obj,string pagerId,bool stop,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "Stop";
			string[] parameterNames = new string[]{"obj","pagerId","stop"};
			// The stop flag rides as a third value, so the names array needs three entries to
			// match.
			object[] parameterValues = new object[]{obj,pagerId,stop};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
		public void Start(IHashObject obj,string pagerId,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "Start";
			string[] parameterNames = new string[]{"obj","pagerId"};
			object[] parameterValues = new object[]{obj,pagerId};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        public void UpdateCache(Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            
            string methodName = "UpdateCache";
            // No parameters are sent, only the operation name in an empty HashObject.
            string[] parameterNames = new string[]{};
            object[] parameterValues = new object[]{};
            base.Invoke(methodName, new HashObject(parameterNames, parameterValues), onSuccess, null);
        }
        /// <summary>
        /// This is the blocking form of UpdateCache. It has no return value because it uses the
        /// non-generic Invoke.
        /// </summary>
        public void UpdateCache()
        {
            
            string methodName = "UpdateCache";
            string[] parameterNames = new string[]{};
            object[] parameterValues = new object[]{};
            base.Invoke(methodName, new HashObject(parameterNames, parameterValues));
        }
        public void Export(string filepath, IHashObject queryParam, string usercode, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
			
			string methodName = "Export";
			// The three keys and values must keep the same order. If they are swapped in one array
			// only, for example filepath and usercode, each value is sent under the other's key.
			string[] parameterNames = new string[]{"filepath","queryParam","usercode"};
			object[] parameterValues = new object[]{filepath,queryParam,usercode};
			// The string result reaches onSuccess, and no blocking overload of Export is declared.
			base.Invoke<string>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
	}
}
