using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// 号码草稿生成 客户端调用类。
	/// </summary>
	public class ProduceModelDraftServiceProxy : PageServiceProxy
	{ 
		/// <summary>
		/// ProduceModelDraftService客户端调用类的构造
		/// </summary>
		public ProduceModelDraftServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.ProduceModelDraftService.ajax")
        { 
		}
		/// <summary>
		/// 草稿自动填报
		/// </summary>
		/// <param name="nid">货号</param>
		/// <param name="qty">单位数量</param>
		/// <param name="ktypeid">店铺ID</param>
		/// <param name="ktypeid1">店铺ID</param>
		/// <param name="ntype">销售类型ID</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void AutoCaoGao(string nid, decimal qty, string ktypeid, string ktypeid1, string ntype, WebServiceSucceedEventHandler<IList> onSuccess) 
		{
			// Five values pair by position with five keys; ktypeid and ktypeid1 are both strings,
			// so swapping them compiles but sends the wrong stores. qty is sent as a decimal,
			// keeping its exact value.
			Invoke<IList>(
				"AutoCaoGao",
				new HashObject(
					new string[] { "nid", 
						"qty", 
						"ktypeid", 
						"ktypeid1", 
						"ntype" },
					new object[] { nid, 
						qty, 
						ktypeid, 
						ktypeid1, 
						ntype }
				),
				onSuccess,
				null
			);
		}
	}
}
