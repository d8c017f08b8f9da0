/*
 * Binds a form to FixedassetscardInputAction. InitializeAction fetches a label, a scheme panel
 * with its DataGrid and three buttons, two pairs of date edits, several panels and a spacer, five
 * selector edits, a check box and two more buttons. It then attaches just two handlers:
 * stypeFullName's change and btnOk's click. Every other control is only looked up into its field.
 */
namespace CarpaClient.Base
{
	public class FixedassetscardInputForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblReport;

		internal Galbenia.Windows.Controls.VPanel schemePanel;

		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;

		internal Galbenia.Windows.Controls.Button saveAsScheme;

		internal Galbenia.Windows.Controls.Button delectScheme;

		internal Galbenia.Windows.Controls.SpeedButton showScheme;

		internal Galbenia.Windows.Controls.DateEdit strStartDate;

		internal Galbenia.Windows.Controls.DateEdit strEndDate;

		internal Galbenia.Windows.Controls.HPanel opdate;

		internal Galbenia.Windows.Controls.DateEdit opStartDate;

		internal Galbenia.Windows.Controls.DateEdit opEndDate;

		internal Galbenia.Windows.Controls.VSpacer vstype;

		internal Galbenia.Windows.Controls.HPanel Hstype;

		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;

		internal Galbenia.Windows.Controls.HPanel Hdtype;

		internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;

		internal Galbenia.Windows.Controls.XWSelectorEdit cardids;

		internal Galbenia.Windows.Controls.XWSelectorEdit categoryid;

		internal Galbenia.Windows.Controls.XWSelectorEdit businesstypeid;

		internal Galbenia.Windows.Controls.CheckBox assetsstate3;

		internal Galbenia.Windows.Controls.HPanel iscreat;

		internal Galbenia.Windows.Controls.Button defaultScheme;

		internal Galbenia.Windows.Controls.Button btnOk;

		/// <summary>
		/// Calling this method more than once would attach doClearOther and doConfirm again, so
		/// each would run twice per event.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.lblReport = base.GetControl<Galbenia.Windows.Controls.Label>("lblReport");
			this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			// saveAsScheme, delectScheme and showScheme get no click handlers in this method, and
			// neither does defaultScheme.
			this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			// The date edits come in two pairs, strStartDate/strEndDate and opStartDate/opEndDate;
			// this method attaches no handlers to either pair.
			this.strStartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("strStartDate");
			this.strEndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("strEndDate");
			this.opdate = base.GetControl<Galbenia.Windows.Controls.HPanel>("opdate");
			this.opStartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("opStartDate");
			this.opEndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("opEndDate");
			// The VSpacer and the HPanels are fetched into fields only; none of their events is
			// wired.
			this.vstype = base.GetControl<Galbenia.Windows.Controls.VSpacer>("vstype");
			this.Hstype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hstype");
			this.stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.Hdtype = base.GetControl<Galbenia.Windows.Controls.HPanel>("Hdtype");
			this.dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
			this.cardids = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("cardids");
			this.categoryid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("categoryid");
			this.businesstypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("businesstypeid");
			this.assetsstate3 = base.GetControl<Galbenia.Windows.Controls.CheckBox>("assetsstate3");
			this.iscreat = base.GetControl<Galbenia.Windows.Controls.HPanel>("iscreat");
			this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			// The cast throws InvalidCastException if Action holds a different type, before any
			// handler is attached.
			FixedassetscardInputAction action = ((FixedassetscardInputAction)(this.Action));
			// Only stypeFullName's Change is wired, to doClearOther; dtypeFullName, cardids,
			// categoryid and businesstypeid get no handler here.
			this.stypeFullName.Change += new System.EventHandler(action.doClearOther);
			// btnOk is the only button wired; its Click goes to doConfirm.
			this.btnOk.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
