#pragma warning disable 1591

namespace CarpaClient.Base
{
	public class Ac_CurrencyAddForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField cid;
		internal Galbenia.Windows.Controls.HiddenField edittype;
		internal Galbenia.Windows.Controls.HiddenField isuse;
		internal Galbenia.Windows.Controls.TextEdit usercode;
		internal Galbenia.Windows.Controls.TextEdit fullname;
		internal Galbenia.Windows.Controls.NumberEdit rate;
		internal Galbenia.Windows.Controls.RadioButtonList basistype;
		internal Galbenia.Windows.Controls.Button btnOK;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			cid = GetControl<Galbenia.Windows.Controls.HiddenField>("cid");
			edittype = GetControl<Galbenia.Windows.Controls.HiddenField>("edittype");
			isuse = GetControl<Galbenia.Windows.Controls.HiddenField>("isuse");
			usercode = GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
			fullname = GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
			rate = GetControl<Galbenia.Windows.Controls.NumberEdit>("rate");
			basistype = GetControl<Galbenia.Windows.Controls.RadioButtonList>("basistype");
			btnOK = GetControl<Galbenia.Windows.Controls.Button>("btnOK");

			var action = (Ac_CurrencyAddAction)this.Action;
			this.Loaded += new System.EventHandler(action.doLoad);
			btnOK.Click += new System.EventHandler(action.doSave);
		}

		public Ac_CurrencyAddForm()
		{
		}
	}
}

#pragma warning restore 1591
