using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// CarpaServer.Base.StypeEditService远程代理类
	/// </summary>
	public class StypeEditServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Base.StypeEditService.ajax
		/// </summary>
		public StypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.StypeEditService.ajax")
		{
		}
		
		/// <summary>
		/// 方法：IfOkInit
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="typeid">类别ID</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void IfOkInit(String typeid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The names and values arrays are paired by position, so each name must sit at the
			// same index as its value, and each name must match the server method's parameter
			// name.
			string[] names = { "typeid" };
			object[] values = { typeid };
			// The method name is passed as a string, so renaming this C# method does not change
			// which server method is called. The callback overload returns nothing; the result
			// arrives only through onSuccess.
			Invoke<bool>("IfOkInit", new HashObject(names, values), onSuccess, null);
		}

		/// <summary>
		/// 方法：IfOkInit
		/// 调用方式：同步
		/// </summary>
		/// <param name="typeid">类别ID</param>
		public bool IfOkInit(String typeid)
		{
			// The same pairing as the callback overload. Keep both overloads in step when a
			// parameter is added, renamed or reordered.
			string[] names = { "typeid" };
			object[] values = { typeid };
			// This overload blocks until the server answers and returns the result directly,
			// unlike the overload that takes onSuccess.
			return Invoke<bool>("IfOkInit", new HashObject(names, values));
		}
		
		/// <summary>
		/// 方法：IniAssets
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="typeid">主键ID</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void IniAssets(String typeid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The parameter is sent under the key "typeid". The key comes from the string in
			// names, not from the C# parameter name.
			string[] names = { "typeid" };
			object[] values = { typeid };
			Invoke<bool>("IniAssets", new HashObject(names, values), onSuccess, null);
		}

		/// <summary>
		/// 方法：IniAssets
		/// 调用方式：同步
		/// </summary>
		/// <param name="typeid">主键ID</param>
		public bool IniAssets(String typeid)
		{
			// This must send the same key and the same method name as the callback overload above.
			string[] names = { "typeid" };
			object[] values = { typeid };
			return Invoke<bool>("IniAssets", new HashObject(names, values));
		}
		
		/// <summary>
		/// 方法：VerifyIDCheck
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="typeid">主键ID</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void VerifyIDCheck(String typeid,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The result is a key-value object, not a bool. Callers read its fields by name.
			string[] names = { "typeid" };
			object[] values = { typeid };
			Invoke<IHashObject>("VerifyIDCheck", new HashObject(names, values), onSuccess, null);
		}

		/// <summary>
		/// 方法：VerifyIDCheck
		/// 调用方式：同步
		/// </summary>
		/// <param name="typeid">主键ID</param>
		public IHashObject VerifyIDCheck(String typeid)
		{
			string[] names = { "typeid" };
			object[] values = { typeid };
			return Invoke<IHashObject>("VerifyIDCheck", new HashObject(names, values));
		}
		
		/// <summary>
		/// 方法：ExistsFullName
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="obj">类别对象</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void ExistsFullName(IHashObject obj,WebServiceSucceedEventHandler<String> onSuccess)
		{
			// The whole object is sent as one value under the key "obj". Its own fields are
			// whatever the caller put in it.
			string[] names = { "obj" };
			object[] values = { obj };
			Invoke<String>("ExistsFullName", new HashObject(names, values), onSuccess, null);
		}

		/// <summary>
		/// 方法：ExistsFullName
		/// 调用方式：同步
		/// </summary>
		/// <param name="obj">类别对象</param>
		public String ExistsFullName(IHashObject obj)
		{
			// The server returns a string here. The caller decides what an empty or null result
			// means.
			string[] names = { "obj" };
			object[] values = { obj };
			return Invoke<String>("ExistsFullName", new HashObject(names, values));
		}
		
		/// <summary>
		/// 方法：CheckBtypeIsFarther
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="Name">类别编号</param>
		/// <param name="stypeid">类别父编码</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void CheckBtypeIsFarther(String Name,String stypeid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// "Name" keeps its capital letter. The key has to match the server parameter exactly,
			// not a renamed C# parameter.
			string[] names = { "Name", "stypeid" };
			object[] values = { Name, stypeid };
			Invoke<bool>("CheckBtypeIsFarther", new HashObject(names, values), onSuccess, null);
		}

		/// <summary>
		/// 方法：CheckBtypeIsFarther
		/// 调用方式：同步
		/// </summary>
		/// <param name="Name">类别编号</param>
		/// <param name="stypeid">类别父编码</param>
		public bool CheckBtypeIsFarther(String Name,String stypeid)
		{
			// The order is Name, then stypeid, in both arrays. Swapping one array without the
			// other would send each value under the wrong key.
			string[] names = { "Name", "stypeid" };
			object[] values = { Name, stypeid };
			return Invoke<bool>("CheckBtypeIsFarther", new HashObject(names, values));
		}
		
		/// <summary>
		/// 方法：ExistBtype
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="Name">类别编号</param>
		/// <param name="stypeid">父类ID</param>
		/// <param name="btypeall">类别的上级编码</param>
		/// <param name="topfatherid">顶级类别的ID</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void ExistBtype(String Name,String stypeid,bool btypeall,String topfatherid,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// There are four parameters, so each array must hold four entries in the same order.
			// The bool btypeall is boxed into the object array.
			string[] names = { "Name", "stypeid", "btypeall", "topfatherid" };
			object[] values = { Name, stypeid, btypeall, topfatherid };
			Invoke<bool>("ExistBtype", new HashObject(names, values), onSuccess, null);
		}

		/// <summary>
		/// 方法：ExistBtype
		/// 调用方式：同步
		/// </summary>
		/// <param name="Name">类别编号</param>
		/// <param name="stypeid">父类ID</param>
		/// <param name="btypeall">类别的上级编码</param>
		/// <param name="topfatherid">顶级类别的ID</param>
		public bool ExistBtype(String Name,String stypeid,bool btypeall,String topfatherid)
		{
			// This must stay aligned with the callback overload: the same four keys, in the same
			// order.
			string[] names = { "Name", "stypeid", "btypeall", "topfatherid" };
			object[] values = { Name, stypeid, btypeall, topfatherid };
			return Invoke<bool>("ExistBtype", new HashObject(names, values));
		}
		
		/// <summary>
		/// 方法：ExistsUserCode
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="obj">类别单据的ID</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void ExistsUserCode(IHashObject obj,WebServiceSucceedEventHandler<String> onSuccess)
		{
			// The value is sent as an object under "obj", even though the documentation calls it
			// an ID.
			string[] names = { "obj" };
			object[] values = { obj };
			Invoke<String>("ExistsUserCode", new HashObject(names, values), onSuccess, null);
		}

		/// <summary>
		/// 方法：ExistsUserCode
		/// 调用方式：同步
		/// </summary>
		/// <param name="obj">类别单据的ID</param>
		public String ExistsUserCode(IHashObject obj)
		{
			string[] names = { "obj" };
			object[] values = { obj };
			return Invoke<String>("ExistsUserCode", new HashObject(names, values));
		}
		
		/// <summary>
		/// 方法：AddCategory
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="obj">添加档案类别对象</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void AddCategory(IHashObject obj,WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// AddCategory has only a callback form. No blocking overload exists here.
			string[] names = { "obj" };
			object[] values = { obj };
			Invoke<bool>("AddCategory", new HashObject(names, values), onSuccess, null);
		}

		/// <summary>
		/// 方法：Save
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="obj">类别档案对象</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void Save(IHashObject obj,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Save returns a key-value object through the callback, and there is no synchronous
			// form.
			string[] names = { "obj" };
			object[] values = { obj };
			Invoke<IHashObject>("Save", new HashObject(names, values), onSuccess, null);
		}
		
		/// <summary>
		/// 方法：Add
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="obj">类别名称对象</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void Add(IHashObject obj,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Add has only a callback form, returning a key-value object.
			string[] names = { "obj" };
			object[] values = { obj };
			Invoke<IHashObject>("Add", new HashObject(names, values), onSuccess, null);
		}
		
		/// <summary>
		/// 方法：getBase
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="pdata">调用SaveData需要的参数</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void getBase(IHashObject pdata,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The server method name starts with a lowercase letter. The string must keep that
			// case.
			string[] names = { "pdata" };
			object[] values = { pdata };
			Invoke<IHashObject>("getBase", new HashObject(names, values), onSuccess, null);
		}

		/// <summary>
		/// 方法：getBase
		/// 调用方式：同步
		/// </summary>
		/// <param name="pdata">调用SaveData需要的参数</param>
		public IHashObject getBase(IHashObject pdata)
		{
			// This blocks until the server replies. The key "pdata" must match the callback
			// overload.
			string[] names = { "pdata" };
			object[] values = { pdata };
			return Invoke<IHashObject>("getBase", new HashObject(names, values));
		}
		
		/// <summary>
		/// 方法：GetAccUnitData
		/// 调用方式：异步回调
		/// </summary>
		/// <param name="PageParams">页面参数</param>
		/// <param name="onSuccess">方法成功返回调用的处理程序</param>
		public void GetAccUnitData(IHashObject PageParams,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// "PageParams" is sent with a capital P to match the server parameter. The result is
			// an untyped list.
			string[] names = { "PageParams" };
			object[] values = { PageParams };
			Invoke<System.Collections.IList>("GetAccUnitData", new HashObject(names, values), onSuccess, null);
		}	}
}
