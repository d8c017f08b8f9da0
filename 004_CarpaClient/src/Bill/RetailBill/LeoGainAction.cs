/*
 * Drives the payment dialog for a retail bill: a grid of account rows keyed by atypeid, each with
 * an amount in its total column. Initialize copies amounts from CashList into the grid and sets
 * labels from PageParams. Every amount change runs DoChanged, which recomputes gain (sum of rows),
 * cash (rows under the 0000100003 prefix) and charge (gain minus the bill total). doOK checks
 * these figures, writes print text, the cash amount and the stored amount into the
 * RetailBillAction behind TargetForm, reduces the cash row by the change and closes the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Bill.RetailBill;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using GraspControls;
using CarpaServer.Bill.RetailBill.Proxy;

namespace CarpaClient.Bill.RetailBill
{
    using Math = System.Math;
    public class LeoGainAction : PageAction<LeoGainForm, LeoGainServiceProxy>
    {
        /// <summary>
        /// Set to false once a multi-card payment is confirmed; DoCellBeginEdit then refuses edits
        /// on the 0000200006 row so the amount written by that payment stays.
        /// </summary>
        bool canVipEdit = true;
        private bool canEdit;

        public Form TargetForm { get; set; }

        /// <summary>
        /// Rows with atypeid and total used to prefill the grid; this must be set before
        /// Initialize, which calls BindGridData.
        /// </summary>
        public IList CashList { get; set; }

        /// <summary>
        /// charge, gain and cash are recomputed from the grid by DoChanged and are only current
        /// right after it runs.
        /// </summary>
        public decimal charge = 0;

        public decimal gain = 0;

        public decimal cash = 0;

        public List<IHashObject> VipMultDataSource { get; set; }

        /// <summary>
        /// Read from PageParams in Initialize; a value of zero or less makes CheckVIPSaveTotal skip
        /// the card balance check.
        /// </summary>
        private int saveCardId = 0;
        private VchType vchtype;

        /// <summary>
        /// Set by CheckCashCnt to the full atypeid of the first cash row with a nonzero amount;
        /// doOK subtracts the change from the row with this id.
        /// </summary>
        string cashIdType = string.Empty;//现金类科目类型

        public LeoGainAction(LeoGainForm form) : base(form) { }
        public LeoGainAction() { }
        protected override LeoGainForm CreateForm()
        {
            return GamlReader.LoadForm<LeoGainForm>("Bill/RetailBill/LeoGain.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.grid.CellBeginEdit += DoCellBeginEdit;
            this.BindGridData();

            this.canEdit = this.PageParams.GetValue("canEdit", false);
            this.Form.btnOK.IsVisible = this.canEdit;

            this.Form.btnVipMultPay.IsVisible = VchTypeHelper.VipMultPayVchtypes((VchType)this.PageParams.GetValue("vchtype", 0));

            this.vchtype = (VchType)this.PageParams.GetValue("vchtype", 0);
            this.saveCardId = this.PageParams.GetValue("saveCardId", 0);
            // PT006 bills show the received label and others show the paid label; DoChanged does
            // the same for the cash label.
            this.Form.lblSh.Text = (vchtype == VchType.PT006) ? "实收：" : "实付：";
            this.Form.ShTotal.Text = CarpaClient.FormatData.FormatTotal(PageParams.GetValue("total", (decimal)0)).ToString();
            this.Form.Comment.IsVisible = false;
            string Comment = this.PageParams.GetValue("comment", "");
            // The discount note appears only when a comment was passed and the vchtype is not
            // PS007. A text longer than 38 characters is split onto two lines before the discount
            // amount.
            if (Comment != "" && this.PageParams.GetValue("vchtype", 0) != (int)VchType.PS007)
            {
                this.Form.Comment.IsVisible = true;
                this.Form.Comment.TextColor = "green";
                this.Form.Comment.BoldFont = false;
                this.Form.Comment.FontSize = 13;
                string strInfo = string.Empty;
                strInfo = string.Format("整单{0},优惠{1}元", Comment, this.PageParams.GetValue<string>("allminustotal"));
                if (strInfo.Length > 38)
                {
                    strInfo = string.Format("整单{0},\n优惠{1}元", Comment, this.PageParams.GetValue<string>("allminustotal"));
                }
                this.Form.Comment.Text = strInfo;
            }
            // Amounts in the total column are limited to 0 through 1,000,000,000 with DitTotal
            // decimals, and each change also goes to total_Change for rounding.
            GraspExpressionTextColumn giftsTotal = this.Form.grid.Columns["total"] as GraspExpressionTextColumn;
            giftsTotal.DecimalScale = CarpaClient.DitDefInfo.DitTotal;
            giftsTotal.MaxValue = 1000000000;
            giftsTotal.MinValue = 0;
            giftsTotal.Change += new EventHandler<ColumnChangeEventArgs>(total_Change);

            // Computes change and cash once, so the labels are right before any edit.
            this.DoChanged();
        }
        /// <summary>
        /// Rounds the selected row's amount to two decimals when its atypeid is 000010000400003 or
        /// it has a wxmchid, then writes it back to the grid. With the default banker's rounding,
        /// 12.345 becomes 12.34 and 12.355 becomes 12.36. Other rows keep full precision.
        /// </summary>
        void total_Change(object sender, ColumnChangeEventArgs e)
        {
            IHashObject obj = this.Form.grid.SelectedRowData;
            if (obj == null)
            {
                return;
            }
            decimal total = CarpaClient.FormatData.GetHashObject<decimal>(obj, "total", 0);
            if (obj.GetValue<string>("atypeid", string.Empty) == "000010000400003")
            {
                total = Math.Round((decimal)total, 2);
                obj["total"] = total;
                this.Form.grid.ModifySelectedRowData(obj);
            }
            else if(!string.IsNullOrEmpty(obj.GetValue<string>("wxmchid", string.Empty)))
            {
                total = Math.Round((decimal)total, 2);
                obj["total"] = total;
                this.Form.grid.ModifySelectedRowData(obj);
            }
        }

        /// <summary>
        /// Cancels the edit only on the 0000200006 row, and only once canVipEdit is false; missing
        /// or empty rows are ignored.
        /// </summary>
        internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject obj = e.RowData as HashObject;
            if (obj == null || obj.Count == 0)
            {
                return;
            }
            if (obj.GetValue<string>("atypeid", string.Empty) == "0000200006")
            {
                e.Cancel = !canVipEdit;
            }
        }

        /// <summary>
        /// Keeps the grid's own rows and order and fills each row's total from the CashList entry
        /// with the same atypeid; rows with no match keep their amount. Does nothing when CashList
        /// is null or empty.
        /// </summary>
        public void BindGridData()
        {
            if (this.CashList == null || this.CashList.Count == 0)
            {
                return;
            }

            IList source = this.Form.grid.SaveData();
            IList initialSource = this.CashList;
            foreach (IHashObject item in source)
            {
                string atypeid = item.GetValue<string>("atypeid", string.Empty);
                foreach (IHashObject item2 in initialSource)
                {
                    string atypeid2 = item2.GetValue<string>("atypeid", string.Empty);
                    if (atypeid2 == atypeid)
                    {
                        item["total"] = item2["total"];

                        if (atypeid == "0000200006" && this.VipMultDataSource != null && this.VipMultDataSource.Count > 1)
                        {
                            item2["afullname"] = item2.GetValue<string>("afullname", string.Empty) + "（多卡）";
                        }
                    }
                }
            }
            this.Form.grid.DataSource = source;
        }

        /// <summary>
        /// On the last row Enter moves to OK. Otherwise FocusTotalOrOkButton decides, queued on the
        /// dispatcher rather than run inline.
        /// </summary>
        internal void doEnterPress(object sender, EventArgs e)
        {
            if (this.Form.grid.SelectedRowIndex + 1 == this.Form.grid.RowCount)
            {
                this.Form.Dispatcher.BeginInvoke(() =>
                {
                    this.Form.btnOK.Focus();
                });
            }
            else
            {
                this.Form.Dispatcher.BeginInvoke(FocusTotalOrOkButton);
            }
        }

        /// <summary>
        /// Sums every row's amount and compares it with the formatted bill total. With a total of
        /// 100 and 60 entered, focus stays on the selected row's total cell; at 100 or more it
        /// moves to OK.
        /// </summary>
        private void FocusTotalOrOkButton()
        {
            IList source = this.Form.grid.SaveData();
            decimal money = 0;
            foreach (IHashObject row in source)
            {
                money += CarpaClient.FormatData.GetHashObject<decimal>(row, "total", 0);
            }
            if (money < CarpaClient.FormatData.FormatTotal(this.PageParams.GetValue<decimal>("total", (decimal)0)))
            {
                this.Form.grid.FocusSelectedRowColumn("total");
            }
            else
            {
                this.Form.btnOK.Focus();
            }
        }

        /// <summary>
        /// Counts rows whose atypeid is longer than the cashId prefix, starts with it, and has a
        /// nonzero amount. Two such sub-accounts both holding money give 2, which doOK refuses.
        /// </summary>
        private int CheckCashCnt()
        {
            int iCount = 0;

            IList source = this.Form.grid.SaveData();
            foreach (IHashObject item in source)
            {
                string value = item.GetValue<string>("atypeid", string.Empty);
                const string cashId = "0000100003";

                if (value.Length > cashId.Length)
                {
                    //VCH-6472
                    string strAtypeId = value.Substring(0, cashId.Length);
                    if (strAtypeId == cashId)
                    {
                        decimal total = CarpaClient.FormatData.GetHashObject<decimal>(item, "total", 0);
                        if (total != 0)
                        {
                            //VCH-6472 记录第一个现金类会计科目的类型
                            if (iCount == 0)
                            {
                                // Only the first counted row sets cashIdType; when no row counts,
                                // the field keeps its previous value.
                                this.cashIdType = value;
                            }

                            ++iCount;
                        }
                    }
                }
            }

            return iCount;
        }

        /// <summary>
        /// Clamps each amount to ±1,000,000,000 for the sums only, leaving the grid unchanged.
        /// Every row adds to gain, and rows whose first ten atypeid characters equal 0000100003
        /// also add to cash. With a bill total of 88, cash 100 and nothing else, gain is 100,
        /// charge is 12 and cash is 100.
        /// </summary>
        private void DoChanged()
        {
            this.cash = 0;
            this.gain = 0;
            string value = string.Empty;
            decimal total = 0;
            IList source = this.Form.grid.SaveData();
            foreach (IHashObject row in source)
            {
                value = row.GetValue<string>("atypeid", string.Empty);
                total = CarpaClient.FormatData.GetHashObject<decimal>(row, "total", 0);

                if (total > 1000000000)
                {
                    total = 1000000000;
                }

                if (total < -1000000000)
                {
                    total = -1000000000;
                }

                value = value.Substring(0, 10);
                if (value == "0000100003")
                {
                    this.cash += total;
                }

                this.gain += total;
            }
            this.charge = this.gain - this.PageParams.GetValue<decimal>("total", (decimal)0);
            this.Form.ZlMoney.Text = CarpaClient.FormatData.FormatTotal(this.charge).ToString();
            this.Form.SxMoney.Text = CarpaClient.FormatData.FormatTotal(this.cash).ToString();
            this.Form.lblSx.Text = this.PageParams.GetValue<int>("vchtype", 0) == (int)VchType.PT006 ? "收现：" : "付现：";
        }

        /// <summary>
        /// Each refusal first calls retailHelper.ClearPromotypePtype(true) and then reports through
        /// UIUtils.CheckError. The writes into billAction come only after all checks.
        /// </summary>
        internal void doOK(object sender, EventArgs e)
        {
            RetailBillForm displayForm = this.TargetForm as RetailBillForm;
            RetailBillAction billAction = displayForm.Action as RetailBillAction;

            if (CheckCashCnt() > 1)
            {
                billAction.retailHelper.ClearPromotypePtype(true);
                UIUtils.CheckError(true, "在零售类单据中，现金合计类科目，\n只能录入一个，请重新录入。");
            }
            if (canEdit && CheckCashCnt() > 1)
            {
                billAction.retailHelper.ClearPromotypePtype(true);
                UIUtils.CheckError(true, "在零售类单据中，现金合计类科目，\n只能录入一个，请重新录入。");
            }
            this.DoChanged();
            // Amounts are compared as doubles with a tiny tolerance, so a charge of -0.01 counts
            // as underpayment while rounding noise around zero passes.
            if (Convert.ToDouble(this.charge) < -0.000000001)
            {
                this.Form.grid.Focus();
                billAction.retailHelper.ClearPromotypePtype(true);
                UIUtils.CheckError(true, this.vchtype == VchType.PT006 ? "收款金额不足。" : "付款金额不足。");
            }
            // Change of about 100 or more is refused with a message box rather than an error.
            // Closing the box caps any amount above 999,999,999, refreshes the grid, refocuses the
            // total cell and recomputes; the save stops here.
            if (Convert.ToDouble(this.charge - new decimal(100)) > -0.000000001)
            {
                string msg = this.vchtype == VchType.PT006 ? "收款金额超出。" : "付款金额超出。";
                Galbenia.Windows.Common.MessageBoxShowClosedHandler temp1 = () =>
                    {
                        IList source = this.Form.grid.SaveData();
                        foreach (IHashObject row in source)
                        {
                            if (CarpaClient.FormatData.GetHashObject<decimal>(row, "total", 0) > 999999999)
                            {
                                row["total"] = 999999999;
                            }
                        }
                        this.Form.grid.Refresh(source);
                        this.Form.grid.FocusSelectedRowColumn("total");
                        this.DoChanged();
                    };
                CarpaClient.GraspMessageBox.Show(msg, temp1);
                return;
            }
            // Positive change must be less than the cash entered. With a bill total of 50, card 60
            // and no cash, the charge of 10 has no cash to come from. Card 50 with cash 10 is
            // refused too, since cash minus change is 0.
            if (Convert.ToDouble(this.cash - this.charge) < 0.00000001
                && Convert.ToDouble(this.charge) > 0.00000001)
            {
                this.Form.grid.Focus();
                billAction.retailHelper.ClearPromotypePtype(true);
                UIUtils.CheckError(true, this.vchtype == VchType.PT006 ? "收款金额超出。" : "付款金额超出。");
            }

            if (!CheckVIPSaveTotal())
                return;

            //VCH-4738 
            IList save = this.Form.grid.SaveData();
            string accountMutiPrintData = string.Empty;
            // Builds one line per row whose total text is neither empty nor "0": the atype full
            // name from the base info cache, a colon, then the amount.
            foreach (IHashObject item in save)
            {
                if (!CustomString.Empty(item.GetValue<string>("total")) && !item.GetValue<string>("total").Equals("0"))
                {
                    accountMutiPrintData += "" + CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("atype", item.GetValue<string>("atypeid"), "afullname") + ":" + item.GetValue<string>("total") + "\n";
                }
            }
            billAction.AccountMutiPrintData = accountMutiPrintData;


            // dCash keeps the cash row's amount as entered, and the row is then reduced by the
            // change shown in ZlMoney. Cash 100 with change 12 gives dCash "100" and a row total
            // of 88. Only the first row matching cashIdType is changed.
            foreach (IHashObject row in save)
            {
                if (row.GetValue<string>("atypeid", string.Empty) == this.cashIdType)
                {
                    billAction.dCash = row.GetValue<string>("total");
                    row["total"] = CarpaClient.FormatData.GetHashObject<decimal>(row, "total", (decimal)0) - CarpaClient.FormatData.FormatTotal(Convert.ToDecimal(this.Form.ZlMoney.Text));
                    break;
                }
            }

            this.Form.DoOk();
        }



        /// <summary>
        /// Returns true without checking when multi-card data exists, for PS007 bills, or when
        /// there is no saved card id. Otherwise it fetches the card balance from the service and
        /// stores the first 0000200006 row's amount in billAction.dSaveTotal. It fails when that
        /// amount exceeds the balance after formatting, such as 80 against 50.
        /// </summary>
        private bool CheckVIPSaveTotal()
        {
            if (this.VipMultDataSource != null && this.VipMultDataSource.Count > 0)
            {
                return true;
            }

            if (this.vchtype == VchType.PS007)
            {
                return true;
            }

            if (this.saveCardId <= 0)
            {
                return true;
            }

            decimal curSaveTotal = 0;

            RetailBillForm displayForm = this.TargetForm as RetailBillForm;
            RetailBillAction billAction = displayForm.Action as RetailBillAction;

            decimal dbSaveTotal = 0;
            curSaveTotal = this.Service.GetVipCardCurSave(this.saveCardId);

            IList InitialData = this.Form.grid.SaveData();
            foreach (IHashObject hobj in InitialData)
            {
                if (hobj.GetValue<string>("atypeid", string.Empty) == "0000200006")
                {
                    dbSaveTotal = CarpaClient.FormatData.GetHashObject<decimal>(hobj, "total", (decimal)0);
                    billAction.dSaveTotal = dbSaveTotal.ToString();
                    break;
                }
            }
            if ((CarpaClient.FormatData.FormatTotal(curSaveTotal) - CarpaClient.FormatData.FormatTotal(dbSaveTotal)) < 0)
            {
                this.Form.grid.Columns["total"].Focus();
                UIUtils.CheckAlert(true, "会员储值余额不足。");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends four PageParams values, each defaulting to 0, to ClearDlyRetailData with an empty
        /// callback, so no outcome is checked here.
        /// </summary>
        internal void DoClose(object sender, EventArgs e)
        {
            PassVchBillServiceProxy proxy = new PassVchBillServiceProxy();
            IHashObject po = new HashObject();
            po["saveoption"] = this.PageParams.GetValue<int>("saveoption", 0);
            po["product_trade"] = this.PageParams.GetValue<int>("product_trade", 0);
            po["retailvchcode"] = this.PageParams.GetValue<int>("retailvchcode", 0);
            po["bakvchcode"] = this.PageParams.GetValue<int>("bakvchcode", 0);
            proxy.ClearDlyRetailData(po, () => { });
        }

        /// <summary>
        /// Clamps the edited value to ±1,000,000,000 in the event, then recomputes the figures.
        /// </summary>
        internal void DoTotalChange(object sender, ColumnChangeEventArgs e)
        {
            if (CarpaClient.FormatData.ObjToDecimal(e.Value) > 1000000000)
            {
                e.Value = (decimal)1000000000;
            }

            if (CarpaClient.FormatData.ObjToDecimal(e.Value) < -1000000000)
            {
                e.Value = (decimal)-1000000000;
            }

            this.DoChanged();
        }
        /// <summary>
        /// Passes the card id, the first 0000200006 row's formatted amount, the vchtype, the
        /// readonly flag and the current multi-card data to a modal VipMultPayAction.
        /// </summary>
        internal void DoVipMultPay(object sender, EventArgs e)
        {
            IHashObject po;

            po = new HashObject();
            po["billsavecardid"] = this.PageParams.GetValue<int>("saveCardId", 0);
            po["savetotal"] = 0;
            po["vchtype"] = this.PageParams.GetValue<int>("vchtype", 0);
            po["readonly"] = this.PageParams.GetValue<bool>("readonly", false);
            IList source = this.Form.grid.SaveData();
            foreach (IHashObject hobj in source)
            {
                if (hobj.GetValue<string>("atypeid") == "0000200006")
                {
                    po["savetotal"] = CarpaClient.FormatData.FormatTotal(hobj.GetValue<decimal>("total", 0));
                    break;
                }
            }
            CarpaClient.Common.VipMultPayAction action = new CarpaClient.Common.VipMultPayAction();
            po.CopyTo(action.PageParams);
            action.VipMultDataSource = this.VipMultDataSource;
            action.ExecuteModal();
            // On confirm, the 0000200006 row is locked against editing and the returned card data
            // replaces VipMultDataSource. GridDealPayData then writes the returned total into the
            // grid and the figures are recomputed. Once that data is present, CheckVIPSaveTotal
            // skips its balance check.
            action.Form.Ok += (sender1, e1) =>
            {
                this.canVipEdit = false;
                this.VipMultDataSource = action.VipMultDataSource;
                CarpaClient.Common.SalesCommon.GridDealPayData(this.Form.grid, action.ReturnTotal, action.VipMultDataSource.Count, this.saveCardId > 0);
                this.DoChanged();
            };
        }

    }
}
