/*
 * Client logic for a transport-expense amortization bill. Picking a transport delivery bill fills
 * detailsin, whose totalfreight values make up the fee total, and detailsout, the rows that
 * receive a share. doAmortize splits that total over detailsout in proportion to qty, weight or
 * volume. doSaveCheck later requires a share mode, at least one delivery row, a sharefee on every
 * row and shares that add up to the total. Each method reads a fresh snapshot from
 * Form.SaveData(false, true), and changing the share mode wipes the shares so they must be
 * recalculated.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Stat;
namespace CarpaClient.Vch
{
    /// <summary>
    /// 运输费用摊销单    2011-9-23
    /// </summary>
    public class TransportExpenseAmortizeBillAction : MoneyBillAction<TransportExpenseAmortizeBillForm, CarpaServer.Vch.Proxy.TransportExpenseAmortizeBillServiceProxy>
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // A bill number that is non-empty and not "-1" marks a bill that already exists, so
            // the subsite is locked. doSelectBuybill locks it the same way after a delivery bill
            // is picked.
            if (!string.IsNullOrEmpty(Form.BillNumberId.Value.ToString()) && Form.BillNumberId.Value.ToString() != "-1")
            {
                Form.Subsite.IsReadOnly = true;
            }
        }

        /// <summary>
        /// 初始化状态
        /// </summary>
        public override void _refreshUI()
        {
            //初始化页面上控件状态
             TransportExpenseAmortizeBillForm form = Form;
            string readOnly = form.hdnGridReadOnly.Value.ToString();
            // sta is false only when the hidden field holds "1". For example, "1" disables the
            // header controls and makes both grids read-only, while it enables the close button
            // and shows the audit control. Any other value does the reverse.
            bool sta = (readOnly != (1).ToString());
            //设置控件为只读
            UIUtils.BatchEnabled(new IControl[] { form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department, form.Explain, form.Comment, form.ShowHeadDetail,
    form.btnSendMessage, form.LoadAuditBill, form.LoadDraft,
    form.VaildataDraft, form.VaildataSave, form.ShareMode }, sta);
            form.btnClose.IsEnabled = !sta;
            form.GridFy.IsReadOnly = !sta;
            form.GridRI.IsReadOnly = !sta;
            form.auditBill.IsVisible = !sta;
        }

        /// <summary>
        /// 保存前逻辑判断
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            // The checks short-circuit in order: base, then header, then details. Only the first
            // failing check shows its message.
            IHashObject bill = Form.SaveData(false, true);
            return base.doSaveCheck(data)
                && CheckHeadData(data, bill) && CheckDetailsData(data, bill);
        }

        /// <summary>
        /// 校验表头、表身费用摊销支出和分摊总金额
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckHeadData(Bill data, IHashObject bill)
        {
            // CheckAlert is used so that a true condition shows the message and fails the check.
            // The data argument is not used here; the checks read the form snapshot.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(bill.GetValue<string>("sharemode")), "请选择分摊方式！"))
                return false;

            if (UIUtils.CheckAlert(Form.GridRI.RecordCount == 0, "请选择运输配送单！"))
                return false;
            return true;
        }

        /// <summary>
        /// 单据保存前验证
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckDetailsData(Bill data, IHashObject bill)
        {
            // Both the fee total and the shares come from the same snapshot. CalculateTotal is
            // also used by ShareExpenseTotal, so a fresh amortization always passes this
            // comparison.
            decimal feeTotal = CalculateTotal(bill);
            decimal shareTotal = 0;
            System.Collections.IList itemList_out = (System.Collections.IList)bill["detailsout"];
            for (int i = 0; i < itemList_out.Count; i++)
            {
                IHashObject detail_out = itemList_out[i] as IHashObject;
                // The row number in the message is 1-based, so the first row reads as row 1.
                string colName = "第" + (i + 1) + "行运输配送单没有填写费用摊销金额！";
                // An empty or missing sharefee stops the check. Otherwise its decimal value,
                // defaulting to 0, is added to the running share total.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail_out.GetValue<string>("sharefee", "")), colName))
                    return false;
                else
                    shareTotal = shareTotal + detail_out.GetValue<decimal>("sharefee", 0);
            }

            // The 0.0011 tolerance absorbs two-decimal rounding. A total of 100.00 against shares
            // 33.33 + 33.33 + 33.34 passes, while shares summing to 99.99 differ by 0.01 and fail.
            if (UIUtils.CheckAlert(Math.Abs(feeTotal - shareTotal) > 0.0011m, "费用总金额和费用摊销总金额不相同！"))
                return false;

            return true;
        }

        /// <summary>
        /// 选单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectBuybill(object sender, EventArgs e)
        {
            // A subsite is required before picking only when SysData.IfSType is set. The picker is
            // then given the subsite id and name from the snapshot.
            UIUtils.CheckError(
                string.IsNullOrEmpty(Form.Subsite.Text) && SysData.IfSType, "请先选择分支机构！"
            );
            // The snapshot is cloned so the detail lists can be replaced on a copy. The copy
            // reaches the form only when the Ok handler assigns it as DataSource.
            IHashObject bill = Form.SaveData(false, true).Clone() as IHashObject;

            {

                SelectTransportBillAction action = ObjectFactory.Create<SelectTransportBillAction>(typeof(SelectTransportBillAction));
                action.PageParams["flag"] = 2;
               action.PageParams["stypeid"]=bill.GetValue<string>("stypeid");
               action.PageParams["sfullname"] = bill.GetValue<string>("sfullname");
                action.ExecuteModal();
                // The handler is attached after ExecuteModal is called and runs when the picker's
                // Ok fires.
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    // The selected row's billnumberid, defaulting to "-1", is sent to two service
                    // calls. GetFromBillInfo fills detailsin and GetBillDetails fills detailsout,
                    // and both replace any rows already on the bill.
                    IHashObject result = action.Form.grid.SelectedRowData;
                    IList list = Service.GetFromBillInfo(result.GetValue<string>("billnumberid", "-1"));
                    foreach (IHashObject key in list)
                    {
                        // Each row records its own billnumberid and billtype as the source bill it
                        // came from.
                        key["frombillnumberid"] = key["billnumberid"];
                        key["frombilltype"] = key["billtype"];
                    }
                    bill["detailsin"] = list;
                    IList list2 = Service.GetBillDetails(result.GetValue<string>("billnumberid", "-1"));
                    foreach (IHashObject key in list2)
                    {
                        key["frombillnumberid"] = key["billnumberid"];
                        key["frombilltype"] = key["billtype"];
                    }
                    bill["detailsout"] = list2;
                    Form.DataSource = bill;
                    Form.Subsite.IsReadOnly = true;
                    // Marking the page modified and locking the subsite ties the bill to the
                    // chosen delivery bill's branch.
                    this._modified = true;
                };
            }
        }

        /// <summary>
        /// 费用分摊
        /// </summary>
        public void doAmortize(object sender, EventArgs e)
        {
            IHashObject bill = Form.SaveData(false, true);
            // CheckError is used as a guard without checking a return value. Share mode, at least
            // one fee row and at least one delivery row are all required before splitting.
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("sharemode")), "请选择分摊方式！");
            UIUtils.CheckError(Form.GridFy.RecordCount == 0, "请选择费用！");
            UIUtils.CheckError(Form.GridRI.RecordCount == 0, "请选择运输配送单！");
            string sharemode = bill.GetValue<string>("sharemode");
            // Mode "1" splits by qty and "2" by weight. Any other non-empty value falls through to
            // volume.
            if (sharemode == "1")
                ShareExpenseTotal(bill, "qty");
            else if (sharemode == "2")
                ShareExpenseTotal(bill, "weight");
            else
                ShareExpenseTotal(bill, "volume");
        }

        /// <summary>
        ///选单后总金额为转入单据明细的运费合计金额
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private decimal CalculateTotal(IHashObject data)
        {
            // Missing totalfreight values count as 0. An empty detailsin gives a total of 0.
            decimal feeTotal = 0;
            System.Collections.IList itemList = data["detailsin"] as System.Collections.IList;
            foreach (IHashObject detail in itemList)
            {
                feeTotal += detail.GetValue<decimal>("totalfreight", 0);
            }
            return feeTotal;
        }

        /// <summary>
        /// 分摊费用 数量 重量 体积
        /// </summary>
        /// <param name="data"></param>
        private void ShareExpenseTotal(IHashObject data, string totalType)
        {
            // Each row except the last gets round(feeTotal / qtyTotal × its value, 2). The last
            // row gets feeTotal minus the sum of the earlier rounded shares. For example, a fee of
            // 100 over qty 1, 1, 1 gives 33.33, 33.33 and 33.34, so the shares always add up
            // exactly to the fee.
            decimal feeTotal = CalculateTotal(data);
            decimal qtyTotal = 0;
            decimal paragraphTotal = 0;
            decimal share = 0;
            System.Collections.IList itemList = data["detailsout"] as System.Collections.IList;
            foreach (IHashObject item in itemList)
            {
                qtyTotal += item.GetValue<decimal>(totalType, 0);
            }

            //校验金额为0不能平摊
            UIUtils.CheckError(qtyTotal == 0, "金额都为0，不能分摊！");
            for (int i = 0; i < itemList.Count; i++)
            {
                IHashObject detail = itemList[i] as IHashObject;
                if (detail == null)
                    continue;
                if (i == itemList.Count - 1)
                {
                    detail["sharefee"] = AppUtils.FormatNumberZero(feeTotal - paragraphTotal, 2);
                    continue;
                }
                else
                {
                    // qtyTotal is non-zero at this point, so a zero product means this row's basis
                    // is 0 and its share is 0.
                    if (qtyTotal * detail.GetValue<decimal>(totalType, 0) == 0)
                        share = 0;
                    else
                        share = (feeTotal / qtyTotal) * detail.GetValue<decimal>(totalType, 0);
                }
                    // The running total adds the rounded share, not the raw one. That way the last
                    // row's remainder absorbs every rounding difference.
                    paragraphTotal += Convert.ToDecimal(AppUtils.FormatNumberZero(share, 2));             
                    detail["sharefee"] = AppUtils.FormatNumberZero(share, 2);
                
            }
            // Reassigning the grid's DataSource displays the newly written sharefee values.
            Form.GridRI.DataSource = itemList;
        }

        /// <summary>
        /// 只读
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Editing is cancelled on rows that have no data behind them.
            IHashObject rowData = (HashObject)e.RowData;
            if (rowData == null)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 显示详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doXxxx(object sender, EventArgs e)
        {
            // The head-detail view opens only while its button is visible and enabled, so the
            // action does nothing when the button is hidden or disabled.
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                base.doShowHeadDetail(sender, e);
            }
        }
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            // Same guard as above, applied to the bill log button.
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                base.dobtnBillLog(sender, e);
        }
        
        public void doShareModeChange(object sender, EventArgs e)
        {
            // Changing the basis clears every sharefee, so shares computed under the old mode
            // cannot be saved. CheckDetailsData then rejects the bill until doAmortize is run
            // again.
            IHashObject bill = Form.SaveData(false, true);
            System.Collections.IList itemList = bill["detailsout"] as System.Collections.IList;

            for (int i = 0; i < itemList.Count; i++)
            {

                IHashObject detail = itemList[i] as IHashObject;
                if (detail == null)
                    continue;
                detail["sharefee"] = null;
            }
            Form.GridRI.DataSource = itemList;
        }

        /// <summary>
        /// 上传附件
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            // The upload dialog receives the read-only flag, bill type, billindextype 0, bill
            // number and the pack's bill GUID.
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled)
            {
                IHashObject _data = new HashObject();
                _data["readonly"] = Form.hdnGridReadOnly.Value.ToString();
                _data["billtype"] = Form.BillType.Value;
                _data["billindextype"] = 0;
                _data["billnumberid"] = Form.BillNumberId.Value;
                _data["guid"] = Pack.BillGuid;
                CarpaClient.QP.Vch.QP_BillUpFileAction upAction = ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
                _data.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                upAction.Form.Ok += delegate(object s1, System.ComponentModel.CancelEventArgs e1)
                {
                    // On Ok, the attachment popup is cleared. When at least one file was uploaded,
                    // the form is marked changed and the popup is rebuilt.
                    FloatingControlImplement.ClearInCludeFilePopup(Form);
                    IHashObject upData = upAction.GetUpData;
                    if (upData.GetValue<int>("count", 0) > 0)
                    {
                        doFormChange(Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, CarpaServer.Common.Proxy.BillState.实际值);
                    }
                };

            }
        }

        /// <summary>
        /// 选择币别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CurrencyChange(object sender, EventArgs e)
        {
            string s = Form.ExchangeRate.Text;
            // The selected currency's rate is copied, trimmed, into the exchange-rate box. With no
            // currency selected, the box keeps its current text.
            IHashObject d = (IHashObject)Form.Currency.SelectedItem;
            if (d != null)
            {
                Form.ExchangeRate.Text = d["rate"].ToString().Trim();
            }
        }

        public TransportExpenseAmortizeBillAction(TransportExpenseAmortizeBillForm form) : base(form) { }

        public TransportExpenseAmortizeBillAction() { }

        protected override TransportExpenseAmortizeBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<TransportExpenseAmortizeBillForm>("Vch/TransportExpenseAmortizeBill.gaml");
        }
    }
}
