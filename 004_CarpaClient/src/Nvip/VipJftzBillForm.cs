/*
 * Connects a bill-entry form to VipJftzBillAction. The date, employee and card editors, the
 * card-number text box, two cost inputs, a read-card button and two unnamed buttons each forward
 * their events to the action. Controls are looked up into fields first, since every subscription
 * below uses them.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Nvip
{
    public class VipJftzBillForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            billcode = this.GetControl<TextEdit>("billcode");
            billdate = this.GetControl<DateEdit>("billdate");
            etypeFullName = this.GetControl<XWSelectorEdit>("etypeFullName");
            CardnoSeletor = this.GetControl<SelectorEdit>("CardnoSeletor");
            cardno = this.GetControl<TextEdit>("cardno");
            ckr = this.GetControl<TextEdit>("ckr");
            upcost = this.GetControl<NumberEdit>("upcost");
            downcost = this.GetControl<NumberEdit>("downcost");
            sumcost = this.GetControl<NumberEdit>("sumcost");
            ReadCard = this.GetControl<Button>("ReadCard");
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            VipJftzBillAction acm = (VipJftzBillAction)base.Action;
            // A change to billdate triggers doGetBillCode, while billcode itself has no handler.
            billdate.Change += acm.doGetBillCode;
            etypeFullName.EnterPress += new System.EventHandler<EnterPressEventArgs>(acm.doEtypeEnterPress);
            // CardnoSeletor routes four events (button click, Enter key, selection and change) to
            // four different handlers, so each way of entering a card goes through its own path.
            CardnoSeletor.ButtonClick += acm.doOpenCardnoSeletor;

            CardnoSeletor.EnterPress += new System.EventHandler<EnterPressEventArgs>(acm.doSeletorCardnoSeletor);

            CardnoSeletor.SelectorSelected += new System.EventHandler<SelectorSelectedEventArgs>(acm.doCardnoSeletor);
            CardnoSeletor.Change += acm.doCardnoSeletorChanged;
            cardno.Change += acm.doChangeCardNo;
            // upcost and downcost both call doChangeTotal, while sumcost, ckr and billcode receive
            // no handlers here.
            upcost.Change += acm.doChangeTotal;
            downcost.Change += acm.doChangeTotal;
            ReadCard.Click += new System.EventHandler(acm.doReadVipCard);
            __button1.Click += new System.EventHandler(acm.doConfirm);
            __button2.Click += new System.EventHandler(acm.doShowJf);
        }
        internal TextEdit billcode;
        internal DateEdit billdate;
        internal XWSelectorEdit etypeFullName;
        internal SelectorEdit CardnoSeletor;
        internal TextEdit cardno;
        internal TextEdit ckr;
        internal NumberEdit upcost;
        internal NumberEdit downcost;
        internal NumberEdit sumcost;
        internal Button ReadCard;
    }
}
