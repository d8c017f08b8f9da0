/*
 * Runs a client page that tops up a member card's stored balance, optionally taking the payment
 * through WeChat or Alipay before saving the top-up on the server. Initialize reads the card
 * record, default cash and bonus accounts and the tier list from ServerContext, fills the form,
 * and caches the default account ids and names in fields for the focus handlers. Editing the paid
 * amount recomputes the bonus from the tiers and refreshes the charge and after-balance fields.
 * DoOK validates, picks WeChat, Alipay or no online payment from the chosen account, and SaveData
 * posts the record; if the save fails after an online payment, that payment is reversed.
 */
using CarpaServer.Bill.RetailBill.Proxy;
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;

using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaServer.Common.Proxy;
using CarpaClient.SMS;
using CarpaClient.Base;
using CarpaClient.WeiXinPublic;
using CarpaClient.Bill.RetailBill;

namespace CarpaClient.Other.VipCard{
    using Math = System.Math;
	public class VipPayFeeAction : PageAction<VipPayFeeForm, VipPayFeeServiceProxy>{
		/// <summary>
		/// Card record from the server; CheckData reads its card state and validity flag and
		/// SetFormVipInfo fills the form from it.
		/// </summary>
		private IHashObject vipInfo;
		/// <summary>
		/// Tier rows with cztotal and yhtotal fields, read in list order by CalcZSTotal.
		/// </summary>
		private IList cdsCardTypeCZYH;
		
		/// <summary>
		/// Default cash and bonus account ids and display names, set once in Initialize and used to
		/// refill an account box left empty.
		/// </summary>
		private string sCashID;
		private string sPreferentialID;
		private string sCashName;
		private string sPreferentialName;
				
		/// <summary>
		/// Every value here is read from ServerContext, so the page must be opened with "dataini"
		/// and "cdsCardTypeCZYH" already set; InitForm runs last because it uses the cached account
		/// fields set just above.
		/// </summary>
		public override void Initialize(){
			base.Initialize();
			Form.WxMchid.Value= string.Empty;
			//填充报表头尾行显示数据
			ReportCommons.SetReportField(Form);
			
			IHashObject dataInit = ServerContext["dataini"] as IHashObject;
			
			vipInfo = dataInit.GetValue<HashObject>("data_vipinfo",null);
			cdsCardTypeCZYH = ServerContext["cdsCardTypeCZYH"] as IList;
			PageParams["defaultatype_cash_id"] = dataInit.GetValue<string>("defaultatype_cash_id");
			PageParams["defaultatype_preferential_id"] = dataInit.GetValue<string>("defaultatype_preferential_id");
			PageParams["databasedate"] = dataInit.GetValue<DateTime>("databasedate");
			
			Form.limit.Value = OperatorLimit.VipCardCZQXFP;
			Form.limittype.Value = OperatorLimit.EditEtype;
			
			Form.PayTotal.DecimalScale = DitDefInfo.DitTotal;
			
			Form.YhTotal.DecimalScale = DitDefInfo.DitTotal;
			
			// The employee selector mode is cloned and FT_FAT is removed from its units before it
			// is assigned to Etype.
			GraspControls.Tc.SelectorMode defSelector = GraspSelectorManager.FindSelector(Form.Etype.TypeName,Form.Etype.ModeName).Clone();
			Form.Etype.ModeName=string.Empty;
			defSelector.Units.Remove(GraspControls.Tc.SelectorUnit.FT_FAT);
			Form.Etype.Mode= defSelector;
				
			sCashID= dataInit.GetValue<string>("defaultatype_cash_id");
			sPreferentialID= dataInit.GetValue<string>("defaultatype_preferential_id");
			// An empty id gives an empty name without looking up the base-info cache.
			sCashName = sCashID== string.Empty ? string.Empty:AppUtilsClient.GetBaseInfoCacheKeyValue("atype",sCashID,"afullname").ToString(); 
			sPreferentialName = sPreferentialID== string.Empty ? string.Empty:AppUtilsClient.GetBaseInfoCacheKeyValue("atype",sPreferentialID,"afullname").ToString(); 
			
			InitForm();			
		}
		
		private bool InitForm(){
			
			SetFormVipInfo(vipInfo);
			SetFormDataBill(vipInfo);
			Form.ActiveControl = "PayTotal";
			FunAppc.SetControlEditTypeId(Form,Form.PayAccount,sCashID,sCashName);
			FunAppc.SetControlEditTypeId(Form,Form.YhAccount,sPreferentialID,sPreferentialName);
			BusinessComm.WriteLog(Form.Title,"进入","",0);
			return true;
		}
		
		/// <summary>
		/// AfterSave starts equal to CurSave, and all amounts start at zero, so the first change
		/// event recomputes from a consistent state.
		/// </summary>
		private void SetFormVipInfo(IHashObject vipObj){
			//基本信息
			Form.CardId.Value= vipObj.GetValue<int>("cardid");
			Form.Cardno.Text = vipObj.GetValue<string>("cardno",string.Empty);
			// cursave is read as a string, defaulting to "0", then converted to decimal and
			// formatted as a total.
			Form.CurSave.Text = FormatData.FormatTotal(Convert.ToDecimal(vipObj.GetValue<string>("cursave","0"))).ToString();						
			Form.HolderName.Text = vipObj.GetValue<string>("holdername",string.Empty);
			Form.AfterSave.Text = Form.CurSave.Text;			
			Form.ChargeTotal.Text = "0";
			Form.PayTotal.Text="0";
			Form.YhTotal.Text="0";
			Form.PayDate.Text = FunAppc.GetDateYYYYMMDD(PageParams.GetValue<DateTime>("databasedate"));
			string atypeid = PageParams.GetValue<string>("defaultatype_cash_id");
			string atypeyhid = PageParams.GetValue<string>("defaultatype_preferential_id");
			string atypename = atypeid == string.Empty ? string.Empty:AppUtilsClient.GetBaseInfoCacheKeyValue("atype",atypeid,"afullname").ToString(); 
			string atypeyhname = atypeyhid == string.Empty ? string.Empty:AppUtilsClient.GetBaseInfoCacheKeyValue("atype",atypeyhid,"afullname").ToString(); 
			FunAppc.SetControlEditTypeId(Form,Form.PayAccount,atypeid,atypename);
			FunAppc.SetControlEditTypeId(Form,Form.YhAccount,atypeyhid,atypeyhname);
		}
		
		private void SetFormDataBill(IHashObject vipObj){
			//单据信息
			if(UserInfo.UserID == "00000"){
				FunAppc.SetControlEditTypeId(Form,Form.Etype,string.Empty,string.Empty);
			}else{
				FunAppc.SetControlEditTypeId(Form,Form.Etype,UserInfo.UserID,UserInfo.UserName);
			}			
		}
		
		/// <summary>
		/// Checks run in order and only the first failure's message is returned in msg; blank
		/// amount fields count as 0.
		/// </summary>
		private bool CheckData(out string msg ){
			msg = "";
			int cardstate=vipInfo.GetValue<int>("cardstate");

			if (vipInfo.GetValue<int>("validdateflag")==1){
				msg = "操作失败，该卡不在有效期内！";
				return false;
			}
			
			// Card state 2 is a reported-lost card, which may only take a charge that is not
			// positive.
			if (cardstate == 2 && FormatData.StringToTotal(Form.ChargeTotal.Text, 0) > 0){
				msg = "该卡已经挂失，只能录入负的充值金额，请重新录入!";
				return false;
			}
			
			if (FormatData.StringToTotal(Form.PayTotal.Text, 0) > 10000000 || FormatData.StringToTotal(Form.PayTotal.Text, 0) < -10000000  ) {
				msg = "收款金额超出范围，请重新录入!";
				return false;
			}
			
			// Paid plus bonus must not be zero, e.g. 0 paid and 0 bonus is rejected, while 100
			// paid and -100 bonus is rejected too.
			if (FormatData.StringToTotal(Form.PayTotal.Text, 0)+FormatData.StringToTotal(Form.YhTotal.Text, 0) == 0) {
				msg = "充值金额不能为0，请重新录入!";
				return false;
			}
			
			if (FormatData.StringToTotal(Form.YhTotal.Text, 0) > 10000000 || FormatData.StringToTotal(Form.YhTotal.Text, 0) < -10000000  ) {
				msg = "优惠金额超出范围，请重新录入!";
				return false;
			}
			
			// An account is required only for an amount that is nonzero, so a top-up with no bonus
			// needs no bonus account.
			if (FormatData.StringToTotal(Form.PayTotal.Text, 0)!=0 && string.IsNullOrEmpty(Form.PayAccount.Value.ToString())){
				msg = "收款账户不能为空！!";
				return false;
			}
			
			if (FormatData.StringToTotal(Form.YhTotal.Text, 0)!=0 && string.IsNullOrEmpty(Form.YhAccount.Value.ToString())){
				msg = "赠送账户不能为空！!";
				return false;
			}
			
			return true;
		}

		internal void DoOK(object sender, EventArgs e){
			string msg = string.Empty;
			if (!CheckData(out msg)){
				UIUtils.CheckError(!string.IsNullOrEmpty(msg),msg);
				return;
			}
			OtherPay();
		}
		/// <summary>
		/// The WeChat path is chosen when the pay account has a merchant id, filled by
		/// OnPayAccountChange; the Alipay path is chosen when the pay account id equals the fixed
		/// id below. A total of zero or less skips online payment and saves directly.
		/// </summary>
		private void OtherPay(){
			decimal total = 0;
			decimal alitotal = 0;
			decimal weitotal = 0;
			int wxmchcount = 0;
			string WxMchID = string.Empty;
			if(!string.IsNullOrEmpty(Form.WxMchid.Value.ToString())){
				weitotal = FormatData.StringToTotal(Form.PayTotal.Text,0);
				WxMchID = Form.WxMchid.Value.ToString();
				wxmchcount +=1;
			}
			if(Form.PayAccount.Value.ToString() == "000010000400003"){
				alitotal = FormatData.StringToTotal(Form.PayTotal.Text,0);
			}
			if (wxmchcount>1){
				UIUtils.CheckAlert(true,"不能同时使用多个微信账户收款！");
				return;
			}
			if (weitotal>0 && alitotal>0){
				UIUtils.CheckAlert(true,"不能同时使用支付宝钱包与微信钱包收款！");
				return;
			}
			bool iswxpay = weitotal > 0;
			total = iswxpay ? weitotal : alitotal;
			// The total is rounded to two places before the limit checks, e.g. 12.345 becomes
			// 12.34 under banker's rounding.
			total = Math.Round(total,2);
			if (total > 1/*亿*/*100000000){
				UIUtils.CheckAlert(true,"单笔支付最大限额为100000000元！");
				return;
			}else if(total < Convert.ToDecimal(0.01) && total>0){
				UIUtils.CheckAlert(true,"单笔支付最小限额为0.01元！");
				return;
			}
			string body = "会员卡充值付款";
			if (total>0){
				IHashObject param = new HashObject();
				param["total"] = total;//付款金额
				param["vchcode"] = "0";//单据号
				param["body"] = body;//交易内容
				param["vchtype"] = 125;//单据类型
				param["type"] = "PAY";
				param["guid"] = string.Empty;
				param["wxmchid"] = WxMchID;
				// The payment form is shown modally; SaveData runs from its Closed handler only
				// when the payment succeeded, passing the trade number so a failed save can
				// reverse it.
				if(iswxpay){
					if(string.IsNullOrEmpty(WxMchID)){
						UIUtils.CheckAlert(true,"微信钱包科目绑定商户号为空，无法支付！");
						return;
					}
					WxMicroPayAction action = new WxMicroPayAction();
					action.PageParams = param;
					action.ExecuteModal();
					action.Form.Closed += (object send1,EventArgs e1) =>{
						if(action.Success){
							SaveData(action.out_trade_no,WxMchID);	
						}
					};				
				}else{
					// Alipay receives one line item of quantity 1 whose price is the rounded total
					// converted to double, capped at 9999999.
					List<AlipayGood> goods = new List<AlipayGood>(); 
					AlipayGood good = new AlipayGood();
					good.goods_id = "00001"; //选填
					good.goods_name = "会员卡充值";//必传
					var dealPrice = Convert.ToDouble(Math.Round(total,2));
					if(dealPrice>9999999){
						dealPrice=9999999;
					}
					good.price = dealPrice; //必传 单价
					double quantity = 1; //必传 数量
					good.quantity = quantity; //必传 数量
					goods.Add(good);
					param["goods"] = goods;
					AlipayMicroPayAction action = new AlipayMicroPayAction();
					action.PageParams = param;
					action.ExecuteModal();
					action.Form.Closed += (object send1,EventArgs e1) =>{
						if(action.Success){
							SaveData(action.out_trade_no,string.Empty);	
						}
					};						
				}
			}else{
				SaveData(string.Empty,string.Empty);
			}
		}

		internal void DoClosing(object sender, CancelEventArgs e){
			BusinessComm.WriteLog(Form.Title,"退出","",0);
		}
			
		/// <summary>
		/// Field values here come straight from the form, so it assumes CheckData has passed; ret 0
		/// from DoSave means success.
		/// </summary>
		private void SaveData(string out_trade_no,string WxMchID){
			IHashObject saveData = Form.SaveData();
			saveData["vchtype"] = 125;	
			saveData["paytype"] = 0;
			saveData["menid"] = PageParams.GetValue<int>("menid",0);								
			saveData["cardid"] = Form.CardId.Value;								
			saveData["etypeid"] = Form.Etype.Value;	
			saveData["operator"] = UserInfo.UserID;									
			saveData["paydate"] = Form.PayDate.Text;												
			saveData["atypeid"]= Form.PayAccount.Value;													
			saveData["paytotal"] = FormatData.StringToTotal(Form.PayTotal.Text, 0);
			saveData["largesstypeid"]= Form.YhAccount.Value;													
			saveData["largesstotal"] = FormatData.StringToTotal(Form.YhTotal.Text, 0);
			saveData["comment"] = Form.Comment.Text;												
			// summarytotal is paid plus bonus, e.g. 200 paid and 20 bonus give 220.
			saveData["summarytotal"] = FormatData.FormatTotal(FormatData.StringToTotal(Form.PayTotal.Text, 0)+FormatData.StringToTotal(Form.YhTotal.Text, 0));
			
			saveData["nvchcode"]  = 0;
			saveData["nretdly"]  = 0;	
			
			saveData["MacAddress"]  = AppUtilsClient.MacAddress;	
			saveData["out_trade_no"]  = out_trade_no;	
			saveData["WxMchID"]  = WxMchID;	
			
			IHashObject result = Service.DoSave(saveData);
			int nret = result.GetValue<int>("ret",0);
			//会员卡充值保存失败时，撤销已完成的支付
			if (nret != 0 && !string.IsNullOrEmpty(out_trade_no)){
				OtherPayCancle(out_trade_no,WxMchID);
			}else{
				UIUtils.CheckError(!(nret==0),result.GetValue<string>("return.msg","操作失败!"));	
			}
			
			//自动发送短信
			DDCommon.AutoSendMessage(1, 0, 0,Form.Cardno.Text,FormatData.TotalToString(FormatData.StringToTotal(Form.PayTotal.Text, 0)+FormatData.StringToTotal(Form.YhTotal.Text, 0)), "", "", "");
			SMSCommon.AutoSendSMS(1, 0, 0,Form.Cardno.Text,FormatData.TotalToString(FormatData.StringToTotal(Form.PayTotal.Text, 0)+FormatData.StringToTotal(Form.YhTotal.Text, 0)), "", "", "");
			WxPublicMessageCommon.SendTemplateMessage(1,Form.Cardno.Text,0,0,FormatData.TotalToString(FormatData.StringToTotal(Form.PayTotal.Text, 0)+FormatData.StringToTotal(Form.YhTotal.Text, 0)), "", "", "");
			//日志
			BusinessComm.WriteLog(Form.Title,"保存","",0);
			// The form closes whichever button the user presses on the confirmation.
			GraspMessageBox.Confirm("充值成功！",(bool ok)=>{
				Form.Close(true);
			}); 	
		}
		
		/// <summary>
		/// A nonempty merchant id sends the reversal to WeChat, otherwise to Alipay; the message
		/// shows either way, and on failure it includes the trade number so the payment can be
		/// cancelled by hand.
		/// </summary>
		private void OtherPayCancle(string out_trade_no,string WxMchID){
			if(!string.IsNullOrEmpty(out_trade_no) && !string.IsNullOrEmpty(WxMchID)){
				PassVchBillServiceProxy proxy = new PassVchBillServiceProxy();
				var  vRet = proxy.CancleWxPay(out_trade_no,125,WxMchID);
				UIUtils.CheckError(true,vRet?"该笔微信支付充值订单未正常过账，微信付款信息已撤销！":"该笔微信支付充值订单未正常过账，微信付款信息自动撤销失败，请手动至微信后台取消！商户订单号："+out_trade_no);
			}else if(!string.IsNullOrEmpty(out_trade_no)){
				PassVchBillServiceProxy proxy = new PassVchBillServiceProxy();
				var  vRet = proxy.CancleAliPay(out_trade_no,125);
				UIUtils.CheckError(true,vRet?"该笔支付宝支付充值订单未正常过账，支付宝付款信息已撤销！":"该笔支付宝支付充值订单未正常过账，支付宝付款信息自动撤销失败，请手动至支付宝后台取消！商户订单号："+out_trade_no);
			}			
		}
		
		/// <summary>
		/// ChargeTotal is paid plus bonus and AfterSave is the current balance plus both, e.g.
		/// balance 100, paid 200, bonus 20 give 220 and 320.
		/// </summary>
		internal void DisCalcTotal(){
			Form.ChargeTotal.Text = FormatData.TotalToString(FormatData.StringToTotal(Form.PayTotal.Text, 0)+FormatData.StringToTotal(Form.YhTotal.Text, 0));
			Form.AfterSave.Text = FormatData.TotalToString(FormatData.StringToTotal(Form.CurSave.Text, 0)+FormatData.StringToTotal(Form.PayTotal.Text, 0)+FormatData.StringToTotal(Form.YhTotal.Text, 0));			
		}
	
		/// <summary>
		/// Each tier with cztotal above zero is applied in list order, repeatedly taking cztotal
		/// off the remaining amount and adding yhtotal to the bonus; tiers without a positive
		/// cztotal are skipped, since the loop would never end. For example, tiers 500→100 then
		/// 100→10 with 1250 paid: the first tier twice leaves 250 and 200 bonus, the second tier
		/// twice leaves 50 and 220 bonus. A negative amount gives 0.
		/// </summary>
		internal decimal CalcZSTotal(){
			//根据满XX元送X元计算赠送金额
			decimal PayTotal = FormatData.StringToTotal(Form.PayTotal.Value.ToString(), 0);
			decimal YhTotal = 0;
			decimal cztotal = 0;
			decimal yhtotal = 0;
			foreach (IHashObject info in cdsCardTypeCZYH){
				cztotal = info.GetValue<decimal>("cztotal",0);
				yhtotal = info.GetValue<decimal>("yhtotal",0);
				if(cztotal > 0 ){
					while(PayTotal >= cztotal ){
					PayTotal -= cztotal;
					YhTotal +=yhtotal;
					}
				}	
			}		
			return YhTotal;
		}
		
		internal void OnChangePayTotal(object sender, EventArgs e){
			if(Form.PayTotal.Text==string.Empty){
				Form.PayTotal.Value = 0;
			}
			// Any bonus typed by hand is overwritten with the tier result whenever the paid amount
			// changes.
			Form.YhTotal.Text = CalcZSTotal()==0 ? "0":DecimalExt.toString(CalcZSTotal());
			DisCalcTotal();	
		}

		internal void OnChangeYhTotal(object sender, EventArgs e){
			// An emptied field is set to 0 so the totals below parse a number.
			if(Form.YhTotal.Text==string.Empty){
				Form.YhTotal.Value = 0;
			}
			DisCalcTotal();
		}

		internal void DoLoaded(object sender, EventArgs e){
			Form.PayTotal.Focus();
		}

		/// <summary>
		/// Leaving the amount with no pay account restores the default cash account cached in
		/// Initialize.
		/// </summary>
		internal void OnLostFocusPayTotal(object sender, EventArgs e){
			if(Form.PayAccount.Text==""){
				FunAppc.SetControlEditTypeId(Form,Form.PayAccount,sCashID,sCashName);
			}
		}
		
		internal void OnLostFocusYhAccount(object sender, EventArgs e){
			if(Form.YhAccount.Text==""){
				FunAppc.SetControlEditTypeId(Form,Form.YhAccount,sPreferentialID,sPreferentialName);
			}
		}

		/// <summary>
		/// The merchant id fetched here is what OtherPay checks to choose the WeChat path, so it
		/// must be refreshed whenever the account changes.
		/// </summary>
		internal void OnPayAccountChange(object sender, EventArgs e){
			string atypeid = Form.PayAccount.Value.ToString();
			Form.WxMchid.Value = Service.GetWxMchid(atypeid);
		}
		
		public VipPayFeeAction (VipPayFeeForm form) : base(form){
		}
		
		public VipPayFeeAction (){
		}
		
		/// <summary>
		/// The form layout is loaded from the gaml resource rather than built in code.
		/// </summary>
		protected override VipPayFeeForm CreateForm(){
			return GamlReader.LoadForm<VipPayFeeForm>("Other/VipCard/VipPayFee.gaml");
		}
	}
	
}
