/*
 * Binds a screen with a local product search panel and a web shop product panel to
 * ProductAssociateAction. Each panel has its own search button and grid. The shop name drop-down
 * notifies ddlShopNameChange, a text column inside gridWebShop reports edits through
 * outeridChange, and btnUpdate calls btnUpdate_Click.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.WebShop
{
    public class ProductAssociateForm : Form
    {        
        /// <summary>
        /// panelLocal and panelWeb are the two containers. They are only stored here, with no event
        /// bound to either.
        /// </summary>
        internal VPanel panelLocal;        
        internal XWSelectorEdit Ptype;        
        internal TextEdit txtSystemCode;        
        internal XWSelectorEdit Ctype;        
        internal XWSelectorEdit Stype;        
        internal Button btnSearchLocal;        
        internal XWGrid gridLocal;        
        internal VPanel panelWeb;        
        internal DropDownEdit ddlShopName;        
        internal TextEdit txtShopProductName;        
        internal TextEdit txtShopSaleCode;        
        internal DropDownEdit ddlShopSaleType;        
        internal DropDownEdit ddlShopProductStatus;        
        /// <summary>
        /// flag is another drop-down filter, but unlike ddlShopName it has no change handler.
        /// </summary>
        internal DropDownEdit flag;        
        internal Button btnSearchShop;        
        internal XWGrid gridWebShop;        
        internal Button btnUpdate;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.panelLocal = base.GetControl<VPanel>("panelLocal");
            this.Ptype = base.GetControl<XWSelectorEdit>("Ptype");
            this.txtSystemCode = base.GetControl<TextEdit>("txtSystemCode");
            this.Ctype = base.GetControl<XWSelectorEdit>("Ctype");
            this.Stype = base.GetControl<XWSelectorEdit>("Stype");
            this.btnSearchLocal = base.GetControl<Button>("btnSearchLocal");
            this.gridLocal = base.GetControl<XWGrid>("gridLocal");
            this.panelWeb = base.GetControl<VPanel>("panelWeb");
            this.ddlShopName = base.GetControl<DropDownEdit>("ddlShopName");
            this.txtShopProductName = base.GetControl<TextEdit>("txtShopProductName");
            this.txtShopSaleCode = base.GetControl<TextEdit>("txtShopSaleCode");
            this.ddlShopSaleType = base.GetControl<DropDownEdit>("ddlShopSaleType");
            this.ddlShopProductStatus = base.GetControl<DropDownEdit>("ddlShopProductStatus");
            this.flag = base.GetControl<DropDownEdit>("flag");
            this.btnSearchShop = base.GetControl<Button>("btnSearchShop");
            this.gridWebShop = base.GetControl<XWGrid>("gridWebShop");
            // The column control is held only in a local variable. Its Change event supplies
            // ColumnChangeEventArgs, so outeridChange must take that type rather than plain
            // EventArgs.
            TextColumn __卍gridWebShop卍textColumn1 = base.GetControl<TextColumn>("__卍gridWebShop卍textColumn1");
            this.btnUpdate = base.GetControl<Button>("btnUpdate");
            // The cast throws InvalidCastException unless this.Action is a ProductAssociateAction.
            // It comes after all the lookups so that the subscriptions read filled fields.
            CarpaClient.WebShop.ProductAssociateAction ProductAssociateAction = (CarpaClient.WebShop.ProductAssociateAction) this.Action;
            this.btnSearchLocal.Click += new EventHandler(ProductAssociateAction.btnSearchLocal_Click);
            this.ddlShopName.Change += new EventHandler(ProductAssociateAction.ddlShopNameChange);
            this.btnSearchShop.Click += new EventHandler(ProductAssociateAction.btnSearchShop_Click);
            __卍gridWebShop卍textColumn1.Change += new EventHandler<ColumnChangeEventArgs>(ProductAssociateAction.outeridChange);
            this.btnUpdate.Click += new EventHandler(ProductAssociateAction.btnUpdate_Click);
        }
    }
}
