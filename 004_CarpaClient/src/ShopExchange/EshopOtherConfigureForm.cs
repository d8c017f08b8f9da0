/*
 * Fetches seven checkboxes and the Stock radio-button list into internal fields, then routes the
 * submit button's click to doSubmit on the EshopOtherConfigureAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.ShopExchange
{
    public class EshopOtherConfigureForm : Form
    {
        internal CheckBox summary;
        internal CheckBox buyermsg;
        internal CheckBox salecomment;
        internal CheckBox recaddr;
        internal CheckBox contactway;
        internal CheckBox receiver;
        internal CheckBox buyeraccount;
        internal RadioButtonList Stock;

        protected override void InitializeAction()
        {
            // None of the checkboxes or the radio list get handlers here; they are plain fields
            // whose state stays reachable after setup.
            summary = GetControl<CheckBox>("summary");
            buyermsg = GetControl<CheckBox>("buyermsg");
            salecomment = GetControl<CheckBox>("salecomment");
            recaddr = GetControl<CheckBox>("recaddr");
            contactway = GetControl<CheckBox>("contactway");
            receiver = GetControl<CheckBox>("receiver");
            buyeraccount = GetControl<CheckBox>("buyeraccount");
            Stock = GetControl<RadioButtonList>("Stock");
            // The submit button is kept only as a local.
            Button btnSubmit = GetControl<Button>("__button1");
            EshopOtherConfigureAction action = (EshopOtherConfigureAction)Action;
            btnSubmit.Click += action.doSubmit;
        }
    }
}
