/*
 * Fills seven control fields of a price-info form by name and connects three events to
 * ShowPmPriceInfoAction. The form's Loading goes to DoFormLoading, BtnChangePrice to DoModiyPrice,
 * and a button held only in a local to DoClick.
 */
namespace CarpaClient.Common
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using CarpaClient.Utils;
using Button = Galbenia.Windows.Controls.Button;

    public class ShowPmPriceInfoForm : Form
    {
        internal HiddenField PriceText;
        internal TextLabel BName;
        internal TextLabel SName;
        internal TextLabel UserPrice;
        internal FXGrid grid;
        internal DropDownEdit PriceType;
        internal Button BtnChangePrice;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // Every lookup comes before the wiring below, because BtnChangePrice must already be
            // assigned when its Click is subscribed, or the += would dereference null.
            this.PriceText = base.GetControl<HiddenField>("PriceText");
            this.BName = base.GetControl<TextLabel>("BName");
            this.SName = base.GetControl<TextLabel>("SName");
            this.UserPrice = base.GetControl<TextLabel>("UserPrice");
            this.grid = base.GetControl<FXGrid>("grid");
            this.PriceType = base.GetControl<DropDownEdit>("PriceType");
            this.BtnChangePrice = base.GetControl<Button>("BtnChangePrice");
            Button __button1 = base.GetControl<Button>("__button1");
            ShowPmPriceInfoAction action = ((ShowPmPriceInfoAction)(this.Action));
            base.Loading += action.DoFormLoading;
            // BtnChangePrice is both kept in a field and wired, unlike __button1, which stays
            // local.
            this.BtnChangePrice.Click += action.DoModiyPrice;
            __button1.Click += action.DoClick;
        }
    }
}
