/*
 * Calls the EnoughDiscountShowService page through one operation, GetRuleData. It sends a param
 * record and yields an IHashObject, either to onSuccess or as a return value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2012-10-24 10:23:28
//

namespace CarpaServer.PromoForBill.Proxy {
	//生成的 FlowServiceProxy
	public class EnoughDiscountShowServiceProxy : Carpa.Net.PageServiceProxy {
		
		//获取规则数据
		public void GetRuleData( IHashObject param, Carpa.Net.WebServiceSucceedEventHandler< IHashObject >  onSuccess ){
			base.Invoke< IHashObject >("GetRuleData",new Carpa.Collections.HashObject( new string[]{ "param" } , new object[]{ param } ), onSuccess );
		}
		//获取规则数据
		public IHashObject GetRuleData( IHashObject param){
			return base.Invoke< IHashObject >("GetRuleData",new Carpa.Collections.HashObject( new string[]{ "param" }, new object[]{ param } ) );
		}
		/// <summary>
		/// The constructor is placed after the methods, but this has no effect, because the path is
		/// set whenever an instance is built.
		/// </summary>
		public EnoughDiscountShowServiceProxy():
			base("CarpaServer/CarpaServer.PromoForBill.EnoughDiscountShowService.ajax") {
		}
	}
}
