/*
 * Provides shared toolbar handlers for statistic pages. Each takes the page Form and works on its
 * controls named "grid", "btnDelView" and "btnRed". doShowStopped and doRed flip a filter flag,
 * send it to the grid's pager with Refresh and relabel the button; both return at once while the
 * pager is loading. doBillType builds a list of bill type codes and matching names from the
 * query's inputType, the product name and version, and SysData switches. It opens BillConfigAction
 * modally with that list and refreshes the grid with the chosen billType when the popup's Ok
 * fires. doAppraisalBillType does the same with a fixed pair of types and the lowercase billtype
 * key.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Stat;
using CarpaServer.Stat.Proxy;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Common;

namespace CarpaClient.Stat
{
    public class Stat 
    {

        /// <summary>
        /// Per-instance toggle for showing stopped records. It starts false, so the first
        /// doShowStopped call sends delView = 1.
        /// </summary>
        private bool showStopped = false;

        public Stat()
        {
            this.showStopped = false;
        }

        public void doShowStopped(Form form)
        {
            // Clicks are ignored while the pager is loading, so the flag cannot flip during a
            // refresh.
            if (form.GetControl<DataGrid>("grid").Pager.IsLoading) return;
            this.showStopped = !this.showStopped;
            // The label names the opposite of the current state, which is what the next click will
            // switch to.
            form.GetControl<Button>("btnDelView").Text = !showStopped ? "显示停用资料" : "不显示停用资料";
            IHashObject param = new HashObject();
            param["delView"] = showStopped ? 1 : 0;
            form.GetControl<DataGrid>("grid").Pager.Refresh(param); 
        }

        public void doRed(Form form)
        {
            if (form.GetControl<DataGrid>("grid").Pager.IsLoading) return;
            IHashObject rParams = new HashObject();
            // The pager's current chkRed defaults to "0" when absent; "0" becomes 1 and any other
            // value becomes 0.
            rParams["chkRed"] = form.GetControl<DataGrid>("grid").Pager.QueryParams.GetValue<string>("chkRed", "0") == "0" ? 1 : 0;
            form.GetControl<DataGrid>("grid").Pager.Refresh(rParams, delegate()
            {
                // The label is set in the refresh callback and follows the new value: "1" gives
                // "显示红冲单据", and anything else gives "不显示红冲单据".
                form.GetControl<Button>("btnRed").Text = rParams.GetValue<string>("chkRed", "1") == "1" ? "显示红冲单据" : "不显示红冲单据";
            }); 
        }

        public void doBillType(Form form)
        {
            string bt = "";
            string bn = "";
            IHashObject PageParams = form.GetControl<DataGrid>("grid").Pager.QueryParams;
            string billType = PageParams.GetValue<string>("billType");

            // inputType is upper-cased, so "s" and "S" select the same branch.
            string inputType = PageParams.GetValue<string>("inputType").ToUpper();
            string productName = AppUtilsClient.produceName;
            string qpVer = AppUtilsClient.QPVer;
            string isFx = PageParams.GetValue<string>("fxOrNet");
            // cp_list and cp_name start with a comma so they can be appended directly to a
            // non-empty bt and bn.
            string cp_list = ",12,46"; // 成品类型
            string cp_name = ",组合品销售出库单,组合品销售退货单";

            // bt and bn are parallel lists: the n-th code in bt pairs with the n-th name in bn, so
            // any change must keep both in the same order.
            if (inputType == "BR")
            {
                bt = "305,215";
                bn = "零售单,零售退货单";
            }
            else if (inputType == "S")
            {
                bt = "11,45,160,141,215,305";
                bn = "销售出库单,销售退货单,销售换货单,委托代销结算单,零售退货单,零售单";
            }
            else if (inputType == "G" || inputType == "J")
            {
                bt = "34,6,145,161";
                bn = "采购入库单,采购退货单,受托代销结算单,采购换货单";
                if (productName == "QP" && qpVer != "2")
                {
                    bt = "34,6,145,161";
                    bn = "采购入库单,采购退货单,受托代销结算单,采购换货单";
                }
                if (productName == "V3" && ! SysData.FxOrNet) // 采购与分销无关
                {
                    bt = "34,6,145,161";
                    bn = "采购入库单,采购退货单,受托代销结算单,采购换货单";
                }
                // With SysData.IsInvoice set, the G and J branch adds three more codes and names
                // to the purchase list.
                if (SysData.IsInvoice)
                {
                    bt += ",400,401,404";
                    bn += ",暂估入库单,暂估退货单,采购暂估开票";
                }
            }
            else // all
            {
                // The all-types branch picks codes by product name. V3 and V1 depend on
                // SysData.FxOrNet, QP depends on version "2" or "4", and A8 gets the full six.
                if (productName=="V3" || productName=="V1")
	            {
                    if (!SysData.FxOrNet)
                    {
                        bt = "11,45,305,141";
                        bn = "销售出库单,销售退货单,零售单,委托代销结算单";
                    }
                    else
                    {
                        bt = "11,45,305,141,160,215";
                        bn = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                    }
	            }
                else if (productName == "QP")
                {
                    if (qpVer == "2" || qpVer=="4")
                    {
                        bt = "11,45,305,141,160";
                        bn = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";
	                }
                    else
                    {
                        bt = "11,45";
                        bn = "销售出库单,销售退货单";
	                }
                }
                else if (productName=="A8")
                {
                    bt = "11,45,305,141,160,215";
                    bn = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                }
                if (SysData.IsInvoice)
                {
                    bt += ",402,403,405";
                    bn += ",发出商品出库单,发出商品退货单,销售发货开票";
                }
            }

            // Example: inputType "S" with CombinAtionProduct set gives
            // "11,45,160,141,215,305,12,46". G, J and BR never get the two combination codes.
            if (SysData.CombinAtionProduct && inputType != "G" && inputType != "J" && inputType != "BR")
            {
                bt += cp_list;
                bn += cp_name;
            }

            BillConfigAction action = ObjectFactory.Create<BillConfigAction>();
            action.PageParams["billType"] = bt;
            action.PageParams["billName"] = bn;
            // The grid's current billType is passed as selectBillType alongside the offered codes.
            action.PageParams["selectBillType"] = billType;
            action.ExecuteModal();

            Form popup = action.Form;
            // The Ok handler reads the chosen codes back from the popup's own PageParams under
            // "billType" and refreshes the grid with only that key.
            popup.Ok += delegate(object sender, System.ComponentModel.CancelEventArgs e)
            {
                IHashObject rParams = new HashObject();
                rParams["billType"] = popup.PageParams.GetValue<string>("billType");
                form.GetControl<DataGrid>("grid").Pager.Refresh(rParams);
            };
        }


        public void doAppraisalBillType(Form form)
        {
            string bt = "";
            string bn = "";
            IHashObject PageParams = form.GetControl<DataGrid>("grid").Pager.QueryParams;
            // This grid keeps its selection under lowercase "billtype", so the read here and the
            // refresh key below use that spelling, while the popup still uses "billType".
            string billType = PageParams.GetValue<string>("billtype");


            bt = "400,401";
            bn = "暂估入库单,暂估退货单";

            BillConfigAction action = ObjectFactory.Create<BillConfigAction>();
            action.PageParams["billType"] = bt;
            action.PageParams["billName"] = bn;
            action.PageParams["selectBillType"] = billType;
            action.ExecuteModal();

            Form popup = action.Form;
            popup.Ok += delegate(object sender, System.ComponentModel.CancelEventArgs e)
            {
                IHashObject rParams = new HashObject();
                rParams["billtype"] = popup.PageParams.GetValue<string>("billType");
                form.GetControl<DataGrid>("grid").Pager.Refresh(rParams);
            };
        }
    }
}
