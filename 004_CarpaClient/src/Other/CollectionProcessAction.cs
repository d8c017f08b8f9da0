/*
 * Shows the payment or collection history of one bill. Initialize reads the voucher type from the
 * page parameters and hooks double-click on the process grid. It then relabels the title, captions
 * and grid columns for either the purchase side or the sales side. Double-clicking a row opens the
 * linked bill read-only and closes this form, unless the row's type is one of the trade bill types
 * or 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.BillRunner;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClientScheme;

namespace CarpaClient.Other
{
    public class CollectionProcessAction : PageAction<CollectionProcessForm, CollectionProcessServiceProxy>
    {
        public CollectionProcessAction(CollectionProcessForm form)
            : base(form)
        {
        }

        public CollectionProcessAction() { }

        protected override CollectionProcessForm CreateForm()
        {
            return GamlReader.LoadForm<CollectionProcessForm>("Other/CollectionProcess.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // vchtype arrives as an int page parameter and is cast to the VchType enum so the
            // helper checks below can compare it.
            VchType vchtype = (VchType)(PageParams.GetValue<int>("vchtype"));
            Form.ProcessGrid.RowDoubleClick += this.DoProcessBillClick;

            // Purchase, purchase exchange and customer merge bills get the payment wording. The
            // inner branches only pick the situation label, except the customer merge bill, which
            // also switches the partner and bill labels to customer and receipt.
            if (VchTypeHelper.CheckExists(vchtype, VchType.进货单, VchType.进货换货单, VchType.客户合并单))   //进货单直接付款
            {
                //购进付款过程
                Form.Title = Form.Header.Text = "付款过程";
                Form.ProcessName.Label = "付款过程列表";
                Form.ClassName.Text = "已付金额：";
                Form.BName.Text = "供应商：";
                Form.ProcessBill.Text = "付款单";
                if (vchtype == VchType.进货单)
                {
                    Form.Situation.Label = "进货单情况";
                }
                else if (vchtype == VchType.进货换货单)
                {
                    Form.Situation.Label = "进货换货单情况";
                }
                else if(vchtype == VchType.组合套件销售单)
                {
                    Form.Situation.Label = "组合套件销售单";
                }
                else
                {
                    Form.Situation.Label = "客户合并单情况";
                    Form.BName.Text = "客　户：";
                    Form.ProcessBill.Text = "收款单";
                }
                // Both modes use the same grid data fields, so only the column captions change.
                Form.ProcessGrid.Columns["gatheringnumber"].Caption = "付款单号";
                Form.ProcessGrid.Columns["gatheringdate"].Caption = "付款日期";
                Form.ProcessGrid.Columns["currtotal"].Caption = "本次付款";
            }
            // Sales, sales return, sales exchange and bundle sales bills get the collection
            // wording. This list shares no member with the purchase list, so at most one of the
            // two blocks runs.
            if (VchTypeHelper.CheckExists(vchtype,
               
                VchType.销售单,
                VchType.销售退货单,
                VchType.销售换货单,
                VchType.组合套件销售单))  //销售单直接收款
            {
                //销售收款过程
                Form.Title = Form.Header.Text = "收款过程";
                Form.ProcessName.Label = "收款过程列表";
                Form.ClassName.Text = "已收金额：";
                Form.BName.Text = "客　户：";
                Form.ProcessBill.Text = "收款单";
                
                if (vchtype == VchType.销售单)
                {
                    Form.Situation.Label = "销售单情况";
                }
                else if (vchtype == VchType.组合套件销售单)
                {
                    Form.Situation.Label = "组合套件销售单";
                }
                else if (vchtype == VchType.销售换货单)
                {
                    Form.Situation.Label = "销售换货单情况";
                }
                else
                {
                    Form.Situation.Label = "销售退货单情况";
                    Form.BName.Text = "客　户：";
                    Form.ProcessBill.Text = "收款单";
                }
                // Only the number and date captions are changed here; the currtotal caption keeps
                // whatever the loaded layout gives it.
                Form.ProcessGrid.Columns["gatheringnumber"].Caption = "收款单号";
                Form.ProcessGrid.Columns["gatheringdate"].Caption = "收款日期";
            }
        }
        internal void DoProcessBillClick(object sender, EventArgs e)
        {
            var row = Form.ProcessGrid.SelectedRowData;
            if (row == null)
            {
                return;
            }
            // gatheringtype and gatheringvchcode identify the bill behind the row, not the bill
            // this form was opened for.
            var vchType = (VchType)(row.GetValue<int>("gatheringtype"));
            var vchCode = row.GetValue<int>("gatheringvchcode");
            // Rows whose type is one of the trade bill types, or 0, are ignored and nothing opens.
            if (VchTypeHelper.CheckExists(
                    vchType, VchType.销售单, VchType.客户合并单, VchType.进货单, VchType.销售退货单, VchType.进货换货单, VchType.销售换货单, VchType.组合套件销售单) ||
                vchType == 0)
            {
                return;
            }
            // vchcode and vchtype in the row are overwritten with the linked bill's code and type
            // before the row is handed to ShowBillHelper.
            row["vchcode"] = vchCode;
            row["vchtype"] = (int)vchType;

            ShowBillHelper.ShowBill(row, BillOpenState.Read, null);
            Form.DoOk();
        }
    }
}
