/*
 * Drives a paged stock-status detail report. The form is loaded from its GAML layout, and
 * Initialize fills the date range and warehouse name from the page parameters. It then shows,
 * renames or masks grid columns according to the "selecttype" parameter and the operator's
 * permissions. isshowQty holds the column-visibility rule for that parameter and runs both in
 * Initialize and in the form-loading handler. The remaining handlers serve grid events: row
 * tooltips, a sort dialog, and opening the source bill of the selected row after a permission
 * check by bill type.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Stock
{
	public class VirtualStockStausDetailAction : ReportBasePager<VirtualStockStausDetailForm,VirtualStockStausDetailServiceProxy>
	{
		#region 构造器
		public VirtualStockStausDetailAction(VirtualStockStausDetailForm form) : base (form) { }
		public VirtualStockStausDetailAction() { }
		#endregion
		
		protected override VirtualStockStausDetailForm CreateForm()
        {
            return GamlReader.LoadForm<VirtualStockStausDetailForm>("Stock/VirtualStockStausDetail.gaml");
        }
		public override void Initialize()
        {
        	base.Initialize();
            // Missing date parameters fall back to an empty string, so the date boxes start blank.
            Form.startdate.Text = PageParams.GetValue<string>("startdate","");
            Form.enddate.Text = PageParams.GetValue<string>("enddate","");
            // The warehouse-name box is tied to SysData.IfSType, the same flag that controls the
            // stypeid column further down.
            Form.ktypeName.IsVisible = SysData.IfSType;
            Form.ktypeName.Text = PageParams.GetValue<string>("ktypefullname");
            // The two order-related selecttype values share this block, which shows the price,
            // total and order-quantity columns and turns off CsShowDetail. The qty caption set
            // here is the sales wording, and the next block overwrites it for "ycgdhqty", so these
            // two blocks must stay in this order.
            if(PageParams.GetValue<string>("selecttype","")=="ycgdhqty" || PageParams.GetValue<string>("selecttype","")=="yxsdhqty")
            {
            	Form.grid.Columns["taxprice"].IsVisible = true;
            	Form.grid.Columns["taxtotal"].IsVisible = true;	
            	Form.grid.Columns["qty"].Caption = "已销售订货数量";
            	Form.grid.Columns["orderqty"].IsVisible = true;
            	Form.grid.CsShowDetail = false;
            }
            if(PageParams.GetValue<string>("selecttype","")=="ycgdhqty")
            {
            	Form.grid.Columns["qty"].Caption = "已采购订货数量";
            	// With the cost-price permission the replacement text is empty; without it both
            	// price columns get "****". Example: selecttype "ycgdhqty" without that permission
            	// gives the caption 已采购订货数量 with taxprice and taxtotal masked.
            	Form.grid.Columns["taxprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE?"":"****";
            	Form.grid.Columns["taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE?"":"****";
            }
        	Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        	//决定显示数量的方法
        	isshowQty();
            // recprice masking follows the same pattern but depends on LIMIT_CHECKRECPRICE and
            // applies for every selecttype.
            Form.grid.FindColumn("recprice").ReplaceText = (Limit.LIMIT_CHECKRECPRICE ? "" : "****");
        }
        //决定显示数量
        private void isshowQty()
        {
        	string selecttype = PageParams.GetValue<string>("selecttype","");
        	if(selecttype=="ycgdhqty" || selecttype=="yxsdhqty")
            {
            	Form.grid.Columns["ktypeid"].IsVisible = true;
            }
            else
            {
            	if(selecttype=="jj" || selecttype=="rkqty")
            	Form.grid.Columns["rktypeid"].IsVisible = true;
        		if(selecttype=="jc" || selecttype=="ckqty")
            	Form.grid.Columns["cktypeid"].IsVisible = true;
        		if(selecttype=="jjjc" || selecttype=="crkqty")
        		{
        			Form.grid.Columns["rktypeid"].IsVisible = true;
            		Form.grid.Columns["cktypeid"].IsVisible = true;
        		}
            }
        }
        #region 权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_VIRTUALSTOCKSTATUS_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_VIRTUALSTOCKSTATUS_PRINT;
        }
        #endregion
        #region//鼠标移动事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The tooltip content for the hovered row comes entirely from SetTipDetailTraveler.
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion
        #region//查看源单据
        /// <summary>
        /// 检查操作员的单据操作权限
        /// </summary>
        /// <param name="billtype">单据类型</param>
        /// <returns></returns>
        private bool CheckLimt(string billtype)
        {
        	bool limit = false;
        	switch(billtype)
            {
                case "305": limit = Limit.LIMIT_RETAILSALE_QUERY; break;//零售销售
                case "215": limit = Limit.LIMIT_RETAILSALEBACK_QUERY; break;//零售销售退回
                case "11": limit = Limit.LIMIT_SALE_QUERY; break;//销售发货单
                case "45": limit = Limit.LIMIT_SALE_BACK_QUERY; break;//销售退货单
                case "160": limit = Limit.LIMIT_SALE_GOODSEXCHANGE_QUERY; break;//销售换货单
                case "139": limit = Limit.LIMIT_GIVE_QUERY; break;//赠品单
                case "140": limit = Limit.LIMIT_COMMISSION_SALE_SEND_QUERY; break;//委托代销发出
                case "142": limit = Limit.LIMIT_COMMISSION_SALE_BACK_QUERY; break;//代销退回单
                case "34": limit = Limit.LIMIT_BUY_VCHTYPE_QUERY; break;//采购进货
                case "6": limit = Limit.LIMIT_BUY_BACK_QUERY; break;//采购退货
                case "161": limit = Limit.LIMIT_BUY_GOODSEXCHANGE_QUERY; break;//采购换货
                case "126": limit = Limit.LIMIT_GIVEME_QUERY; break;//索赠单
                case "144": limit = Limit.LIMIT_COMMISSION_BUY_SEND_QUERY; break;//委托代销收货
                case "146": limit = Limit.LIMIT_COMMISSION_BUY_BACK_QUERY; break;//代销退货单
                case "17": limit = Limit.LIMIT_ALLOTBILL_QUERY; break;//报损单
                case "21": limit = Limit.LIMIT_PRICE_ALLOT_QUERY; break;//调价单
                case "187": limit = Limit.LIMIT_STYPE_ALLOTOUT_QUERY; break;//分支机构调拨出
                case "188": limit = Limit.LIMIT_STYPE_ALLOTIN_QUERY; break;//分支机构调拨入
                case "201": limit = Limit.LIMIT_OTHERINBILLL_QUERY; break;//其他入库
                case "202": limit = Limit.LIMIT_OTHEROUTBILL_VCHTYPE_QUERY; break;//其他出库
                case "9": limit = Limit.LIMIT_LOSE_QUERY; break;//盘亏
                case "14": limit = Limit.LIMIT_GET_QUERY; break;//盘盈
                case "16": limit = Limit.LIMIT_PRODUCT_QUERY; break;//组装拆分
                case "166": limit = Limit.LIMIT_WX_SELF_BILL_QUERY; break;//物线自用互转
                case "168": limit = Limit.LIMIT_WX_REPLACE_BILL_QUERY; break;//物线替代互转
                case "172": limit = Limit.LIMIT_WX_GOTO_BILL_QUERY; break;//物线物物互转
                case "173": limit = Limit.LIMIT_WX_IN_BILL_QUERY; break;//物线入库联动
                case "174": limit = Limit.LIMIT_WX_OUT_BILL_QUERY; break;//物线出库联动
                case "183": limit = Limit.LIMIT_QP_CENTCHANGE_BILL_QUERY; break;//积分兑换
                case "300": limit = Limit.LIMIT_SALEORDER_QUERY; break;//销售订货
                case "301": limit = Limit.LIMIT_BUYORDER_QUERY; break;//采购订货
                case "71": limit = Limit.LIMIT_BORROW_QUERY; break;//借货
                case "72": limit = Limit.LIMIT_BORROWBACK_QUERY; break;//借货退回
                case "87": limit = Limit.LIMIT_LEND_QUERY; break;//出借
                case "88": limit = Limit.LIMIT_LENDBACK_QUERY; break;//出借退回
                case "400":limit = Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_QUERY;break;//待入库
                case "401":limit = Limit.LIMIT_BUYBILL_TEMPESBACKBILL_QUERY;break;//退货待扣货单
                case "402":limit = Limit.LIMIT_SALEBILL_SENDPTYPEOUTBILL_QUERY;break;//待出库
                case "403":limit = Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_QUERY;break;//退货待回仓
                case "12":limit  = Limit.LIMIT_COMBSET_OUTORDERBILL_QUERY;break;//拆包订单
                case "46":limit  = Limit.LIMIT_COMBSET_RETURNORDERBILL_QUERY;break;//组包还原订单
                case "313":limit = Limit.LIMIT_COMBSET_ORDERBILL_QUERY;break;//组包订单
            }
            return limit;
        }
        public void doShowBill(object sender, System.EventArgs e)
        {
            // The permission check runs only when a row is selected. The bill itself is opened by
            // ShowBillTraveler in AuditBill mode.
            IHashObject data = Form.grid.SelectedRowData;
            if(data != null)
            {
            	// ToString is called directly on the billtype value, so the selected row needs a
            	// non-null billtype; that text is the key CheckLimt switches on.
            	string vchtype = data["billtype"].ToString();
            	if(!CheckLimt(vchtype))
            		UIUtils.CheckError(true,"您没有查看该原始单据的权限！");
            }
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        #endregion
        
        #region//排序
        public void doSort(object sender, System.EventArgs e)
        {
            // The three comma lists match by position: the second caption 按单据编号排序 sorts on
            // billcode with index 1, and so on for all six entries. Adding an option means
            // extending text, value and index together.
            string text = "按日期排序,按单据编号排序,按单据类型排序,按经手人排序,按数量排序,按金额排序";
            string value = "billdate,billcode,billtype,etypeid,qty,totalmoney";
            string index = "0,1,2,3,4,5";
            string helptext = "选中即按升序排列（缺省）";
            string model = "1";
            new SortNormalTraveler(text, value, index, helptext, model).Sort(Form.grid);
        }
		#endregion
		#region//窗体装载

        public void doFormLoading(object sender, System.EventArgs e)
        {
            // ConfigID comes from the "configid" page parameter and is set before isshowQty
            // adjusts column visibility.
            Form.grid.ConfigID = PageParams.GetValue<int>("configid");
            //决定显示数量的方法
        	isshowQty();
        }
		#endregion
	}
}
