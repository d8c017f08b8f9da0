/*
 * Wires a goods query form with three drop-downs, a selector and a checkbox to
 * EshopGoodsBaseInfoAction. Changing the Eshop choice calls OnShopNameChange, and the unnamed
 * button runs OnQuery.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.ShopExchange
{
    public class EshopGoodsBaseInfoForm : Form {
        
        internal global::Galbenia.Windows.Controls.DropDownEdit Eshop;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit SelleName;
        
        internal global::Galbenia.Windows.Controls.DropDownEdit Status;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ktypeSelector;
        
        internal global::Galbenia.Windows.Controls.CheckBox cbrelation;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.Eshop = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("Eshop");
            this.SelleName = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("SelleName");
            this.Status = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("Status");
            this.ktypeSelector = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ktypeSelector");
            this.cbrelation = this.GetControl<global::Galbenia.Windows.Controls.CheckBox>("cbrelation");
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.ShopExchange.EshopGoodsBaseInfoAction action = ((CarpaClient.ShopExchange.EshopGoodsBaseInfoAction)(this.Action));
            // Only the Eshop drop-down has a Change handler; changes to SelleName, Status,
            // ktypeSelector or cbrelation raise nothing in the action at the moment they happen.
            this.Eshop.Change += new System.EventHandler(action.OnShopNameChange);
            _button1.Click += new System.EventHandler(action.OnQuery);
        }
    }
}
