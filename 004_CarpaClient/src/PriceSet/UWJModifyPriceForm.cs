/*
 * Connects a price-editing form, made of a page control with three tab pages of grids, to its
 * UWJModifyPriceAction. InitializeAction looks up the selectors, comment box, page control, tab
 * pages, grids and save buttons by name and keeps them in internal properties. The price grid gets
 * edit-start and rendering callbacks. One number column from each of the three discount grids
 * reports its changes to a shared doChangeDis. The two save buttons go to doSaveAgain and doSave.
 */
namespace CarpaClient.PriceSet
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class UWJModifyPriceForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.comment = base.GetControl<TextEdit>("comment");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.pControl = base.GetControl<PageControl>("pControl");
            this.ptypePrice = base.GetControl<TabPage>("ptypePrice");
            this.priceGrid = base.GetControl<XWGrid>("priceGrid");
            this.discountGrid = base.GetControl<XWGrid>("discountGrid");
            // Each discount grid's number column is fetched by its own name and kept only as a
            // local; it is used just to attach doChangeDis.
            NumberColumn column = base.GetControl<NumberColumn>("__卍discountGrid卍numberColumn1");
            this.ptypeBuyPrice = base.GetControl<TabPage>("ptypeBuyPrice");
            this.priceBuyGrid = base.GetControl<XWGrid>("priceBuyGrid");
            this.discountBuyGrid = base.GetControl<XWGrid>("discountBuyGrid");
            NumberColumn column2 = base.GetControl<NumberColumn>("__卍discountBuyGrid卍numberColumn1");
            this.ptypeEmporiumPrice = base.GetControl<TabPage>("ptypeEmporiumPrice");
            this.discountEmporiumGrid = base.GetControl<XWGrid>("discountEmporiumGrid");
            NumberColumn column3 = base.GetControl<NumberColumn>("__卍discountEmporiumGrid卍numberColumn1");
            this.btnSaveAgain = base.GetControl<Button>("btnSaveAgain");
            this.btnSave = base.GetControl<Button>("btnSave");
            UWJModifyPriceAction owner = (UWJModifyPriceAction) base.Action;
            // Only priceGrid gets the CellBeginEdit and CellRendering handlers; priceBuyGrid and
            // the discount grids get none here.
            this.priceGrid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(owner.doCellIsReadOnly);
            this.priceGrid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(owner.doCellRendering);
            // All three columns share doChangeDis, so that one method serves the column changes of
            // every tab.
            column.Change += new EventHandler<ColumnChangeEventArgs>(owner.doChangeDis);
            column2.Change += new EventHandler<ColumnChangeEventArgs>(owner.doChangeDis);
            column3.Change += new EventHandler<ColumnChangeEventArgs>(owner.doChangeDis);
            this.btnSaveAgain.Click += new EventHandler(owner.doSaveAgain);
            this.btnSave.Click += new EventHandler(owner.doSave);
        }

        internal XWSelectorEdit Employee { get; set; }
        internal TextEdit comment { get; set; }
        internal XWSelectorEdit sPtype { get; set; }
        internal PageControl pControl { get; set; }
        internal TabPage ptypePrice { get; set; }
        internal XWGrid priceGrid { get; set; }
        internal XWGrid discountGrid { get; set; }
        internal TabPage ptypeBuyPrice { get; set; }
        internal XWGrid priceBuyGrid { get; set; }
        internal XWGrid discountBuyGrid { get; set; }
        internal TabPage ptypeEmporiumPrice { get; set; }
        internal XWGrid discountEmporiumGrid { get; set; }
        internal Button btnSaveAgain { get; set; }
        internal Button btnSave { get; set; }
    }
}
