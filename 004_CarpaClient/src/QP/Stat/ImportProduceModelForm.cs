/*
 * Binds the product-model import page's controls by name and routes their events to
 * ImportProduceModelAction. grid calls doBindHistoryData before binding and SelectAll after it.
 * Changes in grid's select and number columns go to doCheckBoxIndex and doNumChange. grid2's
 * binding and its select column go to doGrid2Binded and doCheckBox, and the two buttons go to
 * doQuery and doConfim. The column controls are looked up only to attach handlers and are not kept
 * as fields.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Common;
using BelnoRel;
namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// ImportProduceModelForm 是一个页面。
    /// </summary>
    public class ImportProduceModelForm : Form
    {
        internal HiddenField SelectedItems;
        internal TextEdit modelName;
        internal XWSelectorEdit ptypeFullName;
        internal Button btnQuery;
        internal XWGrid grid;
        internal XWGrid grid2;
        internal Button btnDisassembly;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            SelectedItems = GetControl<HiddenField>("SelectedItems");
            modelName = GetControl<TextEdit>("modelName");
            ptypeFullName = GetControl<XWSelectorEdit>("ptypeFullName");
            btnQuery = GetControl<Button>("btnQuery");
            grid = GetControl<XWGrid>("grid");
            MultiSelectColumn gridSelectColumn = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            XWNumberColumn gridNumberColumn = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            grid2 = GetControl<XWGrid>("grid2");
            MultiSelectColumn grid2SelectColumn = GetControl<MultiSelectColumn>("__卍grid2卍multiSelectColumn1");
            btnDisassembly = GetControl<Button>("btnDisassembly");
            // The cast requires the page's Action to be an ImportProduceModelAction; any other
            // type throws InvalidCastException before any handler is attached.
            ImportProduceModelAction action = (ImportProduceModelAction)Action;
            btnQuery.Click += action.doQuery;
            grid.BeforeDataBind += action.doBindHistoryData;
            grid.AfterDataBind += action.SelectAll;
            gridSelectColumn.Change += action.doCheckBoxIndex;
            gridNumberColumn.Change += action.doNumChange;
            grid2.AfterDataBind += action.doGrid2Binded;
            grid2SelectColumn.Change += action.doCheckBox;
            btnDisassembly.Click += action.doConfim;
        }

        public ImportProduceModelForm()
        {
        }
    }
}
