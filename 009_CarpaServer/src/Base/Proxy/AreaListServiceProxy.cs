/*
 * Client-side proxy for the area list service endpoint. Each method packs its arguments into a
 * HashObject under fixed string keys and hands it, with an operation name, to the inherited
 * Invoke. Several operations come in pairs: one form takes an onSuccess callback, passes null in
 * the last slot and returns nothing, while the other returns Invoke's result directly. The methods
 * share no state beyond the endpoint path given to the base constructor, so they can be called in
 * any order.
 */
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	public class AreaListServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// The path is the only configuration, so every call below goes to this one endpoint and
		/// differs only by operation name and parameters.
		/// </summary>
		public AreaListServiceProxy():base("CarpaServer/CarpaServer.Base.AreaListService.ajax") {}
		public void GetPath(string typeId,Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			
			string methodName = "GetPath";
			// Names and values are parallel arrays paired by position, so a new parameter must be
			// appended to both at the same index. The key strings are what the HashObject carries,
			// not the C# parameter names.
			string[] parameterNames = new string[]{"typeId"};
			object[] parameterValues = new object[]{typeId};
			// This overload returns at once, and the string result reaches onSuccess rather than
			// the caller.
			base.Invoke<string>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        public void Delete(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "Delete";
			// The proxy neither reads nor checks obj or pagerId, so a null is passed on unchanged.
			string[] parameterNames = new string[]{"obj","pagerId"};
			object[] parameterValues = new object[]{obj,pagerId};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        public void GetTypeidAll(string typeid, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {

            string methodName = "GetTypeidAll";
            string[] parameterNames = new string[] { "typeid" };
            object[] parameterValues = new object[] { typeid };
            base.Invoke<IList>(methodName, new HashObject(parameterNames, parameterValues), onSuccess, null);
        }

        /// <summary>
        /// This is the blocking twin of the callback overload above. It uses the same operation
        /// name and the same lower-case key, typeid, which differs from the typeId key that GetPath
        /// sends.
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
			// count is boxed into the object array as an int, and the int result type comes only
			// from the generic argument on Invoke.
			string[] parameterNames = new string[]{"obj","count"};
            object[] parameterValues = new object[] { obj, count };
			base.Invoke<int>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        public int BatchDeleteBase(IHashObject obj, int count)
        {
			
			string methodName = "BatchDeleteBase";
			string[] parameterNames = new string[]{"obj","count"};
            object[] parameterValues = new object[] { obj, count };
			return base.Invoke<int>(methodName,new HashObject(parameterNames,parameterValues));
		}
        public void Stop(IHashObject obj, string pagerId, bool stop, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "Stop";
			// stop is sent as a third key. Stop and Start therefore differ in key count as well as
			// in operation name.
			string[] parameterNames = new string[]{"obj","pagerId","stop"};
			object[] parameterValues = new object[]{obj,pagerId,stop};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        public void Start(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "Start";
			string[] parameterNames = new string[]{"obj","pagerId"};
			object[] parameterValues = new object[]{obj,pagerId};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        public void UpdateCache(Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            
            string methodName = "UpdateCache";
            // Empty arrays give an empty HashObject, so the call carries only the operation name.
            // The non-generic Invoke and handler deliver no result value.
            string[] parameterNames = new string[]{};
            object[] parameterValues = new object[]{};
            base.Invoke(methodName, new HashObject(parameterNames, parameterValues), onSuccess, null);
        }
        public void UpdateCache()
        {
            
            string methodName = "UpdateCache";
            string[] parameterNames = new string[]{};
            object[] parameterValues = new object[]{};
            base.Invoke(methodName, new HashObject(parameterNames, parameterValues));
        }
		/// <summary>
		/// This is the blocking twin of GetPath(typeId, onSuccess). It sends the same operation name and
		/// key, but returns the result directly instead of through a callback.
		/// </summary>
		public string GetPath(string typeId)
		{
			// The key and value are built inline instead of through locals, but the two arrays
			// must still line up index by index.
			return base.Invoke<string>("GetPath", new HashObject(new string[]
			{
				"typeId"
			}, new object[]
			{
				typeId
			}));
		}
	}
}
