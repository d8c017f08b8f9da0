/*
 * Couples a filter box and a result grid to an EshopGoodsSelectorAction. Enter in the filter or
 * the first button runs QueryClick, and double-click or the second button runs SubOk.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;

namespace CarpaClient.ShopExchange
{
    /// <summary>
    /// 网销商品选择-Form
    /// </summary>
    public class EshopGoodsSelectorForm : Form
    {
        internal TextEdit filter;
        internal XWGrid grid;

        #region Component Initialization

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.filter = GetControl<TextEdit>("filter");
            Button button1 = GetControl<Button>("__button1");
            this.grid = GetControl<XWGrid>("grid");
            Button button2 = GetControl<Button>("__button2");
            EshopGoodsSelectorAction action = (EshopGoodsSelectorAction)this.Action;

            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.QueryClick);
            button1.Click += new EventHandler(action.QueryClick);
            // Enter on a row goes to a separate EnterPress handler rather than SubOk, so these two
            // confirm paths can behave differently.
            this.grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.EnterPress);
            this.grid.RowDoubleClick += new EventHandler(action.SubOk);
            button2.Click += new EventHandler(action.SubOk);
        }
        #endregion
    }
}
