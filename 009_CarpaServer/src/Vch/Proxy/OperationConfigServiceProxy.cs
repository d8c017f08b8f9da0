/*
 * Proxy for OperationConfigService, whose address spells the namespace as lowercase vch. Most
 * calls come in pairs: a callback overload that returns nothing, and a direct overload. The direct
 * overload either returns a value from Invoke<T> or, for changeSysConfig, ChangeConfig and
 * SaveSettings, calls Invoke with no handler and returns nothing. Both overloads in a pair build
 * the same keys in the same order, so a change to one key list needs the same change in its
 * partner. SaveStockSettings and DeleteStockSettings exist only in callback form and report an
 * Int32.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.vch.Proxy
{
	/// <summary>
	/// OperationConfigService 的服务代理类
	/// </summary>
	public class OperationConfigServiceProxy : PageServiceProxy {
	
		/// <summary>
		/// 构造OperationConfigService服务的代理
		/// </summary>
		public OperationConfigServiceProxy() :base("CarpaServer/CarpaServer.vch.OperationConfigService.ajax") {
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="branchID">数据参数</param>
		/// <param name="businessType">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void GetBranchParams(System.String branchID, System.Int32 businessType, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// branchID is a string and businessType is an Int32, and both are boxed into the
			// object array at the indexes that match their keys.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"branchID", "businessType"}, new object[]{branchID, businessType});
			// The reply reaches onSuccess typed as IHashObject.
			base.Invoke("GetBranchParams", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="branchID">数据参数</param>
		/// <param name="businessType">数据参数</param>
		/// <returns>返回值</returns>
		public Carpa.Collections.IHashObject GetBranchParams(System.String branchID, System.Int32 businessType) {
			// Uses the same keys as the callback overload above; only the way the result comes
			// back differs.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"branchID", "businessType"}, new object[]{branchID, businessType});
			// Returns the IHashObject produced by Invoke<IHashObject> directly to the caller.
			return base.Invoke<Carpa.Collections.IHashObject>("GetBranchParams", invokeParams);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="businessType">数据参数</param>
		/// <param name="controlName">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void GetSizePrintConfig(System.Int32 businessType, System.String controlName, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// Here businessType comes first and controlName second; the key order follows the
			// parameter order, so the pairing by position holds.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"businessType", "controlName"}, new object[]{businessType, controlName});
			base.Invoke("GetSizePrintConfig", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="businessType">数据参数</param>
		/// <param name="controlName">数据参数</param>
		/// <returns>返回值</returns>
		public System.Int32 GetSizePrintConfig(System.Int32 businessType, System.String controlName) {
			// In this direct form, the Int32 from Invoke<Int32> is returned without further
			// handling.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"businessType", "controlName"}, new object[]{businessType, controlName});
			return base.Invoke<System.Int32>("GetSizePrintConfig", invokeParams);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="businessType">数据参数</param>
		/// <param name="controlName">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void GetSYKSDYConfig(System.Int32 businessType, System.String controlName, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// GetSYKSDYConfig packs its arguments exactly like GetSizePrintConfig; only the remote
			// method name passed to Invoke differs.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"businessType", "controlName"}, new object[]{businessType, controlName});
			base.Invoke("GetSYKSDYConfig", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="businessType">数据参数</param>
		/// <param name="controlName">数据参数</param>
		/// <returns>返回值</returns>
		public System.Int32 GetSYKSDYConfig(System.Int32 businessType, System.String controlName) {
			// Returns the Int32 from Invoke<Int32>, using the same keys as the callback form.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"businessType", "controlName"}, new object[]{businessType, controlName});
			return base.Invoke<System.Int32>("GetSYKSDYConfig", invokeParams);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="stats">数据参数</param>
		/// <param name="businessType">数据参数</param>
		/// <param name="controlName">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void changeSysConfig(System.String stats, System.Int32 businessType, System.String controlName, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// Three values go out: stats as a string, businessType as an Int32 and controlName as
			// a string, each at the index of its key.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"stats", "businessType", "controlName"}, new object[]{stats, businessType, controlName});
			// The handler is the non-generic WebServiceSucceedEventHandler, so onSuccess receives
			// no typed result.
			base.Invoke("changeSysConfig", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="stats">数据参数</param>
		/// <param name="businessType">数据参数</param>
		/// <param name="controlName">数据参数</param>
		public void changeSysConfig(System.String stats, System.Int32 businessType, System.String controlName) {
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"stats", "businessType", "controlName"}, new object[]{stats, businessType, controlName});
			// No handler is given and the method returns void, so the caller receives nothing from
			// this two-argument Invoke.
			base.Invoke("changeSysConfig", invokeParams);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="param">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void ChangeConfig(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// The whole param map is a single value under the key param.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"param"}, new object[]{param});
			base.Invoke("ChangeConfig", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="param">数据参数</param>
		public void ChangeConfig(Carpa.Collections.IHashObject param) {
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"param"}, new object[]{param});
			// No handler is passed and nothing is returned to the caller.
			base.Invoke("ChangeConfig", invokeParams);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="param">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void SaveSettings(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
			// SaveSettings shares the param key and handler shape with ChangeConfig; only the
			// method name differs.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"param"}, new object[]{param});
			base.Invoke("SaveSettings", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="param">数据参数</param>
		public void SaveSettings(Carpa.Collections.IHashObject param) {
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"param"}, new object[]{param});
			// In this handler-free form, the caller gets no result back from the method.
			base.Invoke("SaveSettings", invokeParams);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="data">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void SaveStockSettings(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// Sends the map under the key data, and the callback gets an Int32.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data});
			base.Invoke("SaveStockSettings", invokeParams, onSuccess);
		}
		
		/// <summary>
		/// 调用远程服务函数
		/// <param name="data">数据参数</param>
		/// <param name="onSuccess">异步回调的函数</param>
		public void DeleteStockSettings(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// Same packing as SaveStockSettings; only the method name DeleteStockSettings sets the
			// two apart.
			Carpa.Collections.HashObject invokeParams = new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data});
			base.Invoke("DeleteStockSettings", invokeParams, onSuccess);
		}
	}
}
