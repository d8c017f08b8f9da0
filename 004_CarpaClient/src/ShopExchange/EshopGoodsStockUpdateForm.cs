/*
 * Wires a form to EshopGoodsStockUpdateAction. It holds Eshop, SelleName and Status drop-downs, a
 * ktype selector, a cbrelation check box, a grid, a count editor and several buttons. Changing
 * Eshop calls OnShopNameChange. Three unnamed buttons run OnQuery, DoUpdate and doOtherConfig,
 * btnpre calls doPre, and an unnamed drop-down's Change calls doChangeNumber.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;           
using Carpa.Silverlight.Framework;    
using System.Windows.Controls;
using System.Windows.Browser;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.ShopExchange
{
    public class EshopGoodsStockUpdateForm :Form
    {        
        internal  DropDownEdit Eshop;
        internal  DropDownEdit SelleName;
        internal  DropDownEdit Status;
        internal  XWSelectorEdit ktypeSelector;
        internal  CheckBox cbrelation;
        internal  XWGrid grid;
        internal  Button btnpre;
        internal  NumberEdit count;
  
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.Eshop = base.GetControl<DropDownEdit>("Eshop");
            this.SelleName = base.GetControl<DropDownEdit>("SelleName");
            this.Status = base.GetControl<DropDownEdit>("Status");
            this.ktypeSelector = base.GetControl<XWSelectorEdit>("ktypeSelector");
            Button queryButton = base.GetControl<Button>("__button1");
            this.cbrelation = base.GetControl<CheckBox>("cbrelation");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnpre = base.GetControl<Button>("btnpre");
            Button updateButton = base.GetControl<Button>("__button2");
            // The unnamed drop-down and the three unnamed buttons are locals, so their
            // subscriptions below are the only references this class keeps to them.
            DropDownEdit numberDropDown = base.GetControl<DropDownEdit>("__dropDownEdit1");
            this.count = base.GetControl<NumberEdit>("count");
            Button otherConfigButton = base.GetControl<Button>("__button3");
            EshopGoodsStockUpdateAction action=(EshopGoodsStockUpdateAction)this.Action;
            // Among the named controls, only Eshop has a Change handler; SelleName, Status,
            // ktypeSelector, cbrelation, grid and count are stored without events here.
            this.Eshop.Change += new EventHandler(action.OnShopNameChange);
            queryButton.Click += new EventHandler(action.OnQuery);
            this.btnpre.Click += new EventHandler(action.doPre);
            updateButton.Click += new EventHandler(action.DoUpdate);
            numberDropDown.Change += new EventHandler(action.doChangeNumber);
            otherConfigButton.Click += new EventHandler(action.doOtherConfig);
        }
    }
}
