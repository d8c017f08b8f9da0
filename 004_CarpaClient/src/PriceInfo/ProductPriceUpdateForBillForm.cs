/*
 * Binds the bill price-update form to a ProductPriceUpdateForBillAction. Of its drop-downs, number
 * editor, labels and hidden Source field, only the OK button gets a handler, doOk. edproperty is
 * the one field left internal, so it alone is reachable from other types in the assembly.
 */
namespace CarpaClient.PriceInfo
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	
	public class ProductPriceUpdateForBillForm : Form
	{
        /// <summary>
        /// Source is a HiddenField, so it carries a value in the form without being shown.
        /// </summary>
        HiddenField Source;
        DropDownEdit ednewproperty;
        Label lblshownew1;
        internal DropDownEdit edproperty;
        DropDownEdit edpflag;
        NumberEdit edpvalues;
        DropDownEdit edfloat;
        Label lblshownew2;
        Label lblscope;
        Button btnOk;
        protected override void InitializeAction()
        {
            Source = GetControl<HiddenField>("Source");
            ednewproperty = GetControl<DropDownEdit>("ednewproperty");
            lblshownew1 = GetControl<Label>("lblshownew1");
            edproperty = GetControl<DropDownEdit>("edproperty");
            edpflag = GetControl<DropDownEdit>("edpflag");
            edpvalues = GetControl<NumberEdit>("edpvalues");
            edfloat = GetControl<DropDownEdit>("edfloat");
            lblshownew2 = GetControl<Label>("lblshownew2");
            lblscope = GetControl<Label>("lblscope");
            btnOk = GetControl<Button>("btnOk");
            ProductPriceUpdateForBillAction actionInstance = (ProductPriceUpdateForBillAction)Action;
            btnOk.Click += actionInstance.doOk;
			
        }
	}
}
