namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Service.DataTransfer_FyServiceProxy</para>
	/// <para>创建日期：2014-02-27 09:11:54</para>
	/// </summary>
	public class DataTransfer_FyServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public DataTransfer_FyServiceProxy()
			: base("CarpaServer/CarpaServer.Service.DataTransfer_FyService.ajax")
		{
		}

		#region 函数声明


		/// <summary>
		/// 页面服务方法代理:Getsonid
		/// <para></para>
		/// </summary>
		/// <param name="id">the id.</param>
		/// <param name="typeName">Name of the type.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void Getsonid(string id , string typeName , Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The method string must match the server page method name exactly, because the
			// service is found by this name and not by the C# method name.
			string method = "Getsonid";
			// The key names must match the server parameter names, and keys[i] pairs with
			// values[i], so the two arrays must stay the same length and in the same order.
			string[] keys = new string[] { "id" , "typeName" };
			object[] values = new object[] { id , typeName };

			#region 调用方法

			// The fourth argument is null, so no failure callback is passed here, and onSuccess
			// only runs when the call succeeds.
			base.Invoke<string>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:Getsonid
		/// <para></para>
		/// </summary>
		/// <param name="id">the id.</param>
		/// <param name="typeName">Name of the type.</param>
		public System.String Getsonid(string id , string typeName)
		{
			// This overload does the same call as the callback version above, so keep the method
			// and key names of both in step.
			string method = "Getsonid";
			string[] keys = new string[] { "id" , "typeName" };
			object[] values = new object[] { id , typeName };

			#region 调用方法

			// This call returns the server result directly instead of through a callback, so the
			// caller waits until the call finishes.
			return base.Invoke<string>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:removeBaseType
		/// <para></para>
		/// </summary>
		/// <param name="valueList">The value list.</param>
		/// <param name="tablename">The tablename.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void removeBaseType(string valueList , string tablename , Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// The C# name keeps the server's lower-case spelling, so renaming it here alone would
			// stop it matching the server.
			string method = "removeBaseType";
			string[] keys = new string[] { "valueList" , "tablename" };
			object[] values = new object[] { valueList , tablename };

			#region 调用方法

			// The result comes back as an untyped IList, so callers must cast each item
			// themselves.
			base.Invoke<System.Collections.IList>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:removeBaseType
		/// <para></para>
		/// </summary>
		/// <param name="valueList">The value list.</param>
		/// <param name="tablename">The tablename.</param>
		public System.Collections.IList removeBaseType(string valueList , string tablename)
		{
			string method = "removeBaseType";
			string[] keys = new string[] { "valueList" , "tablename" };
			object[] values = new object[] { valueList , tablename };

			#region 调用方法

			return base.Invoke<System.Collections.IList>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:FindIfHaveData
		/// <para></para>
		/// </summary>
		/// <param name="dbname">账套库名</param>
		/// <param name="arrayValue">匹配数据</param>
		/// <param name="arrayName">匹配列名</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void FindIfHaveData(string dbname , string[] arrayValue , string[] arrayName , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// The two arrays are sent as two separate parameters, and any pairing of arrayValue
			// with arrayName by index is up to the server.
			string method = "FindIfHaveData";
			string[] keys = new string[] { "dbname" , "arrayValue" , "arrayName" };
			object[] values = new object[] { dbname , arrayValue , arrayName };

			#region 调用方法

			// No failure callback is passed, so a caller that needs to handle errors gets nothing
			// here.
			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:FindIfHaveData
		/// <para></para>
		/// </summary>
		/// <param name="dbname">账套库名</param>
		/// <param name="arrayValue">匹配数据</param>
		/// <param name="arrayName">匹配列名</param>
		public Carpa.Collections.IHashObject FindIfHaveData(string dbname , string[] arrayValue , string[] arrayName)
		{
			string method = "FindIfHaveData";
			string[] keys = new string[] { "dbname" , "arrayValue" , "arrayName" };
			object[] values = new object[] { dbname , arrayValue , arrayName };

			#region 调用方法

			return base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:Save
		/// <para></para>
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void Save(Carpa.Collections.IHashObject data , Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			// Save has only this callback form, so there is no call that returns the int directly.
			string method = "Save";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };

			#region 调用方法

			base.Invoke<int>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		#endregion
	}
}
