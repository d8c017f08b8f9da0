using System;
using CarpaClient.ShopExchange;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;
using CarpaClient.ShopExchange;

namespace SelneFen.ShopExchange
{
    /// <summary>
    /// Read-only list: the grid is bound and no events are wired.
    /// </summary>
    public class GoodsBaseInfoErrorListForm : Form
    {
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            GoodsBaseInfoErrorListAction __act;
            // The cast requires a GoodsBaseInfoErrorListAction as this form's action.
            __act = ((GoodsBaseInfoErrorListAction)(this.Action));
        }
    }
}
