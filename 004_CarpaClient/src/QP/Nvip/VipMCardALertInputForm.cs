/*
 * Binds a form with one number editor and one button: InitializeAction looks both up by name and
 * sends the button's click to doConfirm on the form's action.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Nvip
{

    public class VipMCardALertInputForm : Form
    {
        internal Galbenia.Windows.Controls.NumberEdit intday;

        protected override void InitializeAction()
        {
            this.intday = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("intday");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            VipMCardALertInputAction action = ((VipMCardALertInputAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
