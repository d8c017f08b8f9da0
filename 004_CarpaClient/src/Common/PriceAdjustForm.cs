/*
 * Looks up the price adjustment layout's controls by name and connects the OK button to
 * PriceAdjustAction.doOk. The drop-downs, the number edit and the hidden returndata field have no
 * handlers here; they are only exposed for the action to use.
 */
namespace CarpaClient.Common
{
	/// <summary>
	/// 价格调整窗口
	/// </summary>
	public class PriceAdjustForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField returndata;
		internal Galbenia.Windows.Controls.DropDownEdit ednewproperty;
		internal Galbenia.Windows.Controls.DropDownEdit edproperty;
		internal Galbenia.Windows.Controls.DropDownEdit edpflag;
		internal Galbenia.Windows.Controls.NumberEdit edpvalues;
		internal Galbenia.Windows.Controls.DropDownEdit edfloat;
		internal Galbenia.Windows.Controls.Button btnOk;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// Each string must equal a control name in the layout. Renaming a field changes
			// nothing, but renaming a string does.
			returndata = GetControl<Galbenia.Windows.Controls.HiddenField>("returndata");
			ednewproperty = GetControl<Galbenia.Windows.Controls.DropDownEdit>("ednewproperty");
			edproperty = GetControl<Galbenia.Windows.Controls.DropDownEdit>("edproperty");
			edpflag = GetControl<Galbenia.Windows.Controls.DropDownEdit>("edpflag");
			edpvalues = GetControl<Galbenia.Windows.Controls.NumberEdit>("edpvalues");
			edfloat = GetControl<Galbenia.Windows.Controls.DropDownEdit>("edfloat");
			btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");

			// Only btnOk is wired, so edits in the drop-downs or the number edit raise nothing the
			// action hears from this form.
			PriceAdjustAction action = (PriceAdjustAction)Action;
			btnOk.Click += action.doOk;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public PriceAdjustForm()
		{
		}
	}
}
