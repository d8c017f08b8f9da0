using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    public class TerminalAdjustServiceProxy : Carpa.Net.PageServiceProxy
    {
		/// <summary>
		/// Several calls here take comma-separated ID lists in a single string.
		/// </summary>
		public TerminalAdjustServiceProxy() : base("CarpaServer/CarpaServer.AC.TerminalAdjustService.ajax") { }
		
		/// <param name="ids">业务类型id 如果有多个，请使用逗号分割</param>
		/// <param name="onSuccess">返回值不为"",及为第一个不是本期的stypeid</param>
		public void CheckSTypesPeriod(string ids, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess){
				// An empty string means every type is in the current period; otherwise the result
				// is the first stypeid that is not, so "a,b" with b off-period returns "b".
				this.Invoke<string>("CheckSTypesPeriod",new HashObject( new string[]{ "ids" }, new object[]{ ids }), onSuccess, null);
		}
    
		/// <param name="ids">业务类型id 如果有多个，请使用逗号分割</param>
		/// <returns>返回值不为"",及为第一个不是本期的stypeid</returns>
		public string CheckSTypesPeriod(string ids){
				return this.Invoke<string>("CheckSTypesPeriod",new HashObject( new string[]{ "ids" }, new object[]{ ids }));
		}
		

        /// <summary>
		/// 查询账期调整初始日期
		/// </summary>
		/// <param name="typeid">业务类型id</param>
		/// <param name="onSuccess">正常情况下返回调整的初始日期，账期日期验证异常或者没有账期情况下返回""</param>
		public void CheckCurrentDate(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess){
				// A returned "" covers both failed date checks and the case of no period at all,
				// so callers cannot tell the two apart.
				this.Invoke<string>("CheckCurrentDate",new HashObject( new string[]{ "typeid" }, new object[]{ typeid }), onSuccess, null);
		}
    
		/// <summary>
		/// 查询账期调整初始日期
		/// </summary>
		/// <param name="typeid">业务类型id</param>
		/// <returns>正常情况下返回调整的初始日期，账期日期验证异常或者没有账期情况下返回""</returns>
		public string CheckCurrentDate(string typeid){
				return this.Invoke<string>("CheckCurrentDate",new HashObject( new string[]{ "typeid" }, new object[]{ typeid }));
		}
		

        /// <summary>
		/// 调整
		/// </summary>
		/// <param name="data">
		/// 	inClassIDs: 多选按钮click事件触发时select1/select2 options 已选中值
		///  	inTypeid:  业务类型id
		/// 	modeType:  调整模式
		/// 				ONLY_PERIOD,仅调整账期
		/// 				OPEN_UNVOUCHED_VOUCHED,启用并调整启用账期－传票未反审核、传票已反审核，已审核的业务不能启用且不影响项目
		/// 				MODIFY_RUANGE,只更改范围
		/// 				UN_USED,全部停用
		/// 				DELETE_CLEAR_MIDDLE清理全部中间数据
		/// 				CLEAR_MIDDLE_UN_AUDITED清理未审核中间数据,
		/// 				CLEAR_MIDDLE_AUDITED清理已审核中间数据
		/// 	fperiod:  账期日期
		/// 	rate:     放齐角度
		/// 	previousPeriodInstomiddle:  上期加工到本期
		/// 	previousPeriodMiddletoin：  本期加工到上期
		/// 	stypeIDs:  业务类型,多个业务类型使用逗号分隔
		/// 	selecyName： 组织范围名字
		/// 	selectID:   组织范围ID
		/// </param>
		/// <param name="onSuccess"></param>
		public void Adjust(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess){
				// The modeType entry selects the operation, so the other keys that matter depend
				// on it; the result is an untyped list.
				this.Invoke<IList>("Adjust",new HashObject( new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
    

        /// <summary>
		/// 更改范围
		/// </summary>
		/// <param name="data">
		///    modeType: 显示提示框
		///    inClassIDs: 组织范围范围
		///    adjustSTypeIds: 需要更改的业务类型
		///    selectID:组织范围ID
		///    selecyName： 组织范围名字
		///   </param>
		/// <param name="onSuccess"></param>
		public void ModifyRate(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess){
				// Despite the name, this call changes the scope and expects the same selectID and
				// selecyName keys, spelled as shown.
				this.Invoke<bool>("ModifyRate",new HashObject( new string[]{ "data" }, new object[]{ data }), onSuccess, null);
		}
    }
}
