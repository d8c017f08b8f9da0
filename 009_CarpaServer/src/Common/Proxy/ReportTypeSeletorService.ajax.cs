/*
 * Client proxy for a lookup service in which most remote operations get a pair of methods: one
 * blocks and returns the result, the other returns at once and passes the result to an onSuccess
 * callback. Every method builds a HashObject from two parallel arrays, key names and argument
 * values in matching order, and hands it to the inherited Invoke along with the operation name.
 * Most operations return an IHashObject, but QuerySMSUserInfo returns an IList. No state is kept
 * between calls, so the methods can be called in any order.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy {
	/// <summary>
	/// 单据单据信息获取类 ReportTypeSeletorService WEB服务代理
	/// </summary>
	public class ReportTypeSeletorServiceProxy : Carpa.Net.PageServiceProxy {
		
		/// <summary>
		/// Every method below shares this one service path, since none of them supplies its own.
		/// </summary>
		public ReportTypeSeletorServiceProxy() : base("CarpaServer/CarpaServer.Common.ReportTypeSeletorService.ajax") {
		}
		
		/// <summary>
		/// 单据单据信息获取报方法
		/// </summary>
		/// <param name="dbtype"></param>
		/// <param name="queryCode"></param>
		/// <param name="onSuccess"></param>
		public void BillQueryBaseInfo(string dbtype,string queryCode, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Keys and values are paired by position: dbtype goes with the first key and queryCode
			// with the second. Reordering only one of the two arrays would swap the arguments.
			this.Invoke<Carpa.Collections.IHashObject>(
				"BillQueryBaseInfo", new Carpa.Collections.HashObject(new string[]{"dbtype","queryCode"}, new object[]{dbtype,queryCode}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 单据单据信息获取报方法
		/// </summary>
		/// <param name="dbtype"></param>
		/// <param name="queryCode"></param>
		public Carpa.Collections.IHashObject BillQueryBaseInfo(string dbtype,string queryCode) {
			// Blocking form of the same call; it returns whatever IHashObject Invoke yields, with
			// no check or conversion added.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"BillQueryBaseInfo", new Carpa.Collections.HashObject(new string[]{"dbtype","queryCode"}, new object[]{dbtype,queryCode})
			);
		}
		
		/// <summary>
		/// 查询短信配置信息
		/// </summary>
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		/// <param name="onSuccess"></param>
		public void QuerySMSUserInfo(int type,string queryCode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// type is an int, so it is boxed into the object array. For example, type 2 with
			// queryCode "A01" gives the entries type=2 and queryCode="A01". The result is an
			// IList, not a hash.
			this.Invoke<System.Collections.IList>(
				"QuerySMSUserInfo", new Carpa.Collections.HashObject(new string[]{"type","queryCode"}, new object[]{type,queryCode}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 查询短信配置信息
		/// </summary>
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		public System.Collections.IList QuerySMSUserInfo(int type,string queryCode) {
			// Blocking counterpart that returns the IList directly.
			return this.Invoke<System.Collections.IList>(
				"QuerySMSUserInfo", new Carpa.Collections.HashObject(new string[]{"type","queryCode"}, new object[]{type,queryCode})
			);
		}
		
		/// <summary>
		/// 通用单据表的基本信息获取方法
		/// </summary>
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		/// <param name="onSuccess"></param>
		public void QueryBaseInfo(string type,string queryCode, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Unlike in QuerySMSUserInfo, type is a string here, so the same key name type carries
			// a string value for this operation.
			this.Invoke<Carpa.Collections.IHashObject>(
				"QueryBaseInfo", new Carpa.Collections.HashObject(new string[]{"type","queryCode"}, new object[]{type,queryCode}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 通用单据表的基本信息获取方法
		/// </summary>
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		public Carpa.Collections.IHashObject QueryBaseInfo(string type,string queryCode) {
			// Returns the IHashObject to the caller instead of passing it through a callback.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"QueryBaseInfo", new Carpa.Collections.HashObject(new string[]{"type","queryCode"}, new object[]{type,queryCode})
			);
		}
		
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		/// <param name="showStopk"></param>
		/// <param name="onSuccess"></param>
		public void QueryBaseInfoForK(string type,string queryCode,string showStopk, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Adds a third key, showStopk, which is typed as a string rather than a bool; the
			// callback receives the IHashObject.
			this.Invoke<Carpa.Collections.IHashObject>(
				"QueryBaseInfoForK", new Carpa.Collections.HashObject(new string[]{"type","queryCode","showStopk"}, new object[]{type,queryCode,showStopk}), onSuccess, null
			);
		}
		
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		/// <param name="showStopk"></param>
		public Carpa.Collections.IHashObject QueryBaseInfoForK(string type,string queryCode,string showStopk) {
			// Uses the same three keys in the same order as the asynchronous overload, so both
			// forms build identical parameter sets.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"QueryBaseInfoForK", new Carpa.Collections.HashObject(new string[]{"type","queryCode","showStopk"}, new object[]{type,queryCode,showStopk})
			);
		}
		
		/// <summary>
		/// 通用单据表的基本信息获取方法
		/// </summary>
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		/// <param name="verifyid"></param>
		/// <param name="onSuccess"></param>
		public void QueryBaseInfoForVoucherbill(string type,string queryCode,string verifyid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Adds verifyid after type and queryCode; all three are strings and are placed into
			// the array unconverted.
			this.Invoke<Carpa.Collections.IHashObject>(
				"QueryBaseInfoForVoucherbill", new Carpa.Collections.HashObject(new string[]{"type","queryCode","verifyid"}, new object[]{type,queryCode,verifyid}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 通用单据表的基本信息获取方法
		/// </summary>
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		/// <param name="verifyid"></param>
		public Carpa.Collections.IHashObject QueryBaseInfoForVoucherbill(string type,string queryCode,string verifyid) {
			// Blocking form with the same key order: type, queryCode, verifyid.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"QueryBaseInfoForVoucherbill", new Carpa.Collections.HashObject(new string[]{"type","queryCode","verifyid"}, new object[]{type,queryCode,verifyid})
			);
		}
		
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		/// <param name="isservice"></param>
		/// <param name="iscombination"></param>
		/// <param name="verifyid"></param>
		/// <param name="onSuccess"></param>
		public void QueryBaseInfoForVoucherbillService(string type,string queryCode,string isservice,string iscombination,string verifyid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Five string arguments map to five keys. isservice and iscombination are strings, so
			// callers pass them as text rather than as bool values.
			this.Invoke<Carpa.Collections.IHashObject>(
				"QueryBaseInfoForVoucherbillService", new Carpa.Collections.HashObject(new string[]{"type","queryCode","isservice","iscombination","verifyid"}, new object[]{type,queryCode,isservice,iscombination,verifyid}), onSuccess, null
			);
		}
		
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		/// <param name="isservice"></param>
		/// <param name="iscombination"></param>
		/// <param name="verifyid"></param>
		public Carpa.Collections.IHashObject QueryBaseInfoForVoucherbillService(string type,string queryCode,string isservice,string iscombination,string verifyid) {
			// Synchronous counterpart; both arrays hold five items here, one value for each key.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"QueryBaseInfoForVoucherbillService", new Carpa.Collections.HashObject(new string[]{"type","queryCode","isservice","iscombination","verifyid"}, new object[]{type,queryCode,isservice,iscombination,verifyid})
			);
		}
		
		/// <summary>
		/// 根据条码获得组装规则Ver2.2
		/// </summary>
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		/// <param name="verifyid"></param>
		/// <param name="onSuccess"></param>
		public void QueryBaseInfoForVoucherbillByNewTC(string type,string queryCode,string verifyid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Uses the same three keys as QueryBaseInfoForVoucherbill under a different operation
			// name, so only the string literal tells the two calls apart.
			this.Invoke<Carpa.Collections.IHashObject>(
				"QueryBaseInfoForVoucherbillByNewTC", new Carpa.Collections.HashObject(new string[]{"type","queryCode","verifyid"}, new object[]{type,queryCode,verifyid}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 根据条码获得组装规则Ver2.2
		/// </summary>
		/// <param name="type"></param>
		/// <param name="queryCode"></param>
		/// <param name="verifyid"></param>
		public Carpa.Collections.IHashObject QueryBaseInfoForVoucherbillByNewTC(string type,string queryCode,string verifyid) {
			// Blocking form that returns the IHashObject for the ByNewTC operation.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"QueryBaseInfoForVoucherbillByNewTC", new Carpa.Collections.HashObject(new string[]{"type","queryCode","verifyid"}, new object[]{type,queryCode,verifyid})
			);
		}
		
		/// <summary>
		/// 查询会员卡信息
		/// </summary>
		/// <param name="queryCode"></param>
		/// <param name="stypeid"></param>
		/// <param name="onSuccess"></param>
		public void QueryCard(string queryCode,string stypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// Two keys, queryCode then stypeid; unlike the QueryBaseInfo family, there is no type
			// key.
			this.Invoke<Carpa.Collections.IHashObject>(
				"QueryCard", new Carpa.Collections.HashObject(new string[]{"queryCode","stypeid"}, new object[]{queryCode,stypeid}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 查询会员卡信息
		/// </summary>
		/// <param name="queryCode"></param>
		/// <param name="stypeid"></param>
		public Carpa.Collections.IHashObject QueryCard(string queryCode,string stypeid) {
			// Synchronous version with the same two keys.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"QueryCard", new Carpa.Collections.HashObject(new string[]{"queryCode","stypeid"}, new object[]{queryCode,stypeid})
			);
		}
		
		/// <summary>
		/// 查询账簿信息
		/// </summary>
		/// <param name="queryCode"></param>
		/// <param name="stypeid"></param>
		/// <param name="chooseFather"></param>
		/// <param name="isdelete"></param>
		/// <param name="onSuccess"></param>
		public void QueryAccount(string queryCode,string stypeid,bool chooseFather,bool isdelete, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// chooseFather and isdelete are bools and are boxed into the value array. For example,
			// chooseFather true and isdelete false give the entries chooseFather=true and
			// isdelete=false beside the two strings.
			this.Invoke<Carpa.Collections.IHashObject>(
				"QueryAccount", new Carpa.Collections.HashObject(new string[]{"queryCode","stypeid","chooseFather","isdelete"}, new object[]{queryCode,stypeid,chooseFather,isdelete}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 查询账簿信息
		/// </summary>
		/// <param name="queryCode"></param>
		/// <param name="stypeid"></param>
		/// <param name="chooseFather"></param>
		/// <param name="isdelete"></param>
		public Carpa.Collections.IHashObject QueryAccount(string queryCode,string stypeid,bool chooseFather,bool isdelete) {
			// Blocking form with the same four keys in the same order.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"QueryAccount", new Carpa.Collections.HashObject(new string[]{"queryCode","stypeid","chooseFather","isdelete"}, new object[]{queryCode,stypeid,chooseFather,isdelete})
			);
		}
		
		/// <summary>
		/// 查询带辅助信息账簿信息
		/// </summary>
		/// <param name="queryCode"></param>
		/// <param name="assistcheckitems"></param>
		/// <param name="assistcheckitemcount"></param>
		/// <param name="stypeid"></param>
		/// <param name="onSuccess"></param>
		public void QueryAccountWithItem(string queryCode,string assistcheckitems,int assistcheckitemcount,string stypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// assistcheckitems is a string and assistcheckitemcount is an int under its own key.
			// For example, an items string with a count of 3 gives four entries in all, together
			// with queryCode and stypeid.
			this.Invoke<Carpa.Collections.IHashObject>(
				"QueryAccountWithItem", new Carpa.Collections.HashObject(new string[]{"queryCode","assistcheckitems","assistcheckitemcount","stypeid"}, new object[]{queryCode,assistcheckitems,assistcheckitemcount,stypeid}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 查询带辅助信息账簿信息
		/// </summary>
		/// <param name="queryCode"></param>
		/// <param name="assistcheckitems"></param>
		/// <param name="assistcheckitemcount"></param>
		/// <param name="stypeid"></param>
		public Carpa.Collections.IHashObject QueryAccountWithItem(string queryCode,string assistcheckitems,int assistcheckitemcount,string stypeid) {
			// Synchronous counterpart that keeps the order queryCode, assistcheckitems,
			// assistcheckitemcount, stypeid.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"QueryAccountWithItem", new Carpa.Collections.HashObject(new string[]{"queryCode","assistcheckitems","assistcheckitemcount","stypeid"}, new object[]{queryCode,assistcheckitems,assistcheckitemcount,stypeid})
			);
		}
		
		/// <summary>
		/// 代配客户信息
		/// </summary>
		/// <param name="issell"></param>
		/// <param name="filter"></param>
		/// <param name="onSuccess"></param>
		public void BelvoVelBtypeInfo(bool issell,string filter, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// issell is a bool and filter is a string; each is stored as it is under its own key.
			this.Invoke<Carpa.Collections.IHashObject>(
				"BelvoVelBtypeInfo", new Carpa.Collections.HashObject(new string[]{"issell","filter"}, new object[]{issell,filter}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 代配客户信息
		/// </summary>
		/// <param name="issell"></param>
		/// <param name="filter"></param>
		public Carpa.Collections.IHashObject BelvoVelBtypeInfo(bool issell,string filter) {
			// Returns the IHashObject directly instead of through onSuccess.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"BelvoVelBtypeInfo", new Carpa.Collections.HashObject(new string[]{"issell","filter"}, new object[]{issell,filter})
			);
		}
		
		/// <summary>
		/// 获取商品信息 查询时候使用
		/// </summary>
		/// <param name="par"></param>
		/// <param name="onSuccess"></param>
		public void GetQueryIsVerifyStypeData(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// par is wrapped whole as one value, so the HashObject has a single entry, par, whose
			// value is the caller's hash.
			this.Invoke<Carpa.Collections.IHashObject>(
				"GetQueryIsVerifyStypeData", new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}), onSuccess, null
			);
		}
		
		/// <summary>
		/// 获取商品信息 查询时候使用
		/// </summary>
		/// <param name="par"></param>
		public Carpa.Collections.IHashObject GetQueryIsVerifyStypeData(Carpa.Collections.IHashObject par) {
			// Blocking form of the same single-entry call.
			return this.Invoke<Carpa.Collections.IHashObject>(
				"GetQueryIsVerifyStypeData", new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par})
			);
		}
	}
}
