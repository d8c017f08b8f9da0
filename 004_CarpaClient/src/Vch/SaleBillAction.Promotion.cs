/*
 * Runs the sale bill's client-side actions: a currency check before VIP card input, credit
 * re-checks when the bill type or settlement unit changes, and merging of report detail rows. It
 * also runs the promotion workflow through IPromoBill. PromoCheckFilter validates the bill,
 * PromoInParams gathers the header values, and SaveBeforePromoteData stores a snapshot that
 * PromoRollBack later reloads by the same BeforePromoBillnumberId. DoPromoClick starts a
 * PromoForBillRun for this action, and DoPromoCloseClick asks for confirmation before rolling
 * back. Most methods read and write shared state on Form, Pack and the grid rather than passing
 * data around.
 */
using System;
using SelneFen.Vch;
using Carpa.Collections;
using CarpaClient.PromoForBill;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using System.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows;
using CarpaClient.Plug;
using CarpaClient.Print;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Vch
{
    /// <summary>
    /// 销售
    /// </summary>
    public partial class SaleBillAction : GoodsBillAction<SaleBillForm, SaleBillServiceProxy>, IPromoBill
    {
        //每次选择币种时都要检查是否为本位币
        public void doVipCardInput(object sender, EventArgs e)
        {
            // A hidden VIP input makes this a no-op, so neither the currency check nor the base
            // handler runs.
            if (!Form.VipInput.IsVisible) return;
            // Currency.Value must be non-null and parse as an integer, otherwise ToString or
            // int.Parse throws before the service is called.
            int cid = int.Parse(Form.Currency.Value.ToString());
            IHashObject result = Service.CheckIsSysCID(cid);
            // The service result is read as a string count, and a count of "0" is the condition
            // passed to CheckError with the base-currency message.
            UIUtils.CheckError(result["count"].ToString() == "0", "币种必须为系统本位币！");
            base.doVipCardInput(sender, e);
        }

        #region 导入数据
        public void ImportData(object sender, EventArgs e)
        {
            ImportIniData("期初未结算销售出库单导入模板.xml");
        }
        #endregion


        #region 销售订单参照
        #endregion

        #region 单据类型改变
        /// <summary>
        /// Calls the base handler first so the new bill type is applied before the receivable and
        /// payable totals are refreshed. Credit is then judged again unless
        /// BlockingJudgeCreditWhenStypeChanged suppresses it.
        /// </summary>
        protected override void StypeChangeHandle(object sender, EventArgs e)
        {
            base.StypeChangeHandle(sender, e);

            GetYsYfTotal();
            if (!BlockingJudgeCreditWhenStypeChanged)
            {
                JudgeCredit();
            }
        }
        #endregion

        #region 往来单位改变
        public void doBtypeChange(object sender, EventArgs e)
        {
            base.doBtypeChange(sender, e);

            // Many selectors share this handler; only the one named "Denominated" (the settlement
            // unit) triggers a credit re-check after the base handling.
            if ((sender as XWSelectorEdit).Name.Equals("Denominated"))
            {
                JudgeCredit();
            }
        }
        #endregion


        #region 合并明细数据
        /// <summary>
        /// Collapses rows with the same typeid, munitid and itemname (a null itemname counts as "")
        /// into the first such row, summing their quantities and amounts. It then recomputes unit
        /// prices and the discount from the sums before handing the list to the base report
        /// handler.
        /// </summary>
        internal void doInitReportDetailListCombine(object sender, ReportInitDetailListEventArgs e)
        {
            IHashObjectList detailList = e.List;
            for (int i = 0; i < detailList.Count; i++)
            {
                IHashObject tmpObj = detailList[i];
                // The inner loop walks backward from the end down to i + 1, so removing the
                // matched row at k does not shift any row still to be visited.
                for (int k = detailList.Count - 1; k > i; k--)
                {
                    IHashObject detailObj = detailList[k];
                    if (tmpObj["typeid"].Equals(detailObj["typeid"]) &&
                        tmpObj["munitid"].Equals(detailObj["munitid"]) &&
                        (tmpObj["itemname"] ?? "").Equals(detailObj["itemname"] ?? ""))
                    {
                        // Blank values are set to null because Convert.ToDecimal(null) gives 0
                        // while Convert.ToDecimal("") would throw, so the sums below can treat
                        // blanks as zero.
                        if (string.IsNullOrEmpty(tmpObj["nqty"].ToString()))
                            tmpObj["nqty"] = null;

                        if (string.IsNullOrEmpty(detailObj["nqty"].ToString()))
                            detailObj["nqty"] = null;

                        if (string.IsNullOrEmpty(tmpObj["mqty"].ToString()))
                            tmpObj["mqty"] = null;

                        if (string.IsNullOrEmpty(detailObj["mqty"].ToString()))
                            detailObj["mqty"] = null;

                        if (string.IsNullOrEmpty(tmpObj["ntotal"].ToString()))
                            tmpObj["ntotal"] = null;

                        if (string.IsNullOrEmpty(detailObj["ntotal"].ToString()))
                            detailObj["ntotal"] = null;

                        if (string.IsNullOrEmpty(tmpObj["nsaletotal"].ToString()))
                            tmpObj["nsaletotal"] = null;

                        if (string.IsNullOrEmpty(detailObj["nsaletotal"].ToString()))
                            detailObj["nsaletotal"] = null;

                        if (string.IsNullOrEmpty(tmpObj["ntaxtotal"].ToString()))
                            tmpObj["ntaxtotal"] = null;

                        if (string.IsNullOrEmpty(detailObj["ntaxtotal"].ToString()))
                            detailObj["ntaxtotal"] = null;

                        if (string.IsNullOrEmpty(tmpObj["total"].ToString()))
                            tmpObj["total"] = null;

                        if (string.IsNullOrEmpty(detailObj["total"].ToString()))
                            detailObj["total"] = null;

                        if (string.IsNullOrEmpty(tmpObj["discounttotal"].ToString()))
                            tmpObj["discounttotal"] = null;

                        if (string.IsNullOrEmpty(detailObj["discounttotal"].ToString()))
                            detailObj["discounttotal"] = null;

                        if (string.IsNullOrEmpty(tmpObj["taxtotal"].ToString()))
                            tmpObj["taxtotal"] = null;

                        if (string.IsNullOrEmpty(detailObj["taxtotal"].ToString()))
                            detailObj["taxtotal"] = null;

                        if (string.IsNullOrEmpty(tmpObj["taxmoney"].ToString()))
                            tmpObj["taxmoney"] = null;

                        if (string.IsNullOrEmpty(detailObj["taxmoney"].ToString()))
                            detailObj["taxmoney"] = null;

                        if (string.IsNullOrEmpty(tmpObj["ntaxmoney"].ToString()))
                            tmpObj["ntaxmoney"] = null;

                        if (string.IsNullOrEmpty(detailObj["ntaxmoney"].ToString()))
                            detailObj["ntaxmoney"] = null;


                        // Example: rows with qty 2 and 3 and total 10 and 15 become one row with
                        // qty 5 and total 25; qty itself is not blank-normalized first.
                        tmpObj["qty"] = Convert.ToDecimal(tmpObj["qty"]) + Convert.ToDecimal(detailObj["qty"]);
                        tmpObj["mqty"] = Convert.ToDecimal(tmpObj["mqty"]) + Convert.ToDecimal(detailObj["mqty"]);
                        tmpObj["nqty"] = Convert.ToDecimal(tmpObj["nqty"]) + Convert.ToDecimal(detailObj["nqty"]);
                        tmpObj["ntotal"] = Convert.ToDecimal(tmpObj["ntotal"]) + Convert.ToDecimal(detailObj["ntotal"]);

                        tmpObj["nsaletotal"] = Convert.ToDecimal(tmpObj["nsaletotal"]) + Convert.ToDecimal(detailObj["nsaletotal"]);
                        tmpObj["ntaxtotal"] = Convert.ToDecimal(tmpObj["ntaxtotal"]) + Convert.ToDecimal(detailObj["ntaxtotal"]);

                        tmpObj["total"] = Convert.ToDecimal(tmpObj["total"]) + Convert.ToDecimal(detailObj["total"]);
                        tmpObj["discounttotal"] = Convert.ToDecimal(tmpObj["discounttotal"]) + Convert.ToDecimal(detailObj["discounttotal"]);
                        tmpObj["taxtotal"] = Convert.ToDecimal(tmpObj["taxtotal"]) + Convert.ToDecimal(detailObj["taxtotal"]);

                        tmpObj["taxmoney"] = Convert.ToDecimal(tmpObj["taxmoney"]) + Convert.ToDecimal(detailObj["taxmoney"]);
                        tmpObj["ntaxmoney"] = Convert.ToDecimal(tmpObj["ntaxmoney"]) + Convert.ToDecimal(detailObj["ntaxmoney"]);

                        // The absorbed row is removed so each group leaves exactly one row, at the
                        // position of its first occurrence.
                        detailList.Remove(detailObj);
                    }
                }
            }
            // Unit prices are derived from the merged totals divided by mqty or qty and passed to
            // Math.roundTo with 4 digits, e.g. nsaletotal 25 over mqty 5 gives curmsaleprice 5. A
            // blank total leaves the matching price null.
            foreach (IHashObject obj in detailList)
            {
                if (string.IsNullOrEmpty(obj["nsaletotal"].ToString()))
                    obj["curmsaleprice"] = null;
                else
                    obj["curmsaleprice"] = Math.roundTo(Convert.ToDecimal(obj["nsaletotal"]) / Convert.ToDecimal(obj["mqty"]), 4);

                if (string.IsNullOrEmpty(obj["nsaletotal"].ToString()))
                    obj["nsaleprice"] = null;
                else
                    obj["nsaleprice"] = Math.roundTo(Convert.ToDecimal(obj["nsaletotal"]) / Convert.ToDecimal(obj["qty"]), 4);

                if (string.IsNullOrEmpty(obj["ntotal"].ToString()))
                    obj["curmdiscountprice"] = null;
                else
                    obj["curmdiscountprice"] = Math.roundTo(Convert.ToDecimal(obj["ntotal"]) / Convert.ToDecimal(obj["mqty"]), 4);

                if (string.IsNullOrEmpty(obj["ntaxtotal"].ToString()))
                    obj["curmtaxprice"] = null;
                else
                    obj["curmtaxprice"] = Math.roundTo(Convert.ToDecimal(obj["ntaxtotal"]) / Convert.ToDecimal(obj["mqty"]), 4);

                // Discount is recomputed only when curmsaleprice is non-zero, which also skips a
                // null price (converted to 0). Example: curmdiscountprice 4.5 over curmsaleprice 5
                // gives 0.9.
                if (Convert.ToDecimal(obj["curmsaleprice"]) != 0)
                {
                    obj["discount"] = Math.roundTo(Convert.ToDecimal(obj["curmdiscountprice"]) / Convert.ToDecimal(obj["curmsaleprice"]), 4);
                }
            }
            doInitReportDetailList(sender, e);
        }
        #endregion

        #region IPromoBill 成员

        #region 促销前过滤单据
        public bool PromoCheckFilter()
        {
            // Reassigns the grid's DataSource from its own SaveData so pending grid edits are in
            // place before the form data is read.
            if (Pack.Grid != null)
                Pack.Grid.DataSource = Pack.Grid.SaveData();

            // Works on a clone, so forcing atid to 0 for the check does not change the form's own
            // data.
            IHashObject data_ = Form.SaveData(false, true).Clone(true);
            data_["atid"] = 0;

            Bill bill = new AppBillUtils(Pack).GetBill<Bill>(data_);

            /*
             * 已存在促销单号时不能再促销
             */
            if (UIUtils.CheckAlert((UserConfig.Gridtype != 2 && UserConfig.Gridtype != 4), "单据格式为扣率格式或全部格式下才能使用促销！"))
                return false;

            // Reached only when Gridtype is 2 or 4. A promoruleid above zero means a promotion is
            // already on the bill, and a second one is refused.
            if (bill.promoruleid > 0)
            {
                UIUtils.CheckError(true, "当前不允许执行多次促销方案!");
                return false;
            }

            return doPromoCheckFilter(data_, bill);
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure. CheckHead and CheckDetailsData
        /// return true when they pass, while the Check* helpers after them return true when they
        /// find a problem.
        /// </summary>
        private bool doPromoCheckFilter(IHashObject data_, Bill bill)
        {
            if (!CheckHead(bill, Pack) || !CursorControl.CheckDetailsData(bill, Form.Grid, Pack.BillType, 0))
                return false;

            if (base.CheckCargoIsEmpty(data_, false))
                return false;

            if (CheckCustomFreeItem(data_))
                return false;

            if (CheckGoodsnumIsEmpty(data_))
                return false;

            if (CheckSerial(data_))
                return false;

            if (CheckStock(data_))
                return false;

            return true;
        }

        /// <summary>
        /// Returns true when the header passes. Each required field is checked only if its editor
        /// exists on pack, and a missing value focuses that editor.
        /// </summary>
        private bool CheckHead(Bill data, GoodsBillUI pack)
        {
            if (!CursorControl.doSaveCheckOld(data, pack))
                return false;

            if (UIUtils.CheckAlert(pack.Denominated != null && string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
            {
                pack.Denominated.Focus();
                return false;
            }

            if (UIUtils.CheckAlert(pack.Btype != null && string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
            {
                pack.Btype.Focus();
                return false;
            }

            if (UIUtils.CheckAlert(pack.stockEdit != null && string.IsNullOrEmpty(data.ktypeid), "仓库不能为空！"))
            {
                pack.stockEdit.Focus();
                return false;
            }

            // Bills flagged for sale at cost price are excluded from promotion.
            if (UIUtils.CheckAlert(Form.costSaleCheck.IsChecked, "勾选按成本价销售后不能进行促销！"))
                return false;

            // Fires only for a non-null but empty detail list; the grid is focused on the usercode
            // column of the first row.
            if (UIUtils.CheckAlert(data.details != null && data.details.Count == 0, "没有填写商品！"))
            {
                pack.Grid.Focus();
                pack.Grid.SelectedRowIndex = 0;
                pack.Grid.FocusSelectedRowColumn("usercode");
                return false;
            }

            return true;
        }

        private bool CheckSerial(IHashObject data)
        {
            // Returns false, meaning no problem, when serial numbers are not managed either in
            // UserConfig or in ServerContext's IfUseSerial.
            if (!UserConfig.mngSerial)
                return false;

            bool isuseSerial = (bool)ServerContext["IfUseSerial"];

            if (!isuseSerial)
                return false;
            IList details = data["details"] as IList;
            decimal qty = 0;
            int serialCount = 0;
            int index = -1;
            foreach (IHashObject o in details)
            {
                index++;

                if (o.GetValue<int>("ifserial", 0) == 1)
                {
                    qty = o.GetValue<decimal>("qty");
                    // The serial field holds all numbers joined by one separator character, so the
                    // number of split pieces is the serial count; an empty or absent field counts
                    // as 0.
                    serialCount = o.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(o["serial"]))
                        ? Convert.ToString(o["serial"]).Split('\u044f').Length
                        : 0;

                    // Example: row 2 with qty 3 and two serials raises the alert for row 2 and
                    // focuses its serial column.
                    if (UIUtils.CheckAlert(UserConfig.mngSerial && qty != serialCount, $"第{index + 1}行商品的序列号必须和数量相等！"))
                    {
                        // The result is the negation of FocusColumn's return value, so whether
                        // this reports a failure depends on that call.
                        return !CursorControl.FocusColumn(Form.Grid, DetailFields.serialsel.ToString(), index);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true, meaning a failure, at the first detail row with an empty ktypeid, and
        /// reports that row's 1-based number.
        /// </summary>
        public virtual bool CheckStock(IHashObject data)
        {
            IList details = data["details"] as IList;
            int index = -1;
            foreach (IHashObject o in details)
            {
                index++;
                var ktypeid = o.GetValue<string>("ktypeid");
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(ktypeid), $"第{index + 1}行商品的仓库必须填写！"))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region 返回数据
        /// <summary>
        /// Collects the header values the promotion run needs. vipid is "" when no card number is
        /// entered, and otherwise the card editor's Tag rather than its text.
        /// </summary>
        public IHashObject PromoInParams()
        {
            IHashObject param = new HashObject();
            param["ktypeid"] = Form.Stock.Value;
            param["vipid"] = Form.VipCardNo.Value == null || string.IsNullOrEmpty(Form.VipCardNo.Value.ToString())
                ? ""
                : Form.VipCardNo.Tag;
            param["stypeid"] = Form.Subsite.Value;
            // All detail typeids are sent as one comma-joined string.
            param["ptypeid"] = GetDetailsPtypeID();
            param["dealbtypeid"] = Form.Btype.Value;
            param["btypeid"] = Form.Denominated.Value;
            param["etypeid"] = Form.Employee.Value;

            return param;
        }

        /// <summary>
        /// Example: grid rows with typeid "A" and "B" give "A,B", and an empty grid gives "".
        /// </summary>
        private string GetDetailsPtypeID()
        {
            string str = string.Empty;
            string str1 = string.Empty;
            IList details = Form.Grid.SaveData();
            foreach (IHashObject o in details)
            {
                str1 = o.GetValue<string>("typeid");
                str = string.IsNullOrEmpty(str) ? str1 : str + "," + str1;
            }
            return str;
        }
        #endregion

        #region 保存促销前数据
        public void SaveBeforePromoteData(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // Sends a clone of the current form data tagged with BeforePromoBillnumberId, the same
            // id PromoRollBack uses to load the snapshot back.
            IHashObject data_ = Form.SaveData(false, true).Clone(true);//保存数据
            data_["beforepromobillnumberid"] = Form.BeforePromoBillnumberId.Value;
            Service.SaveBeforePromoteData(data_, onSuccess);
        }
        #endregion

        #region 促销回滚
        public void PromoRollBack()
        {
            // Convert.ToInt32 turns a null id into 0.
            int beforepromobillnumberid = Convert.ToInt32(Form.BeforePromoBillnumberId.Value);
            // The grid rows are captured before the reload so the FormatChange review handler can
            // be given the pre-rollback rows.
            IList oldLst = Form.Grid.SaveData();
            string btypeid = Form.Btype.Value == null ? "" : Convert.ToString(Form.Btype.Value);

            // The load is asynchronous, so everything below runs in the callback. A null result
            // leaves the form untouched.
            Service.LoadBeforePromoteData(beforepromobillnumberid, btypeid, (objs) =>
            {
                if (objs == null) return;
                // Resets the promotion state to rule 0 with zero promo money and flags
                // BeforePromoteIsCleared before the snapshot is written back to the UI.
                Form.BillData.Promo = new Bill();
                Form.BillData.Promo.promoruleid = Convert.ToInt32(0);
                Form.BillData.Promo.totalpromomoney = 0;

                Form.Source["BeforePromoteIsCleared"] = true;

                // 把选择的单据数据，填充到主单据
                Pack.UpdateUI(objs, UIUtils.GetDependValues(objs), new List<string> { "details", "PO" });

                // 促销回滚，设置数量为去除赠品数量之后的值
                foreach (IHashObject o in Form.Grid.Data)
                    o["qty"] = o.GetValue("NoGiftqty");

                ////调用前一次review 单据内容,录入促销之前单据格式
                OnReview position = Form.EventInfo.Review["FormatChange"] as OnReview;
                // The FormatChange review handler runs only if one is registered under that key.
                if (position != null)
                {
                    position(oldLst, null);
                }

                // Selecting the metricsqty cell is skipped for an empty grid.
                if (Form.Grid.Data.Count > 0)
                {
                    Form.Grid.SelectTarget("metricsqty");
                }
            });
        }

        /// <summary>
        /// 取消促销回滚前的二次确认
        /// </summary>
        public void PromoClear()
        {
            // PromoRollBack runs only when the user confirms; declining leaves the promoted bill
            // as it is.
            MessageBox.Confirm("取消促销后单据数据将恢复至促销前，是否继续?", (result) =>
            {
                if (result)
                {
                    PromoRollBack();
                }
            });
        }
        #endregion

        /// <summary>
        /// Treats a null, empty or "0" PromoRuleId as no promotion and any other value as a
        /// promoted bill.
        /// </summary>
        private bool IsPromoBill()
        {
            if (Form.PromoRuleId.Value == null)
                return false;

            if (string.IsNullOrEmpty(Form.PromoRuleId.Value.ToString()))
                return false;

            if (Form.PromoRuleId.Value.ToString() == "0")
                return false;

            return true;
        }

        #region 促销

        internal void DoPromoClick(object sender, EventArgs e)
        {
            // The current PromoRuleId is handed to the runner, with null converting to 0, and the
            // run starts with false as its argument.
            var PromoC = new PromoForBillRun(this) { PromoId = Convert.ToInt32(Form.PromoRuleId.Value) };
            PromoC.PromoRun(false);
        }

        internal void DoPromoCloseClick(object sender, EventArgs e)
        {
            // Closing the promotion goes through PromoClear, so the user confirms before the
            // rollback.
            this.PromoClear();
        }

        #endregion

        #endregion
        public IList GetKtypeCargo(string ktypeid)
        {
            // Casts Service to GoodsBillServiceProxy to reach GetKtypeCargo.
            return ((GoodsBillServiceProxy)Service).GetKtypeCargo(ktypeid);
        }

        #region 仓库商品约束

        public string GetCustomerCodeByBtype(string ptypeid, string dealBtypeID)
        {
            // Passes the product and dealing unit ids straight to the service.
            return Service.GetCustomerCodeByBtype(ptypeid, dealBtypeID);
        }

        #endregion



        #region 提供快递单打印功能

        #endregion
        public override void OtherTpyeSetContol()
        {
            // Nothing changes when the grid is flagged read-only with "1".
            if (Form.hdnGridReadOnly.Value.ToString() == "1")
                return;

            // When isyapi is "1", the dealing unit, settlement unit and currency editors are
            // locked.
            if (Form.isyapi.Value != null && Form.isyapi.Value.ToString() == "1")
            {
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
            }
        }
    }
}
