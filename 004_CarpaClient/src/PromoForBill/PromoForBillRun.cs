/*
 * Runs bill-level promotions for a page action that implements IPromoBill. PromoRun first asks the
 * bill to validate itself. It then builds a PromoListAction whose page params hold the bill's own
 * inputs plus a summary of its product lines from GetPromoListParams, shows it modally, and
 * attaches Form_Ok to that form's Ok event. Form_Ok executes each selected promotion pager in list
 * order and asks the bill to roll back when one throws. The isCombination flag set by PromoRun is
 * read later by GetPromoListParams to choose which detail list to summarise.
 */
namespace CarpaClient.PromoForBill
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Init;
    using CarpaClient.Plug;
    using CarpaClient.PromoForBill;
    using CarpaClient.Vch;
    using CarpaServer.PromoForBill.Proxy;
    
    public class PromoForBillRun
    {
        /// <summary>
        /// Overwritten on every PromoRun call. For a RetailBillAction, true makes
        /// GetPromoListParams read and write the combination detail list instead of the plain one.
        /// </summary>
        private bool isCombination = false;
        
        public int PromoId { get; set; }
        
        public PageAction Action { get; private set; }
        
        /// <summary>
        /// Typed view of Action. The constructor rejects actions that don't implement IPromoBill,
        /// so this cast never yields null on a constructed instance.
        /// </summary>
        private IPromoBill IPromoBill
        {
            get
            {
                return (this.Action as IPromoBill);
            }
        }
        
        /// <summary>
        /// Throws NotImplementedException before storing the action when it doesn't implement
        /// IPromoBill, so no instance exists without the interface.
        /// </summary>
        public PromoForBillRun(PageAction action)
        {
            if ((action as IPromoBill) == null)
            {
                throw new NotImplementedException("未实现促销所需的必要接口!");
            }
            this.Action = action;
        }
        
        public PromoForBillRun(PageAction action, int promoId) : 
                this(action)
        {
            this.PromoId = promoId;
        }
        
        public void PromoRun(bool iscombination = false)
        {
            this.isCombination = iscombination;
            // When the bill's own check fails, nothing is built or shown and the flag set above is
            // the only effect.
            if (!this.IPromoBill.PromoCheckFilter())
            {
                return;
            }
            PromoListAction params1 = ObjectFactory.Create<PromoListAction>(typeof(PromoListAction), new object[0]);
            params1.PageParams = this.IPromoBill.PromoInParams();
            params1.OwiningAction = this.Action;
            params1.IsCombination = this.isCombination;
            // A new empty pager map is created for every run.
            params1.PromoPagerMap = new Dictionary<int, PromoTypeExecuteBasePager>();
            IHashObject hashObject = this.GetPromoListParams();
            // The whole summary goes under ptypeinfo, and its totalmoney plus the combination flag
            // are also copied to top-level keys of the same params.
            params1.PageParams["ptypeinfo"] = hashObject;
            params1.PageParams["totalmoney"] = hashObject["totalmoney"];
            params1.PageParams["iscombination"] = this.isCombination;
            params1.ExecuteModal();
            // Form_Ok runs the chosen promotions when the list form's OK is pressed.
            params1.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(this.Form_Ok);
        }
        
        private IHashObject GetPromoListParams()
        {
            // Starts from "details" and switches to "detailscombination" for a
            // CombinationSaleBillAction, or for a RetailBillAction run in combination mode. The
            // result is stored under the same key.
            IList details = this.Action.Form.SaveData(false).GetValue<IList>("details");
            if ((this.Action is RetailBillAction) && this.isCombination)
            {
                details = this.Action.Form.SaveData(false).GetValue<IList>("detailscombination");
            }
            else
            {
                 if (this.Action is CombinationSaleBillAction)
                {
                    details = this.Action.Form.SaveData(false).GetValue<IList>("detailscombination");
                }
            }
            HashObject result = new HashObject();
            HashObjectList details2 = new HashObjectList();
            bool flag = false;
            decimal maxValue = new decimal(0);
            decimal @decimal = new decimal(0);
            // First pass merges kept lines by typeid, one entry per product, summing qty and
            // ntotal. Example: two lines of one typeid with qty 2 and 3 and ntotal 10 and 15 give
            // one entry with qty 5 and totalmoney 25, and add 5 to totalqty and 25 to totalmoney.
            // Lines with isgift "1" are skipped. So are lines with ispromotion 0 whose pricesource
            // equals either of the two listed values.
            foreach (object item0 in details)
            {
                IHashObject item = (IHashObject)item0;
                flag = false;
                if (!(item.GetValue<string>("isgift") == "1"))
                {
                    if ((item.GetValue<string>("pricesource", "") == "折扣券") && (item.GetValue<int>("ispromotion", 0) == 0))
                    {
                    }
                    else
                    {
                         if ((item.GetValue<string>("pricesource", "") == "兑换券") && (item.GetValue<int>("ispromotion", 0) == 0))
                        {
                        }
                        else
                        {
                            // Linear search over the entries built so far. The flag records a
                            // match, so a new entry is added only when no existing ptypeid equals
                            // this line's typeid.
                            foreach (IHashObject detail in details2)
                            {
                                if ((detail.GetValue<string>("ptypeid") == item.GetValue<string>("typeid")))
                                {
                                    detail["qty"] = (detail.GetValue<decimal>("qty") + item.GetValue<decimal>("qty"));
                                    detail["totalmoney"] = (detail.GetValue<decimal>("totalmoney") + item.GetValue<decimal>("ntotal"));
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                            {
                                IHashObject detail2 = new HashObject();
                                detail2["ptypeid"] = item["typeid"];
                                detail2["usercode"] = item["usercode"];
                                detail2["fullname"] = item["fullname"];
                                detail2["totalmoney"] = item["ntotal"];
                                detail2["qty"] = item["qty"];
                                details2.Add(detail2);
                            }
                            @decimal += item.GetValue<decimal>("qty");
                            maxValue += item.GetValue<decimal>("ntotal");
                        }
                    }
                }
            }
            if ((this.Action is RetailBillAction) && this.isCombination)
            {
                result["detailscombination"] = details2;
            }
            else
            {
                if (this.Action is CombinationSaleBillAction)
                {
                    result["detailscombination"] = details2;
                }
                else
                {
                    result["details"] = details2;
                }
            }
            // Both totals count only the lines kept by the filters above, so gifts and the
            // excluded pricesource lines add nothing.
            result["totalmoney"] = maxValue;
            result["totalqty"] = @decimal;
            // Second pass reuses details2 as a fresh list and applies the same skip rules. It adds
            // one entry per kept line with a non-empty validdate, without merging, so a product
            // can appear more than once.
            details2 = new HashObjectList();
            foreach (object item1 in details)
            {
                IHashObject item_2 = (IHashObject)item1;
                if (!(item_2.GetValue<string>("isgift") == "1"))
                {
                    if ((item_2.GetValue<int>("ispromotion", 0) == 0) && (item_2.GetValue<string>("pricesource", "") == "折扣券"))
                    {
                    }
                    else
                    {
                         if ((item_2.GetValue<int>("ispromotion", 0) == 0) && (item_2.GetValue<string>("pricesource", "") == "兑换券"))
                        {
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(item_2.GetValue<string>("validdate")))
                            {
                                IHashObject detail3 = new HashObject();
                                detail3["ptypeid"] = item_2["typeid"];
                                detail3["usercode"] = item_2["usercode"];
                                detail3["fullname"] = item_2["fullname"];
                                detail3["validdate"] = item_2["validdate"];
                                details2.Add(detail3);
                            }
                        }
                    }
                }
            }
            result["validdatedetails"] = details2;
            return result;
        }
        
        /// <summary>
        /// Handles OK on the promotion list form. CheckError reports when the form's pager list is
        /// null or empty.
        /// </summary>
        private void Form_Ok(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Collections.Generic.List<PromoTypeExecuteBasePager> list = ((sender as PromoListForm).Action as PromoListAction).PromoPageres;
            UIUtils.CheckError(list == null || list.Count == 0, "请选择需要执行的促销方案!");
            // BeforePromoteData is static on PromoTypeExecuteBasePager, so it is cleared once here
            // before any of the pagers run.
            PromoTypeExecuteBasePager.BeforePromoteData = null;
            foreach (PromoTypeExecuteBasePager item in list)
            {
                try
                {
                    if (item == null)
                    {
                        continue;
                    }
                    // A pager that isn't usable sets Cancel on the OK event and reports the error.
                    // Any exception raised while a pager is processed makes the bill roll back
                    // through PromoRollBack, and the exception message is reported.
                    if (!item.isPromoCanUse)
                    {
                        e.Cancel = true;
                        UIUtils.CheckError(true, "促销商品中包含序列号商品，促销规则的买够数量条件不能为小数");
                    }
                    item.PromoDetailsExecute();
                }
                catch (Exception ex)
                {
                    (this.Action as IPromoBill).PromoRollBack();
                    UIUtils.CheckError(true, ex.Message);
                }
            }
        }
    }
}
