/*
 * 页面动作 CarpaClient.Account.CheckeSkBillConfigAction
 * 设置是否校验收款单
 */
namespace CarpaClient.Account {
	using System;
	using System.Linq;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using Carpa;
	using Carpa.Net;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.Account.Proxy;

	/// <summary>
	/// Dialog that lets the user choose which bill types are counted. Initialize ticks the
	/// checkboxes from the incoming billtypes list in PageParams. doConfirm rebuilds that list, and
	/// a matching list of readable names, from the ticked boxes plus a fixed default set. It then
	/// writes both back into PageParams and calls DoOk.
	/// </summary>
	public class CheckeSkBillConfigAction : PageAction<CheckeSkBillConfigForm, CheckeSkBillConfigServiceProxy> {


		/* 
		 * 方法 CarpaClient.Account.CheckeSkBillConfigAction.Initialize()
		 * 初始化
		 */
		public override void Initialize() {
			base.Initialize();
			//资产模块是否开启
			Form.gdzcjsd.IsVisible = SysData.Assets == "1";
			CheckData(PageParams["billtypes"].ToString());
		}

		/*
		 * 方法 CarpaClient.Account.CheckeSkBillConfigAction.CheckData(billtypes)
		 * 根据参数初始化选中的单据
		 */
		private void CheckData(string billtypes) {
		  // Each test is a plain substring search on the whole comma list, not a match on whole
		  // items, so a code also matches inside a longer one; for example, the "49" test is true
		  // for a list holding "149".
		  Form.lsd.IsChecked=   billtypes.Contains("305");//零售单
		  Form.xsckd.IsChecked= billtypes.Contains("11"); //销售出库单
		  Form.lsthd.IsChecked= billtypes.Contains("215"); //零售退货单
		  Form.wtdxjs.IsChecked= billtypes.Contains("141");//委托代销结算单.
		  Form.xshhd.IsChecked=  billtypes.Contains("160");//销售换货单
		  Form.flzxd.IsChecked=  billtypes.Contains("148");//返利执行单
		  Form.jbzxd.IsChecked=  billtypes.Contains("49"); //价保执行单
		  Form.qtsrk.IsChecked=  billtypes.Contains("93"); //其他收入单
		  Form.gdzcbm.IsChecked= billtypes.Contains("85"); //固定资产变卖单 
		  Form.zjghd.IsChecked= billtypes.Contains("168"); //整机更换单
		  Form.smwxd.IsChecked= billtypes.Contains("172"); //上门维修单
		  Form.wxqjd.IsChecked= billtypes.Contains("167"); //维修取件单
		  Form.bhys.IsChecked= billtypes.Contains("189");  //预收款单
		  Form.czd.IsChecked= billtypes.Contains("181");   //会员储值充值单
		  Form.czd312.IsChecked= billtypes.Contains("312"); //会员批量储值充值单
		  Form.bill424.IsChecked= billtypes.Contains("424");
		  Form.bill426.IsChecked= billtypes.Contains("426");
		  Form.gdzcjsd.IsChecked= billtypes.Contains("213"); //固定资产减少单
		  // This box follows the same SysData switch that makes doConfirm add codes 12 and 46.
		  Form.combinebill.IsVisible = SysData.CombinAtionProduct;// 组合品开关
		}
		/*
		 * 方法 CarpaClient.Account.CheckeSkBillConfigAction.doConfirm(sender, e)
		 * 确定
		 */
		public void doConfirm(object sender, EventArgs e) {
			// The base codes and names are always included, whatever the boxes show, so the
			// retail-bill and sales-out boxes have no effect here; because 305 and 11 are in the
			// base list, those boxes come back ticked the next time.
			string str = "4,305,11,45,141,160,424,426";//（缺省默认选中的：收款单'零售单'销售出库单'零售退换货单'委托代销结算单'销售换货单')
			string str2 = "统计单据：收款单、零售单、销售出库单、销售退货单、销售换货单、委托代销结算单、优惠券出库单、优惠券退货单";
			if (SysData.CombinAtionProduct) {
				str = str + ",12,46";// 组合品销售出库单'组合品销售退货单'
				str2 = str2 + "、组合品销售出库单、组合品销售退货单";
			  }
			if (Form.flzxd.IsChecked){
			  str = str + ",148";//返利执行单
			  str2 = str2 + "、返利执行单";
			}   
			// A control tested for null may be absent from the loaded form, and when it is null it
			// adds nothing to either list.
			if (null!=Form.jbzxd){
				if (Form.jbzxd.IsChecked){
				str = str + ",149";//价保执行单 
				str2 = str2 + "、价保执行单";
				}  
			}   
			if (Form.qtsrk.IsChecked){
				str = str + ",93";//其他收入单 
				str2 = str2 + "、其他收入单";
			}	
			if (Form.gdzcbm.IsChecked){
				str = str + ",85";//固定资产变卖单
				str2 = str2 + "、固定资产变卖";
			}
			if (null!=Form.zjghd)
			{
				if (Form.zjghd.IsChecked)
				{
					str = str + ",168";//整机更换单 
					str2 = str2 + "、整机更换单";
				}
			}
			if(null!=Form.smwxd)
			{
				if (Form.smwxd.IsChecked)
				{
					str = str + ",172";//上门维修单 
					str2 = str2 + "、上门维修单";
				}
			}
			if( null!=Form.wxqjd)
			{
				if (Form.wxqjd.IsChecked)
				{
					str = str + ",167";//维修取件单 
					str2 = str2 + "、维修取件单";
				}
			}
			if (null!=Form.bhys){
				if (Form.bhys.IsChecked)
				{
					str = str + ",189";//预收款单
					str2 = str2 + "、预收款单";
				}
			}
			if (null!=Form.czd){
				if (Form.czd.IsChecked)
				{
					str = str + ",181";//会员储值充值单
					str2 = str2 + "、会员储值充值单";
				}
			}
			if (null!=Form.lsthd)
			{
				if (Form.lsthd.IsChecked)
				{
					str = str + ",215";//零售退货单
					str2 = str2 + "、零售退货单";
				}
			}
			if (null!=Form.gdzcjsd&&SysData.Assets=="1")//固定资产减少单
			{
				if (Form.gdzcjsd.IsChecked)
				{
					str = str + ",213";//固定资产减少单
					str2 = str2 + "、固定资产减少单";
				}
			}
			if (null!=Form.czd312)
			{
				if (Form.czd312.IsChecked)
				{
					str = str + ",312";//批量会员储值充值单
					str2 = str2 + "、会员批量储值充值单";
				}
			}
			// Example: with only the rebate box ticked and no combination products, billtypes
			// becomes "4,305,11,45,141,160,424,426,148" and billnames ends in "、返利执行单".
			PageParams["billtypes"] = str;
			PageParams["billnames"] = str2;
			Form.DoOk();
		}
		/* 
		 * 方法 CarpaClient.Account.CheckeSkBillConfigAction(form)
		 * 构造函数
		 */
		public CheckeSkBillConfigAction(CheckeSkBillConfigForm form): base(form) {}

		/* 
		 * 方法 CarpaClient.Account.CheckeSkBillConfigAction()
		 * 构造函数
		 */
		public CheckeSkBillConfigAction() {}

		/* 
		 * 方法 CarpaClient.Account.CheckeSkBillConfigAction.CreateForm()
		 * 创建窗体
		 */
		protected override CheckeSkBillConfigForm CreateForm() {
			return GamlReader.LoadForm<CheckeSkBillConfigForm>("Account/CheckeSkBillConfig.gaml");
		}
	} 
}
