using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.PromoForBill.Proxy;

namespace CarpaClient.PromoForBill
{
    /// <summary>
    /// 促销方案列表: the promotions that fit the bill (PromoForBillRun opens it with the bill's
    /// PromoInParams and grouped lines); each row ticked gets the pager of its PromoType, and OK
    /// hands PromoForBillRun the chosen pagers (PromoPageres), which it runs in that order.
    /// </summary>
    public class PromoListAction : PageAction<PromoListForm, PromoListServiceProxy>
    {
        /// <summary>The bill action the promotions run on.</summary>
        public PageAction OwiningAction { get; set; }

        /// <summary>Whether the bill runs on its combination lines.</summary>
        public bool IsCombination { get; set; }

        /// <summary>The pager of each ticked row, by the row's index in the list.</summary>
        public Dictionary<int, PromoTypeExecuteBasePager> PromoPagerMap { get; set; }

        /// <summary>The chosen pagers in the order of the list (null for a type that no pager runs).</summary>
        public List<PromoTypeExecuteBasePager> PromoPageres
        {
            get
            {
                if (PromoPagerMap == null)
                    return new List<PromoTypeExecuteBasePager>();
                return PromoPagerMap.OrderBy(item => item.Key).Select(item => item.Value).ToList();
            }
        }

        /// <summary>Ticking a row chooses its promotion, unticking drops it.</summary>
        internal void OnSelectedChanged(object sender, ColumnChangeEventArgs e)
        {
            if (PromoPagerMap == null)
                PromoPagerMap = new Dictionary<int, PromoTypeExecuteBasePager>();
            if (Convert.ToBoolean(e.Value ?? false))
                PromoPagerMap[e.RowIndex] = CreatePager(e.RowData);
            else
                PromoPagerMap.Remove(e.RowIndex);
        }

        /// <summary>Double-clicking a row chooses its promotion alone and confirms.</summary>
        internal void OnRowDouble_Clicked(object sender, EventArgs e)
        {
            DataGrid grid = Form.GetControl<XWGrid>("grid");
            IHashObject row = grid.SelectedRowData;
            if (row == null)
                return;
            PromoPagerMap = new Dictionary<int, PromoTypeExecuteBasePager>();
            PromoPagerMap[grid.SelectedRowIndex] = CreatePager(row);
            Form.DoOk();
        }

        /// <summary>Confirms the promotions chosen; PromoForBillRun runs them on OK.</summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        /// <summary>
        /// The pager of the row's promotion: its show page and rule query get this list's
        /// parameters with the row's own fields.
        /// </summary>
        private PromoTypeExecuteBasePager CreatePager(IHashObject row)
        {
            // The row's type is a PromoType ordinal under "promotype" and its id is "nid" (the bill
            // rows keep chosen promotions as "promonids"); its name is "fullname".
            PromoListReturnParams listParams = new PromoListReturnParams();
            listParams.SelectorPromoType = (PromoType)row.GetValue<int>("promotype", 0);
            listParams.SelectorPromoIndexID = row.GetValue<decimal>("nid", 0);
            IHashObject pageParams = new HashObject();
            PageParams.CopyTo(pageParams);
            row.CopyTo(pageParams);
            PromoTypeExecuteBasePager pager;
            switch (listParams.SelectorPromoType)
            {
                case PromoType.BuyOverMinusTotal: pager = new BuyOverMinusTotalPager(pageParams, listParams); break;
                case PromoType.BuyOverHandselGif: pager = new BuyOverHandselGifPager(pageParams, listParams); break;
                case PromoType.BuyOverDiscount: pager = new BuyOverDiscountPager(pageParams, listParams); break;
                case PromoType.EnoughGift: pager = new EnoughGiftPager(pageParams, listParams); break;
                case PromoType.EnoughSpecialPrice: pager = new EnoughSpecialPricePager(pageParams, listParams); break;
                case PromoType.GoodsNearOutDateDiscount: pager = new GoodsNearOutDateDiscountPager(pageParams, listParams); break;
                case PromoType.GoodsNearOutDateSpecialPrice: pager = new GoodsNearOutDateSpecialPricePager(pageParams, listParams); break;
                default: return null;
            }
            pager.OwiningAction = OwiningAction;
            pager.IsCombination = IsCombination;
            pager.TargetParentForm = OwiningAction == null ? null : OwiningAction.Form;
            pager.RuleName = row.GetValue<string>("fullname", "");
            return pager;
        }
    }
}
