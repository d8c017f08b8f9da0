// Written after GatheringForm (its PayCode box) for MicroPayAction: the wallet pay code and OK.
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill.RetailBill
{
    /// <summary>
    /// The pay code the customer shows (scanned into PayCode) and the button that sends the
    /// charge or refund.
    /// </summary>
    public class MicroPayForm : Form
    {
        internal TextEdit PayCode;

        internal Button btnOk;

        protected override void InitializeAction()
        {
            this.PayCode = base.GetControl<TextEdit>("PayCode");
            this.btnOk = base.GetControl<Button>("btnOk");
            this.btnOk.Click += ((MicroPayAction)this.Action).doOk;
        }
    }
}
