/*
 * Looks up nine text labels by the names id1 through id9 and stores each in the internal field of
 * the same name, so code elsewhere in this assembly can reach them; no event handlers are
 * attached.
 */
namespace CarpaClient.Account
{
	public class ArapBtypeInfoForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		internal Galbenia.Windows.Controls.TextLabel id1, id2, id3, id4, id5;
		internal Galbenia.Windows.Controls.TextLabel id6, id7, id8, id9;
		protected override void InitializeAction() {
			this.id1 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("id1");
			this.id2 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("id2");
			this.id3 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("id3");
			this.id4 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("id4");
			this.id5 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("id5");
			this.id6 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("id6");
			this.id7 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("id7");
			this.id8 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("id8");
			this.id9 = this.GetControl<Galbenia.Windows.Controls.TextLabel>("id9");
			
			// The cast throws InvalidCastException when Action is not an ArapBtypeInfoAction, so a
			// form given any other action type fails here.
			ArapBtypeInfoAction action = (ArapBtypeInfoAction)this.Action;
		}
		#endregion
	}
}
