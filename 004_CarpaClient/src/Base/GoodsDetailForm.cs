/*
 * Binds a hidden XChangeData field and a grid. GoodsDetailAction then reacts after the grid binds
 * data, when a number column in the grid changes, and when the single button is clicked.
 */
using Galbenia.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class GoodsDetailForm : Form
    {
        internal HiddenField XChangeData;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            XChangeData = GetControl<HiddenField>("XChangeData");
            grid = GetControl<XWGrid>("grid");
            // The column is found by its own name, so its Change event is subscribed apart from
            // the grid's AfterDataBind.
            XWNumberColumn priceColumn = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            Button __button1 = GetControl<Button>("__button1");
            GoodsDetailAction Action = (GoodsDetailAction)base.Action;
            grid.AfterDataBind += new System.EventHandler(Action.OnAfterDataBind);
            priceColumn.Change += new System.EventHandler<ColumnChangeEventArgs>(Action.DoColumnChange);
            __button1.Click += new System.EventHandler(Action.doOk);
        }
    }
} 
