/*
 * Adds printing, masking, order-validation and order-loading behaviour to the combination sale
 * bill action. Before a report's detail list is initialised, rows for the same goods, unit and
 * item name are merged and their unit prices and discount are recomputed. CheckOrderBillIsExists
 * collects the order ids that detail rows reference, asks the service which of them still exist,
 * and warns about the rows whose order is missing. doLoadOrder opens the load-order popup, and its
 * Ok handler fetches and saves the chosen orders. AfterLoadOrderBillRunner then applies each order
 * to the form, keeping Pack.IsTriggerOtherFunction set to true until it finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Vch;
using System.IO;
using Carpa;
using CarpaClient.PromoForBill;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaClient.QP.Stat;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 组合品销售单动作
    /// </summary>
    public partial class CombinationSaleBillAction : GoodsBillAction<CombinationSaleBillForm, CarpaServer.Vch.Proxy.CombinationSaleBillServiceProxy>, IPromoBill
    {
        /// <summary>
        /// Merges duplicate rows in place before passing the list on. For each row i, every later
        /// row with equal typeid and munitid and an equal itemname (null counts as empty) has its
        /// quantities and money fields added into row i and is then removed. For example, rows
        /// A(qty 2), B, A(qty 3) become A(qty 5), B.
        /// </summary>
        internal void doInitReportDetailListCombine(object sender, ReportInitDetailListEventArgs e)
        {
            IHashObjectList list = e.List; ;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = list[i];

                // Runs from the end down to i+1, so removing a matched row never shifts a row that
                // has not been visited yet.
                for (int x = list.Count - 1; x > i; x--)
                {
                    IHashObject itemresult = list[x];
                    if (item["typeid"].Equals(itemresult["typeid"])
                        && item["munitid"].Equals(itemresult["munitid"])
                        && (item["itemname"] ?? "").Equals(itemresult["itemname"] ?? ""))
                    {
                        // Blank values become null because Convert.ToDecimal returns 0 for null
                        // but throws on an empty string. Only nqty is normalised on the kept row;
                        // the other fields are normalised on the row being merged in.
                        if (string.IsNullOrEmpty(item["nqty"].ToString()))
                            item["nqty"] = null;
                        if (string.IsNullOrEmpty(itemresult["mqty"].ToString()))
                            itemresult["mqty"] = null;
                        if (string.IsNullOrEmpty(itemresult["ntotal"].ToString()))
                            itemresult["ntotal"] = null;
                        if (string.IsNullOrEmpty(itemresult["nsaletotal"].ToString()))
                            itemresult["nsaletotal"] = null;
                        if (string.IsNullOrEmpty(itemresult["ntaxtotal"].ToString()))
                            itemresult["ntaxtotal"] = null;
                        if (string.IsNullOrEmpty(itemresult["total"].ToString()))
                            itemresult["total"] = null;
                        if (string.IsNullOrEmpty(itemresult["discounttotal"].ToString()))
                            itemresult["discounttotal"] = null;
                        if (string.IsNullOrEmpty(itemresult["taxtotal"].ToString()))
                            itemresult["taxtotal"] = null;
                        if (string.IsNullOrEmpty(itemresult["taxmoney"].ToString()))
                            itemresult["taxmoney"] = null;
                        if (string.IsNullOrEmpty(itemresult["ntaxmoney"].ToString()))
                            itemresult["ntaxmoney"] = null;
                        // Each quantity and money field is summed into the kept row, so after the
                        // loop that row holds the totals of every matching row.
                        item["qty"] = Convert.ToDecimal(item["qty"]) + Convert.ToDecimal(itemresult["qty"]);
                        item["mqty"] = Convert.ToDecimal(item["mqty"]) + Convert.ToDecimal(itemresult["mqty"]);
                        item["nqty"] = Convert.ToDecimal(item["nqty"]) + Convert.ToDecimal(itemresult["nqty"]);

                        item["ntotal"] = Convert.ToDecimal(item["ntotal"]) + Convert.ToDecimal(itemresult["ntotal"]);
                        item["nsaletotal"] = Convert.ToDecimal(item["nsaletotal"]) + Convert.ToDecimal(itemresult["nsaletotal"]);
                        item["ntaxtotal"] = Convert.ToDecimal(item["ntaxtotal"]) + Convert.ToDecimal(itemresult["ntaxtotal"]);



                        item["total"] = Convert.ToDecimal(item["total"]) + Convert.ToDecimal(itemresult["total"]);
                        item["discounttotal"] = Convert.ToDecimal(item["discounttotal"]) + Convert.ToDecimal(itemresult["discounttotal"]);
                        item["taxtotal"] = Convert.ToDecimal(item["taxtotal"]) + Convert.ToDecimal(itemresult["taxtotal"]);
                        item["taxmoney"] = Convert.ToDecimal(item["taxmoney"]) + Convert.ToDecimal(itemresult["taxmoney"]);
                        item["ntaxmoney"] = Convert.ToDecimal(item["ntaxmoney"]) + Convert.ToDecimal(itemresult["ntaxmoney"]);
                        // Removing by reference is safe here because the loop runs backwards and i
                        // stays below x.
                        list.Remove(itemresult);
                    }
                }

            }
            // Unit prices are rebuilt from the merged totals, rounded to 4 places. For example,
            // nsaletotal 150 over mqty 3 gives curmsaleprice 50, and over qty 6 gives nsaleprice
            // 25. A blank total leaves the matching price null.
            foreach (var item in list)
            {
                if (string.IsNullOrEmpty(item["nsaletotal"].ToString()))
                    item["curmsaleprice"] = null;
                else
                    item["curmsaleprice"] = Math.roundTo(Convert.ToDecimal(item["nsaletotal"]) / Convert.ToDecimal(item["mqty"]), 4);
                if (string.IsNullOrEmpty(item["nsaletotal"].ToString()))
                    item["nsaleprice"] = null;
                else
                    item["nsaleprice"] = Math.roundTo(Convert.ToDecimal(item["nsaletotal"]) / Convert.ToDecimal(item["qty"]), 4);
                if (string.IsNullOrEmpty(item["ntotal"].ToString()))
                    item["curmdiscountprice"] = null;
                else
                    item["curmdiscountprice"] = Math.roundTo(Convert.ToDecimal(item["ntotal"]) / Convert.ToDecimal(item["mqty"]), 4);
                if (string.IsNullOrEmpty(item["ntaxtotal"].ToString()))
                    item["curmtaxprice"] = null;
                else
                    item["curmtaxprice"] = Math.roundTo(Convert.ToDecimal(item["ntaxtotal"]) / Convert.ToDecimal(item["mqty"]), 4);
                // The discount is the discount price divided by the sale price, for example 45 /
                // 50 = 0.9. When curmsaleprice is null it converts to 0, so the row's existing
                // discount is left unchanged.
                if (Convert.ToDecimal(item["curmsaleprice"]) != 0)
                {
                    item["discount"] = Math.roundTo(Convert.ToDecimal(item["curmdiscountprice"]) / Convert.ToDecimal(item["curmsaleprice"]), 4);
                }

            }
            // The merged and repriced list then goes through the normal detail-list
            // initialisation.
            doInitReportDetailList(sender, e);
        }

        /// <summary>
        /// Does nothing for this bill type.
        /// </summary>
        public override void OtherTpyeSetContol()
        {
        }

        protected override void doSetRelaceText(IHashObject loadBill)
        {
            string hdnGridReadOnly = Convert.ToString(Form.hdnGridReadOnly.Value);
            // Masking applies only when the cost-sale check box is visible and checked, the user
            // lacks the check-cost-price right, and either the grid read-only flag is "1" or the
            // page parameter isallchange is 1.
            if (Pack.costSaleCheck.IsVisible && Pack.costSaleCheck.IsChecked && !Limit.LIMIT_CHECKCOSTPRICE && (hdnGridReadOnly == "1" || PageParams.GetValue<int>("isallchange", 0) == 1))
            {
                // Header amounts show "****", the inbound money box becomes read-only, and
                // multi-account selection is disabled, so hidden values cannot be seen or edited.
                Form.TotalInmoney.ReplaceText = "****";
                Form.AfterPreference.ReplaceText = "****";
                Form.TotalInmoney.IsReadOnly = true;
                Form.MultAtypeSelect.IsEnabled = false;
                DataGrid grid = Form.Grid;
                // Each price and money column's footer total is masked in the same way.
                grid.FindColumn("curmsaleprice").FooterReplaceText = "****";
                grid.FindColumn("nsaletotal").FooterReplaceText = "****";
                grid.FindColumn("nsaleprice").FooterReplaceText = "****";
                grid.FindColumn("curmdiscountprice").FooterReplaceText = "****";
                grid.FindColumn("ntotal").FooterReplaceText = "****";
                grid.FindColumn("curmtaxprice").FooterReplaceText = "****";
                grid.FindColumn("ntaxtotal").FooterReplaceText = "****";
                grid.FindColumn("ntaxmoney").FooterReplaceText = "****";
                grid.FindColumn("total").FooterReplaceText = "****";
                grid.FindColumn("discounttotal").FooterReplaceText = "****";
                grid.FindColumn("taxmoney").FooterReplaceText = "****";
                grid.FindColumn("taxtotal").FooterReplaceText = "****";
            }
        }

        #region 判断组合品销售订单是否在当前单据的调入作业中

        /// <summary>
        /// 判断组合品销售订单是否在当前单据的调入作业中
        /// </summary>
        protected override bool CheckOrderBillIsExists()
        {
            // Reads the current bill, including details, to find the order each detail row was
            // loaded from.
            IHashObject formData = Form.SaveData(false, true).Clone();
            var details = (IList)formData["details"];
            // A bill with no details, or with no row referencing an order, passes the check.
            if (details.Count == 0)
                return true;
            string listid = string.Empty;
            IHashObjectList list = new HashObjectList();
            for (int i = 0, len = details.Count; i < len; i++)
            {
                var item = (IHashObject)details[i];
                var orderid = item.GetValue<string>("orderid");
                // Rows whose orderid is "-1" or empty did not come from an order. sortid stores
                // the 1-based row number for the warning text. For example, rows 1 and 3
                // referencing orders a and b give listid "a,b".
                if (orderid != "-1" && !string.IsNullOrEmpty(orderid))
                {
                    var hash = new HashObject();
                    listid += string.IsNullOrEmpty(listid) ? orderid : "," + orderid;
                    hash["sortid"] = i + 1;
                    hash["orderid"] = orderid;
                    list.Add(hash);
                }
            }
            if (list.Count == 0)
                return true;
            // The service is asked which of the comma-joined order ids still exist, and its rows
            // are matched against the referenced ones.
            var dt = Service.GetOrderBillExistsId(listid);
            return ComPareOrderBillId(list, dt);
        }

        /// <summary>
        /// 比较传入的订单和查出来的订单是否相等
        /// </summary>
        private bool ComPareOrderBillId(IHashObjectList list, IList dt)
        {
            // Equal counts are treated as a match without comparing the ids themselves.
            if (list.Count == dt.Count)
                return true;
            string warele = string.Empty;
            // Builds a comma-separated list of the 1-based row numbers whose order id is absent
            // from the service result, for example "2,5".
            for (int i = 0; i < list.Count; i++)
            {
                string item = "";
                if (list[i]["orderid"] == null)
                    item = "-1";
                else
                    item = list[i]["orderid"].ToString();

                if (!CheckListidExists(item, dt))
                {
                    warele += string.IsNullOrEmpty(warele) ? list[i]["sortid"].ToString() : "," + list[i]["sortid"].ToString();
                }

            }
            // The alert is raised only when at least one row is listed, and the method then
            // returns false so the caller can stop.
            UIUtils.CheckAlert(warele != "", string.Format("单据第 [{0}] 行商品引用的订单记录已被删除或修改，请确认后重试！", warele));

            return (warele != "" ? false : true);
        }


        /// <summary>
        /// 判断明细商品插入的id是不是存在
        /// </summary>
        private bool CheckListidExists(string listid, IList dt)
        {
            // Linear search comparing the id as a string with each returned row's orderid.
            for (int i = 0; i < dt.Count; i++)
            {
                if (listid == (dt[i] as HashObject).GetValue<string>("orderid"))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion


        #region 组合销售订单

        /// <summary>
        /// 载入订单
        /// </summary>
        public void doLoadOrder(object sender, EventArgs e)
        {
            // Earlier loaded-order data is cleared from both grids before a new load begins.
            doClearLoadOrderData(Form.Grid);
            doClearLoadOrderData(Form.GridCombination);
            // This snapshot of the bill header supplies the popup parameters and, later, the
            // branch used for the account lookup.
            var bill = Pack.Form.SaveData(true).Clone();
            var popup = ObjectFactory.Create<LoadOrderBillAction>(typeof(LoadOrderBillAction), new object[0]);
            var hash = new HashObject();
            // When the system uses branches, a branch must be chosen before orders can be loaded.
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            // These values go to the popup through its PageParams, filtering it by the current
            // business partner, branch, warehouse and order type.
            hash.Add("billType", "313");
            hash.Add("dealbtypeid", bill.GetValue<string>("dealbtypeid", ""));
            hash.Add("dealbname", bill.GetValue<string>("dealbname", ""));
            hash.Add("sfullname", bill.GetValue<string>("sfullname"));
            hash.Add("stypeid", bill.GetValue<string>("stypeid"));
            hash.Add("ktypeid", bill.GetValue<string>("ktypeid"));
            hash.Add("kfullname", bill.GetValue<string>("kfullname"));
            hash.Add("oldbilltype", BillType.SaleCombinationOrder);
            if (Pack.Currency != null)
            {
                // isPurchase is false only when the grid read-only flag holds "1".
                var isPurchase = Pack.hdnGridReadOnly == null || Pack.hdnGridReadOnly.Value == null || Pack.hdnGridReadOnly.Value.ToString() != "1";
                hash.Add("cid", Pack.Currency.Value);
                hash.Add("fullname", Pack.Currency.Text);
                // Passes "0" (currency editable in the popup) only when foreign currency is
                // enabled and either this form's currency box is editable or the read-only flag is
                // "1". Otherwise it passes "1".
                hash.Add("cidisreadonly", !((!Pack.Currency.IsReadOnly || !isPurchase) && SysData.IsForeignCurrency) ? "1" : "0");
            }
            else
                hash.Add("cidnotexist", "1");
            hash.CopyTo(popup.PageParams);
            popup.ExecuteModal();
            // On Ok the selection is read back from the popup. If neither whole orders nor split
            // orders were checked, nothing happens.
            popup.Form.Ok += (s, e1) =>
            {
                IHashObject loadBill = popup.Form.SaveData().Clone();
                if (loadBill["checkedorders"] == null && loadBill["checkedordersplit"] == null)
                    return;

                // The order data is fetched and the goods bill data is saved. A retcode of -1 in
                // the first returned row stops the load, while a missing result leaves k at 0 and
                // continues.
                var listResult = PageServiceUtils.GetOrderData(loadBill);
                var returnData = PageServiceUtils.SaveGoodsBillData(loadBill);
                int k = 0;
                if (returnData != null && returnData[0] != null)
                {
                    k = ((IHashObject)returnData[0]).GetValue<int>("retcode");
                }
                if (k == -1) return;
                AfterLoadOrderBillRunner(listResult, returnData, bill);
            };
            return;
        }

        /// <summary>
        /// 载入订单之后
        /// </summary>
        /// <param name="listResult"></param>
        /// <param name="returnData"></param>
        /// <param name="bill"></param>
        private void AfterLoadOrderBillRunner(IList listResult, IList returnData, IHashObject bill)
        {

            // Set to true while order data is applied and reset at the end of this method.
            Pack.IsTriggerOtherFunction = true;
            var vcCardIF = new HashObject();

            // Each loaded order is applied in turn: currency handling, promotion marking of both
            // detail lists, the account from the service, the bill data and custom fields, a reset
            // of the audit state, and a UI refresh.
            foreach (var item in listResult)
            {
                AllowCurrenyTrac((IHashObject)item);
                AfterLoadOrderBillOperPromoAndQty((IList)((IHashObject)item)["detailscombination"]);
                AfterLoadOrderBillOperPromoAndQty((IList)((IHashObject)item)["details"]);
                // Uses the same bill type and branch from the header snapshot for every order.
                var getData = Service.GetAtypeIDFullName(bill.GetValue<string>("billtype"), bill.GetValue<string>("stypeid"));
                ((IHashObject)item)["atypeid1"] = getData.GetValue<string>("atypeid1");
                ((IHashObject)item)["atypeid1name"] = getData.GetValue<string>("atypeid1name");
                _doLoadOrderBillData((IHashObject)item);
                if (item != null && ((IHashObject)item).Count > 0)
                {
                    // The custom data is keyed by the billnumberid of the first saved-data row.
                    ImportBillLoadCustomData(BillType.LoadOrderSaleCombination, (returnData[0] as IHashObject).GetValue<int>("billnumberid"), ((IHashObject)item));
                }
                Pack.hdnGridReadOnly.Value = "";
                Pack._auditFlag = false;
                Pack.AuditValue = 2;
                _refreshUI();
                RefreshAuditBill();
                // With a single warehouse, grid stock and available quantities are recalculated
                // from the current form data.
                if (isMulKtype == false)
                {
                    new StatUtils().RefreshGridKtype(Form.Stock, Form.Grid);
                    doAccountQty(Form.SaveData());
                }

                // These account texts mark multi-account or coupon payment, which cannot be edited
                // after loading, so the account and inbound money boxes are locked.
                if (Form.Atype.Text == "【多账户】" || Form.Atype.Text == "『优惠券』")
                {
                    Form.Atype.IsReadOnly = true;
                    Form.TotalInmoney.IsEnabled = false;
                }
                Form.Subsite.IsReadOnly = true;
                SetPriceReadOnly((IHashObject)item);
                SetZk((IHashObject)item);
                CostomFieldUtils.UpdataDisplayData(Form);
                // Only the first order with a vipcardid above 0 supplies the card info; later
                // orders are ignored.
                if (vcCardIF.Count == 0 && ((IHashObject)item).GetValue<int>("vipcardid", -1) > 0)
                {
                    vcCardIF = ((IHashObject)item).GetValue<HashObject>("vipcardinfo", new HashObject());
                }
            }


            // Header fields are taken from the first loaded order only.
            if (listResult != null && listResult.Count > 0)
            {
                var dataSource = (IHashObject)Form.DataSource;
                dataSource["dealbtypeid"] = ((IHashObject)listResult[0]).GetValue<string>("dealbtypeid");
                dataSource["dealbname"] = ((IHashObject)listResult[0]).GetValue<string>("dealbname");
                dataSource["btypeid"] = ((IHashObject)listResult[0]).GetValue<string>("btypeid");
                dataSource["bfullname"] = ((IHashObject)listResult[0]).GetValue<string>("bfullname");
                dataSource["comment"] = ((IHashObject)listResult[0]).GetValue<string>("comment");
                // The handler is carried over only when the user setting is on and the service
                // reports that the handler has not been deleted.
                if (UserConfig.CarryJsr)
                {
                    var etypeid = ((IHashObject)listResult[0]).GetValue<string>("etypeid");
                    if (!Service.ValidEtypeIsDelete(etypeid))
                    {
                        dataSource["etypeid"] = ((IHashObject)listResult[0]).GetValue<string>("etypeid");
                        dataSource["efullname"] = ((IHashObject)listResult[0]).GetValue<string>("efullname");
                    }
                }

                // The edited data source is assigned back to the form.
                Form.DataSource = dataSource;
                if (vcCardIF.Count > 0)
                {
                    // The card is applied after the header, so it uses the loaded partner.
                    ButtonClickRunner.afterVipCardSelected(vcCardIF, new ChangeModify(ChangeModify), null);
                }




            }
            // Receivable and payable totals are recomputed, then the partner-change logic runs
            // again for the partner that is now set.
            GetYsYfTotal();
            if (Form.Btype.Value != null && !string.IsNullOrEmpty(Form.Btype.Value.ToString()))
            {
                ButtonClickRunner.doBtypeChange(Form.Btype.Value.ToString());
            }


            Pack.IsTriggerOtherFunction = false;
        }

        /// <summary>
        /// 载入销售订单后，计算商品行的账户可用数
        /// </summary>
        /// <returns></returns>
        private HashObjectList AfterLoadOrderBillCalcAccountQty(IList detailsData)
        {
            // Loaded rows are capped at the grid's MaxRowCount. For example, 120 order rows with a
            // limit of 100 raise an alert, and only the first 100 are kept.
            var maxRowCount = Form.Grid.MaxRowCount;
            var msgInfo = "调入的订单总行数" + detailsData.Count + "大于单据设置的总行数" + maxRowCount + "\n系统将截取" + maxRowCount + "行后面的数据！\n若实际应用需要超过行数限制，请分成两张或多张单据进行处理！";
            UIUtils.CheckAlert(detailsData.Count > maxRowCount, msgInfo);
            HashObjectList hashList = new HashObjectList();
            for (int i = 0; i < maxRowCount && i < detailsData.Count; i++)
            {
                var item = detailsData[i] as IHashObject;
                #region 如果赠品，
                // Gift rows have their price source cleared.
                if (item.GetValue<int>("isgift", 0).Equals(1))
                {
                    item["pricesource"] = "";
                }
                #endregion
                // With a single warehouse, each row's available quantity is queried one at a time.
                if (isMulKtype == false)
                {
                    GetAccountQty(item);
                }
                hashList.Add(item);
            }
            // With multiple warehouses, one batch query covers all input rows. Results are copied
            // by position only when their count equals the kept rows, so after truncation no
            // accountqty is written.
            if (isMulKtype == true)
            {
                var returnData = Service.GridPtypeChangeQueryAccountQtyIfUseMulKtype(detailsData);
                if (returnData != null)
                {
                    if (returnData.Count == hashList.Count && detailsData.Count > 0)
                    {
                        for (int i = 0; i < hashList.Count; i++)
                        {
                            hashList[i]["accountqty"] = (returnData[i] as HashObject)["qty"];
                        }
                    }
                }
            }

            return hashList;
        }

        /// <summary>
        /// 载入订单后，设置促销标志
        /// </summary>
        /// <param name="list"></param>
        private void AfterLoadOrderBillOperPromoAndQty(IList list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = (IHashObject)list[i];
                // Each row is tagged as coming from an order, and its price source gets a prefix
                // naming the combination sale order.
                item["sourcedata"] = "order";
                item["pricesource"] = "来自调入组合品销售订单：" + item.GetValue<string>("pricesource", "");
                //判断单据价格是否参与促销和简易促销
                if (item.GetValue<string>("pricesource", "").Contains("简易促销"))
                {
                    // The simple-promotion text is tested first because it also contains the
                    // general promotion text. Such rows get promotype 1, other promotion rows get
                    // 2, and the rest get 0.
                    item["promotype"] = 1;
                }
                else if (item.GetValue<string>("pricesource", "").Contains("促销"))
                {
                    item["promotype"] = 2;
                }
                else
                {
                    item["promotype"] = 0;
                }
                //数量更改根据完成数，把未完成数设置到数量字段
                if (item.GetValue<decimal>("reachqty") == 0)
                    continue;
                // Rows with a reached quantity keep only what is left. For example, qty 10 with
                // reachqty 4 becomes 6, and the amounts and assistant units are then recalculated
                // from it.
                item["qty"] = item.GetValue<decimal>("qty") - item.GetValue<decimal>("reachqty");
                GridCalcRunner.QtyChange(item);
                GridCalcRunner.SetAssistantUnit(item);
            }
        }
        #endregion

    }
}
