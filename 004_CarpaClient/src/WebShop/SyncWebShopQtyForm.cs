/*
 * Wires the web shop quantity sync screen to SyncWebShopQtyAction. Choosing a shop in the WebShop
 * drop-down calls shopChange, and Search calls SerchButtonClick. The grid calls doRowRendering
 * while rendering rows and SelectedRowDeleted when selected rows are about to be deleted, and
 * SynQty runs SynQtyForEShop. The issynzero check box and the addqty number field carry no events
 * here and are only exposed as fields.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.WebShop
{
    public class SyncWebShopQtyForm : Form
    {
        internal Label lab;
        internal DropDownEdit WebShop;
        internal DropDownEdit SalerCategory;
        internal DropDownEdit PtypeStatus;
        internal TextEdit PtypeCode;
        internal XWSelectorEdit Ktype;
        internal Button Search;
        internal XWGrid Grid;
        internal Label lab1;
        internal CheckBox issynzero;
        internal NumberEdit addqty;
        internal Button SynQty;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.lab = base.GetControl<Label>("lab");
            this.WebShop = base.GetControl<DropDownEdit>("WebShop");
            this.SalerCategory = base.GetControl<DropDownEdit>("SalerCategory");
            this.PtypeStatus = base.GetControl<DropDownEdit>("PtypeStatus");
            this.PtypeCode = base.GetControl<TextEdit>("PtypeCode");
            this.Ktype = base.GetControl<XWSelectorEdit>("Ktype");
            this.Search = base.GetControl<Button>("Search");
            this.Grid = base.GetControl<XWGrid>("Grid");
            this.lab1 = base.GetControl<Label>("lab1");
            this.issynzero = base.GetControl<CheckBox>("issynzero");
            this.addqty = base.GetControl<NumberEdit>("addqty");
            this.SynQty = base.GetControl<Button>("SynQty");
            CarpaClient.WebShop.SyncWebShopQtyAction SyncWebShopQtyAction = (CarpaClient.WebShop.SyncWebShopQtyAction) this.Action;
            this.WebShop.Change += new EventHandler(SyncWebShopQtyAction.shopChange);
            this.Search.Click += new EventHandler(SyncWebShopQtyAction.SerchButtonClick);
            // RowRendering passes DataGridRowRenderingEventArgs, so doRowRendering must accept
            // that type.
            this.Grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(SyncWebShopQtyAction.doRowRendering);
            // SelectedRowDeleted is attached to the Deleting event, which fires before removal. It
            // receives CancelEventArgs, whose Cancel property can be set to stop the deletion.
            this.Grid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(SyncWebShopQtyAction.SelectedRowDeleted);
            this.SynQty.Click += new EventHandler(SyncWebShopQtyAction.SynQtyForEShop);
        }
    }
}
