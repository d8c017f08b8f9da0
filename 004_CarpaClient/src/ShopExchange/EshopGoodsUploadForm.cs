/*
 * Wires an upload grid with a checkbox column to EshopGoodsUploadAction. Row rendering calls
 * showblue, checkbox changes call SelectChange, btnUpload calls doUpload, and the unnamed button
 * calls DoQuery.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.ShopExchange
{
    public class EshopGoodsUploadForm : Form {
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal global::Galbenia.Windows.Controls.Button btnUpload;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            // The checkbox column is fetched right after the grid and kept only in a local, for
            // the SelectChange subscription.
            global::Galbenia.Windows.Controls.MultiSelectColumn _卍grid卍multiSelectColumn1 = this.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnUpload = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnUpload");
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.ShopExchange.EshopGoodsUploadAction action = ((CarpaClient.ShopExchange.EshopGoodsUploadAction)(this.Action));
            // RowRendering passes DataGridRowRenderingEventArgs, so showblue gets a hook into each
            // row as it is rendered.
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.showblue);
            _卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.SelectChange);
            this.btnUpload.Click += new System.EventHandler(action.doUpload);
            _button1.Click += new System.EventHandler(action.DoQuery);
        }
    }
}
