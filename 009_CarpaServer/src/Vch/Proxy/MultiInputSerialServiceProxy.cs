/*
 * Client-side caller for one remote operation, SaveData, reached through the service path given to
 * the base constructor.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// 多货号明细录入 客户端调用类。
	/// </summary>
	public class MultiInputSerialServiceProxy : PageServiceProxy
	{ 
		/// <summary>
		/// MultiInputSerialService客户端调用类的构造
		/// </summary>
		public MultiInputSerialServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.MultiInputSerialService.ajax")
        { 
		}
		/// <summary>
		/// 保存数据
		/// </summary>
		/// <param name="fileInfo">fileInfo</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void SaveData(IHashObject fileInfo, WebServiceSucceedEventHandler<String> onSuccess) 
		{
			// The fileInfo object goes whole under the key fileInfo, and the String reply reaches
			// the caller only through onSuccess.
			Invoke<String>(
				"SaveData",
				new HashObject(
					new string[] { "fileInfo" },
					new object[] { fileInfo }
				),
				onSuccess,
				null
			);
		}
	}
}
