/*
 * Stores a branch selector, three more selector edits, the TaxRate number edit and an OK button,
 * and attaches only btnOk's Click to the OnOk handler of RetailAtype_EditAction.
 */
namespace CarpaClient.vch.Retail
{
    using System;
    using Galbenia.Windows.Controls;

    public class RetailAtype_EditForm : Form
    {
        internal XWSelectorEdit ACard;
        internal XWSelectorEdit ACash;
        internal XWSelectorEdit ATicket;
        internal XWSelectorEdit Branch;
        internal Button btnOk;
        internal NumberEdit TaxRate;

        protected override void InitializeAction()
        {
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.ACash = base.GetControl<XWSelectorEdit>("ACash");
            this.ACard = base.GetControl<XWSelectorEdit>("ACard");
            this.TaxRate = base.GetControl<NumberEdit>("TaxRate");
            this.ATicket = base.GetControl<XWSelectorEdit>("ATicket");
            // btnOk is kept as an internal field, unlike the locally held buttons of the other
            // forms, so it stays reachable from the same assembly.
            this.btnOk = base.GetControl<Button>("btnOk");
            RetailAtype_EditAction base2 = (RetailAtype_EditAction) base.Action;
            this.btnOk.Click += new EventHandler(base2.OnOk);
        }
    }
}
