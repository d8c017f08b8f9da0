/*
 * Applies a spend-over-amount discount promotion to the detail lines of an open sale,
 * combination-sale or retail bill. The pager reports its promo type, builds its show action
 * through the object factory, and gets rule data either from the row selected in that action or
 * from the server proxy. On execute it reads the rule and picks the calc runner and grid that
 * belong to the owning form's action type. It then walks the bill lines, matches each eligible
 * line to the rule's details by product id, and sets the discount, either stacked on the current
 * one or only on undiscounted lines. Finally it keeps the rule's promotion message for display.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using CarpaClient;
using Galbenia.Windows.Controls;
using CarpaClient.Report;
 
using Carpa.Collections;
 

 
using System.ComponentModel;
using System.Collections;

using CarpaClient.Vch;
using CarpaClient.Plug;


using CarpaServer.PromoForBill.Proxy;
using SelneFen.PromoForBill;

namespace CarpaClient.PromoForBill
{
    /// <summary>
    /// 买满额打折页签
    /// </summary>
    public class BuyOverDiscountPager : PromoTypeExecuteBasePager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParams">请求参数</param>
        /// <param name="listParams">返回参数</param>
      
        public BuyOverDiscountPager(IHashObject pageParams,
            PromoListReturnParams listParams) : base(pageParams,listParams) {
           
        }
        #endregion

        #region 属性

        /// <summary>
        /// 促销类型
        /// </summary>
        public override PromoType PromoType
        {
            get { return PromoType.BuyOverdiscount; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 执行
        /// </summary>
        protected override void PromoDetailsExecuteResult(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // Rule data is read through this pager, so its request parameters and the rule
            // selected on its show action are used.
            IHashObject hash = this.GetRuleData();

            // A missing discount reads as the default 0, so either a zero or an absent rule
            // discount leaves the bill untouched and also leaves promoDesc unset.
            if (hash.GetValue<decimal>("discount", 0) == 0)
            {
                return;
            }

            /*
             * 1、获取单据所有展示数据
             * 2、在展示数据中循环查找符合促销的商品
             * 3、设置折扣后刷新展示数据
             **/
            GridCalcRunnerNew GridCalcRunner = new GridCalcRunnerNew(null);
            // The action is identified by comparing its full type name as a string. If it is none
            // of the three, the runner stays the one built here with a null argument.
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                GridCalcRunner = ((SaleBillAction)OwningForm.Action).GridCalcRunner;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                GridCalcRunner = ((CombinationSaleBillAction)OwningForm.Action).GridCalcRunner;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                GridCalcRunner = ((RetailBillAction)OwningForm.Action).GridCalcRunner;

            // The grid must be chosen by the same type test as the runner, because rows are
            // recalculated by the runner and then written back to this grid.
            Galbenia.Windows.Controls.DataGrid Grid = null;
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                Grid = ((SaleBillForm)OwningForm).Grid;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                Grid = ((CombinationSaleBillForm)OwningForm).GridCombination;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                Grid = ((RetailBillForm)OwningForm).Grid;
            // Retail bills hold two grids. In combination mode the combination grid replaces the
            // normal one so that writes land on rows from the detailscombination list.
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && IsCombination)
                Grid = ((RetailBillForm)OwningForm).GridCombination;

            // The bill's saved data is a snapshot. Rows taken from it are written back to the grid
            // by list index i, so the list order must match the grid's row order.
            IHashObject saleBillData = OwningForm.SaveData();          
            IList saleDetails = saleBillData.GetValue<IList>("details");
            IList promoDetails = hash.GetValue<IHashObject>("ptypeinfo").GetValue<IList>("details");
            // The rule list and the bill list are switched together so both come from the same
            // section: normal details or combination details.
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && IsCombination)
            {
                promoDetails = hash.GetValue<IHashObject>("ptypeinfo").GetValue<IList>("detailscombination");
                saleDetails = saleBillData.GetValue<IList>("detailscombination");
            }
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                promoDetails = hash.GetValue<IHashObject>("ptypeinfo").GetValue<IList>("detailscombination");
                saleDetails = saleBillData.GetValue<IList>("detailscombination");
            }
            
            for (int i = 0; i < saleDetails.Count; i++) 
            {
                IHashObject sale = (IHashObject)saleDetails[i];
                
                // Lines the base check rejects are skipped and keep their current discount.
                if (!CheckDetailCanPromotion(sale))
                {
                    continue;
                }
                // Every rule detail is compared. If one product id appears twice, stacking mode
                // applies the rule twice. In the other mode the second match is skipped because
                // the discount is no longer 1.
                foreach (IHashObject promo in promoDetails)
                {
                    string saleTypeID = sale.GetValue<string>("typeid");
                    if (saleTypeID == promo.GetValue<string>("ptypeid"))            //商品类型一致
                    {
                        //满额打折
                        
                             if (hash.GetValue<bool>("doublediscount"))            //叠加优惠促销
                             {

                                 // Stacking multiplies the two rates. For example, a rule of 0.9
                                 // on a line already at 0.8 gives 0.72.
                                 sale["discount"] = hash.GetValue<decimal>("discount") * sale.GetValue<decimal>("discount");
                                 sale["pricesource"] = "促销活动";
                                 string promos = sale.GetValue<string>("promos", "");
                                 // The rule name is appended with ';', and TrimStart drops the
                                 // leading separator when the list was empty. "" becomes "A", and
                                 // "A" becomes "A;B". The ids on the next lines follow the same
                                 // pattern with ','.
                                 sale["promos"] = (promos + ";" + RuleName).TrimStart(';');
                                 string promonids = sale.GetValue<string>("promonids", "");
                                 sale["promonids"] = (promonids + "," + PromoListParams.SelectorPromoIndexID.ToString()).TrimStart(',');
                                 // Amounts are recalculated from the new discount before the row
                                 // is pushed to the grid. For combination bills the combined tax
                                 // totals are then refreshed.
                                 GridCalcRunner.AllDiscountChange(sale);
                                 Grid.ModifyRowData(i, sale, true);                //刷新到界面上
                                 if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && IsCombination)
                                     ((OwningForm.Action) as RetailBillAction).CombinationCalcRunner.CombinationTaxTotalChange();
                                 else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                                     ((OwningForm.Action) as CombinationSaleBillAction).CombinationCalcRunner.CombinationTaxTotalChange();

                             }
                             else
                             {
                                 // Without stacking, only lines still at exactly 1 (undiscounted)
                                 // receive the rule's rate, which replaces the old value instead
                                 // of multiplying it. A line at 0.95 stays at 0.95.
                                 if (sale.GetValue<decimal>("discount") == 1)               //没有叠加优惠促销，且当前还未打折
                                 {
                                     sale["discount"] = hash.GetValue<decimal>("discount");
                                     sale["pricesource"] = "促销活动";
                                     string promos = sale.GetValue<string>("promos", "");
                                     sale["promos"] = (promos + ";" + RuleName).TrimStart(';');
                                     string promonids = sale.GetValue<string>("promonids", "");
                                     sale["promonids"] = (promonids + "," + PromoListParams.SelectorPromoIndexID.ToString()).TrimStart(',');
                                     GridCalcRunner.AllDiscountChange(sale);
                                     Grid.ModifyRowData(i, sale, true);                //刷新到界面上
                                     if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && IsCombination)
                                         ((OwningForm.Action) as RetailBillAction).CombinationCalcRunner.CombinationTaxTotalChange();
                                     else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                                         ((OwningForm.Action) as CombinationSaleBillAction).CombinationCalcRunner.CombinationTaxTotalChange();

                                 }
                             }
                    }
                }
            }

            //单据展示信息
            promoDesc = hash.GetValue<string>("promotionmsg");

        }

        /// <summary>
        /// 绑定页面触发按扭
        /// </summary>
        protected override PageAction PageAction()
        {
            // The show action created here is the type GetRuleData casts TargetAction to when it
            // looks for a selected row.
            return ObjectFactory.Create<PageAction>(typeof(BuyOverDiscountShowAction));
        }

        /// <summary>
        /// 获取填单页面请求数据
        /// </summary>
        /// <returns>请求数据</returns>
        protected override IHashObject GetRuleData()
        {
            // When no target action exists yet, Initialize runs before the action is inspected.
            if (TargetAction == null)
            {
                Initialize();
            }
            // A non-empty selected row in the show action takes precedence over the server and is
            // returned as it is, without the page parameters merged in.
            if (TargetAction is BuyOverDiscountShowAction &&
                (((BuyOverDiscountShowAction)TargetAction).SelectedRowData != null) &&
                (((BuyOverDiscountShowAction)TargetAction).SelectedRowData.Count > 0))
            {
                return ((BuyOverDiscountShowAction)TargetAction).SelectedRowData;//查询数据 
            }
            BuyOverDiscountShowServiceProxy serviceProxy = new BuyOverDiscountShowServiceProxy();
            // Otherwise the rule is queried from the server with this pager's request parameters.
            IHashObject ruleData = serviceProxy.GetRuleData(PageParams);//查询数据
            // The request parameters are copied into the fetched rule data, so the caller receives
            // both in one object.
            PageParams.CopyTo(ruleData);
            return ruleData;

        }
        #endregion
    }
}
