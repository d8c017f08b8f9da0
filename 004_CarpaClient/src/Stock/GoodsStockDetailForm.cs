/*
 * Binds the filter and display controls of a stock detail form to internal fields and connects
 * five events to a GoodsStockDetailAction. Two of them are Change events, on a display-mode radio
 * list and on a show-total check box. The other three are the clicks of the query, image and
 * history buttons. The grid is a DressGrid from CarpaClient.Controls rather than an XWGrid,
 * fetched with the same GetControl lookup. The eight hidden fields and most of the selectors and
 * check boxes are bound without handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Stock
{
    public class GoodsStockDetailForm : Form
    {
        /// <summary>
        /// These hidden fields, like the numbered sOtype selectors, are bound with no event; code
        /// in the assembly reaches them through the internal fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId1;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId2;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId3;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId4;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId5;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId6;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId7;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId8;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit mKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit mPtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sCtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sWtype;
        /// <summary>
        /// priceType is a DropDownEdit rather than a selector, and it gets no handler in
        /// InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit priceType;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;
        /// <summary>
        /// The declarations mix ContainStop, rblDisplayMode and Showzero in among the sOtype
        /// selectors. Only the names passed to GetControl matter for binding, not the declaration
        /// order.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox ContainStop;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype5;
        internal Galbenia.Windows.Controls.RadioButtonList rblDisplayMode;
        internal Galbenia.Windows.Controls.CheckBox Showzero;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype6;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype7;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype8;
        internal Galbenia.Windows.Controls.CheckBox DressGridShowTotal;
        /// <summary>
        /// Typed as DressGrid, so GetControl&lt;DressGrid&gt; has to find a control of that type
        /// under the name grid.
        /// </summary>
        internal DressGrid grid;

        public GoodsStockDetailForm()
        {
        }

        /// <summary>
        /// Each GetControl string must match its layout name exactly. The compiler cannot check
        /// these strings, so a renamed control shows up only at run time.
        /// </summary>
        protected override void InitializeAction()
        {
            otypeParentId1 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            otypeParentId2 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            otypeParentId3 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            otypeParentId4 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            otypeParentId5 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId5");
            otypeParentId6 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId6");
            otypeParentId7 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId7");
            otypeParentId8 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId8");
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            mKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mKtype");
            mPtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mPtype");
            sCtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sCtype");
            sWtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sWtype");
            priceType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("priceType");
            sOtype1 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            sOtype2 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            ContainStop = GetControl<Galbenia.Windows.Controls.CheckBox>("ContainStop");
            sOtype3 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            sOtype4 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            sOtype5 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype5");
            rblDisplayMode = GetControl<Galbenia.Windows.Controls.RadioButtonList>("rblDisplayMode");
            Showzero = GetControl<Galbenia.Windows.Controls.CheckBox>("Showzero");
            sOtype6 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype6");
            sOtype7 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype7");
            sOtype8 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype8");
            DressGridShowTotal = GetControl<Galbenia.Windows.Controls.CheckBox>("DressGridShowTotal");
            // The three buttons are locals named after their handlers: __button1 feeds ShowData,
            // __button2 ShowImage and __button3 doHistoryGoods. Since these names are positional,
            // reordering the layout silently swaps handlers.
            var queryButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<DressGrid>("grid");
            var imageButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var historyButton = GetControl<Galbenia.Windows.Controls.Button>("__button3");

            // Throws InvalidCastException if Action is not a GoodsStockDetailAction.
            var action = (GoodsStockDetailAction)Action;
            // The two Change subscriptions do not depend on the query button, so
            // DoChangeDisplayMode and DoDressGridShowTotal are attached even if no query has been
            // run.
            rblDisplayMode.Change += action.DoChangeDisplayMode;
            DressGridShowTotal.Change += action.DoDressGridShowTotal;
            queryButton.Click += action.ShowData;
            imageButton.Click += action.ShowImage;
            historyButton.Click += action.doHistoryGoods;
        }
    }
}
