/*
 * Handles the purchase expense amortization bill. The user picks expense records into GridFy
 * (detailsin) and purchase receipts into GridRI (detailsout), then spreads the expense total over
 * the receipts by amount or quantity. The pickers write their choices into a clone of the form
 * data, which is then rebound. doAmortize fills each receipt's sharefee, and doShareModeChange
 * clears those fees. Saving needs a share mode, both grids filled, every fee filled, and fees
 * summing to the expense total within 0.0011. The branch field locks once a bill exists or a draft
 * loads.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.Stat;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using System.ComponentModel;

namespace CarpaClient.Vch
{
    public class BuyExpenseAmortizeBillAction : MoneyBillAction<BuyExpenseAmortizeBillForm, BuyExpenseAmortizeBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // A BillNumberId that is neither empty nor -1 marks an existing bill, so its branch is
            // locked.
            if (!String.IsNullOrEmpty(Form.BillNumberId.Value.ToString()) && Form.BillNumberId.Value.ToString() != "-1")
            {
                Form.Subsite.IsReadOnly = true;
            }
            SetVisibleAndReadonly();
        }

        private void SetVisibleAndReadonly()
        {
            if (!UserInfo.IsSuperAdmin)
            {
                // For users who are not super admins, ColumnsIsVisible is a comma-separated list
                // of column codes; if it contains qty or billtotal, that GridRI column is hidden.
                // For example, "qty,price" hides only qty.
                string[] ColumnsIsVisible = (ServerContext["ColumnsIsVisible"] as string).Split(',');
                if (ColumnsIsVisible == null || ColumnsIsVisible.Length == 0) return;

                string[] strcols = { "qty", "billtotal"};//列编码

                string colname, resultname;
                foreach (string col in strcols)
                {
                    colname = col;
                    foreach (string result in ColumnsIsVisible)
                    {
                        resultname = result;
                        if (colname == resultname)
                            Form.GridRI.Columns[col].IsVisible = false;
                    }
                }
            }
        }

        public override void _refreshUI()
        {
            BuyExpenseAmortizeBillForm form = Form;
            string readOnly = form.hdnGridReadOnly.Value.ToString();//查看单据
            // hdnGridReadOnly is "1" for a bill opened only for viewing.
            bool flag = readOnly != "1";//是否是查看单据页面
            IControl[] readOnlyControls = new IControl[]
            {
                   form.BillDate
                   ,form.BillCode
                    ,form.Employee
                   ,form.Subsite
                   ,form.Department
                   ,form.Explain   
                    ,form.Comment
                   ,form.ShowHeadDetail
                   ,form.btnSendMessage
                    ,form.LoadAuditBill
                   ,form.LoadDraft
                   ,form.VaildataDraft
                    ,form.VaildataSave
                    ,form.ShareMode
            };
            // The controls are enabled when editing; both grids become read-only, the close button
            // is enabled and the audit button is shown only when viewing.
            BatchEnabled(readOnlyControls, flag);
            //grid
            form.GridFy.IsReadOnly = !flag;
            form.GridRI.IsReadOnly = !flag;
            //button
            form.btnClose.IsEnabled = !flag;
            form.auditBill.IsVisible = !flag;

        }
        protected override bool doSaveCheck(Bill data)
        {
            // Form data is read as a hash so the checks can use sharemode and the detailsin and
            // detailsout lists.
            IHashObject bill = Form.SaveData(false, true);
            return base.doSaveCheck(data) && CheckHeadData(data, bill) && CheckDetailsData(data, bill);
        }
        #region 保存前检查
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            // After a draft loads, its branch is locked, as for a saved bill.
            Pack.Subsite.IsReadOnly = true;
        }
        /// <summary>检查表头数据</summary>
        private bool CheckHeadData(Bill data, IHashObject bill)
        {
            // These header checks match doAmortize's preconditions, but here a failure simply
            // stops the save.
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(bill.GetValue<string>("sharemode")), "请选择分摊方式！")) return false;
            if (UIUtils.CheckAlert(Form.GridFy.RecordCount == 0, "请选择费用！")) return false;
            if (UIUtils.CheckAlert(Form.GridRI.RecordCount == 0, "请选择采购入库单！")) return false;
            return true;
        }
        /// <summary>检查表体数据</summary>
        private bool CheckDetailsData(Bill data, IHashObject bill)
        {
            // Compares the expense sum from detailsin with the sum of receipt sharefee values; a
            // receipt with an empty sharefee stops the save, naming its 1-based row.
            decimal totalFrom = CalculateTotal(bill);
            decimal totalTo = 0;
            IList detailsout = (IList)bill["detailsout"];
            for (var i = 0; i < detailsout.Count; i++)
            {
                IHashObject item = detailsout[i] as IHashObject;
                string msg = String.Format("第{0}行入库单没有填写费用摊销金额！", i + 1);
                if (UIUtils.CheckAlert(String.IsNullOrEmpty(item.GetValue<string>("sharefee", "")), msg)) return false;
                totalTo += item.GetValue<decimal>("sharefee", 0);
            }
            // Allows a rounding gap of up to 0.0011. For example, expenses of 100.00 against fees
            // of 33.33, 33.33 and 33.34 pass, while fees totalling 99.99 fail.
            decimal? differ = Math.Abs(totalFrom - totalTo);
            if (UIUtils.CheckAlert(differ > 0.0011m && differ != null, "费用总金额和费用摊销总金额不相同！")) return false;
            return true;
        }
        #endregion
        #region 公共页面Action 右侧快查中触发的各种事件
        /// <summary> 采购入库单 </summary>
        public void doSelectBuybill(object sender, EventArgs e)
        {
            // The chosen branch's stypeid and name are passed to the picker, so a branch must be
            // picked first when SysData.IfSType is set.
            UIUtils.CheckError(String.IsNullOrEmpty(Form.Subsite.Text) && SysData.IfSType, "请先选择分支机构！");
            // Picked rows are put into this cloned form data, which is then rebound as the form's
            // DataSource.
            IHashObject bill = Form.SaveData(false, true).Clone();
            var action = ObjectFactory.Create<CarpaClient.Stat.SelectBuyOrSaleBillAction>(typeof(CarpaClient.Stat.SelectBuyOrSaleBillAction));
            action.PageParams["stypeid"] = bill.GetValue<string>("stypeid"); ;
            action.PageParams["sfullname"] = bill.GetValue<string>("sfullname");
            action.PageParams["flag"] = 1;//采购入库
            // Passes on the column visibility set by SetVisibleAndReadonly.
            action.PageParams["qtyvisable"] = Form.GridRI.Columns["qty"].IsVisible;
            action.PageParams["totalvisable"] = Form.GridRI.Columns["billtotal"].IsVisible;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IList items = action.Form.grid.SelectedItems;
                for (int i = 0, n = items.Count; i < n; i++)
                {
                    IHashObject hashObj = (HashObject)items[i];
                    // Copies each picked bill's own number and type into frombillnumberid and
                    // frombilltype, linking the receipt row to its source bill.
                    hashObj["frombillnumberid"] = hashObj["billnumberid"];
                    hashObj["frombilltype"] = hashObj["billtype"];
                }
                bill["detailsout"] = items;
                Form.DataSource = bill;
                // After a pick, the branch is locked and _modified is set.
                Form.Subsite.IsReadOnly = true;
                _modified = true;
            };
        }
        /// <summary> 费用 </summary>
        public void doSelectExpense(object sender, EventArgs e)
        {
            UIUtils.CheckError(String.IsNullOrEmpty(Form.Subsite.Text) && SysData.IfSType, "请先选择分支机构！");
            IHashObject bill = Form.SaveData(false, true).Clone();
            var action = ObjectFactory.Create<CarpaClient.Stat.SelectExpenseAction>(typeof(CarpaClient.Stat.SelectExpenseAction));
            action.PageParams["stypeid"] = bill.GetValue<string>("stypeid");
            action.PageParams["sfullname"] = bill.GetValue<string>("sfullname");
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IList items = action.Form.grid.SelectedItems;
                foreach (IHashObject hashObj in items)
                {
                    // Expense rows record only their source bill number, not the type.
                    hashObj["frombillnumberid"] = hashObj["billnumberid"];
                }
                bill["detailsin"] = items;
                Form.DataSource = bill;
                Form.Subsite.IsReadOnly = true;
                _modified = true;
            };
        }
        /// <summary> 摊销 </summary>
        public void doAmortize(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            UIUtils.CheckError(String.IsNullOrEmpty(data.GetValue<string>("sharemode")), "请选择分摊方式！");
            UIUtils.CheckError(Form.GridFy.RecordCount == 0, "请选择费用！");
            UIUtils.CheckError(Form.GridRI.RecordCount == 0, "请选择采购入库单！");
            string shareMode = data.GetValue<string>("sharemode");
            // A sharemode of "1" shares the expenses by receipt amount (billtotal); any other
            // value shares them by qty.
            if (shareMode == "1")
                ShareExpenseTotal(data, "billtotal");
            else
                ShareExpenseTotal(data, "qty");
        }
        //计算费用总金额
        private decimal CalculateTotal(IHashObject data)
        {
            // Sums total over detailsin, counting a missing total as 0; used both for sharing and
            // for the save check.
            decimal totalPrice = 0;
            var goodsList = data["detailsin"] as IList;
            foreach (IHashObject item in goodsList)
            {
                totalPrice = totalPrice + item.GetValue<decimal>("total", 0);
            }
            return totalPrice;
        }
        //金额分摊
        private void ShareExpenseTotal(IHashObject data, string totalType)
        {
            // Every receipt except the last gets expenseTotal / owntotalsum times its own basis,
            // rounded to 2 places; the last gets the remainder. For example, 100 spread over
            // amounts 1, 1, 1 gives 33.33, 33.33 and 100 - 66.66 = 33.34.
            decimal expenseTotal = CalculateTotal(data);
            decimal owntotalsum = 0; //单份总计
            decimal owntotal = 0;   //本单总金额
            decimal owntotalnow = 0;   //已经计算的总计
            var goodsList = data["detailsout"] as IList;
            foreach (IHashObject item in goodsList)
            {
                owntotalsum = owntotalsum + item.GetValue<decimal>(totalType, 0);
            }
            // A zero basis sum would divide by zero, so sharing is refused.
            UIUtils.CheckError(owntotalsum == 0, "金额都为0，不能分摊！");
            for (var i = 0; i < goodsList.Count; i++)
            {
                IHashObject item = goodsList[i] as IHashObject;
                if (item == null)
                {
                    continue;
                }
                else if (i == goodsList.Count - 1)
                {
                    item["sharefee"] = AppUtils.FormatNumberZero((expenseTotal - owntotalnow), 2);

                }
                else
                {
                    // A row with a zero basis gets a zero fee without dividing.
                    if (owntotalsum * item.GetValue<decimal>(totalType, 0) == 0)
                        owntotal = 0;
                    else
                        owntotal = expenseTotal / owntotalsum * item.GetValue<decimal>(totalType, 0);
                    // The running sum adds the rounded value that is stored, so the last row's
                    // remainder absorbs all rounding.
                    owntotalnow = owntotalnow + Convert.ToDecimal(AppUtils.FormatNumberZero(owntotal, 2));
                    item["sharefee"] = AppUtils.FormatNumberZero(owntotal, 2);
                }
            }
            // Rebinding the list shows the new sharefee values in GridRI.
            Form.GridRI.DataSource = goodsList;
        }
        #endregion
        #region 公共页面 快查表体方法
        /// <summary>显示表头明细</summary>
        public void doXxxx(object sender, EventArgs e)
        {
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }
        //单据日志
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                base.dobtnBillLog(sender, e);
        }
        /// <summary>单元格开始编辑 - 禁止行末空行自动进入编辑状态</summary>
        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject item = (HashObject)e.RowData;
            if (item == null)
            {
                e.Cancel = true;
            }
        }
        /// <summary>分摊方式改变时</summary>
        public void doShareModeChange(object sender, EventArgs e)
        {
            // Changing the share mode clears each receipt's sharefee, so doAmortize must run again
            // before the fee check in CheckDetailsData can pass.
            IHashObject data = Form.SaveData(false, true);
            IList goodsList = data["detailsout"] as IList;
            for (var i = 0; i < goodsList.Count; i++)
            {
                IHashObject item = goodsList[i] as IHashObject;
                if (item == null)
                {
                    continue;
                }
                else
                    item["sharefee"] = null;
            }
            Form.GridRI.DataSource = goodsList;
        }

        /// <summary>上传图片</summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            // Does nothing unless the upload button is visible and enabled.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;

            IHashObject hash = new HashObject();
            hash["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            hash["billtype"] = Form.BillType.Value;
            hash["billindextype"] = 0;
            hash["billnumberid"] = Form.BillNumberId.Value;
            hash["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            hash.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // On Ok, the handler clears the attachment popup and, when files were uploaded, marks
            // the form changed and recreates the popup.
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject RetData = upAction.GetUpData;
                if (RetData.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.AddNew);
                }
            };
        }
        #endregion
        /// <summary>
        /// 币种 联动  币种改变，汇率改变
        /// </summary>
        public void CurrencyChange(object sender, EventArgs e)
        {
            // With no currency selected, the exchange-rate box keeps its value.
            IHashObject currencyHash = (IHashObject)Form.Currency.SelectedItem;
            if (currencyHash != null)
            {
                Form.ExchangeRate.Text = currencyHash["rate"].ToString().Trim();

            }
        }
        public BuyExpenseAmortizeBillAction(BuyExpenseAmortizeBillForm form)
            : base(form) { }
        public BuyExpenseAmortizeBillAction() : base() { }
        /// <summary>
        /// Loads the amortization bill layout from its gaml resource.
        /// </summary>
        protected override BuyExpenseAmortizeBillForm CreateForm()
        {
            return GamlReader.LoadForm<BuyExpenseAmortizeBillForm>(@"Vch/BuyExpenseAmortizeBill.gaml");
        }
    }
}
