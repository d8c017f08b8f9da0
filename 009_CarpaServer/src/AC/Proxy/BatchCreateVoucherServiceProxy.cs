/*
 * Client proxy for the BatchCreateVoucherService ajax endpoint. Each method puts its arguments
 * into a HashObject under fixed key names and forwards them through Invoke by remote method name.
 * Handler-based calls pass onSuccess to Invoke with the matching result type. The overloads
 * without a handler return Invoke's result directly. AutoFinishTemplate and doDeletedVoucher come
 * in both forms, while GetStypeID and BatchCreateVoucher exist only with a handler.
 */
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    public class BatchCreateVoucherServiceProxy : Carpa.Net.PageServiceProxy
    {
		public BatchCreateVoucherServiceProxy() : base("CarpaServer/CarpaServer.AC.BatchCreateVoucherService.ajax") { }
		
        /// <summary>
        /// Passes stypeids through unchanged as one string argument and asks for a string result;
        /// nothing is split or checked on this side.
        /// </summary>
        public void GetStypeID(string stypeids, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess){
				this.Invoke<string>("GetStypeID",new HashObject( new string[]{ "stypeids" }, new object[]{ stypeids }), onSuccess, null);
		}
    

        /// <summary>
		/// 点击确定处理相应类型的模板单据(单据未生成,生成的必须是未完成且未审核)
		/// </summary>
		/// <param name="data">{模板ID列表}</param>
		/// <param name="onSuccess">
		/// [BTypeModel] :不能取得usedtypes对象
		/// [ITemplate] :取得到模板对象
		/// [BalanceTypeModel]:取得指定的业务类型数组
		/// [IHashObject]:没有取得到指定的历史信息(完成)
		/// </param>
		public void AutoFinishTemplate(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess){
				// HashObject pairs the key array with the value array by position, so adding or
				// reordering an entry in one array without the other sends a value under the wrong
				// name.
				this.Invoke<IList>("AutoFinishTemplate",new HashObject( new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
    
		/// <summary>
		/// 点击确定处理相应类型的模板单据(单据未生成,生成的必须是未完成且未审核)
		/// </summary>
		/// <param name="data">{模板ID列表}</param>
		/// <returns>
		/// [BTypeModel] :不能取得usedtypes对象
		/// [ITemplate] :取得到模板对象
		/// [BalanceTypeModel]:取得指定的业务类型数组
		/// [IHashObject]:没有取得到指定的历史信息(完成)
		/// </returns>
		public IList AutoFinishTemplate(IHashObject data){
				// Blocking form of the call above: same remote name and key, but the IList comes
				// back as the return value instead of going to a handler.
				return this.Invoke<IList>("AutoFinishTemplate",new HashObject( new string[]{ "data" }, new object[]{ data }));
		}
		

		/// <param name="createFlag">生成标志,0:D页面生成，1：模板页面生成</param>
		/// <param name="atidObject"></param>
		/// <param name="onSuccess"></param>
		public void BatchCreateVoucher(int createFlag, IHashObject atidObject, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess){
				// createFlag is boxed into the value array as an int with no range check, so any
				// value other than the documented ones is passed on as is.
				this.Invoke<IList>("BatchCreateVoucher",new HashObject( new string[]{ "createFlag","atidObject" }, new object[]{ createFlag, atidObject }), onSuccess, null);
		}
    

        /// <summary>
		/// 点击批量删除从D页面选择单据的时候,提示批量删除
		/// </summary>
		/// <param name="billIds">单据Ids 数组转为字符串,用，分割</param>
		/// <param name="onSuccess"></param>
		public void doDeletedVoucher(string billIds, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess){
				// The IDs string is not split, trimmed or de-duplicated here; whatever the caller
				// joined is exactly what the service receives.
				this.Invoke<IHashObject>("doDeletedVoucher",new HashObject( new string[]{ "billIds" }, new object[]{ billIds }), onSuccess, null);
		}
    
		/// <summary>
		/// 点击批量删除从D页面选择单据的时候,提示批量删除
		/// </summary>
		/// <param name="billIds">单据Ids 数组转为字符串,用，分割</param>
		public IHashObject doDeletedVoucher(string billIds){
				// Returns the IHashObject directly and shares the remote name and "billIds" key
				// with the handler overload, so the two must change together.
				return this.Invoke<IHashObject>("doDeletedVoucher",new HashObject( new string[]{ "billIds" }, new object[]{ billIds }));
		}
    }
}
