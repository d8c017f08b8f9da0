/*
 * Wires a price-selection form to Stype_PmPriceSelPriceAction. Loading the form runs doinit, the
 * confirm button runs doConfirm, and the radio list drives doChange.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Common;

namespace CarpaClient.PriceInfo
{
    public class Stype_PmPriceSelPriceForm : Form
    {
        internal Label repLabel;
        internal RadioButtonList rad;
        internal XWSelectorEdit stypeid;

        public Stype_PmPriceSelPriceForm() { }
        protected override void InitializeAction()
        {
            repLabel = GetControl<Label>("repLabel");
            rad = GetControl<RadioButtonList>("rad");
            stypeid = GetControl<XWSelectorEdit>("stypeid");
            Button button1 = GetControl<Button>("__button1");
            Stype_PmPriceSelPriceAction action = (Stype_PmPriceSelPriceAction)this.Action;
            this.Loaded += new System.EventHandler(action.doinit);
            this.rad.Change += new System.EventHandler(action.doChange);
            // doChange is attached to both Change and DataBind, so it runs when the user picks an
            // option and again when the list is bound to data.
            this.rad.DataBind += new System.EventHandler(action.doChange);
            button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
