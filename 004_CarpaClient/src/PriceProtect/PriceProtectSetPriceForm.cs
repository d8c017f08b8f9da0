/*
 * Offers two radio buttons and a grid for setting a protected price, with hidden fields alongside.
 * Both radio clicks run doShowPriceTrack, and the __button1 button runs doConfirm on
 * PriceProtectSetPriceAction.
 */
namespace CarpaClient.PriceProtect
{
	public class PriceProtectSetPriceForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		/// <summary>
		/// The field named value is a HiddenField; in C# value is only a contextual keyword inside
		/// accessors, so here the name refers to the field.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField r1v, r2v, value, trackpricelist;
		internal Galbenia.Windows.Controls.RadioButton r2, r1;
		internal Galbenia.Windows.Controls.XWGrid grid;
		protected override void InitializeAction() {
			this.r1v = this.GetControl<Galbenia.Windows.Controls.HiddenField>("r1v");
			this.r2v = this.GetControl<Galbenia.Windows.Controls.HiddenField>("r2v");
			this.value = this.GetControl<Galbenia.Windows.Controls.HiddenField>("value");
			this.trackpricelist = this.GetControl<Galbenia.Windows.Controls.HiddenField>("trackpricelist");
			this.r2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("r2");
			this.r1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("r1");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			
			PriceProtectSetPriceAction action = (PriceProtectSetPriceAction)this.Action;
			this.r2.Click += new System.EventHandler(action.doShowPriceTrack);
			this.r1.Click += new System.EventHandler(action.doShowPriceTrack);
			btnOk.Click += new System.EventHandler(action.doConfirm);
		}
		#endregion
	}
}
