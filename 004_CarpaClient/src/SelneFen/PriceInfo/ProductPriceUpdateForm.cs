/*
 * Binds a price update form made of four DropDownEdit controls, a NumberEdit named edpvalues,
 * three labels and btnOk. Only btnOk is wired, sending clicks to doOk on the
 * ProductPriceUpdateAction cast from this.Action. The drop-downs and the number edit raise nothing
 * into the action from this class.
 */
using CarpaClient.PriceInfo;
namespace SelneFen.PriceInfo
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class ProductPriceUpdateForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.DropDownEdit ednewproperty;
        /// <summary>
        /// lblshownew1, lblshownew2 and lblscope are Label controls kept as fields with no events
        /// attached.
        /// </summary>
        internal Galbenia.Windows.Controls.Label lblshownew1;
        internal Galbenia.Windows.Controls.DropDownEdit edproperty;
        internal Galbenia.Windows.Controls.DropDownEdit edpflag;
        internal Galbenia.Windows.Controls.NumberEdit edpvalues;
        /// <summary>
        /// edpvalues is the form's only NumberEdit. Neither it nor the drop-downs around it get a
        /// Change subscription here, unlike the drop-downs of the balance query form.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit edfloat;
        internal Galbenia.Windows.Controls.Label lblshownew2;
        internal Galbenia.Windows.Controls.Label lblscope;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.ednewproperty = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ednewproperty");
            this.lblshownew1 = this.GetControl<Galbenia.Windows.Controls.Label>("lblshownew1");
            this.edproperty = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("edproperty");
            this.edpflag = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("edpflag");
            this.edpvalues = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpvalues");
            this.edfloat = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("edfloat");
            this.lblshownew2 = this.GetControl<Galbenia.Windows.Controls.Label>("lblshownew2");
            this.lblscope = this.GetControl<Galbenia.Windows.Controls.Label>("lblscope");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast throws InvalidCastException if Action is not a ProductPriceUpdateAction.
            ProductPriceUpdateAction __action = (ProductPriceUpdateAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(__action.doOk);
        }
    }
}
