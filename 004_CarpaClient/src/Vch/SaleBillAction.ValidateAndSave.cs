/*
 * Handles sale-bill form events in three stages: checks before saving, loading and binding data,
 * and work after saving. Before saving it asks the server for a prompt about referenced bills, and
 * the user must confirm it. For loading, it can pull in old lend bills through a modal picker,
 * copy custom detail fields, and bind draft bills, which also sets which POS, WeChat and Alipay
 * controls are shown. After saving, it can upload a pre-order and open barcode payment before
 * handing off to the base save completion. All members work through the shared Form, Pack and
 * Service objects, so a control's value or visibility set in one handler is read by later
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.PromoForBill;
using CarpaClient.Vch.Extensions;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using CarpaClient.WdShop;
using CarpaClient.QP.Stat;
using System.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 销售开单
    /// </summary>
    public partial class SaleBillAction :
        GoodsBillAction<
            SaleBillForm,
            SaleBillServiceProxy
        >, IPromoBill
    {
        #region IPromoBill 成员

        #endregion

        public override void doVaildata(object sender, EventArgs e)
        {
            // A hidden pay-on-the-spot box is forced to unchecked so that a hidden control never
            // counts as a request for immediate payment during saving.
            if (!Form.PayOnTheSpot.IsVisible)
                Form.PayOnTheSpot.IsChecked = false;
            // The button's Tag chooses the path: 0 saves without checks, and any other value first
            // runs the referenced-bill prompt. A null Tag converts to 0.
            var flag = Convert.ToInt32((sender as Button).Tag);
            if (flag == 0)
            {
                base.doVaildata(sender, e);
            }
            else
            {
                //保存前检查积分余额是否充足
                var details = Form.Grid.SaveData();
                // With no detail rows only the alert is raised, and base validation is not called.
                if (details == null || details.Count == 0)
                {
                    UIUtils.CheckAlert(true, "没有填写商品！");
                }
                else
                {
                    var combstr = "";
                    // Builds a comma list of the positive ombillid values. For example, rows with
                    // "5", "0" and "7" give "5,7,", which is trimmed to "5,7" before the call. A
                    // non-numeric id makes int.Parse throw.
                    foreach (IHashObject item in details)
                    {
                        var tmpid = item.GetValue("ombillid", "");
                        if (!string.IsNullOrEmpty(tmpid) && int.Parse(tmpid) > 0)
                            combstr = combstr + tmpid + ",";
                    }
                    var promptStr = String.Empty;
                    if (!String.IsNullOrEmpty(combstr))
                    {
                        // The literal "11" is the same sale bill type code that
                        // AttachPtypePriceInfo sends as billtype.
                        promptStr = Service.GetOMPromptByOMBillid(combstr.TrimEnd(','), "11");
                    }

                    // An empty prompt from the server, or no referenced bills at all, goes
                    // straight to base validation.
                    if (string.IsNullOrEmpty(promptStr))
                    {
                        base.doVaildata(sender, e);
                    }
                    else
                    {
                        // Base validation runs only if the user accepts the prompt. Declining
                        // leaves the bill unsaved with no further message.
                        MessageBox.Confirm(promptStr, (bool b) =>
                        {
                            if (b)
                            {
                                base.doVaildata(sender, e);
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Swaps which load button is shown, so that exactly one of "load old lend" and "load
        /// order" is visible. The return at the start keeps read-only bills in their current button
        /// state.
        /// </summary>
        public void doLendToSaleChecked(object sender, EventArgs e)
        {
            //状态为只读状态不进行处理
            if (Form.hdnGridReadOnly.Value.ToString() == "1")
                return;
            if (Form.chkLendToSale.IsChecked)
            {
                Form.LoadOldLend.IsVisible = true;
                Form.LoadOrder.IsVisible = false;
            }
            else
            {
                Form.LoadOldLend.IsVisible = false; //借转单时的本单通用下是不隐藏本单借转单时向我借 向对方借的加载旧单据按钮,如果下次又先勾上通用下本单销转单再勾本单借转单 就无法隐藏该按钮了，所以这里应该设置成借转单也可以隐藏该按钮
                Form.LoadOrder.IsVisible = true;
            }
        }

        /// <summary>
        /// When a salesman cell is cleared, the row's code, name and id are blanked together so
        /// that no stale salesman id is saved with an empty name.
        /// </summary>
        public void doSalesManChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
            {
                var row = Form.Grid.GetRowData(e.RowIndex);
                row["eusercode"] = "";
                row["efullname"] = "";
                row["etypeid"] = "";
                // The changed row copy must be written back with ModifyRowData, because the edits
                // are made on the value GetRowData returned.
                Form.Grid.ModifyRowData(e.RowIndex, row, true);
            }
        }

        public void doLoadOldLend(object sender, EventArgs e)
        {
            // A branch is required only when SysData.IfSType is on. A trading unit is always
            // required before the picker opens.
            if (SysData.IfSType)
                UIUtils.CheckError(string.IsNullOrEmpty(Pack.Subsite.Text) && SysData.IfSType, "请先选择分支机构!");
            UIUtils.CheckError(string.IsNullOrEmpty(Pack.Btype.Text), "请先选择往来单位!");
            // The picker is set up to list lend bills for this trading unit, branch and stock, and
            // is flagged as opened from a sale bill.
            var action = ObjectFactory.Create<Old_LendOrBorrowBillAction>();
            action.PageParams["billtype"] = BillType.S_LendBill;
            action.PageParams["stypeid"] = Pack.Subsite.Value != null ? Pack.Subsite.Value.ToString() : "";
            action.PageParams["oldBillType"] = BillType.P_ReceiveBill;
            action.PageParams["dealbtypeid"] = Pack.Btype.Value != null ? Pack.Btype.Value.ToString() : "";
            action.PageParams["dealbname"] = Pack.Btype.Text;
            action.PageParams["sfullname"] = Pack.Subsite.Text;
            action.PageParams["issalebill"] = true;     //传是销售开单过来的
            action.PageParams["ktypeid"] = Form.Stock.Value;
            action.PageParams["kfullname"] = Form.Stock.Text;
            action.ExecuteModal();
            action.Form.Ok +=
                (sender1, e2) =>
                {
                    // A zero ReturnBillNumberId means nothing was picked. Otherwise the lend bill
                    // is loaded asynchronously, and the success callback replaces the whole grid
                    // data source, dropping any rows already entered.
                    if (action.ReturnBillNumberId != 0)
                        Service.LoadOldLendByQLoadReceive(action.ReturnBillNumberId,
                            new Carpa.Net.WebServiceSucceedEventHandler<IList>((result => { Form.Grid.DataSource = result; })));
                };
        }

       
        /// <summary>
        /// 由商品编码、品名、数量、单价、金额、仓库信息获取到完整的销售开单明细行信息，便宜重用
        /// </summary>
        /// <param name="newRow"></param>
        /// <param name="row"></param>
        public void GetCustomDetails(IHashObject newRow, IHashObject row)
        {
            // Each value is read from row with an empty-string default, so a missing key still
            // writes an empty string and overwrites whatever newRow held. The copied keys are the
            // ids, bill type, sysdiy1 to sysdiy32, iscombination and six custom name fields.
            newRow["billid"] = row.GetValue("billid", string.Empty);


            newRow["detailid"] = row.GetValue("detailid", string.Empty);
            newRow["billtype"] = row.GetValue("billtype", string.Empty);
            newRow["sysdiy1"] = row.GetValue("sysdiy1", string.Empty);
            newRow["sysdiy2"] = row.GetValue("sysdiy2", string.Empty);
            newRow["sysdiy3"] = row.GetValue("sysdiy3", string.Empty);
            newRow["sysdiy4"] = row.GetValue("sysdiy4", string.Empty);
            newRow["sysdiy5"] = row.GetValue("sysdiy5", string.Empty);
            newRow["sysdiy6"] = row.GetValue("sysdiy6", string.Empty);
            newRow["sysdiy7"] = row.GetValue("sysdiy7", string.Empty);
            newRow["sysdiy8"] = row.GetValue("sysdiy8", string.Empty);
            newRow["sysdiy9"] = row.GetValue("sysdiy9", string.Empty);
            newRow["sysdiy10"] = row.GetValue("sysdiy10", string.Empty);
            newRow["sysdiy11"] = row.GetValue("sysdiy11", string.Empty);
            newRow["sysdiy12"] = row.GetValue("sysdiy12", string.Empty);
            newRow["sysdiy13"] = row.GetValue("sysdiy13", string.Empty);
            newRow["sysdiy14"] = row.GetValue("sysdiy14", string.Empty);
            newRow["sysdiy15"] = row.GetValue("sysdiy15", string.Empty);
            newRow["sysdiy16"] = row.GetValue("sysdiy16", string.Empty);
            newRow["sysdiy17"] = row.GetValue("sysdiy17", string.Empty);
            newRow["sysdiy18"] = row.GetValue("sysdiy18", string.Empty);
            newRow["sysdiy19"] = row.GetValue("sysdiy19", string.Empty);
            newRow["sysdiy20"] = row.GetValue("sysdiy20", string.Empty);
            newRow["sysdiy21"] = row.GetValue("sysdiy21", string.Empty);
            newRow["sysdiy22"] = row.GetValue("sysdiy22", string.Empty);
            newRow["sysdiy23"] = row.GetValue("sysdiy23", string.Empty);
            newRow["sysdiy24"] = row.GetValue("sysdiy24", string.Empty);
            newRow["sysdiy25"] = row.GetValue("sysdiy25", string.Empty);
            newRow["sysdiy26"] = row.GetValue("sysdiy26", string.Empty);
            newRow["sysdiy27"] = row.GetValue("sysdiy27", string.Empty);
            newRow["sysdiy28"] = row.GetValue("sysdiy28", string.Empty);
            newRow["sysdiy29"] = row.GetValue("sysdiy29", string.Empty);
            newRow["sysdiy30"] = row.GetValue("sysdiy30", string.Empty);
            newRow["sysdiy31"] = row.GetValue("sysdiy31", string.Empty);
            newRow["sysdiy32"] = row.GetValue("sysdiy32", string.Empty);
            newRow["iscombination"] = row.GetValue("iscombination", string.Empty);


            newRow["efullnamecustom"] = row.GetValue("efullnamecustom", string.Empty);
            newRow["pfullnamecustom"] = row.GetValue("pfullnamecustom", string.Empty);
            newRow["bfullnamecustom"] = row.GetValue("bfullnamecustom", string.Empty);
            newRow["dfullnamecustom"] = row.GetValue("dfullnamecustom", string.Empty);
            newRow["kfullnamecustom"] = row.GetValue("kfullnamecustom", string.Empty);
            newRow["sfullnamecustom"] = row.GetValue("sfullnamecustom", string.Empty);
        }

        public void doGridDataBind(object sender, EventArgs e)
        {
            /// 开借转销,只开借转销
            this.SwitchBorrowToSale<SaleBillForm, SaleBillServiceProxy>();
        }

        /// <summary>
        /// 设置货品零售价的值
        /// </summary>
        /// <param name="ptypeInfo"></param>
        private void AttachPtypePriceInfo(IHashObject ptypeInfo)
        {
            // Builds a price query from the current header values, such as branch, trading unit,
            // currency, stock, employee, date and VIP card, with bill type 11 and input price 0.
            // The unit id defaults to -1 when the product has none.
            var taBody = new HashObject();
            taBody["ptypeid"] = ptypeInfo.GetValue("typeid", string.Empty);
            taBody["stypeid"] = Form.Subsite.Value;
            taBody["btypeid"] = Form.Denominated.Value;
            taBody["dealbtypeid"] = Form.Btype.Value;
            taBody["billtype"] = 11;
            taBody["munitid"] = ptypeInfo.GetValue("munitid", -1);
            taBody["cid"] = Form.Currency.Value;
            taBody["ktypeid"] = Form.Stock.Value;
            taBody["etypeid"] = Form.Employee.Value;
            taBody["billdate"] = Form.BillDate.Value;
            taBody["vipcardno"] = Form.VipCardNo.Value;
            taBody["inputprice"] = 0m;
            // When the server returns price info, its keys are copied onto ptypeInfo and overwrite
            // existing values. A null result leaves ptypeInfo unchanged.
            var ptypePriceInfo = Service.GetSinglePtypePriceInfo(taBody);
            if (ptypePriceInfo != null)
            {
                ptypePriceInfo.CopyTo(ptypeInfo);
            }
        }

        public void doGatheringWx(object sender, EventArgs e)
        {
            // Payment type 2 is WeChat, which matches GetPayInfoVisible(2) controlling WxGathering
            // in BindDraftBillComplete.
            DoGathering(sender, e, 2);
        }

        public void doGatheringAlipay(object sender, EventArgs e)
        {
            // Payment type 1 is Alipay, which matches GetPayInfoVisible(1) controlling
            // AlipayGathering.
            DoGathering(sender, e, 1);
        }
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            // The draft's newposbill flag is stored in the hidden field before the base binding
            // runs.
            Pack.Form.FindControl<HiddenField>("newPosBill").Value = billInfo.GetValue<int>("newposbill");
            base.BindDraftBillComplete(billInfo);

            var posCol = Pack.Form.FindControl<XWGrid>("Grid").FindColumn("posqty");
            if (posCol != null)
            {
                // The POS quantity column is shown only for POS bills. A missing flag counts as
                // false.
                posCol.IsVisible = billInfo.GetValue<bool>("posbill", false);
            }
            // Editing an existing POS bill, or the useLanvatoType setting, hides both online
            // payment buttons without asking the server.
            if (Pack.IsModifyPosBill() || SysData.useLanvatoType)
            {
                Form.WxGathering.IsVisible = false;
                Form.AlipayGathering.IsVisible = false;
            }
            else
            {
                // The grid counts as read-only if the server context marks it so, or if the hidden
                // field holds "1". In either case the payment buttons stay hidden even when the
                // server enables them.
                var gridReadOnly = (((Form.ServerContext.VariableExists("GridReadOnly")) && Convert.ToBoolean(Form.ServerContext["GridReadOnly"]))
                               || Convert.ToString(Form.hdnGridReadOnly.Value) == "1");
                var wxpayvisible = Service.GetPayInfoVisible(2);
                Form.WxGathering.IsVisible = wxpayvisible && (!gridReadOnly);
                var alipayvisible = Service.GetPayInfoVisible(1);
                Form.AlipayGathering.IsVisible = alipayvisible && (!gridReadOnly);
            }

            GetYsYfTotal();
            SetNewPosBillVisible();
            //开借转销
            this.UIControlBillIsLendToNormal(billInfo);
            // The lend and borrow checkboxes are locked after a draft loads. RaiseChange then
            // fires their change handlers, so dependent controls match the loaded state even
            // though the user cannot toggle them.
            Pack.chkLendToSale.IsEnabled = false;
            Pack.chkBorrowToBuy.IsEnabled = false;
            Pack.chkLendToSale.RaiseChange();
            Pack.chkBorrowToBuy.RaiseChange();
        }

        public void SaleInputBasicNumber(object sender, EventArgs e)
        {
            // Read-only number columns are skipped. A sender that is not an XWNumberColumn is
            // still passed on to InputBasicNumber.
            XWNumberColumn columnCurrent = sender as XWNumberColumn;
            if (columnCurrent != null && columnCurrent.IsReadOnly)
            { }
            else
                this.InputBasicNumber(sender, e);
        }

        /// <summary>
        /// 销售开单保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoVaildataSale(object sender, EventArgs e)
        {
            // PayTag is reset to "0" before the shared validation and save path runs.
            Form.PayTag.Value = "0";
            doVaildata(sender, e);
        }

        protected override void Reload(IHashObject data)
        {
            base.Reload(data);

            var detail = Form.SaveData();
            IHashObject eventArgs = new HashObject();

            // The deposit total is recomputed from the reloaded data. When isrmb is 1 the label
            // reads as local currency, otherwise as original currency, and a missing total shows
            // as 0.
            eventArgs = getNCustomerTotal_S(detail);
            Form.ncustomertotal.Label = (eventArgs.GetValue<int>("isrmb", 0)) == 1 ? "订金总额（本币）:" : "订金总额（原币）:";
            Form.ncustomertotal.Text = (eventArgs.GetValue<decimal>("ncustomertotal", 0)).ToTotalDisplay();
        }

        internal void DoRowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            if (e == null || e.RowData == null)
            {
                return;
            }
            var ho = e.RowData as HashObject;
            // Rows that carry a coupon code cannot be deleted. A null event or row is ignored and
            // deletion goes ahead.
            if (!string.IsNullOrEmpty(ho.GetValue<string>("couponcode", "")))
            {
                e.Cancel = true;
            }
            
        }

        internal void doPayOnTheSpotClick(object sender, EventArgs e)
        {
            // 即时下单  需要填充 零售结算门店 & 总金额

            if (Form.PayOnTheSpot.IsChecked)
            {
                // The checkbox is disabled while the fields are filled and enabled again at the
                // end.
                Form.PayOnTheSpot.IsEnabled = false;
                if (string.IsNullOrEmpty(Form.Atype.Text))
                {
                    // An empty settlement account is filled from the shop info in the server
                    // context, using its atypenid and atypefullname.
                    var WdShopBaseInfo = ServerContext["WdShopBaseInfo"] as IHashObject;
                    Form.Atype.Value = WdShopBaseInfo["atypenid"];
                    Form.Atype.Text = WdShopBaseInfo.GetValue<string>("atypefullname");
                }
                decimal CurrentBillDetaiTotalMonety = 0;
                var res = Form.Grid.FindColumn("ntaxtotal").SummaryValue;
                // The total comes from the summary of the ntaxtotal column. A null or zero summary
                // leaves TotalInmoney unchanged, while a summary of 258.50 sets both its value and
                // its display text to 258.50.
                CurrentBillDetaiTotalMonety = ((res == null) ? 0 : res.Value);
                if (CurrentBillDetaiTotalMonety != 0)
                {
                    Form.TotalInmoney.Value = CurrentBillDetaiTotalMonety;
                    Form.TotalInmoney.Text = CurrentBillDetaiTotalMonety.ToTotalDisplay();
                }

                Form.PayOnTheSpot.IsEnabled = true;
            }
        }

        protected override void AfterSaveRunner_Ok(CarpaClient.Vch.Bill data, Carpa.Collections.IHashObject data_, CarpaClient.Vch.SaveResult result_)
        {
            // The pre-order upload happens only when the save carried flag 1 and the
            // pay-on-the-spot box is visible. Every other save goes straight to the base
            // completion.
            if (data.flag == 1 && Form.PayOnTheSpot.IsVisible)
            {
                // A null upload response falls through to the base completion at the end.
                var jobnumber = Service.UploadPreOrder(result_.billnumberid);
                if (jobnumber != null)
                {
                    var code = jobnumber.GetValue<int>("erpcode", 0);
                    // A negative erpcode means failure. Only -3 continues to the base completion.
                    // Both -1 and any other negative code stop without the base completion, and
                    // the other codes also show the server's errmsg.
                    if (code < 0)
                    {
                        if (code == -3)    //没有设置会员类型，不允许下单
                        {
                            base.AfterSaveRunner_Ok(data, data_, result_);
                        }
                        else if (code == -1)
                        {

                        }
                        else
                        {
                            var msg = string.Format(
                                "预订单上传失败，原因如下：\n\t{0}",
                                jobnumber.GetValue<string>("errmsg"));
                            MessageBox.Show(msg, () => { });
                        }
                    }
                    else if (Form.PayOnTheSpot.IsChecked)
                    {
                        // The barcode payment dialog gets a copy of the upload response as its
                        // page parameters, and the base completion is deferred until that dialog
                        // closes.
                        var action = ObjectFactory.Create<PayBarcodeAction>();
                        action.PageParams = jobnumber.Clone(true);
                        action.ExecuteModal();
                        action.Form.Closed += (sender, e) =>
                        {
                            base.AfterSaveRunner_Ok(data, data_, result_);
                        };
                    }
                    else
                    {
                        base.AfterSaveRunner_Ok(data, data_, result_);
                    }
                    // This return stops the base completion from running a second time at the end
                    // of the method.
                    return;
                }
            }
            base.AfterSaveRunner_Ok(data, data_, result_);
        }

        bool ifShowed = false;
        public SaleBillAction(SaleBillForm form)
            : base(form)
        {

        }

        public SaleBillAction() { }

        protected override SaleBillForm CreateForm()
        {
            // The form layout is loaded from the Vch/SaleBill.gaml definition.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleBillForm>("Vch/SaleBill.gaml");
        }

        private void inventoursChange(System.Collections.IList Datasource)
        {
            // The given list replaces the grid's data source and discards the current rows.
            this.Form.Grid.DataSource = Datasource;
        }
    }
}
