/*
 * Looks up a sync screen's controls by name and ties the grid's multi-select column and three
 * buttons to a StockNumSyncAction. The filter controls StockName, edUsercode, edfullname and
 * showNumnotmatch, together with the typePath label, are held in fields and have no events of
 * their own.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System.Windows;

namespace CarpaClient.WdShop
{
    public class StockNumSyncForm:Form
    {
        internal Galbenia.Windows.Controls.Label typePath;
        internal Galbenia.Windows.Controls.DropDownEdit StockName;
        internal Galbenia.Windows.Controls.TextEdit edUsercode;
        internal Galbenia.Windows.Controls.TextEdit edfullname;
        internal Galbenia.Windows.Controls.CheckBox showNumnotmatch;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnHStockSync;
        internal Galbenia.Windows.Controls.Button btnSerialSync;
        
        /// <summary>
        /// The lookups come before the cast, so each field holds its control before any handler can
        /// be attached.
        /// </summary>
        protected override void InitializeAction()
        {
            this.typePath = base.GetControl<Galbenia.Windows.Controls.Label>("typePath");
            this.StockName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("StockName");
            this.edUsercode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edUsercode");
            this.edfullname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("edfullname");
            this.showNumnotmatch = base.GetControl<Galbenia.Windows.Controls.CheckBox>("showNumnotmatch");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn o_multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnHStockSync = base.GetControl<Galbenia.Windows.Controls.Button>("btnHStockSync");
            this.btnSerialSync = base.GetControl<Galbenia.Windows.Controls.Button>("btnSerialSync");
            Galbenia.Windows.Controls.Button o_button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            StockNumSyncAction action = ((StockNumSyncAction)(base.Action));
            // SelectChange receives every tick change in the multi-select column; the column stays
            // local because this is the only event needed from it.
            o_multiSelectColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.SelectChange);
            // The two sync buttons lead to separate handlers, HStockSync and SerialSync; selection
            // changes alone trigger neither of them.
            this.btnHStockSync.Click += new System.EventHandler(action.HStockSync);
            this.btnSerialSync.Click += new System.EventHandler(action.SerialSync);
            // The unnamed button starts doQueryCond, which is the only query path wired in this
            // form.
            o_button1.Click += new System.EventHandler(action.doQueryCond);
        }
    }
}
