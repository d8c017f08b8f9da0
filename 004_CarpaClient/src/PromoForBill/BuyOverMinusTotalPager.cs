/*
 * Applies a buy-over, reduce-total promotion to the open sale, combination-sale or retail bill.
 * When the promotion detail is executed, the rule comes from the show page's selected row or else
 * from the service, and the discount is then written into the bill's detail rows. With the total
 * style, a fixed amount is split across matching rows in proportion to their amounts, and the last
 * matched row takes the rounding remainder. Otherwise each matching row is discounted by the tier
 * its product amount reaches. The bill kind is recognised by the action's full type name, which
 * selects the detail list, product list, grid and calculation runner used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaServer.PromoForBill.Proxy;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;


namespace CarpaClient.PromoForBill
{    
    /// <summary>
/// 显示动作
/// </summary>
    public class BuyOverMinusTotalPager : PromoTypeExecuteBasePager
    {
        public BuyOverMinusTotalPager(IHashObject pageParams, PromoListReturnParams listParams)
            : base(pageParams, listParams)
        {
        }

        public override PromoType PromoType
        {
            get
            {
                return PromoType.BuyOverMinusTotal;
            }
        }

        // 明细查看
        protected override void PromoDetailsExecuteResult(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reads the rule through this pager, so the selection in its show action and its page
            // params are used, and the row matching takes the same branches as this instance.
            IHashObject selectedData = this.GetRuleData();
            // The bill rows are updated first, and only then is the rule's promotionmsg kept in
            // promoDesc.
            doRetailData(selectedData);
            promoDesc = selectedData.GetValue<string>("promotionmsg");
        }

        protected override PageAction PageAction()
        {
            return ObjectFactory.Create<PageAction>(typeof(BuyOverMinusTotalShowAction));
        }

        //买满固定优惠总价：零售单赠送规则
        private void doRetailData(IHashObject selectedData)
        {
            //买满固定优惠总价：零售单赠送规则
            IHashObject head = this.OwningForm.SaveData();
            IHashObject args = selectedData;
            // Normal bills use the details list, while a retail bill in combination mode and a
            // combination sale bill use detailscombination; the product conditions below switch
            // the same way, so both lists describe the same kind of rows.
            IList detail = head.GetValue<IList>("details");
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && this.IsCombination)
            {
                detail = head.GetValue<IList>("detailscombination");
            }
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                detail = head.GetValue<IList>("detailscombination");
            }
            IHashObject cond = selectedData.GetValue<IHashObject>("ptypeinfo");
            IList ptypes = cond.GetValue<IList>("details");
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && this.IsCombination)
            {
                ptypes = cond.GetValue<IList>("detailscombination");
            }
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                ptypes = cond.GetValue<IList>("detailscombination");
            }
            // reducemoney is the fixed discount that the total style spreads across the matched
            // rows.
            decimal reducemoney = args.GetValue<decimal>("reducemoney");//优惠金额

            // grid is set only for the sale bill, the combination sale bill and the retail bill in
            // either mode.
            DataGrid grid = null;
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
            {
                grid = (this.OwningForm as SaleBillForm).Grid;
            }
            else if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                grid = (this.OwningForm as CombinationSaleBillForm).GridCombination;
            }
            else if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && !this.IsCombination)
            {
                grid = (this.OwningForm as RetailBillForm).Grid;
            }
            else if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && this.IsCombination)
            {
                grid = (this.OwningForm as RetailBillForm).GridCombination;
            }

            // A runner built with null is the fallback, so calcRunner is never null; the bill's
            // own runner replaces it for the three known actions.
            GridCalcRunnerNew calcRunner = new GridCalcRunnerNew(null);
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
            {
                calcRunner = (this.OwningForm.Action as CarpaClient.Vch.SaleBillAction).GridCalcRunner;
            }
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                calcRunner = (this.OwningForm.Action as CarpaClient.Vch.CombinationSaleBillAction).GridCalcRunner;
            }
            else if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
            {
                calcRunner = (this.OwningForm.Action as CarpaClient.Vch.RetailBillAction).GridCalcRunner;
            }
            //单据改变商品数据
            int ptypeRowCount = GetPtypeRowCount(args);//条件中满足促销商品的行数
            // totalmoney is the rule's qualifying amount and is the denominator of each row's
            // share.
            decimal ptypeMoney = Convert.ToDecimal(selectedData["totalmoney"]);//符合条件的总金额
            decimal tempReduceMoney = reducemoney;//优惠金额
            int count = 0;//计数器
            // Example: reducemoney 10, totalmoney 30 and three matched rows of 10 each. The first
            // two rows each lose 10/30*10 rounded by roundTo(2) to 3.33, which leaves
            // tempReduceMoney at 3.34; the last row loses that in full, so the discounts add up to
            // exactly 10.
            if (selectedData.GetValue<string>("calculatestyle") == "按总计")
            {
                //取出订单满足商品类型的分摊金额
                for (int i = 0; i < detail.Count; i++)
                {
                    IHashObject row = (IHashObject)detail[i];
                    // Rows rejected by CheckDetailCanPromotion are skipped and do not advance
                    // count.
                    if (!CheckDetailCanPromotion(row))
                    {
                        continue;
                    }
                    string typeid = row.GetValue<string>("typeid");
                    foreach (IHashObject item in ptypes)
                    {
                        if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && this.IsCombination)
                        {
                            item["ptypeid"] = item.GetValue<string>("ptypeid");
                        }
                        if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                        {
                            item["ptypeid"] = item.GetValue<string>("ptypeid");
                        }
                        if (item.GetValue<string>("ptypeid") == typeid)
                        {
                            decimal ntotal = row.GetValue<decimal>("ntotal");
                            if (count == ptypeRowCount - 1)
                            {
                                row["ntotal"] = ntotal - tempReduceMoney;
                            }
                            else
                            {
                                row["ntotal"] = ntotal - (((ntotal / ptypeMoney) * reducemoney).roundTo(2));
                                tempReduceMoney -= (((ntotal / ptypeMoney) * reducemoney).roundTo(2));
                            }
                            int thisRow = i;
                            row["pricesource"] = "促销活动";
                            // NTotalChange recalculates the row from its new ntotal before the
                            // grid row is replaced.
                            calcRunner.NTotalChange(row);
                            grid.ModifyRowData(thisRow, row);
                            // Combination rows also run CombinationTaxTotalChange and are written
                            // to the grid a second time, with pricesource set again after that
                            // recalculation.
                            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && this.IsCombination)
                            {
                                CarpaClient.Vch.CombinationPtypePriceCalRunner calrunner = (this.OwningForm.Action as CarpaClient.Vch.RetailBillAction).CombinationCalcRunner;
                                calrunner.CombinationTaxTotalChange(row, 0);
                                row["pricesource"] = "促销活动";
                                grid.ModifyRowData(thisRow, row);
                            }

                            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                            {
                                CarpaClient.Vch.CombinationPtypePriceCalRunner calrunner = (this.OwningForm.Action as CarpaClient.Vch.CombinationSaleBillAction).CombinationCalcRunner;
                                calrunner.CombinationTaxTotalChange(row, 0);
                                row["pricesource"] = "促销活动";
                                grid.ModifyRowData(thisRow, row);
                            }
                            count++;
                            // The break stops at the first matching product entry, so a bill row
                            // is discounted at most once.
                            break;
                        }
                    }
                }
            }
            else
            {
                // In other calculation styles each matched row is discounted by its own tier: the
                // row loses ntotal divided by the product's totalmoney, times the tier's
                // othertotalall.
                for (int i = 0; i < detail.Count; i++)
                {
                    IHashObject item = detail[i] as IHashObject;
                    if (!CheckDetailCanPromotion(item))
                    {
                        continue;
                    }
                    foreach (IHashObject ptype in ptypes)
                    {
                        if (ptype.GetValue<string>("ptypeid") == item.GetValue<string>("typeid"))
                        {
                            // If the product's totalmoney reaches no tier, the row is left
                            // unchanged and the search stops for that row.
                            IHashObject promoDetail = GetMatchedPromoDetail(selectedData.GetValue<IList>("details"), selectedData, ptype);
                            if (promoDetail == null)
                            {
                                break;
                            }
                            decimal zx = promoDetail.GetValue<decimal>("othertotalall");
                            decimal fz = ptype.GetValue<decimal>("totalmoney");

                            // Example: ntotal 40, product totalmoney 100 and othertotalall 20 give
                            // a discount of 40/100*20 = 8, so ntotal becomes 32.
                            item["ntotal"] = item.GetValue<decimal>("ntotal") -
                                ((item.GetValue<decimal>("ntotal") / fz) * zx).roundTo(2);
                            calcRunner.NTotalChange(item);

                            string promos = item.GetValue<string>("promos", "");
                            // The rule name and the selected promotion index id are appended to
                            // the row's lists; TrimStart drops the leading separator when the list
                            // was empty.
                            item["promos"] = (promos + ";" + RuleName).TrimStart(';');
                            string promonids = item.GetValue<string>("promonids", "");
                            item["promonids"] = (promonids + "," + PromoListParams.SelectorPromoIndexID.ToString()).TrimStart(',');
                            grid.ModifyRowData(i, item);
                            item["pricesource"] = "促销活动";
                            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && this.IsCombination)
                            {
                                CarpaClient.Vch.CombinationPtypePriceCalRunner calrunner = (this.OwningForm.Action as CarpaClient.Vch.RetailBillAction).CombinationCalcRunner;
                                calrunner.CombinationTaxTotalChange(item, 0);
                                grid.ModifyRowData(i, item);
                            }
                            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                            {
                                CarpaClient.Vch.CombinationPtypePriceCalRunner calrunner = (this.OwningForm.Action as CarpaClient.Vch.CombinationSaleBillAction).CombinationCalcRunner;
                                calrunner.CombinationTaxTotalChange(item, 0);
                                grid.ModifyRowData(i, item);
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取匹配规则
        /// </summary>
        /// <param name="promoDetails">规则集</param>
        /// <param name="promoRule"></param>
        /// <param name="ptype"></param>
        /// <returns></returns>
        private IHashObject GetMatchedPromoDetail(IList promoDetails, IHashObject promoRule, IHashObject ptype)
        {
            // When accumulatedprofits is 1, a tier applies as many whole times as the amount
            // allows; when reachcondition is 1, matching is handed to GetMatchedCbPromoDetail.
            int accumulatedprofits = promoRule.GetValue<int>("accumulatedprofits");//是否累加
            int reachcondition = promoRule.GetValue<int>("reachcondition");//达成条件


            if (reachcondition == 1)
            {
                return GetMatchedCbPromoDetail(promoDetails, promoRule, ptype);
            }
            // Tiers are scanned from last to first, and the first tier whose buytotal the
            // product's totalmoney reaches is chosen, so the order of promoDetails decides
            // priority.
            for (int i = promoDetails.Count - 1; i >= 0; i--)
            {
                IHashObject promoDetail = promoDetails[i] as IHashObject;
                decimal zx = ptype.GetValue<decimal>("totalmoney");
                decimal fz = promoDetail.GetValue<decimal>("buytotal");
                if (zx >= fz)
                {
                    // Clone(true) leaves the rule's tier untouched while multiple and
                    // othertotalall are written onto the copy.
                    IHashObject newPromoDetail = promoDetail.Clone(true);
                    if (accumulatedprofits == 1)
                    {
                        // Example: totalmoney 250, buytotal 100 and othertotal 15 give multiple 2
                        // (the int cast truncates) and othertotalall 30. The leftover 50 is
                        // matched again, and that discount is added only if some tier is reached.
                        newPromoDetail["multiple"] = (int)(zx / fz);
                        newPromoDetail["othertotalall"] =
                            newPromoDetail.GetValue<int>("multiple") * newPromoDetail.GetValue<decimal>("othertotal");

                        IHashObject ptype1 = ptype.Clone(true);
                        ptype1["totalmoney"] = (zx - newPromoDetail.GetValue<decimal>("multiple") * fz);
                        IHashObject promoDetail1 = GetMatchedPromoDetail(promoDetails, promoRule, ptype1);
                        if (promoDetail1 != null)
                        {
                            newPromoDetail["othertotalall"] =
                                newPromoDetail.GetValue<decimal>("othertotalall") +
                                promoDetail1.GetValue<decimal>("othertotalall");
                        }
                    }
                    else
                    {
                        // Without accumulation, the matched tier applies exactly once.
                        newPromoDetail["multiple"] = 1;
                        newPromoDetail["othertotalall"] =
                        newPromoDetail.GetValue<int>("multiple") * newPromoDetail.GetValue<decimal>("othertotal");
                    }
                    return newPromoDetail;
                }
            }
            // Returns null when the amount is below every tier's buytotal, and also when
            // promoDetails is empty.
            return null;
        }

        /// <summary>
        /// With accumulation, the first tier reached (scanning from the end) only qualifies the
        /// amount. The discount is then computed on the part above that tier's buytotal, or on the
        /// whole amount once the fuck flag marks a nested call.
        /// </summary>
        private IHashObject GetMatchedCbPromoDetail(IList promoDetails, IHashObject promoRule, IHashObject ptype)
        {
            int accumulatedprofits = promoRule.GetValue<int>("accumulatedprofits");//是否累加

            for (int i = promoDetails.Count - 1; i >= 0; i--)
            {
                IHashObject promoDetail = promoDetails[i] as IHashObject;
                decimal zx = ptype.GetValue<decimal>("totalmoney");//可累加的金额
                decimal fz = promoDetail.GetValue<decimal>("buytotal");//规定的金额
                if (accumulatedprofits == 1)
                {
                    if (zx >= fz)
                    {
                        // Example: totalmoney 250 and a single tier with buytotal 100 and
                        // othertotal 15 give kljdje 150, multiple 1 and othertotalall 15; the
                        // nested call gets 50 with the flag set, reaches no tier and adds nothing.
                        decimal kljdje = zx - fz;
                        if (ptype.GetValue<bool>("fuck"))
                        {
                            kljdje = zx;
                        }
                        // The inner scan again runs from the last tier and takes the first one the
                        // remaining amount reaches; if none is reached, the outer loop moves on to
                        // the next tier.
                        for (int j = promoDetails.Count - 1; j >= 0; j--)
                        {
                            IHashObject promoDetail1 = promoDetails[j] as IHashObject;
                            if (kljdje >= promoDetail1.GetValue<decimal>("buytotal"))
                            {
                                IHashObject newPromoDetail = promoDetail1.Clone(true);
                                newPromoDetail["multiple"] = (int)(kljdje / promoDetail1.GetValue<decimal>("buytotal"));
                                newPromoDetail["othertotalall"] = newPromoDetail.GetValue<int>("multiple") * newPromoDetail.GetValue<decimal>("othertotal");

                                IHashObject ptype1 = ptype.Clone(true);
                                // The flag makes the nested call use its whole leftover instead of
                                // subtracting another buytotal.
                                ptype1["fuck"] = true;
                                ptype1["totalmoney"] = (kljdje - newPromoDetail.GetValue<decimal>("multiple") * promoDetail1.GetValue<decimal>("buytotal"));
                                IHashObject promoDetail2 = GetMatchedCbPromoDetail(promoDetails, promoRule, ptype1);

                                if (promoDetail2 != null)
                                {
                                    newPromoDetail["othertotalall"] = newPromoDetail.GetValue<decimal>("othertotalall") + promoDetail2.GetValue<decimal>("othertotalall");
                                }
                                return newPromoDetail;
                            }
                        }
                    }
                }
                else
                {
                    // Without accumulation, a tier is granted once and only when the amount is at
                    // least twice its buytotal; otherwise the next tier is tried.
                    if (zx >= fz * 2)
                    {
                        IHashObject newPromoDetail = promoDetail.Clone(true);
                        newPromoDetail["multiple"] = 1;
                        newPromoDetail["othertotalall"] = newPromoDetail.GetValue<int>("multiple") * newPromoDetail.GetValue<decimal>("othertotal");
                        return newPromoDetail;
                    }
                    continue;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取匹配行数
        /// </summary>
        /// <param name="selectedData"></param>
        /// <returns></returns>
        private int GetPtypeRowCount(IHashObject selectedData)
        {
            // Counts every pair of product entry and eligible bill row with equal ids, choosing
            // its lists the same way doRetailData does.
            int ptypeRowCount = 0;
            IHashObject head = this.OwningForm.SaveData();
            IList detail = head.GetValue<IList>("details");
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && this.IsCombination)
            {
                detail = head.GetValue<IList>("detailscombination");
            }
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                detail = head.GetValue<IList>("detailscombination");
            }
            IHashObject ptypes = selectedData.GetValue<IHashObject>("ptypeinfo");
            IList ptypedetail = ptypes.GetValue<IList>("details");
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && this.IsCombination)
            {
                ptypedetail = ptypes.GetValue<IList>("detailscombination");
            }
            if (this.OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                ptypedetail = ptypes.GetValue<IList>("detailscombination");
            }
            foreach (IHashObject promoDetail in ptypedetail)
            {
                string ptypeid = promoDetail.GetValue<string>("ptypeid");
                foreach (IHashObject item in detail)
                {
                    if (!CheckDetailCanPromotion(item))
                    {
                        continue;
                    }
                    if (ptypeid == item.GetValue<string>("typeid"))
                        ptypeRowCount++;
                }
            }
            return ptypeRowCount;
        }

        protected override IHashObject GetRuleData()
        {
            // When there is no target action yet, the pager is initialized before the show page's
            // selection is read.
            if (TargetAction == null)
            {
                this.Initialize();
            }
            BuyOverMinusTotalShowAction buyAction = TargetAction as BuyOverMinusTotalShowAction;
            // A non-empty selected row from the show page wins and is returned as is, without the
            // ptypeinfo replacement below.
            if (buyAction != null && buyAction.SelectedRowData != null && buyAction.SelectedRowData.Count > 0)
            {
                return buyAction.SelectedRowData;
            }
            // Otherwise the rule is fetched from the service with the page params, and ptypeinfo
            // from the page params replaces whatever the service returned.
            BuyOverMinusTotalShowServiceProxy proxy = new BuyOverMinusTotalShowServiceProxy();
            IHashObject ruleData = proxy.GetRuleData(this.PageParams);
            ruleData["ptypeinfo"] = this.PageParams.GetValue<IHashObject>("ptypeinfo");
            return ruleData;
        }

    }
}
