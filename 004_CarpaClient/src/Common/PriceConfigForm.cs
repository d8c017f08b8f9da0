/*
 * Resolves a hidden pricetype field and twenty radio buttons by name, then routes a single confirm
 * button to PriceConfigAction.doConfirm. None of the radio buttons has a handler, so picking one
 * triggers no code from this class. The pricetype hidden field is likewise only stored, as an
 * internal field that other types in the assembly can reach.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common
{
    /// <summary>
    /// 价格配置
    /// </summary>
    public class PriceConfigForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField pricetype;
        internal Galbenia.Windows.Controls.RadioButton costPrice;
        /// <summary>
        /// recPrice1 to recPrice5 and prePrice1 to prePrice10 form numbered runs; adding another
        /// option here only needs a new field and a lookup with the matching markup name, since no
        /// radio button is wired.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton recPrice1;
        internal Galbenia.Windows.Controls.RadioButton recPrice2;
        internal Galbenia.Windows.Controls.RadioButton recPrice3;
        internal Galbenia.Windows.Controls.RadioButton recPrice4;
        internal Galbenia.Windows.Controls.RadioButton recPrice5;
        internal Galbenia.Windows.Controls.RadioButton prePrice1;
        internal Galbenia.Windows.Controls.RadioButton prePrice2;
        internal Galbenia.Windows.Controls.RadioButton prePrice3;
        internal Galbenia.Windows.Controls.RadioButton prePrice4;
        internal Galbenia.Windows.Controls.RadioButton prePrice5;
        internal Galbenia.Windows.Controls.RadioButton prePrice6;
        internal Galbenia.Windows.Controls.RadioButton prePrice7;
        internal Galbenia.Windows.Controls.RadioButton prePrice8;
        internal Galbenia.Windows.Controls.RadioButton prePrice9;
        internal Galbenia.Windows.Controls.RadioButton prePrice10;
        internal Galbenia.Windows.Controls.RadioButton retailprice;
        internal Galbenia.Windows.Controls.RadioButton topsaleprice;
        internal Galbenia.Windows.Controls.RadioButton lowsaleprice;
        internal Galbenia.Windows.Controls.RadioButton topbuyprice;

        /// <summary>
        /// All twenty radio-button lookups run before the button is wired; their order among
        /// themselves does not affect the single subscription.
        /// </summary>
        protected override void InitializeAction()
        {
            pricetype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("pricetype");
            costPrice = base.GetControl<Galbenia.Windows.Controls.RadioButton>("costPrice");
            recPrice1 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("recPrice1");
            recPrice2 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("recPrice2");
            recPrice3 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("recPrice3");
            recPrice4 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("recPrice4");
            recPrice5 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("recPrice5");
            prePrice1 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("prePrice1");
            prePrice2 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("prePrice2");
            prePrice3 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("prePrice3");
            prePrice4 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("prePrice4");
            prePrice5 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("prePrice5");
            prePrice6 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("prePrice6");
            prePrice7 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("prePrice7");
            prePrice8 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("prePrice8");
            prePrice9 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("prePrice9");
            prePrice10 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("prePrice10");
            retailprice = base.GetControl<Galbenia.Windows.Controls.RadioButton>("retailprice");
            topsaleprice = base.GetControl<Galbenia.Windows.Controls.RadioButton>("topsaleprice");
            lowsaleprice = base.GetControl<Galbenia.Windows.Controls.RadioButton>("lowsaleprice");
            topbuyprice = base.GetControl<Galbenia.Windows.Controls.RadioButton>("topbuyprice");
            // The confirm button is named __button1 in the markup and kept only as a local.
            Galbenia.Windows.Controls.Button confirmButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException when the form's Action is another type, before
            // doConfirm is attached.
            PriceConfigAction action = (PriceConfigAction)base.Action;
            confirmButton.Click += action.doConfirm;
        }
    }
}
