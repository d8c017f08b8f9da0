/*
 * Binds a settings form: four hidden fields, a page control, a text edit, two drop-downs, three
 * radio lists and five check boxes are stored in fields, and two Change events plus one button's
 * Click are routed to a CodeConfigAction.
 */
namespace CarpaClient.Service
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Service;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;

    public class CodeConfigForm : Form
    {
        internal HiddenField isOpen;
        internal HiddenField isIfBillCode;
        internal HiddenField isNoBillCode;
        internal HiddenField isPassOneDay;
        internal PageControl pcMain;
        internal TextEdit billcodeindex;
        internal DropDownEdit billcodedateseparator;
        internal DropDownEdit flowlen;
        internal RadioButtonList flowset;
        internal RadioButtonList billcodecreatetime;
        internal RadioButtonList IfBillCode;
        internal CheckBox noBillCode;
        internal CheckBox alertbillcoderepeat;
        internal CheckBox alertbillcodechange;
        internal CheckBox passoneday;
        internal CheckBox billcodeallowrepeat;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // The hidden fields isIfBillCode, isNoBillCode and isPassOneDay share names with the
            // IfBillCode, noBillCode and passoneday controls below, but this method sets up no
            // link between the members of each pair.
            this.isOpen = base.GetControl<HiddenField>("isOpen");
            this.isIfBillCode = base.GetControl<HiddenField>("isIfBillCode");
            this.isNoBillCode = base.GetControl<HiddenField>("isNoBillCode");
            this.isPassOneDay = base.GetControl<HiddenField>("isPassOneDay");
            this.pcMain = base.GetControl<PageControl>("pcMain");
            this.billcodeindex = base.GetControl<TextEdit>("billcodeindex");
            this.billcodedateseparator = base.GetControl<DropDownEdit>("billcodedateseparator");
            this.flowlen = base.GetControl<DropDownEdit>("flowlen");
            this.flowset = base.GetControl<RadioButtonList>("flowset");
            this.billcodecreatetime = base.GetControl<RadioButtonList>("billcodecreatetime");
            this.IfBillCode = base.GetControl<RadioButtonList>("IfBillCode");
            this.noBillCode = base.GetControl<CheckBox>("noBillCode");
            this.alertbillcoderepeat = base.GetControl<CheckBox>("alertbillcoderepeat");
            this.alertbillcodechange = base.GetControl<CheckBox>("alertbillcodechange");
            this.passoneday = base.GetControl<CheckBox>("passoneday");
            this.billcodeallowrepeat = base.GetControl<CheckBox>("billcodeallowrepeat");
            Button __button1 = base.GetControl<Button>("__button1");
            CodeConfigAction action = (CodeConfigAction)this.Action;
            // IfBillCode, a radio list, and billcodeallowrepeat, a check box, both report through
            // Change; the other four check boxes and two radio lists get no handler here.
            this.IfBillCode.Change += new System.EventHandler(action.onChangeBillCode);
            this.billcodeallowrepeat.Change += new System.EventHandler(action.doBillCodeAllowRepeatChange);
            // __button1's Click calls save; it is the one button subscription in this form, and
            // the button is kept only as a local.
            __button1.Click += new System.EventHandler(action.save);
        }
    }
}
