/*
 * Binds a form's controls to FixedAssetsDepreciationChangeAction. InitializeAction fetches five
 * hidden fields, three selector edits, number, text, drop-down and date edits, a panel and two
 * buttons. It then attaches handlers for form load, selector changes, the drop-down change, two
 * number-edit changes and two button clicks. Several events share a single handler, as noted
 * below.
 */
namespace CarpaClient.Account
{
	public class FixedAssetsDepreciationChangeForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField total;

		internal Galbenia.Windows.Controls.HiddenField oldnetsalvage;

		internal Galbenia.Windows.Controls.HiddenField oldnetsalvagerate;

		internal Galbenia.Windows.Controls.HiddenField olddepreciationmean;

		internal Galbenia.Windows.Controls.HiddenField oldduryear;

		internal Galbenia.Windows.Controls.XWSelectorEdit StypeId;

		internal Galbenia.Windows.Controls.XWSelectorEdit CardUserCode;

		internal Galbenia.Windows.Controls.XWSelectorEdit CardFullName;

		internal Galbenia.Windows.Controls.Button viewCard;

		internal Galbenia.Windows.Controls.DropDownEdit depreciationmean;

		internal Galbenia.Windows.Controls.NumberEdit duryear;

		internal Galbenia.Windows.Controls.NumberEdit durmonth;

		internal Galbenia.Windows.Controls.NumberEdit netsalvage;

		internal Galbenia.Windows.Controls.NumberEdit netsalvagerate;

		internal Galbenia.Windows.Controls.HPanel workpanel;

		internal Galbenia.Windows.Controls.NumberEdit expectwork;

		internal Galbenia.Windows.Controls.NumberEdit finishwork;

		internal Galbenia.Windows.Controls.TextEdit workunit;

		internal Galbenia.Windows.Controls.DateEdit businessdate;

		internal Galbenia.Windows.Controls.Button OK;

		/// <summary>
		/// Each handler is added with +=, so a second call would attach it again and it would run
		/// twice per event.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			// The hidden fields prefixed old get no handlers here; they are only looked up into
			// fields.
			this.total = base.GetControl<Galbenia.Windows.Controls.HiddenField>("total");
			this.oldnetsalvage = base.GetControl<Galbenia.Windows.Controls.HiddenField>("oldnetsalvage");
			this.oldnetsalvagerate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("oldnetsalvagerate");
			this.olddepreciationmean = base.GetControl<Galbenia.Windows.Controls.HiddenField>("olddepreciationmean");
			this.oldduryear = base.GetControl<Galbenia.Windows.Controls.HiddenField>("oldduryear");
			this.StypeId = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StypeId");
			this.CardUserCode = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CardUserCode");
			this.CardFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("CardFullName");
			this.viewCard = base.GetControl<Galbenia.Windows.Controls.Button>("viewCard");
			this.depreciationmean = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("depreciationmean");
			this.duryear = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("duryear");
			this.durmonth = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("durmonth");
			this.netsalvage = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("netsalvage");
			this.netsalvagerate = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("netsalvagerate");
			this.workpanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("workpanel");
			this.expectwork = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("expectwork");
			this.finishwork = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("finishwork");
			this.workunit = base.GetControl<Galbenia.Windows.Controls.TextEdit>("workunit");
			this.businessdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("businessdate");
			this.OK = base.GetControl<Galbenia.Windows.Controls.Button>("OK");
			// The cast throws InvalidCastException if Action holds another type.
			FixedAssetsDepreciationChangeAction action = ((FixedAssetsDepreciationChangeAction)(this.Action));
			this.Loaded += new System.EventHandler(action.doLoaded);
			// A change in StypeId goes to doClear, separate from the card selectors' handler.
			this.StypeId.Change += new System.EventHandler(action.doClear);
			// CardUserCode and CardFullName both feed doCardChange, so the same method runs
			// whichever of the two selectors changes.
			this.CardUserCode.Change += new System.EventHandler(action.doCardChange);
			this.CardFullName.Change += new System.EventHandler(action.doCardChange);
			this.viewCard.Click += new System.EventHandler(action.doViewCard);
			// depreciationmean's Change goes to DepreciationMeanChange; duryear, durmonth and the
			// work fields get no handlers here.
			this.depreciationmean.Change += new System.EventHandler(action.DepreciationMeanChange);
			// netsalvage and netsalvagerate share doSalvage, so a change in either edit calls the
			// same method.
			this.netsalvage.Change += new System.EventHandler(action.doSalvage);
			this.netsalvagerate.Change += new System.EventHandler(action.doSalvage);
			// OK's Click goes to doConfirm; viewCard and OK are the only buttons wired in this
			// method.
			this.OK.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
