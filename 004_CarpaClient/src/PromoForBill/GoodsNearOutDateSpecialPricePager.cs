/*
 * Applies a near-expiry special price to a sale or retail bill. A bill row gets a rule's price
 * when its valid date is no more than the rule's number of days past the rule's current date and
 * its type id matches the rule. QueryPromoPtypeQty gathers the dated, promotable rows for the
 * query. PromoDetailsExecuteResult fetches rules through GetRuleData and passes each rule detail
 * to ExecPromoRule, which edits the row, recalculates it through the form's GridCalcRunnerNew and
 * writes it back into the grid. Retail bills in combination mode use the combination details and
 * combination grid instead of the plain ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.PromoForBill.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.PromoForBill
{
    public class GoodsNearOutDateSpecialPricePager : PromoTypeExecuteBasePager
    {
        public GoodsNearOutDateSpecialPricePager(IHashObject pageParams, PromoListReturnParams listParams)
            : base(pageParams, listParams)
        {
        }
        /// <summary>
        /// 促销类型
        /// </summary>
        public override PromoType PromoType
        {
            get { return PromoType.临时特价; }
        }
        /// <summary>
        /// Builds the query payload under the single key "validdatedetails". Rows with an empty
        /// validdate, or that CheckDetailCanPromotion rejects, are left out, and each kept row's
        /// typeid is sent as ptypeid.
        /// </summary>
        public override IHashObject QueryPromoPtypeQty(System.Collections.IList listData, ref decimal totalMoney, PageAction action, string Pconfig, int doublediscount)
        {
            IHashObject billDataForSave = OwningForm.SaveData();
            System.Collections.IList billDetailData = billDataForSave.GetValue<System.Collections.IList>("details");
            // Retail bills in combination mode keep their rows under "detailscombination", so
            // those rows are read instead of "details".
            if (OwningForm.Action is RetailBillAction && IsCombination)
            {
                billDetailData = billDataForSave.GetValue<System.Collections.IList>("detailscombination");
            }
            HashObject returnData = new HashObject();
            HashObjectList validdatedetails = new HashObjectList();
            foreach (IHashObject bill in billDetailData)
            {
                if (string.IsNullOrEmpty(bill.GetValue<string>("validdate"))) continue;
                if (!CheckDetailCanPromotion(bill)) continue;
                HashObject detaildata = new HashObject();
                detaildata["ptypeid"] = bill.GetValue<string>("typeid");
                detaildata["validdate"] = bill.GetValue<string>("validdate");
                detaildata["usercode"] = bill.GetValue<string>("usercode");
                detaildata["fullname"] = bill.GetValue<string>("fullname");

                validdatedetails.Add(detaildata);
            }
            returnData["validdatedetails"] = validdatedetails;

            return returnData;
        }
        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            // This pager supplies the rules: the rows chosen in its rule page, else the server's
            // for its page params.
            IHashObject rulesData = this.GetRuleData();
         
            GridCalcRunnerNew runner = null;
            DataGrid dtgOwnerGrid = null;

            // A sale bill supplies its own calc runner and grid; any other action is treated as a
            // retail bill.
            if (OwningForm.Action is SaleBillAction)
            {
                runner = (OwningForm.Action as SaleBillAction).GridCalcRunner;
                dtgOwnerGrid = (OwningForm as SaleBillForm).Grid;
            }
            else
            {
                runner = (OwningForm.Action as RetailBillAction).GridCalcRunner;
                dtgOwnerGrid = (OwningForm as RetailBillForm).Grid;
            }
            var billData = OwningForm.SaveData();
            System.Collections.IList bills = billData.GetValue<System.Collections.IList>("details");
            // The combination grid is swapped in together with the combination rows, because
            // ExecPromoRule updates grid rows by their index in this list.
            if (OwningForm.Action is RetailBillAction && IsCombination)
            {
                bills = billData.GetValue<System.Collections.IList>("detailscombination");
                dtgOwnerGrid = (OwningForm as RetailBillForm).GridCombination;
            }


            System.Collections.IList ptypeDetail = rulesData.GetValue<IHashObject>("ptypeinfo").GetValue<System.Collections.IList>("details");
            System.Collections.IList ruleDetails = rulesData.GetValue<System.Collections.IList>("details");

            if (ruleDetails != null && ruleDetails.Count > 0)
            {
                // Rules run from last to first, and each match overwrites ndiscountprice. If
                // details [A, B] both match a row, B runs first and A runs second, so A's
                // othertotal stays on the row.
                for (int k = ruleDetails.Count - 1; k >= 0; k--)
                {
                    ExecPromoRule(rulesData, ruleDetails[k] as IHashObject, bills, dtgOwnerGrid, runner);
                }
            }
            // The rules' promotionmsg becomes this pager's description.
            promoDesc = rulesData.GetValue<string>("promotionmsg");
        }
        void ExecPromoRule(IHashObject rule, IHashObject ruleDetail, System.Collections.IList owingGridData, DataGrid owingGrid, GridCalcRunnerNew calcRunner)
        {
            string ptypeid = ruleDetail.GetValue<string>("typeid");
            decimal discountprice = ruleDetail.GetValue<decimal>("discount");
            int indatesnum = ruleDetail.GetValue<int>("indatesnum");
            decimal othertotal = ruleDetail.GetValue<decimal>("othertotal");
            //当前日期  gridrowdata 效期   -->  即将过期
            DateTime outTime;
            // If "now" fails to parse, outTime stays DateTime.MinValue.
            DateTime.TryParse(ruleDetail.GetValue<string>("now"),out outTime);
            for (int i = 0; i < owingGridData.Count; i++)
            {
                IHashObject gridrowdata = (IHashObject)owingGridData[i];
                if(string.IsNullOrEmpty(gridrowdata.GetValue<string>("validdate")))continue;

                DateTime execTime;
                // An unparsable validdate leaves execTime at DateTime.MinValue, so the next check
                // skips the row unless "now" also failed.
                DateTime.TryParse(gridrowdata.GetValue<string>("validdate"), out execTime);

                // Items whose valid date is before the rule's current day are skipped. So are
                // items more than indatesnum whole days after it. With indatesnum 7, a valid date
                // 5 days ahead qualifies and 8 days ahead is skipped. 7 days 12 hours still gives
                // Days = 7 and qualifies.
                if (execTime < outTime.Date) continue;
                if ((execTime - outTime.Date).Days > indatesnum) continue;
                if (!CheckDetailCanPromotion(gridrowdata))
                    continue;
                
                // The rule only touches rows of its own product type. A row matching several rule
                // details is rewritten once for each of them.
                if (gridrowdata.GetValue<string>("typeid") == ptypeid)
                {
                    // The rule's othertotal becomes the discounted price. The price detail and
                    // rule ids are zeroed, and the price source is marked as promotion.
                    gridrowdata["ndiscountprice"] = othertotal;
                    gridrowdata["pricedetailid"] = 0;
                    gridrowdata["priceruleid"] = 0;
                    gridrowdata["pricesource"] = "促销活动";
                    gridrowdata["promotype"] = 2;
                    string promos = gridrowdata.GetValue<string>("promos", "");
                    // The rule name is appended with ';' as separator. TrimStart drops the leading
                    // separator when promos was empty, so "" gives ";R" and then "R".
                    gridrowdata["promos"] = (promos + ";" + RuleName).TrimStart(';');
                    string promoIndexIds = gridrowdata.GetValue<string>("promonids", "");
                    // The selected promotion index id is appended with ',' in the same way.
                    gridrowdata["promonids"] = (promoIndexIds + "," + PromoListParams.SelectorPromoIndexID.ToString()).TrimStart(',');
                    //根据差异价  计算  
                    calcRunner.NDiscountPriceChange(gridrowdata);
                    //显示价格改变的行
                    owingGrid.ModifyRowData(i, gridrowdata, true);
                }
            }

        }
        protected override Galbenia.Windows.Controls.PageAction PageAction()
        {
            // The rule page is backed by a GoodsNearOutDateSpecialPriceShowAction created through
            // ObjectFactory.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GoodsNearOutDateSpecialPriceShowAction));
            return action;
        }
        protected override IHashObject GetRuleData()
        {
            // Initialize runs when TargetAction is still null. If TargetAction is then null or of
            // another type, the cast below yields null and the server query is used.
            if (this.TargetAction == null)
            {
                Initialize();
            }
            GoodsNearOutDateSpecialPriceShowAction ruleAction = this.TargetAction as GoodsNearOutDateSpecialPriceShowAction;
            if (ruleAction != null && ruleAction.SelectedRowData != null && ruleAction.SelectedRowData.Count > 0)
            {
                return ruleAction.SelectedRowData;
            }
            ////查询促销单规则
            GoodsNearOutDateSpecialPriceShowServiceProxy detailProxy = new GoodsNearOutDateSpecialPriceShowServiceProxy();
            var rulesInfo = detailProxy.GetRuleData(PageParams);

            // The page params are copied into the server result, so callers find them next to the
            // rule data.
            PageParams.CopyTo(rulesInfo);
            return rulesInfo;
        }

    }
}
