/*
 * Runs the client form for a store expense amortization bill, which spreads the total of the
 * chosen expense rows ("detailsin") over the chosen sales outbound bills ("detailsout") as each
 * row's "sharefee". The two pickers fill those lists into a clone of the form data, rebind the
 * whole form and lock the branch selector. doAmortize then writes the shares into GridRI, using
 * bill amounts or quantities. On save, doSaveCheck re-reads the form and rejects the bill if a
 * share is missing or the shares do not add up to the expense total. Changing the share mode
 * clears every share, so the user must amortize again before saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CarpaClient.QP.Vch;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 门店费用出账单
    /// </summary>
    public class SaleExpenseAmortizeBillAction : MoneyBillAction<SaleExpenseAmortizeBillForm, SaleExpenseAmortizeBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // A non-empty BillNumberId other than "-1" marks an existing bill, so its branch can
            // no longer be changed.
            if (!string.IsNullOrEmpty(Form.BillNumberId.Value.ToString()) && Form.BillNumberId.Value.ToString() != "-1")
            {
                Form.Subsite.IsReadOnly = true;
            }
        }

        public override void _refreshUI()
        {
            SaleExpenseAmortizeBillForm form = Form;

            // hdnGridReadOnly of "1" puts the whole form in view-only mode, and any other value
            // leaves it editable.
            string strReadOnly = form.hdnGridReadOnly.Value.ToString();
            bool controlEdit = strReadOnly != "1";

            IControl[] controlCollection
                = new IControl[]
				{
					form.BillDate,
					form.BillCode,
					form.Employee,
					form.Subsite,
					form.Department,
					form.Explain,
					form.Comment,
					form.ShowHeadDetail,
					form.btnSendMessage,
					form.LoadAuditBill,
					form.LoadDraft,
					form.VaildataDraft,
					form.VaildataSave,
                    form.ShareMode
				};

            // Read-only mode inverts the settings below: header inputs are disabled, both grids
            // become read-only, and the close button and audit button come into play.
            BatchEnabled(controlCollection, controlEdit);

            form.btnClose.IsEnabled = !controlEdit;
            form.GridFy.IsReadOnly = !controlEdit;
            form.GridRI.IsReadOnly = !controlEdit;
            form.auditBill.IsVisible = !controlEdit;
        }

        protected override bool doSaveCheck(Bill data)
        {
            // The checks use the live form contents rather than the passed Bill, so grid edits
            // made since the last bind are included.
            IHashObject bill = Form.SaveData(false, true);
            // The && chain stops at the first failure, so the detail sum only runs once the header
            // check has confirmed that a share mode is set and both grids have rows.
            return base.doSaveCheck(data) && CheckHeadData(data, bill) && CheckDetailsData(data, bill);
        }

        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            //不能调门店
            Pack.Subsite.IsReadOnly = true;
        }

        private bool CheckHeadData(Bill data, IHashObject bill)
        {
            // CheckAlert shows the message when its condition is true, and the method returns
            // false at the first such failure.
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(bill.GetValue<string>("sharemode")), "请选择分摊方式！"))
                return false;

            if (UIUtils.CheckAlert(Form.GridFy.RecordCount == 0, "请选择费用！")) return false;

            if (UIUtils.CheckAlert(Form.GridRI.RecordCount == 0, "请选择销售出库单！")) return false;

            return true;
        }

        private bool CheckDetailsData(Bill data, IHashObject bill)
        {
            // The target is the sum of "total" over the expense rows, the same figure
            // ShareExpenseTotal divides.
            decimal amount = CalculateTotal(bill);
            decimal sharRIount = 0;

            IList buybills = (IList)bill["detailsout"];
            for (int i = 0; i < buybills.Count; i++)
            {
                IHashObject item = buybills[i] as IHashObject;
                string msg = string.Format("第{0}行出库单没有填写费用摊销金额！", i + 1);
                // Rows with an empty sharefee are rejected by row number, so a share mode change
                // that cleared the shares blocks saving until doAmortize is run again.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(item.GetValue<string>("sharefee", "")), msg)) return false;

                sharRIount += item.GetValue<decimal>("sharefee", 0);
            }

            decimal? tmpRIount = Math.Abs(amount - sharRIount);
            // A gap of up to 0.0011 is accepted, so a difference of 0.001 passes and one of 0.01
            // fails.
            if (UIUtils.CheckAlert(tmpRIount > Convert.ToDecimal(0.0011) && tmpRIount != null, "费用总金额和费用摊销总金额不相同！"))
                return false;

            return true;
        }

        /// <summary>
        /// 查出库单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectBuybill(object sender, EventArgs e)
        {
            // Needs a branch only when SysData.IfSType is set; unlike CheckAlert, the result of
            // CheckError is not inspected here.
            UIUtils.CheckError(String.IsNullOrEmpty(this.Form.Subsite.Text) && SysData.IfSType, "请先选择分支机构！");

            // The form data is cloned so that the picker's rows can be put in before the whole
            // object is rebound as the new DataSource.
            IHashObject bill = Form.SaveData(false, true).Clone();
            CarpaClient.Stat.SelectBuyOrSaleBillAction action
                = ObjectFactory.Create<CarpaClient.Stat.SelectBuyOrSaleBillAction>(typeof(CarpaClient.Stat.SelectBuyOrSaleBillAction));
            
            // flag 2 and the branch id and name are passed to the shared bill picker as its query
            // parameters.
            action.PageParams["flag"] = 2;
            action.PageParams["stypeid"] = bill.GetValue<string>("stypeid");
            action.PageParams["sfullname"] = bill.GetValue<string>("sfullname");
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IList billItems = action.Form.grid.SelectedItems;
                for (int i = 0, count = billItems.Count; i < count; i++)
                {
                    IHashObject item = (HashObject)billItems[i];
                    // Each picked row keeps its source bill id and type under the "from" keys, and
                    // the selection replaces any outbound rows already on the bill.
                    item["frombillnumberid"] = item["billnumberid"];
                    item["frombilltype"] = item["billtype"];
                }
                bill["detailsout"] = billItems;
                Form.DataSource = bill;
                //不能调门店
                Form.Subsite.IsReadOnly = true;
                // Marks the bill as changed so the new rows count as unsaved edits.
                _modified = true;
            };
        }

        /// <summary>
        /// 获取费用单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectExpense(object sender, EventArgs e)
        {
            UIUtils.CheckError(String.IsNullOrEmpty(this.Form.Subsite.Text) && SysData.IfSType, "请先选择分支机构！");

            IHashObject bill = Form.SaveData(false, true).Clone();
            CarpaClient.Stat.SelectExpenseAction action
                = ObjectFactory.Create<CarpaClient.Stat.SelectExpenseAction>(typeof(CarpaClient.Stat.SelectExpenseAction));
            
            action.PageParams["stypeid"] = bill.GetValue<string>("stypeid");
            action.PageParams["sfullname"] = bill.GetValue<string>("sfullname");
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IList billItems = action.Form.grid.SelectedItems;
                foreach (IHashObject item in billItems)
                {
                    // Picked expense rows keep their source id in frombillnumberid, and they
                    // replace the existing "detailsin" list rather than being added to it.
                    item["frombillnumberid"] = item["billnumberid"];
                }
                bill["detailsin"] = billItems;
                Form.DataSource = bill;
                //不能调门店
                Form.Subsite.IsReadOnly = true;
                _modified = true;
            };
        }

        public void doAmortize(object sender, EventArgs e)
        {
            IHashObject bill = Form.SaveData(false, true);
            
            UIUtils.CheckError(String.IsNullOrEmpty(bill.GetValue<string>("sharemode")), "请选择分摊方式！");
            UIUtils.CheckError(Form.GridFy.RecordCount == 0, "请选择费用！");
            UIUtils.CheckError(Form.GridRI.RecordCount == 0, "请选择销售出库单！");

            // Share mode "1" spreads by bill amount; any other value spreads by quantity.
            string type = bill.GetValue<string>("sharemode");
            if (type == "1")
                ShareExpenseTotal(bill, "billtotal");//按金额分摊
            else
                ShareExpenseTotal(bill, "qty");//按数量分摊
        }

        /// <summary>
        /// 计算总金额
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private decimal CalculateTotal(IHashObject data)
        {
            decimal total = 0;
            IList details = data["detailsin"] as IList;
            // Each row without a "total" counts as 0.
            foreach (IHashObject row in details)
            {
                total += row.GetValue<decimal>("total", 0);
            }

            return total;
        }

        /// <summary>
        /// Gives each outbound row amount × its weight ÷ the summed weight, formatted to two
        /// places, and gives the last row whatever remains so the shares add up exactly. With an
        /// amount of 100 and quantities 1, 1, 1, the first two rows get 33.33 each if the formatter
        /// rounds that way, and the last gets 100 − 66.66 = 33.34.
        /// </summary>
        private void ShareExpenseTotal(IHashObject data, string totalType)
        {
            decimal amount = CalculateTotal(data);
            decimal total = 0;
            decimal floatAmount = 0;
            decimal valueAmount = 0;
            IList buyItems = data["detailsout"] as IList;

            IHashObject buyItem;
            foreach (object o in buyItems)
            {
                buyItem = (IHashObject)o;

                total += buyItem.GetValue<decimal>(totalType, 0);
            }

            // A zero total weight would divide by zero below, so spreading is refused.
            UIUtils.CheckError(total == 0, "金额都为0，不能分摊！");

            for (int i = 0; i < buyItems.Count; i++)
            {
                buyItem = buyItems[i] as IHashObject;
                // Rows that are not hash objects get no share, and they are skipped before the
                // last-row branch is reached.
                if (buyItem == null) continue;

                //最后一项余数分摊
                if (i == buyItems.Count - 1)
                    buyItem["sharefee"] = AppUtils.FormatNumberZero(amount - valueAmount, 2);
                else
                {
                    // A zero weight gives a zero share without doing the division.
                    if (total * buyItem.GetValue<decimal>(totalType, 0) == 0)
                        floatAmount = 0;
                    else
                        floatAmount = amount / total * buyItem.GetValue<decimal>(totalType, 0);

                    // The formatted value, not the raw quotient, is added to the running sum, so
                    // the remainder row absorbs the rounding differences.
                    valueAmount += Convert.ToDecimal(AppUtils.FormatNumberZero(floatAmount, 2));

                    buyItem["sharefee"] = AppUtils.FormatNumberZero(floatAmount, 2);
                }
            }

            // Rebinds the grid so the new sharefee values are shown.
            Form.GridRI.DataSource = buyItems;
        }

        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject rows = (HashObject)e.RowData;
            if (rows == null)
            {
                // Cancels editing for a grid row that has no data object behind it.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 诡异处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doXxxx(object sender, EventArgs e)
        {
            // Opens the head detail only when that button is both visible and enabled, so this
            // path cannot get round the button's state.
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }

        public void dobtnBillLog1(object sender, EventArgs e)
        {
            // Follows the same visible-and-enabled rule as the button for opening the bill log.
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                dobtnBillLog(sender, e);
        }

        public void doShareModeChange(object sender, EventArgs e)
        {
            IHashObject bill = Form.SaveData(false, true);
            IList buyItems = bill["detailsout"] as IList;

            for (int i = 0; i < buyItems.Count; i++)
            {
                IHashObject buyItem = buyItems[i] as IHashObject;
                if (buyItem == null) continue;
                // Clears every share because shares computed under the old mode no longer apply.
                buyItem["sharefee"] = null;
            }

            Form.GridRI.DataSource = buyItems;
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;

            IHashObject data = new HashObject();
            // The upload dialog gets the read-only flag, bill type and id, and the package's bill
            // GUID.
            data["readonly"] = Form.hdnGridReadOnly.Value.ToString(); ;
            data["billtype"] = this.Form.BillType.Value;
            data["billindextype"] = 0;
            data["billnumberid"] = Form.BillNumberId.Value;
            data["guid"] = base.Pack.BillGuid;

            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));

            data.CopyTo(upAction.PageParams);

            upAction.ExecuteModal();
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                // After the dialog closes, the attachment popup is rebuilt, and the form is marked
                // changed only when the upload reports a count above 0.
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                IHashObject upData = upAction.GetUpData;
                if ((upData.GetValue<int>("count", 0)) > 0)
                {
                    doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(base.Pack.Form, BillState.Doing);
                }
            };
        }

        /// <summary>
        /// 币别选择改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CurrencyChange(object sender, EventArgs e)
        {
            IHashObject rsData = (IHashObject)Form.Currency.SelectedItem;

            if (rsData != null)
            {
                // Copies the selected currency's "rate" field into the exchange rate box, and does
                // nothing when no currency is selected.
                Form.ExchangeRate.Text = rsData["rate"].ToString().Trim();
            }
        }
        #region Overrides - form creation

        protected override SaleExpenseAmortizeBillForm CreateForm()
        {
            // Builds the form from its GAML layout file.
            return GamlReader.LoadForm<SaleExpenseAmortizeBillForm>("Vch/SaleExpenseAmortizeBill.gaml");
        }

        public SaleExpenseAmortizeBillAction(SaleExpenseAmortizeBillForm form)
            : base(form)
        {
        }

        public SaleExpenseAmortizeBillAction()
            : base()
        {
        }
        #endregion

    }
}
