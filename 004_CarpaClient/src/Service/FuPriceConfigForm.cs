/*
 * Binds a five-grid form, spread over a page control, to FuPriceConfigAction. Each grid is looked
 * up together with a text column, a row-delete column and three buttons: one button is bound to
 * the shared doAdd, and an up/down pair is bound to handlers specific to that grid.
 * InitializeAction looks up and wires the groups in the order Grid1, Grid2, Grid4, Grid5, Grid3.
 * All delete columns share doDel, while each text column has its own doChange handler numbered
 * after its grid. A final button, __button1, runs doOK.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Json;
using Galbenia.Windows;

namespace CarpaClient.Service
{
    public class FuPriceConfigForm : Form
    {
        /// <summary>
        /// page is only looked up; no event on it is bound here.
        /// </summary>
        internal PageControl page;
        /// <summary>
        /// 销售加点
        /// </summary>
        internal XWGrid Grid1;
        /// <summary>
        /// xsjg, xjzk, cgjg, cgzk and scccl all call the same doAdd, so that single handler serves
        /// the buttons of all five groups.
        /// </summary>
        internal Button xsjg;
        /// <summary>
        /// btnUp and btnDown are looked up with Grid1's group; the numbered pairs follow Grid2,
        /// Grid4, Grid5 and Grid3 in that order, so a pair's digit is not its grid's number.
        /// </summary>
        internal Button btnUp;
        internal Button btnDown;
        /// <summary>
        /// 销售大类
        /// </summary>
        internal XWGrid Grid2;
        internal Button xjzk;
        internal Button btnUp1;
        internal Button btnDown1;
        /// <summary>
        /// 采购加点
        /// </summary>
        internal XWGrid Grid4;
        internal Button cgjg;
        internal Button btnUp2;
        internal Button btnDown2;
        /// <summary>
        /// 采购大类
        /// </summary>
        internal XWGrid Grid5;
        internal Button cgzk;
        internal Button btnUp3;
        internal Button btnDown3;
        /// <summary>
        /// 明细促销除外
        /// </summary>
        internal XWGrid Grid3;
        internal Button scccl;
        internal Button btnUp4;
        internal Button btnDown4;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            // Lookups run group by group: first the grid, then its text column, its row-delete
            // column and finally its three buttons.
            this.page = base.GetControl<Galbenia.Windows.Controls.PageControl>("page");
            this.Grid1 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid1");
            // Column locals are fetched by names combining the grid name and the column name, and
            // they exist only so their Change and Click handlers can be attached below.
            Galbenia.Windows.Controls.TextColumn __卍Grid1卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid1卍textColumn1");
            Galbenia.Windows.Controls.RowDeleteColumn __卍Grid1卍rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid1卍rowDeleteColumn1");
            this.xsjg = base.GetControl<Galbenia.Windows.Controls.Button>("xsjg");
            this.btnUp = base.GetControl<Galbenia.Windows.Controls.Button>("btnUp");
            this.btnDown = base.GetControl<Galbenia.Windows.Controls.Button>("btnDown");
            this.Grid2 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid2");
            Galbenia.Windows.Controls.TextColumn __卍Grid2卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid2卍textColumn1");
            Galbenia.Windows.Controls.RowDeleteColumn __卍Grid2卍rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid2卍rowDeleteColumn1");
            this.xjzk = base.GetControl<Galbenia.Windows.Controls.Button>("xjzk");
            this.btnUp1 = base.GetControl<Galbenia.Windows.Controls.Button>("btnUp1");
            this.btnDown1 = base.GetControl<Galbenia.Windows.Controls.Button>("btnDown1");
            this.Grid4 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid4");
            Galbenia.Windows.Controls.TextColumn __卍Grid4卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid4卍textColumn1");
            Galbenia.Windows.Controls.RowDeleteColumn __卍Grid4卍rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid4卍rowDeleteColumn1");
            this.cgjg = base.GetControl<Galbenia.Windows.Controls.Button>("cgjg");
            this.btnUp2 = base.GetControl<Galbenia.Windows.Controls.Button>("btnUp2");
            this.btnDown2 = base.GetControl<Galbenia.Windows.Controls.Button>("btnDown2");
            this.Grid5 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid5");
            Galbenia.Windows.Controls.TextColumn __卍Grid5卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid5卍textColumn1");
            Galbenia.Windows.Controls.RowDeleteColumn __卍Grid5卍rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid5卍rowDeleteColumn1");
            this.cgzk = base.GetControl<Galbenia.Windows.Controls.Button>("cgzk");
            this.btnUp3 = base.GetControl<Galbenia.Windows.Controls.Button>("btnUp3");
            this.btnDown3 = base.GetControl<Galbenia.Windows.Controls.Button>("btnDown3");
            this.Grid3 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid3");
            Galbenia.Windows.Controls.TextColumn __卍Grid3卍textColumn1 = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid3卍textColumn1");
            Galbenia.Windows.Controls.RowDeleteColumn __卍Grid3卍rowDeleteColumn1 = base.GetControl<Galbenia.Windows.Controls.RowDeleteColumn>("__卍Grid3卍rowDeleteColumn1");
            this.scccl = base.GetControl<Galbenia.Windows.Controls.Button>("scccl");
            this.btnUp4 = base.GetControl<Galbenia.Windows.Controls.Button>("btnUp4");
            this.btnDown4 = base.GetControl<Galbenia.Windows.Controls.Button>("btnDown4");
            // __button1 is the final lookup and is kept only in a local for the doOK subscription.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast needs Action to be a FuPriceConfigAction, or it throws
            // InvalidCastException; it comes after every lookup because each subscription below
            // reads a field or local set above.
            CarpaClient.Service.FuPriceConfigAction __intern__action = ((CarpaClient.Service.FuPriceConfigAction)(this.Action));
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid1)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__intern__action.doEdit);
            ((Galbenia.Windows.Controls.Column)(__卍Grid1卍textColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.doChange1);
            // All five row-delete columns share doDel, and RowDeleteColumn's Click is subscribed
            // directly with RowDeleteColumnClickEventArgs rather than through a base-type cast.
            __卍Grid1卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(__intern__action.doDel);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.xsjg)).Click += new System.EventHandler(__intern__action.doAdd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnUp)).Click += new System.EventHandler(__intern__action.doUpSale);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnDown)).Click += new System.EventHandler(__intern__action.doDownSale);
            ((Galbenia.Windows.Controls.Column)(__卍Grid2卍textColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.doChange2);
            __卍Grid2卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(__intern__action.doDel);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.xjzk)).Click += new System.EventHandler(__intern__action.doAdd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnUp1)).Click += new System.EventHandler(__intern__action.doUpSaleD);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnDown1)).Click += new System.EventHandler(__intern__action.doDownSaleD);
            ((Galbenia.Windows.Controls.DataGrid)(this.Grid4)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(__intern__action.doEdit);
            ((Galbenia.Windows.Controls.Column)(__卍Grid4卍textColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.doChange4);
            __卍Grid4卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(__intern__action.doDel);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.cgjg)).Click += new System.EventHandler(__intern__action.doAdd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnUp2)).Click += new System.EventHandler(__intern__action.doUpBuy);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnDown2)).Click += new System.EventHandler(__intern__action.doDownBuy);
            ((Galbenia.Windows.Controls.Column)(__卍Grid5卍textColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.doChange5);
            __卍Grid5卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(__intern__action.doDel);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.cgzk)).Click += new System.EventHandler(__intern__action.doAdd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnUp3)).Click += new System.EventHandler(__intern__action.doUpBuyD);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnDown3)).Click += new System.EventHandler(__intern__action.doDownBuyD);
            ((Galbenia.Windows.Controls.Column)(__卍Grid3卍textColumn1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__intern__action.doChange3);
            __卍Grid3卍rowDeleteColumn1.Click += new System.EventHandler<Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(__intern__action.doDel);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.scccl)).Click += new System.EventHandler(__intern__action.doAdd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnUp4)).Click += new System.EventHandler(__intern__action.doUpDX);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnDown4)).Click += new System.EventHandler(__intern__action.doDownDX);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__intern__action.doOK);
        }
    }
}
