using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PromoForBill.Proxy;

namespace CarpaClient.PromoForBill
{
    /// <summary>
    /// 促销方案列表 (page ~/PromoForBill/PromoList.gaml): PromoForBillRun opens it modally with the
    /// bill's promotion parameters (its grouped lines under "ptypeinfo") and, on its Ok, runs the
    /// pagers of the checked schemes (PromoPageres) in order. Each checked row of the list becomes
    /// the pager of its kind (the PromoTypeExecuteBasePager subclass whose PromoType it is), with the
    /// scheme it names as the pager's PromoListReturnParams; a kind that no pager runs gives none
    /// (PromoForBillRun passes over it). The row names the scheme by the fields of
    /// PromoListReturnParams (selectorpromotype, selectorpromoindexid).
    /// </summary>
    public class PromoListAction : PageAction<PromoListForm, PromoListServiceProxy>
    {
        public PromoListAction(PromoListForm form) : base(form) { }

        public PromoListAction() { }

        protected override PromoListForm CreateForm()
        {
            return GamlReader.LoadForm<PromoListForm>("PromoForBill/PromoList.gaml");
        }

        /// <summary>The bill action the promotion runs on.</summary>
        public PageAction OwiningAction { get; set; }

        /// <summary>Whether the bill runs on its combination lines.</summary>
        public bool IsCombination { get; set; }

        /// <summary>The pager of each checked row, by the row's index in the list.</summary>
        public Dictionary<int, PromoTypeExecuteBasePager> PromoPagerMap { get; set; }

        /// <summary>The pagers of the checked schemes in list order, set when the list is confirmed.</summary>
        public List<PromoTypeExecuteBasePager> PromoPageres { get; private set; }

        private DataGrid Grid
        {
            get { return Form.FindControl<DataGrid>("grid"); }
        }

        /// <summary>
        /// 勾选改变：勾选的方案建其执行器，取消勾选的去掉。
        /// </summary>
        public void OnSelectedChanged(object sender, ColumnChangeEventArgs e)
        {
            if (PromoPagerMap == null)
                PromoPagerMap = new Dictionary<int, PromoTypeExecuteBasePager>();
            if (e.RowData != null && Convert.ToBoolean(e.Value))
                PromoPagerMap[e.RowIndex] = CreatePager(e.RowData);
            else
                PromoPagerMap.Remove(e.RowIndex);
        }

        /// <summary>
        /// 双击方案：勾选该方案并确定。
        /// </summary>
        public void OnRowDouble_Clicked(object sender, EventArgs e)
        {
            IHashObject row = Grid.SelectedRowData;
            if (row == null) return;
            int index = Grid.SelectedRowIndex;
            if (PromoPagerMap == null)
                PromoPagerMap = new Dictionary<int, PromoTypeExecuteBasePager>();
            Grid.SetRowSelected(index, true);
            PromoPagerMap[index] = CreatePager(row);
            doConfirm(sender, e);
        }

        /// <summary>
        /// 确定：按列表顺序交出勾选方案的执行器。
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            List<PromoTypeExecuteBasePager> list = new List<PromoTypeExecuteBasePager>();
            if (PromoPagerMap != null)
            {
                List<int> indexes = new List<int>(PromoPagerMap.Keys);
                indexes.Sort();
                foreach (int index in indexes)
                    list.Add(PromoPagerMap[index]);
            }
            PromoPageres = list;
            Form.DoOk();
        }

        private PromoTypeExecuteBasePager CreatePager(IHashObject row)
        {
            PromoListReturnParams listParams = new PromoListReturnParams();
            listParams.SelectorPromoType = (PromoType)row.GetValue<int>("selectorpromotype");
            listParams.SelectorPromoIndexID = row.GetValue<decimal>("selectorpromoindexid");
            IHashObject pageParams = PageParams.Clone();
            PromoTypeExecuteBasePager pager;
            switch (listParams.SelectorPromoType)
            {
                case PromoType.BuyOverMinusTotal:
                    pager = new BuyOverMinusTotalPager(pageParams, listParams);
                    break;
                case PromoType.BuyOverHandselGif:
                    pager = new BuyOverHandselGifPager(pageParams, listParams);
                    break;
                case PromoType.BuyOverDiscount:
                    pager = new BuyOverDiscountPager(pageParams, listParams);
                    break;
                case PromoType.EnoughGift:
                    pager = new EnoughGiftPager(pageParams, listParams);
                    break;
                case PromoType.EnoughSpecialPrice:
                    pager = new EnoughSpecialPricePager(pageParams, listParams);
                    break;
                case PromoType.GoodsNearOutDateDiscount:
                    pager = new GoodsNearOutDateDiscountPager(pageParams, listParams);
                    break;
                case PromoType.GoodsNearOutDateSpecialPrice:
                    pager = new GoodsNearOutDateSpecialPricePager(pageParams, listParams);
                    break;
                default:
                    return null;
            }
            pager.IsCombination = IsCombination;
            pager.OwiningAction = OwiningAction;
            pager.TargetParentForm = OwiningAction == null ? null : OwiningAction.Form;
            return pager;
        }
    }
}
