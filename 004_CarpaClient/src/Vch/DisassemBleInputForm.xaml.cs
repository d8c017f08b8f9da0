/*
 * Gathers a start date, an end date and a choice from a radio button list, and routes the confirm
 * button's Click to DisassemBleInputAction.doConfirm.
 */
namespace CarpaClient.Vch
{
    using Galbenia.Windows.Controls;

    public class DisassemBleInputForm : Form
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal RadioButtonList radInorOut;
        internal Button confirm;

        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.radInorOut = base.GetControl<RadioButtonList>("radInorOut");
            this.confirm = base.GetControl<Button>("confirm");
            DisassemBleInputAction action = (DisassemBleInputAction) base.Action;
            this.confirm.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
