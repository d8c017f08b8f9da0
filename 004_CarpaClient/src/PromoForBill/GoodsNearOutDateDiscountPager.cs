/*
 * Applies a near-expiry discount promotion to the product lines of a sale or retail bill.
 * QueryPromoPtypeQty gathers the product id and valid date of every eligible line for the rule
 * query. PromoDetailsExecuteResult gets the rule, either from the show action's selected row or
 * from the server, and picks the bill's lines, grid and calc runner. It then runs ExecPromoRule
 * over every line once for each rule detail. ExecPromoRule discounts lines whose valid date falls
 * within the rule's window of days, then marks each changed line with promotion data and pushes it
 * back to the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaServer.PromoForBill.Proxy;
using CarpaClient.Common;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.PromoForBill
{
    /// <summary>
    ///保质期打折（单品）
    /// </summary>
    public class GoodsNearOutDateDiscountPager : PromoTypeExecuteBasePager
    {
        public GoodsNearOutDateDiscountPager(IHashObject pageParams, PromoListReturnParams listParams)
            : base(pageParams, listParams)
        { }

        public override PromoType PromoType
        {
            get
            {
                // Identifies this pager as the single-product near-expiry discount promotion.
                return PromoType.GoodsNearOutDateDiscount;
            }
        }

        public override IHashObject QueryPromoPtypeQty(IList listData, ref decimal totalMoney, PageAction action, string Pconfig, int doublediscount)
        {
            IHashObject oldValue = OwningForm.SaveData();
            IList data = (IList)oldValue["details"];
            // A retail bill in combination mode keeps its lines under detailscombination; the bill
            // type is matched by its full type name.
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && IsCombination)
                data = (IList)oldValue["detailscombination"];

            HashObject ruleData = new HashObject();
            HashObjectList validdatedetails = new HashObjectList();
            foreach (IHashObject od in data)
            {
                // Lines without a valid date cannot take part in this promotion and are left out
                // of the query.
                if (string.IsNullOrEmpty(od.GetValue<string>("validdate")))
                    continue;

                //商品是否可以参与促销活动
                if ((!CheckDetailCanPromotion(od)))
                    continue;

                HashObject ptypesetting = new HashObject();              
                // The line's typeid is sent under the key ptypeid.
                ptypesetting["ptypeid"] = od.GetValue<string>("typeid");
                ptypesetting["validdate"] = od.GetValue<string>("validdate");
                validdatedetails.Add(ptypesetting);
            }

            // The result holds one key, validdatedetails, a list of ptypeid and validdate pairs.
            ruleData["validdatedetails"] = validdatedetails;
            return ruleData;
        }

        /// <summary>
        /// Runs the rule from this pager, so GetRuleData may take the rule from this pager's show
        /// action or fetch it from the server with this pager's page params.
        /// </summary>
        protected override void PromoDetailsExecuteResult(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IHashObject data = this.GetRuleData();

            // This runner is replaced by the bill's own calc runner for sale and retail bills, so
            // discounts recalculate through the bill's logic.
            GridCalcRunnerNew runner = new GridCalcRunnerNew(null);
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                runner = ((SaleBillAction)OwningForm.Action).GridCalcRunner;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                runner = ((RetailBillAction)OwningForm.Action).GridCalcRunner;
            DataGrid grid = null;
            if (OwningForm.Action is SaleBillAction)
                grid = ((SaleBillForm)OwningForm).Grid;
            else if (OwningForm.Action is RetailBillAction)
                grid = ((RetailBillForm)OwningForm).Grid;
            IList listData = OwningForm.SaveData().GetValue<IList>("details");
            // A retail bill in combination mode keeps its lines under "detailscombination", as
            // QueryPromoPtypeQty reads them, and shows them in its combination grid.
            if (OwningForm.Action is RetailBillAction && IsCombination)
            {
                listData = OwningForm.SaveData().GetValue<IList>("detailscombination");
                grid = ((RetailBillForm)OwningForm).GridCombination;
            }

            // Every detail of the rule is applied in turn over all lines, so one line can be
            // matched by several details.
            IList TableData = data.GetValue<IList>("details");
            if (TableData != null && TableData.Count > 0)
            {
                foreach (IHashObject od in TableData)
                {
                    ExecPromoRule(data, od, listData, grid,runner);
                }
            }
            //活动说明
            promoDesc = data.GetValue<string>("promotionmsg");
        }

        #region 实现查询方法
        protected override PageAction PageAction()
        {
            // Supplies the show action that GetRuleData reads the selected rule from.
            return ObjectFactory.Create<PageAction>(typeof(GoodsNearOutDateDiscountShowAction));
        }

        /// <summary>
        /// 执行促销规则
        /// </summary>
        private void ExecPromoRule(IHashObject rule, IHashObject ruleDetail, IList owingGridData, DataGrid owingGrid,GridCalcRunnerNew calcRunner)
        {
            // An empty typeid in the detail matches every line.
            string typeid = ruleDetail.GetValue<string>("typeid");
            decimal discount = ruleDetail.GetValue<decimal>("discount");
            int indatesnum = ruleDetail.GetValue<int>("indatesnum");

            DateTime now;
            // If now fails to parse it stays DateTime.MinValue, and the date checks below then
            // depend only on the window length.
            DateTime.TryParse(ruleDetail.GetValue<string>("now"), out now);

            for (int i = 0; i < owingGridData.Count; i++)
            {
                IHashObject item = (IHashObject)owingGridData[i];
                DateTime time;
                DateTime.TryParse(item.GetValue<string>("validdate"), out time);
                // The parse happens first, but lines with an empty valid date are skipped before
                // the result is used.
                if (string.IsNullOrEmpty(item.GetValue<string>("validdate")))
                    continue;
                // With now on the 10th and indatesnum 5, a line valid until the 12th (2 days) is
                // discounted. One valid until the 16th (6 days) is skipped, and so is one that
                // expired on the 9th.
                if (time < now.Date)
                    continue;
                if ((time - now.Date).Days > indatesnum)
                    continue;

                //商品是否可以参与促销活动
                if ((!CheckDetailCanPromotion(item)))
                    continue;

                // With doublediscount set, the rule discount multiplies the line's existing one:
                // 0.9 times 0.8 gives 0.72.
                if (rule.GetValue<bool>("doublediscount"))
                {
                    // Only lines with skippromoid 0 qualify. Because the line is then given
                    // SelectorPromoIndexID, a line taken under a nonzero index id fails this check
                    // for later details.
                    if ((string.IsNullOrEmpty(typeid) || item.GetValue<string>("typeid") == typeid) && item.GetValue<decimal>("skippromoid", 0) == 0)
                    {
                        //促销信息
                        IHashObject ruleResult = new HashObject();

                        decimal olddis = item.GetValue<decimal>("qty");                       
                        item["discount"] = discount * item.GetValue<decimal>("discount");

                        // The discount is written first so that AllDiscountChange recalculates the
                        // line from the new value.
                        calcRunner.AllDiscountChange(item);

                        // The line's price-rule link is cleared and its price source is marked as
                        // a promotion.
                        item["pricedetailid"] = 0;
                        item["priceruleid"] = 0;
                        item["pricesource"] = "促销活动";
                        item["promotype"] = 2;
                        string promosstr = item.GetValue<string>("promos", "");
                        // The rule name is appended with a semicolon, and TrimStart drops the
                        // leading separator: an empty list gives A, while X gives X;A.
                        item["promos"] = (promosstr + ";" + RuleName).TrimStart(';');
                        //促销id重复拼接，
                        string promoNids = item.GetValue<string>("promonids", "");
                        // The index id is appended with a comma in the same way, so an id can
                        // appear more than once.
                        item["promonids"] = (promoNids + "," + PromoListParams.SelectorPromoIndexID.ToString()).TrimStart(',');
                        //促销跳过
                        item["skippromoid"] = PromoListParams.SelectorPromoIndexID;
                        // The grid row is chosen by the line's position in the list, so the list
                        // order must match the grid order.
                        owingGrid.ModifyRowData(i, item, true);
                    }

                }
                else
                {
                    //若没有全场价格，继续 
                    if (item.GetValue<decimal>("discount") != 1)
                        continue;

                    if (string.IsNullOrEmpty(typeid) || item.GetValue<string>("typeid") == typeid)
                    {
                        //促销信息
                        IHashObject ruleResult = new HashObject();

                        // The rule discount replaces the line's discount instead of multiplying
                        // it.
                        item["discount"] = discount;
                        //所有折扣变化，
                        calcRunner.AllDiscountChange(item);
                        item["pricedetailid"] = 0;
                        item["priceruleid"] = 0;
                        item["pricesource"] = "促销活动";
                        item["promotype"] = 2;
                        string promosstr = item.GetValue<string>("promos", "");
                        item["promos"] = (promosstr + ";" + RuleName).TrimStart(';');
                        //促销id重复拼接，
                        string promoNids = item.GetValue<string>("promonids", "");
                        item["promonids"] = (promoNids + "," + PromoListParams.SelectorPromoIndexID.ToString()).TrimStart(',');
                        // Unlike the doublediscount branch, skippromoid is not set here.
                        owingGrid.ModifyRowData(i, item, true);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 执行促销策略规则
        /// </summary>
        /// <returns></returns>
        protected override IHashObject GetRuleData()
        {
            if (TargetAction == null)
            {
                // Initialize creates the target action when none exists yet, so it can be checked
                // for a selection.
                Initialize();
            }
            GoodsNearOutDateDiscountShowAction action = this.TargetAction as GoodsNearOutDateDiscountShowAction;
            // A row selected on the show action takes precedence over asking the server.
            if (action != null && action.SelectedRowData != null && action.SelectedRowData.Count > 0)
            {
                return action.SelectedRowData;
            }

            GoodsNearOutDateDiscountShowServiceProxy proxy = new GoodsNearOutDateDiscountShowServiceProxy();
            var data = proxy.GetRuleData(PageParams);
            // The page params are copied onto the rule data returned by the server before it is
            // handed back.
            PageParams.CopyTo(data);
            return data;
        }
    }
}
