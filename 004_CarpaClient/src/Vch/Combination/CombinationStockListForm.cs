/*
 * Binds the combination stock list's grid and detail button to fields and routes three events to
 * the form's action: a row double-click, the confirm button and the show-detail button.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch.Combination {
    public class CombinationStockListForm : Form {

        internal XWGrid grid;
        internal Button btnIsShowDetail;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
        	grid = GetControl<XWGrid>("grid");
            var __button1 = GetControl<Button>("__button1");
            btnIsShowDetail = GetControl<Button>("btnIsShowDetail");
            
            // Any action type other than CombinationStockListAction throws here, before a handler
            // is attached.
            CombinationStockListAction action = (CombinationStockListAction)this.Action;
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
            __button1.Click += new System.EventHandler(action.doConfirm);
            this.btnIsShowDetail.Click += new System.EventHandler(action.doShowDetail);
        }

    }
}
