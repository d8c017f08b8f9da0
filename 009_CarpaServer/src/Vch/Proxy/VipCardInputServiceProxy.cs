using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// 卡单输入 客户端调用类。
	/// </summary>
	public class VipCardInputServiceProxy : PageServiceProxy
	{ 
		/// <summary>
		/// VipCardInputService客户端调用类的构造
		/// </summary>
		public VipCardInputServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.VipCardInputService.ajax")
        { 
		}
		/// <summary>
		/// 卡片查询
		/// </summary>
		/// <param name="vipCardNo">会员卡代码 或 二维码</param>
		/// <param name="billDate">单据的日期</param>
		/// <param name="billstypeid">当前单据类型的模板编码</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void QueryVipCard(string vipCardNo, string billDate, string billstypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
		{
			// The three keys pair by position with the three values; reordering one array without
			// the other swaps arguments silently, since all three are strings.
			Invoke<IHashObject>(
				"QueryVipCard",
				new HashObject(
					new string[] { "vipCardNo", 
						"billDate", 
						"billstypeid" },
					new object[] { vipCardNo, 
						billDate, 
						billstypeid }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 卡片查询
		/// </summary>
		/// <param name="vipCardNo">会员卡代码 或 二维码</param>
		/// <param name="billDate">单据的日期</param>
		/// <param name="billstypeid">当前单据类型的模板编码</param>
		/// <returns>[Carpa.Collections.IHashObject]</returns>
		public IHashObject QueryVipCard(string vipCardNo, string billDate, string billstypeid = "") 
		{
			// This overload blocks the caller until the server replies; its keys must stay
			// identical to the asynchronous version above.
			return Invoke<IHashObject>(
				"QueryVipCard",
				new HashObject(
					new string[] { "vipCardNo", 
						"billDate", 
						"billstypeid" },
					new object[] { vipCardNo, 
						billDate, 
						billstypeid }
				)
			);
		}
		/// <summary>
		/// 查询卡片是否能在单据类型上使用
		/// </summary>
		/// <param name="vipCardId">会员卡</param>
		/// <param name="billStypeid">当前单据</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void CheckVipCardApplyStype(string vipCardId, string billStypeid, WebServiceSucceedEventHandler<Boolean> onSuccess) 
		{
			// The key is "billStypeid" with a capital S here, unlike "billstypeid" in
			// QueryVipCard; each must match its own server method.
			Invoke<Boolean>(
				"CheckVipCardApplyStype",
				new HashObject(
					new string[] { "vipCardId", 
						"billStypeid" },
					new object[] { vipCardId, 
						billStypeid }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 查询卡片是否能在单据类型上使用
		/// </summary>
		/// <param name="vipCardId">会员卡</param>
		/// <param name="billStypeid">当前单据</param>
		/// <returns>[System.Boolean]</returns>
		public Boolean CheckVipCardApplyStype(string vipCardId, string billStypeid) 
		{
			// This overload blocks the caller until the server answers.
			return Invoke<Boolean>(
				"CheckVipCardApplyStype",
				new HashObject(
					new string[] { "vipCardId", 
						"billStypeid" },
					new object[] { vipCardId, 
						billStypeid }
				)
			);
		}
		/// <summary>
		/// 读取卡片的信息
		/// </summary>
		/// <param name="vipcardid">vipcardid</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void ReadVipCardInfo(string vipcardid, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
		{
			// The key is all lowercase "vipcardid", unlike "vipCardId" in CheckVipCardApplyStype.
			Invoke<IHashObject>(
				"ReadVipCardInfo",
				new HashObject(
					new string[] { "vipcardid" },
					new object[] { vipcardid }
				),
				onSuccess,
				null
			);
		}
	}
}
