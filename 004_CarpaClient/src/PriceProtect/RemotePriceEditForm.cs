/*
 * Binds a price-edit form to RemotePriceEditAction. Four hidden fields and the price, date and
 * editor controls are stored as fields. The ptype, btype, ktype and etype selectors each send
 * Enter presses to their own handler. Selecting a ptype reaches getUnitsName, unit changes reach
 * onUnitsChange, and the two unnamed buttons go to doConfirm and doCanel.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.PriceProtect
{
    public class RemotePriceEditForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // mode, nid, btypeall and intBtypeall are hidden fields with no handlers and are only
            // looked up and stored.
            mode = this.GetControl<HiddenField>("mode");
            nid = this.GetControl<HiddenField>("nid");
            btypeall = this.GetControl<HiddenField>("btypeall");
            intBtypeall = this.GetControl<HiddenField>("intBtypeall");
            ptypeFullName = this.GetControl<XWSelectorEdit>("ptypeFullName");
            price = this.GetControl<NumberEdit>("price");
            btypeFullName = this.GetControl<XWSelectorEdit>("btypeFullName");
            ktypeFullName = this.GetControl<XWSelectorEdit>("ktypeFullName");
            etypeFullName = this.GetControl<XWSelectorEdit>("etypeFullName");
            startdate = this.GetControl<DateEdit>("startdate");
            enddate = this.GetControl<DateEdit>("enddate");
            unittypeid = this.GetControl<DropDownEdit>("unittypeid");
            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            RemotePriceEditAction acm = (RemotePriceEditAction)base.Action;
            ptypeFullName.EnterPress += new System.EventHandler<EnterPressEventArgs>(acm.doPTypeEnterPress);
            // Selecting a ptype entry calls getUnitsName, and the unittypeid drop-down's Change
            // calls onUnitsChange, so both the selector and the unit list feed the action.
            ptypeFullName.SelectorSelected += new System.EventHandler<SelectorSelectedEventArgs>(acm.getUnitsName);
            btypeFullName.EnterPress += new System.EventHandler<EnterPressEventArgs>(acm.doBTypeEnterPress);
            ktypeFullName.EnterPress += new System.EventHandler<EnterPressEventArgs>(acm.doKTypeEnterPress);
            etypeFullName.EnterPress += new System.EventHandler<EnterPressEventArgs>(acm.doETypeEnterPress);

            // price, startdate and enddate get no handlers here, so among the editable inputs only
            // the selectors and unittypeid notify the action.
            unittypeid.Change += new System.EventHandler(acm.onUnitsChange);
            __button1.Click += new System.EventHandler(acm.doConfirm);
            __button2.Click += new System.EventHandler(acm.doCanel);
        }
        internal HiddenField mode;
        internal HiddenField nid;
        internal HiddenField btypeall;
        internal HiddenField intBtypeall;
        internal XWSelectorEdit ptypeFullName;
        internal NumberEdit price;
        internal XWSelectorEdit btypeFullName;
        internal XWSelectorEdit ktypeFullName;
        internal XWSelectorEdit etypeFullName;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DropDownEdit unittypeid;
    }
}
