/*
 * Holds the header fields of one bill for import and writes them as a new bill index row. A caller
 * creates the model, assigns dbHelper and whichever public fields apply, then calls Save. Save
 * adds one named parameter per value, runs Gp_InsertBillIndex, and turns the return value into the
 * new bill number plus an error message. Several parameters are sent as constants or through
 * sentinel conversions rather than straight from the fields. The private flags keep their initial
 * values, because nothing in the class assigns them.
 */
using System;


namespace CarpaServer.ImportService.BillModel
{
	/// <summary>
	/// Every field starts at an empty string, zero, -1 or another fixed default, so a partly filled
	/// model still sends a defined value for most of the parameters Save adds.
	/// </summary>
	public class BaseBillIndexModel
	{
		/// <summary>
		/// This must be set before Save is called: it collects every parameter and runs the insert.
		/// Save begins no transaction of its own, so any transaction has to be begun on this helper
		/// by the caller.
		/// </summary>
		public Galbenia.Web.Script.DbHelper dbHelper;

		/// <summary>
		/// 单据编码
		/// </summary>
		public string BillCode= string.Empty;

		/// <summary>
		/// 单据日期
		/// </summary>
		public DateTime BillDate;

		/// <summary>
		/// 最后修改时间
		/// </summary>
		public DateTime LastUpdateTime;

		/// <summary>
		/// 审核时间
		/// </summary>
		public DateTime CheckTime;

		/// <summary>
		/// 过账时间
		/// </summary>
		public DateTime PostTime;

		/// <summary>
		/// 单据类型
		/// </summary>
		public int BillType=0;

		/// <summary>
		/// 摘要
		/// </summary>
		public string Comment = string.Empty;

		/// <summary>
		/// 往来科目编码
		/// </summary>
		public string AtypeId = string.Empty;

		/// <summary>
		/// 项目编码
		/// </summary>
		public string PtypeId = string.Empty;

		/// <summary>
		/// 往来户编码
		/// </summary>
		public string BtypeId = string.Empty;

		/// <summary>
		/// 员工编码
		/// </summary>
		public string EtypeId = string.Empty;

		/// <summary>
		/// 仓库编码
		/// </summary>
		public string KtypeId = string.Empty;

		/// <summary>
		/// 调入仓库编码
		/// </summary>
		public string KtypeId2 = string.Empty;

		/// <summary>
		/// 是否已审核
		/// </summary>
		private char IfCheck = 'f';

		/// <summary>
		/// 审核人姓名
		/// </summary>
		public string Checke = string.Empty;

		/// <summary>
		/// 总(外币)金额
		/// </summary>
		public decimal TotalMoney = 0;

		/// <summary>
		/// 总(本币)金额
		/// </summary>
		public decimal TotalInMoney = 0;

		/// <summary>
		/// 总数量
		/// </summary>
		public decimal TotalQty = 0;

		/// <summary>
		/// 税额
		/// </summary>
		public decimal Tax = 0;

		/// <summary>
		/// 会计期间
		/// </summary>
		public int Period = 0;

		/// <summary>
		/// 摘要
		/// </summary>
		public string Explain = string.Empty;

		private int RedWord = 0;//单据是否红冲，取值：负整数(被红冲）；非0整数(已红冲单据）；0(未红冲）
		private bool Draft=true;//是否已存稿

		/// <summary>
		/// 物流单号
		/// </summary>
		public string WayBillCode = string.Empty;

		/// <summary>
		/// 件数
		/// </summary>
		public string GoodsNumber=string.Empty;

		/// <summary>
		/// 包装方式
		/// </summary>
		public string PackWay=string.Empty;

		/// <summary>
		/// 电话
		/// </summary>
		public string Tel = string.Empty;

		/// <summary>
		/// 组号
		/// </summary>
		public int TeamNo=0;

		/// <summary>
		/// 提前提醒天数
		/// </summary>
		public int AlertDay=0;

		/// <summary>
		/// 待完成数量
		/// </summary>
		public decimal CompleteTotal=0;

		/// <summary>
		/// ID编码
		/// </summary>
		public decimal Id = 0;

		/// <summary>
		/// 是否禁止资金
		/// </summary>
		public char IfStopMoney=' ';

		/// <summary>
		/// 优惠金额
		/// </summary>
		public decimal PreferenceMoney=0;

		/// <summary>
		/// 部门
		/// </summary>
		public string DTypeId = string.Empty;

		/// <summary>
		/// 积分变动
		/// </summary>
		public int Jf=0;

		/// <summary>
		/// 会员卡号id
		/// </summary>
		public int VipCardId=-1;
        
		/// <summary>
		/// 会员卡充值金额
		/// </summary>
		public decimal VipCZMoney=0;

		/// <summary>
		/// 结算方式
		/// </summary>
		public char JsStyle=' ';

		/// <summary>
		/// 结算状态
		/// </summary>
		public char JsState=' ';

		/// <summary>
		/// 调出仓库编码3
		/// </summary>
		public string KTypeId3 = string.Empty;

		/// <summary>
		/// 联系人
		/// </summary>
		public string LinkMan = string.Empty;

		/// <summary>
		/// 联系电话
		/// </summary>
		public string LinkTel = string.Empty;

		/// <summary>
		/// 联系地点
		/// </summary>
		public string LinkAddr = string.Empty;

		/// <summary>
		/// 维修人
		/// </summary>
		public string WxManId = string.Empty;

		/// <summary>
		/// 借件单号（-1时无用）
		/// </summary>
		public int JieJianBillNumberId=-1;

		/// <summary>
		/// 借件ID
		/// </summary>
		public int JieJianId=-1;

		/// <summary>
		/// 借件状态
		/// </summary>
		public int JieJianState=0;

		/// <summary>
		/// 报修单号（-1时无用）
		/// </summary>
		public int BaoXiuBillNumberID=-1;
		
		/// <summary>
		/// 报修ID
		/// </summary>
		public int BaoXiuID=-1;

		/// <summary>
        /// 购买日期
		/// </summary>
		public  DateTime BuyDate=DateTime.MinValue;

		/// <summary>
		/// 序列号
		/// </summary>
		public string Serial=string.Empty;

		/// <summary>
		/// 维修费用
		/// </summary>
		public decimal WxTotal=0;

		/// <summary>
		/// 维修情况
		/// </summary>
		public string ErrDes=string.Empty;

		/// <summary>
		/// 是否隐藏借件信息
		/// </summary>
		public int IfHideJieJian=0;

		/// <summary>
		/// 是否维修单
		/// </summary>
		public int IfWX=0;

		/// <summary>
		/// 是否年度单据
		/// </summary>
		public int IfYearBill=0;

		/// <summary>
		/// 制单人
		/// </summary>
		public string Poster = string.Empty;

		/// <summary>
		/// 品牌编码
		/// </summary>
		public string StypeId = string.Empty;

		/// <summary>
		/// 上次单据
		/// </summary>
		public decimal FromBillNumberId=0;

		/// <summary>
		/// 是否成本调价
		/// </summary>
		public bool CostSale=false;

		/// <summary>
		/// 直接调拨方式
		/// </summary>
		public int OtherInOutType=-1;//直接调拨方式

		/// <summary>
		/// pos单据类型
		/// </summary>
		public int PosBillType=0;//pos单据类型

		/// <summary>
		/// 修改人
		/// </summary>
		public string UpdateE=string.Empty;

		/// <summary>
		/// 标准收费方式
		/// </summary>
		public int ShareMode=0;//标准收费方式

		/// <summary>
		/// 运输方编码
		/// </summary>
		public string TransportId = string.Empty;

		/// <summary>
		/// 检查未通过数量
		/// </summary>
		public int CWCheck=0;

		/// <summary>
		/// 是否定价销售
		/// </summary>
		public int IfBargainOn=0;//是否定价销售

		/// <summary>
		/// 是否多账户
		/// </summary>		
		public int IfMulAccount=0;

		/// <summary>
		/// 是否包含运费
		/// </summary>
		public int IsFreightMoney=0;

		/// <summary>
		/// 发货地
		/// </summary>
		public string FreightAddr = string.Empty;

		/// <summary>
		/// 收货人
		/// </summary>
		public string FreightPerson = string.Empty;

		/// <summary>
		/// 收货人电话
		/// </summary>
		public string FreightTel = string.Empty;

		/// <summary>
		///是否开具发票 
		/// </summary>
		public int IfInvoice = 0;

		/// <summary>
		/// 自定义字段1数据
		/// </summary>
		public string UF1 = string.Empty;

		/// <summary>
		/// 自定义字段2数据
		/// </summary>
		public string UF2 = string.Empty;

		/// <summary>
		/// 自定义字段3数据
		/// </summary>
		public string UF3 = string.Empty;

		/// <summary>
		/// 自定义字段4数据
		/// </summary>
		public string UF4 = string.Empty;

		/// <summary>
		/// 自定义字段5数据
		/// </summary>
		public string UF5 = string.Empty;

		/// <summary>
		/// 期初单据标识
		/// </summary>
		private bool IsIni=true;

		/// <summary>
		/// 往来科目编码1
		/// </summary>
		public string AtypeId1 = string.Empty;

		/// <summary>
		/// 往来部门编码
		/// </summary>
		public string DealBtypeId = string.Empty;

		/// <summary>
		/// 所在分店
		/// </summary>
		public int Cid=0;

		/// <summary>
		/// 折算率
		/// </summary>
		public decimal Rate=0;

		/// <summary>
		/// 总(外币)金额
		/// </summary>
		public decimal NTotalMoney=0;

		/// <summary>
		/// 总(本币)金额
		/// </summary>
		public decimal NTotalInMoney=0;

		/// <summary>
		/// 优惠金额(本位币)
		/// </summary>
		public decimal NPreferenceMoney=0;

		/// <summary>
		/// 会员卡充值(本位币)
		/// </summary>
		public decimal NVipCZMoney=0;

		/// <summary>
		/// 初始业务经费
		/// </summary>
		public int BillProperty=-1;

		/// <summary>
		/// 实收刷卡金额
		/// </summary>
		public decimal NCompleteTotal=0;

		/// <summary>
		/// 是否员工当天盘点
		/// </summary>
		public int ATId=0;

		/// <summary>
		/// 是否货到型POS盘点
		/// </summary>
		public bool IfCargo=false;

		/// <summary>
		/// 理货员
		/// </summary>
		public string TallyId = string.Empty;

		/// <summary>
		/// 发票金额
		/// </summary>
		public decimal InvoiceMoney=0;

		/// <summary>
		/// 本币开票金额
		/// </summary>
		public decimal NInvoiceMoney=0;

		/// <summary>
		/// Leaves every field at its initializer. dbHelper stays null until the caller sets it.
		/// </summary>
		public BaseBillIndexModel()
		{			
		}

		/// <summary>
		/// Returns an empty string on success and a message on failure. billNumberID always
		/// receives the raw procedure result, so after a failure it holds the negative code rather
		/// than a bill number.
		/// </summary>
		public string Save(out int billNumberID)
		{
			// Stays 0 until the procedure returns.
			int result = 0;
            string msg = string.Empty;
            
			// Parameters are added by name in a single pass. BillDate is sent as it is, so an
			// unset date goes out as DateTime's default value.
			dbHelper.AddParameter("@BillDate", BillDate);//单据日期
			dbHelper.AddParameter("@BillCode", BillCode);////单据编号
			dbHelper.AddParameter("@BillType", BillType);//单据类型
			dbHelper.AddParameter("@Comment", Comment);//摘要
			dbHelper.AddParameter("@ATypeID", AtypeId);//往来科目编码
			dbHelper.AddParameter("@PTypeID", PtypeId);//项目编码
			dbHelper.AddParameter("@BTypeID", BtypeId);//往来户编码
			dbHelper.AddParameter("@ETypeID", EtypeId);//员工编码
			dbHelper.AddParameter("@KTypeID", KtypeId);//仓库编码
			dbHelper.AddParameter("@KTypeID2", KtypeId2);//调入仓库编码
			// IfCheck is private and keeps its initial 'f', so this line always sends 'f'.
			dbHelper.AddParameter("@IfCheck", IfCheck);//是否已审核
			dbHelper.AddParameter("@CheckE", Checke);//审核人姓名
			dbHelper.AddParameter("@TotalMoney", TotalMoney);//总(外币)金额
			dbHelper.AddParameter("@TotalQty", TotalQty);//总数量
			dbHelper.AddParameter("@TotalInMoney", TotalInMoney);//总(本币)金额
			dbHelper.AddParameter("@Tax", Tax);//税额
			// The period is always sent as the constant 1, whatever Period holds.
			dbHelper.AddParameter("@szPeriod", 1);//会计期间
			dbHelper.AddParameter("@Explain", Explain);//摘要
			dbHelper.AddParameter("@Draft", Draft);//是否已存稿
			// RedWord and OrderID are fixed at false and 0 for every bill saved here.
			dbHelper.AddParameter("@RedWord", false);
			dbHelper.AddParameter("@OrderID", 0);
			dbHelper.AddParameter("@WayBillCode", WayBillCode);//物流单号
			dbHelper.AddParameter("@Goodsnumber", GoodsNumber);//件数
			dbHelper.AddParameter("@PackWay", PackWay);//包装方式
			dbHelper.AddParameter("@Tel", Tel);//电话
			dbHelper.AddParameter("@preferencemoney", PreferenceMoney);//优惠金额
			// A zero AlertDay, which is the default, is sent as 9999. Any other value, for example
			// 3, is sent unchanged.
			dbHelper.AddParameter("@AlertDay", AlertDay==0 ? 9999 : AlertDay);//提前提醒天数
			// The three audit parameters are always empty strings.
			dbHelper.AddParameter("@Assessor", string.Empty);
			dbHelper.AddParameter("@IfAudit", string.Empty);
			dbHelper.AddParameter("@Audit_Explain", string.Empty);
			dbHelper.AddParameter("@Dtypeid", DTypeId);//部门编码
			// VipCardId defaults to -1, so a bill with no card set sends -1 here.
			dbHelper.AddParameter("@VipCardID", VipCardId);//会员卡预留字段
			dbHelper.AddParameter("@KTypeID3", KTypeId3);//调出仓库编码3
			dbHelper.AddParameter("@LinkMan", LinkMan);//联系人
			dbHelper.AddParameter("@LinkTel", LinkTel);//联系电话
			dbHelper.AddParameter("@LinkAddr", LinkAddr);//联系地点
			dbHelper.AddParameter("@wxManID", WxManId);//维修人
			dbHelper.AddParameter("@JieJianBillNumberID", JieJianBillNumberId);//借件单号（-1时无用）
			dbHelper.AddParameter("@JieJianID", JieJianId);//借件ID																							 				
			dbHelper.AddParameter("@BaoXiuBillNumberID", BaoXiuBillNumberID);//报修单号（-1时无用）
			dbHelper.AddParameter("@BaoXiuID", BaoXiuID);//报修ID
			// DateTime.MinValue marks an unset purchase date and is sent as an empty string. A set
			// date is turned into text by ToString, which uses the current culture's format.
			dbHelper.AddParameter("@BuyDate", BuyDate == DateTime.MinValue ? "" : BuyDate.ToString());//购买日期
			dbHelper.AddParameter("@Serial", Serial);//序列号
			dbHelper.AddParameter("@wxTotal", WxTotal);//维修费用
			dbHelper.AddParameter("@ErrDes", ErrDes);//维修情况																							 				
			dbHelper.AddParameter("@ifHideJieJian", IfHideJieJian);//是否隐藏借件信息
			dbHelper.AddParameter("@ifWX", IfWX);//是否维修
			dbHelper.AddParameter("@IfBargainOn", IfBargainOn);//是否定价销售
			dbHelper.AddParameter("@STypeID", StypeId);//品牌
			dbHelper.AddParameter("@FromBillNumberID", FromBillNumberId);//上次单据
			dbHelper.AddParameter("@CostSale", CostSale);//是否成本加价
			// completedate is fixed at DateTime.MaxValue for every bill saved here.
			dbHelper.AddParameter("@completedate", DateTime.MaxValue);
			dbHelper.AddParameter("@billstate", 1);//单据状态：-1(待上传）；（0待传输）；1(正常处理完成）；2(不存在）；3(未确认）																							 			
			dbHelper.AddParameter("@ifmulaccount", IfMulAccount);//不用了
			dbHelper.AddParameter("@vipczmoney", VipCZMoney);//会员卡充值
			dbHelper.AddParameter("@otherinouttype", OtherInOutType);//直接调拨对应方式
			// @czbeforetimes and @posbilltype are fixed at 0.01 and 0 and do not come from any
			// field.
			dbHelper.AddParameter("@czbeforetimes", 0.01);//充值单号倍数																							 			
			dbHelper.AddParameter("@posbilltype", 0);//网络POS单据类型
			dbHelper.AddParameter("@sharemode", ShareMode);//POS借件标准收费方式
			dbHelper.AddParameter("@TransportId", TransportId);//运输方编码																							 			
			dbHelper.AddParameter("@IsFreightMoney", IsFreightMoney);//是否默认开启运费
			dbHelper.AddParameter("@FreightAddr", FreightAddr);//发货地
			dbHelper.AddParameter("@freightperson", FreightPerson);//收货人
			dbHelper.AddParameter("@freighttel", FreightTel);//收货人电话																							 			
			dbHelper.AddParameter("@uf1", UF1);
			dbHelper.AddParameter("@uf2", UF2);
			dbHelper.AddParameter("@uf3", UF3);
			dbHelper.AddParameter("@uf4", UF4);
			dbHelper.AddParameter("@uf5", UF5);																											 			
			dbHelper.AddParameter("@DEALBTYPEID", DealBtypeId);
			dbHelper.AddParameter("@cid", Cid);
			// Rate and the N-prefixed amounts are passed as the caller set them; Save computes or
			// converts no amount.
			dbHelper.AddParameter("@rate", Rate);
			dbHelper.AddParameter("@ntotalmoney", NTotalMoney);
			dbHelper.AddParameter("@ntotalinmoney", NTotalInMoney);
			dbHelper.AddParameter("@npreferencemoney", NPreferenceMoney);
			dbHelper.AddParameter("@nvipczmoney", NVipCZMoney);
			dbHelper.AddParameter("@ATYPEID1", AtypeId1);
			dbHelper.AddParameter("@billproperty", BillProperty);
			dbHelper.AddParameter("@ncompletetotal", NCompleteTotal);
			// IsIni is private and keeps its initial true, so every bill saved here sends @isini
			// as true.
			dbHelper.AddParameter("@isini", IsIni);																											 			
			dbHelper.AddParameter("@ATID", ATId);
			dbHelper.AddParameter("@completetotal", CompleteTotal);
			dbHelper.AddParameter("@IfCargo", IfCargo);//是否理货
			dbHelper.AddParameter("@IfInvoice", IfInvoice);//是否开发票
			dbHelper.AddParameter("@invoicemoney", InvoiceMoney);//发票金额
			dbHelper.AddParameter("@ninvoicemoney", NInvoiceMoney);//本币发票金额			

			// The procedure's single return value serves both as the new bill number and as the
			// error code.
			result = this.dbHelper.ExecuteReturnValueProcedure("Gp_InsertBillIndex");
			billNumberID = result;

			// A negative result is an error. The codes -1 and -8 have fixed messages, and any
			// other negative value is reported with its code; for example, -3 gives the general
			// import failure text ending in -3.
			if(result < 0)
			{
				if(result==-1)
                    return "您现在正在使用的是试用版，只被允许做200张演示单据，请向任我行公司或其当地代理商申请升级更换正版！";
				else if(result == -8)
					return "期初单据录单日期大于本期开始日期，不能导入";
				else
					return string.Format("导入单据索引失败，请确认后重试！ {0}" , result);
			} 
			  
			// Any result of 0 or more returns an empty message, so 0 also counts as success.
			return string.Empty;
		}
	}
}
