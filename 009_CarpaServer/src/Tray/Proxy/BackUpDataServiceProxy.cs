/*
 * Client-side proxy for the backup data service endpoint. Each operation comes as a pair: a
 * callback form that passes null in the last slot and returns nothing, and a blocking form that
 * returns Invoke's result. Every method builds a HashObject from matching key and value arrays,
 * empty for the parameterless calls, and sends it with the operation name. The path checks return
 * bool, DataBases returns an IList, and the class keeps no fields, so the calls may come in any
 * order.
 */
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Tray.Proxy
{
	public class BackUpDataServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BackUpDataServiceProxy():base("CarpaServer/CarpaServer.Tray.BackUpDataService.ajax") {}
        /// <summary>
        /// No parameters are sent, and the IList result arrives through onSuccess.
        /// </summary>
        public void DataBases(Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {
            
            string methodName = "DataBases";
            string[] parameterNames = new string[]{};
            object[] parameterValues = new object[]{};
            base.Invoke<IList>(methodName, new HashObject(parameterNames, parameterValues), onSuccess, null);
        }

        /// <summary>
        /// This blocking form returns the IList directly. Its element types are not fixed by this
        /// proxy.
        /// </summary>
        public IList DataBases()
        {
            
            string methodName = "DataBases";
            string[] parameterNames = new string[]{};
            object[] parameterValues = new object[]{};
            return base.Invoke<IList>(methodName, new HashObject(parameterNames, parameterValues));
        }
		public void IsFileName(string pathInfo,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "IsFileName";
			string[] parameterNames = new string[]{"pathInfo"};
			// pathInfo is the single value, paired with the key of the same name.
			object[] parameterValues = new object[]{pathInfo};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}

		public bool IsFileName(string pathInfo)
		{
			
			string methodName = "IsFileName";
			string[] parameterNames = new string[]{"pathInfo"};
			object[] parameterValues = new object[]{pathInfo};
			// Returns the bool result to the caller without checking it.
			return base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) );
		}
        /// <summary>
        /// This call takes no arguments and sends an empty HashObject under the operation name
        /// IsWebHostSepre.
        /// </summary>
        public void IsWebHostSepre(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            
            string methodName = "IsWebHostSepre";
            string[] parameterNames = new string[]{};
            object[] parameterValues = new object[]{};
            base.Invoke<bool>(methodName, new HashObject(parameterNames, parameterValues), onSuccess, null);
        }

        public bool IsWebHostSepre()
        {
            
            string methodName = "IsWebHostSepre";
            string[] parameterNames = new string[]{};
            object[] parameterValues = new object[]{};
            return base.Invoke<bool>(methodName, new HashObject(parameterNames, parameterValues));
        }
		/// <summary>
		/// The operation name starts with a lower-case b and is sent exactly as written.
		/// </summary>
		public void backupData(IHashObject pdata,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "backupData";
			string[] parameterNames = new string[]{"pdata"};
			object[] parameterValues = new object[]{pdata};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}

		/// <summary>
		/// This blocking form returns the bool from Invoke. It uses the same key, pdata, as the
		/// callback form.
		/// </summary>
		public bool backupData(IHashObject pdata)
		{
			
			string methodName = "backupData";
			string[] parameterNames = new string[]{"pdata"};
			object[] parameterValues = new object[]{pdata};
			return base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) );
		}
		public void PathExists(string datFileName,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			// PathExists and DirectoryExists below both use the key datFileName and differ only in
			// operation name.
			string methodName = "PathExists";
			string[] parameterNames = new string[]{"datFileName"};
			object[] parameterValues = new object[]{datFileName};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}

		public bool PathExists(string datFileName)
		{
			
			string methodName = "PathExists";
			string[] parameterNames = new string[]{"datFileName"};
			object[] parameterValues = new object[]{datFileName};
			return base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) );
		}
		public void DirectoryExists(string datFileName,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "DirectoryExists";
			string[] parameterNames = new string[]{"datFileName"};
			object[] parameterValues = new object[]{datFileName};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}

		/// <summary>
		/// This blocking form returns the bool directly. Sending the wrong operation name here
		/// would route the same key to the other check.
		/// </summary>
		public bool DirectoryExists(string datFileName)
		{
			
			string methodName = "DirectoryExists";
			string[] parameterNames = new string[]{"datFileName"};
			object[] parameterValues = new object[]{datFileName};
			return base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) );
		}
	}
}
