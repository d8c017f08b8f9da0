/*
 * Binds the billdate, etypeFullName, CardnoSeletor, cardno, upcost and downcost inputs, plus the
 * ReadCard button and one named button, to handlers on a VipXftzBillAction. Field edits call back
 * into the action as they happen, and the named button reaches doConfirm.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
namespace CarpaClient.Nvip
{
    public partial class VipXftzBillForm : Form
    {
        protected override void InitializeAction()
        {
            Galbenia.Windows.Controls.Button saveButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            this.billdate.Change += ((VipXftzBillAction)(this.Action)).doGetBillCode;
            this.etypeFullName.EnterPress += ((VipXftzBillAction)(this.Action)).doEtypeEnterPress;
            // CardnoSeletor has four hooks: its button click, the Enter key, a selection and a
            // value change each reach a different handler.
            this.CardnoSeletor.ButtonClick += ((VipXftzBillAction)(this.Action)).doOpenCardnoSeletor;
            this.CardnoSeletor.EnterPress += ((VipXftzBillAction)(this.Action)).doSeletorCardnoSeletor;
            this.CardnoSeletor.SelectorSelected += ((VipXftzBillAction)(this.Action)).doCardnoSeletor;
            this.CardnoSeletor.Change += ((VipXftzBillAction)(this.Action)).doCardnoSeletorChanged;
            this.cardno.Change += ((VipXftzBillAction)(this.Action)).doChangeCardNo;
            // upcost and downcost share doChangeTotal, so editing either amount reruns the same
            // handler.
            this.upcost.Change += ((VipXftzBillAction)(this.Action)).doChangeTotal;
            this.downcost.Change += ((VipXftzBillAction)(this.Action)).doChangeTotal;
            this.ReadCard.Click += ((VipXftzBillAction)(this.Action)).doReadVipCard;
            saveButton.Click += ((VipXftzBillAction)(this.Action)).doConfirm;
        }
    }
}
