/*
 * Wraps calls to the EmployeeLineService page, whose path is fixed in the constructor. Each method
 * packs its arguments into a HashObject keyed by parameter name and passes it, with a method-name
 * string, to the inherited Invoke. GetSerVisible and getRelationCount each come in two forms: one
 * hands the typed result to onSuccess, the other returns it directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-07-03 11:11:37
//

namespace CarpaServer.Base.Proxy {
	//生成的 FlowServiceProxy
	public class EmployeeLineServiceProxy : Carpa.Net.PageServiceProxy {
		
		public EmployeeLineServiceProxy():
			base("CarpaServer/CarpaServer.Base.EmployeeLineService.ajax") {
		}
		// 拼接Sql语句保存
		public void Save( IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler< bool >  onSuccess ){
			// Save exists only in this callback form, so its bool result reaches the caller solely
			// through onSuccess.
			base.Invoke< bool >("Save",new Carpa.Collections.HashObject( new string[]{ "obj" } , new object[]{ obj } ), onSuccess );
		}
		// 获取序列化信息
		public void GetSerVisible( Carpa.Net.WebServiceSucceedEventHandler< bool >  onSuccess ){
			base.Invoke< bool >("GetSerVisible",new Carpa.Collections.HashObject( ), onSuccess );
		}
		// 获取序列化信息
		public bool GetSerVisible( ){
			return base.Invoke< bool >("GetSerVisible",new Carpa.Collections.HashObject( ) );
		}
		//删除
		public void Delete( IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler< bool >  onSuccess ){
			// The key array and the value array pair up by position, so obj and pagerId must stay
			// in the same order in both.
			base.Invoke< bool >("Delete",new Carpa.Collections.HashObject( new string[]{ "obj" , "pagerId" } , new object[]{ obj , pagerId } ), onSuccess );
		}
		//根据员工ID查找是否为操作员  是否存在门店
		public void getRelationCount( string strEtypeId, Carpa.Net.WebServiceSucceedEventHandler< IHashObject >  onSuccess ){
			base.Invoke< IHashObject >("getRelationCount",new Carpa.Collections.HashObject( new string[]{ "strEtypeId" } , new object[]{ strEtypeId } ), onSuccess );
		}
		//根据员工ID查找是否为操作员  是否存在门店
		public IHashObject getRelationCount( string strEtypeId){
			return base.Invoke< IHashObject >("getRelationCount",new Carpa.Collections.HashObject( new string[]{ "strEtypeId" }, new object[]{ strEtypeId } ) );
		}
	}
}
