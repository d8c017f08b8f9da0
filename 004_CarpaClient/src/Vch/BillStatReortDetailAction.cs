/*
 * Drives the bill statistics detail report page. It shows the product name from the page
 * parameters and masks price and amount columns for certain audited bill types when the user may
 * not see cost prices. Separate permissions gate export and print, and handlers supply row
 * tooltips and open the selected bill.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaClient.Vch;

using CarpaServer.Vch.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 汇总明细查询的Action
    /// </summary>
    public class BillStatReortDetailAction : ReportBasePager<BillStatReortDetailForm, BillStatReortDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.selectptype.Text = PageParams.GetValue<string>("fullname");
            LimitSet();
        }

        #region 权限设置
        /// <summary>
        /// The billtype page parameter is cast to BillType and checked against the purchase, sales,
        /// assembly and customs audit types listed. On a match, the five price and amount columns
        /// get "****" as ReplaceText when LIMIT_CHECKCOSTPRICE is false, and an empty ReplaceText
        /// otherwise.
        /// </summary>
        public void LimitSet(){
            BillType[] limitArray = new BillType[] { BillType.BT_PO_ORDER_AUDIT, //采购订单
                                                        BillType.BT_PO_BUY_AUDIT ,//采购进货
                                                        BillType.BT_PO_BUY_RETURN_AUDIT ,//采购退货
                                                        BillType.BT_SO_SELLORDER_AUDIT ,//销售订单
                                                        BillType.BT_SO_SELLOUT_STOCK_AUDIT,//销售出库
                                                         BillType.BT_SO_SELLOUT_RETURN_AUDIT,//销售退货
                                                        BillType.BT_MA_IN_AUDIT,//组装拆卸入库
                                                        BillType.BT_MA_OUT_AUDIT, //组装拆卸出库
                                                        BillType.BT_MA_IN_APPROCH_AUDIT,//组装入库（拼零）
                                                       BillType.BT_FM_EXPORT_SELL_AUDIT , //海关销售出库
                                                       BillType.BT_FM_EXPORT_BUY_AUDIT//海关采购进货
                                                    };
            // Other bill types leave these columns' ReplaceText as the loaded form defines it.
            if (new List<BillType>(limitArray).Contains((BillType)PageParams.GetValue<int>("billtype")))
            {
                this.Form.grid.FindColumn("baseprice").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
                this.Form.grid.FindColumn("saletotal").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
                this.Form.grid.FindColumn("mtaxprice").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
                this.Form.grid.FindColumn("taxtotal").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
                this.Form.grid.FindColumn("msaleprice").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            }
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_VCH_STAT_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_VCH_STAT_PRINT;
        }
        #endregion

        #region 鼠标悬停
        internal void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion
        /// <summary>
        /// 查看单据详细
        /// </summary>
        internal void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill of the grid's selected row in AuditBill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }
        #region 构造
        public BillStatReortDetailAction(BillStatReortDetailForm form) : base(form) { }
        public BillStatReortDetailAction() { }
        protected override BillStatReortDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BillStatReortDetailForm>("Vch/BillStatReortDetail.gaml");
        }
        #endregion
    }
}
