/*
 * Binds PMessSyncForm to PMessSyncAction. InitializeAction fetches the typePath label, the RFGrid
 * with its multi-select column, and five buttons, then routes grid row rendering, checkbox changes
 * and each button's click to the action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.WdShop
{
    public partial class PMessSyncForm : Form
    {
        protected override void InitializeAction()
        {

            this.typePath = base.GetControl<Label>("typePath");
            this.grid = base.GetControl<RFGrid>("grid");
            // The multi-select column is kept only in this local; its Change event goes to
            // SelectChange.
            MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnSync = base.GetControl<Button>("btnSync");
            this.btnDelete = base.GetControl<Button>("btnDelete");
            this.btnDisplayAllGoods = base.GetControl<Button>("btnDisplayAllGoods");
            this.btnDisplayNoGoods = base.GetControl<Button>("btnDisplayNoGoods");
            Button __button1 = base.GetControl<Button>("__button1");

            PMessSyncAction _action = (PMessSyncAction)this.Action;
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(_action.showblue);
            __卍grid卍multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(_action.SelectChange);
            this.btnSync.Click += new EventHandler(_action.doSync);
            this.btnDelete.Click += new EventHandler(_action.doDelete);
            // The two display buttons go to separate handlers, DisplayAllGoods and
            // DisplayNotWdGoods, while the unnamed button calls doLoadQueryCond.
            this.btnDisplayAllGoods.Click += new EventHandler(_action.DisplayAllGoods);
            this.btnDisplayNoGoods.Click += new EventHandler(_action.DisplayNotWdGoods);
            __button1.Click += new EventHandler(_action.doLoadQueryCond);

        }
    }
}
