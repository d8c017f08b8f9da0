/*
 * Binds a price grid to PriceAdjustmentAction. The grid has one drop-down column and five number
 * columns, and each column's Change goes to its own handler: the drop-down to DoPriceStypeChange,
 * and the number columns, in name order, to doPriceChange, doDiscountChange,
 * doDiscountPriceChange, doTaxChange and doTaxPriceChange. Cell edits start through
 * doGridCellBeginEdit, the form's Loaded event runs DoFormLoaded, and the save and delete buttons
 * run doSave and doDel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Vch
{
    public class PriceAdjustmentForm : Form
    {
        protected override void InitializeAction()
        {
            this.grid = (global::Galbenia.Windows.Controls.XWGrid)base.GetControl("grid");
            // Each column is paired with its handler only through the generated name string; for
            // example the control named __卍grid卍xWNumberColumn3 feeds doDiscountPriceChange, so
            // renaming a column changes which handler it reaches.
            global::Galbenia.Windows.Controls.DropDownColumn 卍grid卍dropDownColumn1 = (global::Galbenia.Windows.Controls.DropDownColumn)base.GetControl("__卍grid卍dropDownColumn1");
            global::Galbenia.Windows.Controls.XWNumberColumn 卍grid卍xWNumberColumn1 = (global::Galbenia.Windows.Controls.XWNumberColumn)base.GetControl("__卍grid卍xWNumberColumn1");
            global::Galbenia.Windows.Controls.XWNumberColumn 卍grid卍xWNumberColumn2 = (global::Galbenia.Windows.Controls.XWNumberColumn)base.GetControl("__卍grid卍xWNumberColumn2");
            global::Galbenia.Windows.Controls.XWNumberColumn 卍grid卍xWNumberColumn3 = (global::Galbenia.Windows.Controls.XWNumberColumn)base.GetControl("__卍grid卍xWNumberColumn3");
            global::Galbenia.Windows.Controls.XWNumberColumn 卍grid卍xWNumberColumn4 = (global::Galbenia.Windows.Controls.XWNumberColumn)base.GetControl("__卍grid卍xWNumberColumn4");
            global::Galbenia.Windows.Controls.XWNumberColumn 卍grid卍xWNumberColumn5 = (global::Galbenia.Windows.Controls.XWNumberColumn)base.GetControl("__卍grid卍xWNumberColumn5");
            this.btnSave = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnSave");
            this.btnDel = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnDel");
            PriceAdjustmentAction action = ((PriceAdjustmentAction)(this.Action));
            // This form subscribes to Loaded, unlike FactStockDefaultBillDetailForm, which uses
            // Loading; DoFormLoaded runs whenever the base Form raises Loaded.
            this.Loaded += new System.EventHandler(action.DoFormLoaded);
            this.grid.CellBeginEdit += new System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            卍grid卍dropDownColumn1.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoPriceStypeChange);
            // Five separate handlers serve the five number columns, so a change in one column
            // reaches only its own handler through these subscriptions.
            卍grid卍xWNumberColumn1.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            卍grid卍xWNumberColumn2.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountChange);
            卍grid卍xWNumberColumn3.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doDiscountPriceChange);
            卍grid卍xWNumberColumn4.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxChange);
            卍grid卍xWNumberColumn5.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTaxPriceChange);
            // btnSave and btnDel are stored in fields as well as wired, unlike the column locals,
            // which are not kept after this method.
            this.btnSave.Click += new System.EventHandler(action.doSave);
            this.btnDel.Click += new System.EventHandler(action.doDel);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.Button btnSave;

        internal global::Galbenia.Windows.Controls.Button btnDel;

        #endregion
    }
}
