/*
 * Shows a list of bills in grid1 and, in grid4, detail rows for the selected bill, on a page sized
 * to the host window. The input dialog supplies the query conditions for grid1. When the page
 * loads, detail loading waits two seconds and then uses the row selected at that moment. The bill
 * type of the selected row decides which detail layout the service is asked for. A double-click
 * opens the source bill when the draft-edit check allows it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Auditing.Proxy;
using CarpaClient.Vch;
using CarpaClient.Plug;

namespace CarpaClient.Auditing
{
    /// <summary>
    /// 输入窗口事件.
    /// </summary>
    public class AuditingBillMeKnowAction : PageAction<AuditingBillMeKnowForm, AuditingBillMeKnowServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Size appSize = UIUtils.ApplicationHostSize;
            // Both grids take the host width minus 52 pixels.
            Form.grid1.Width = appSize.Width - 52;
            Form.grid4.Width = appSize.Width - 52;
            //v4版本5个多页面 因此底部高度
            if (AppUtilsClient.produceName != "V3")
            {
                // Grid1 is resized only when at least 20 pixels would remain beyond the new
                // height. For example, with a host height of 800 and grid4 at 200, 800-200-308 =
                // 292 > 0, so grid1 becomes 800-200-288 = 312. The V3 branch uses 295/275, which
                // keeps the same 20-pixel margin.
                if ((appSize.Height - Form.grid4.Height - 308) > 0)
                    Form.grid1.Height = appSize.Height - Form.grid4.Height - 288;
            }
            else
            {
                if ((appSize.Height - Form.grid4.Height - 295) > 0)
                    Form.grid1.Height = appSize.Height - Form.grid4.Height - 275;
            }
        }

        internal void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingBillMeKnowInputAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Both grids are cleared before the new query so no detail from the old list
                // remains. The dialog's "checkstate" is copied to "ifaudit" before grid1's pager
                // is refreshed.
                this.Form.grid1.DataSource = null;
                this.Form.grid4.DataSource = null;
                IHashObject retval = action.Form.SaveData();
                retval["ifaudit"] = retval["checkstate"];
                this.Form.grid1.Pager.Refresh(retval);
            };
        }

        /// <summary>
        /// 根据双击类型过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFormLoaded(object sender, EventArgs e)
        {
            IHashObject billIdx = Form.grid1.SelectedRowData;
            if (billIdx == null) return;
            //采购且是入库单，退货单
            //采购且是付款单，收回应付款单
            //销售且是销售单
            //销售且是收款单，付款单

            int useBillInfoType = AppUtilsClient.ListContains("300,301,313", billIdx["billtype"].ToString()) ?
                                            0 : billIdx["billtype"].ToString() == "204" ? 3 : AppUtilsClient.ListContains("87,71,88,72", billIdx["billtype"].ToString()) ? 1 : 2;
            //库存调价单 isPosition =1
            if (billIdx["billtype"].ToString() == "311")
            {
                useBillInfoType = 4;
            }
            // 销售发票、受托结算单 从当前页面表体第一行取商品和账户 isPosition = 5
            if (billIdx["billtype"].ToString() == "404" || billIdx["billtype"].ToString() == "405")
            {
                useBillInfoType = 5;
            }
            //点批条子调拨单和成套散拆批处理单取成功表体、点配货申请单取配货表体
            if (AppUtilsClient.ListContains("418,419,420", billIdx["billtype"].ToString()))
            {
                useBillInfoType = 7;
            }
            //点调拨出库取表体第一行、点完成调拨取出库表体
            if (AppUtilsClient.ListContains("327,328,329", billIdx["billtype"].ToString()))
            {
                useBillInfoType = 9;
            }
            IHashObject loadPars = new HashObject();
            loadPars["billnumberid"] = billIdx["billnumberid"];
            loadPars["billindextype"] = useBillInfoType;
            // Loads grid4 for the selected bill number with the chosen index, then gives focus
            // back to grid1.
            Form.grid4.Pager.Refresh(loadPars, () =>
            {
                Form.grid1.Focus();
            });
        }


        internal void doBillDouble(object sender, System.EventArgs e)
        {

            IHashObject billIdx = Form.grid1.SelectedRowData;
            if (billIdx == null) return;

            // The bill opens only when the draft-edit check passes for its bill type, which counts
            // as 0 when the row has none. The row's "ifaudit" value is passed on as an integer.
            if (ClientBillUtils.GetDraftEditLimit(Form.grid1.SelectedRowData.GetValue<int>("billtype", 0)))
            {
                new ShowBillTraveler(EShowBillModel.SourceBill) { IfAudit = Convert.ToInt32(billIdx["ifaudit"]) }
                     .ShowBillFromPage(Form.grid1, 2, 0);
            }
        }

        internal void doLoaded(object sender, System.EventArgs e)
        {
            // Waits 2000 ms before loading the detail, so grid4 follows whatever row is selected
            // at that point.
            UIUtils.DelayCall(2000, () =>
            {
                doFormLoaded(sender, e);
            });
        }

        public AuditingBillMeKnowAction(AuditingBillMeKnowForm form)
            : base(form)
        {
        }

        public AuditingBillMeKnowAction()
        {
        }

        protected override AuditingBillMeKnowForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingBillMeKnowForm>("Auditing/AuditingBillMeKnow.gaml");
        }
    }
}
