/*
 * Prepares the goods stock list screen: the filter controls and the grid are fetched into fields,
 * this.Action is cast to GoodsStockDstListAction, and two events are handed to it. Clicking the
 * Kgroup selector's button runs KGroupClick and __button1 runs ShowData. The other filters,
 * including the Showzero check box and the priceType drop-down, raise nothing here.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    public class GoodsStockDstListForm : Form
    {        
        internal XWSelectorEdit Branch;        
        internal XWSelectorEdit mKtype;        
        /// <summary>
        /// Kgroup is a plain SelectorEdit, unlike the XWSelectorEdit filters, and the action
        /// listens to its ButtonClick event rather than a Change event.
        /// </summary>
        internal SelectorEdit Kgroup;        
        internal DropDownEdit priceType;        
        internal CheckBox Showzero;        
        internal XWSelectorEdit sPtype;        
        internal TextEdit EntryCode;        
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.mKtype = base.GetControl<XWSelectorEdit>("mKtype");
            this.Kgroup = base.GetControl<SelectorEdit>("Kgroup");
            this.priceType = base.GetControl<DropDownEdit>("priceType");
            this.Showzero = base.GetControl<CheckBox>("Showzero");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.EntryCode = base.GetControl<TextEdit>("EntryCode");
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            CarpaClient.Stock.GoodsStockDstListAction GoodsStockDstListAction = (CarpaClient.Stock.GoodsStockDstListAction) this.Action;
            this.Kgroup.ButtonClick += new EventHandler(GoodsStockDstListAction.KGroupClick);
            __button1.Click += new EventHandler(GoodsStockDstListAction.ShowData);
        }
    }
}
