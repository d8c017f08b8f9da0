/*
 * Fetches a price selection form with twenty radio buttons and OK and close buttons. The radio
 * buttons cover cost price, five prebuy prices, ten preset prices, top and low sale price, retail
 * price and top buy price. None of the radio buttons gets a handler here. The only wiring is
 * btnOk's click to PriceConfigAction.doConfirm, so nothing in this form reacts to a selection
 * until OK is clicked.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
    public class PriceConfigForm : Form
    {
        internal RadioButton costPrice;
        internal RadioButton prebuyprice1;
        internal RadioButton prebuyprice2;
        internal RadioButton prebuyprice3;
        internal RadioButton prebuyprice4;
        internal RadioButton prebuyprice5;
        internal RadioButton prePrice1;
        internal RadioButton prePrice2;
        internal RadioButton prePrice3;
        internal RadioButton prePrice4;
        internal RadioButton prePrice5;
        internal RadioButton prePrice6;
        internal RadioButton prePrice7;
        internal RadioButton prePrice8;
        internal RadioButton prePrice9;
        internal RadioButton prePrice10;
        internal RadioButton topsaleprice;
        internal RadioButton lowsaleprice;
        internal RadioButton retailprice;
        internal RadioButton topbuyprice;
        internal Button btnOk;
        internal CloseButton btnExit;

        protected override void InitializeAction()
        {
            costPrice = GetControl<RadioButton>("costPrice");
            // The prebuy series runs from 1 to 5 and the prePrice series from 1 to 10. Each field
            // name matches its control key exactly, so a rename has to change both the field and
            // the lookup string together with the control's key.
            prebuyprice1 = GetControl<RadioButton>("prebuyprice1");
            prebuyprice2 = GetControl<RadioButton>("prebuyprice2");
            prebuyprice3 = GetControl<RadioButton>("prebuyprice3");
            prebuyprice4 = GetControl<RadioButton>("prebuyprice4");
            prebuyprice5 = GetControl<RadioButton>("prebuyprice5");
            prePrice1 = GetControl<RadioButton>("prePrice1");
            prePrice2 = GetControl<RadioButton>("prePrice2");
            prePrice3 = GetControl<RadioButton>("prePrice3");
            prePrice4 = GetControl<RadioButton>("prePrice4");
            prePrice5 = GetControl<RadioButton>("prePrice5");
            prePrice6 = GetControl<RadioButton>("prePrice6");
            prePrice7 = GetControl<RadioButton>("prePrice7");
            prePrice8 = GetControl<RadioButton>("prePrice8");
            prePrice9 = GetControl<RadioButton>("prePrice9");
            prePrice10 = GetControl<RadioButton>("prePrice10");
            topsaleprice = GetControl<RadioButton>("topsaleprice");
            lowsaleprice = GetControl<RadioButton>("lowsaleprice");
            retailprice = GetControl<RadioButton>("retailprice");
            topbuyprice = GetControl<RadioButton>("topbuyprice");
            btnOk = GetControl<Button>("btnOk");
            btnExit = GetControl<CloseButton>("btnExit");
            // Casting to PriceConfigAction ties this form to that action type. Any other Action
            // value makes the cast throw before btnOk is wired.
            PriceConfigAction action = (PriceConfigAction)Action;
            btnOk.Click += action.doConfirm;
        }

        public PriceConfigForm()
        {
        }
    }
}
