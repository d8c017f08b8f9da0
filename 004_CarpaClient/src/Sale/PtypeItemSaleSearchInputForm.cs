/*
 * Binds a search-condition form to fields: a scheme panel with its grid and buttons, a pair of
 * date editors, and several selector inputs. Only three events are wired. A click on sbillType's
 * button calls doBillSelect, and its SelectorSelected event goes to doBillSelectSelected. The
 * unnamed button calls doConfirm. The scheme buttons and the other selectors are only stored in
 * fields, with no handlers attached here.
 */
namespace CarpaClient.Sale
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	public class PtypeItemSaleSearchInputForm : global::Galbenia.Windows.Controls.Form
	{
		
		/// <summary>
		/// The fields from schemePanel through defaultScheme are internal, so other code in the
		/// assembly can reach them; of these, only sbillType is wired below.
		/// </summary>
		internal global::Galbenia.Windows.Controls.VPanel schemePanel;
		
		internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
		
		internal global::Galbenia.Windows.Controls.Button saveAsScheme;
		
		internal global::Galbenia.Windows.Controls.Button delectScheme;
		
		internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
		
		internal global::Galbenia.Windows.Controls.DateEdit startdate;
		
		internal global::Galbenia.Windows.Controls.DateEdit enddate;
		
		internal global::Galbenia.Windows.Controls.HPanel stypePanel;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		
		internal global::Galbenia.Windows.Controls.HPanel Hdtype;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit selectptypecategory;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit ptype;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit dealbtype;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit btype;
		
		/// <summary>
		/// sbillType is a plain SelectorEdit, unlike the XWSelectorEdit inputs around it, and it is
		/// the only input whose events are wired.
		/// </summary>
		internal global::Galbenia.Windows.Controls.SelectorEdit sbillType;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit item_id;
		
		internal global::Galbenia.Windows.Controls.Button defaultScheme;
		
		#region InitializeComponent
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() 
		{
			this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
			this.stypePanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.Hdtype = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("Hdtype");
			this.dtypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
			this.selectptypecategory = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("selectptypecategory");
			this.ptype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
			this.dealbtype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("dealbtype");
			this.btype = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("btype");
			this.sbillType = this.GetControl<global::Galbenia.Windows.Controls.SelectorEdit>("sbillType");
			this.item_id = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("item_id");
			this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
			// The button is read under its layout name into a local rather than a field and is
			// used only to attach doConfirm.
			global::Galbenia.Windows.Controls.Button button = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			// A non-matching action type makes this cast throw InvalidCastException, leaving all
			// three events unwired.
			PtypeItemSaleSearchInputAction action = ((PtypeItemSaleSearchInputAction)(this.Action));
			((global::Galbenia.Windows.Controls.Primitives.ButtonEditBase)(this.sbillType)).ButtonClick += new System.EventHandler(action.doBillSelect);
			// sbillType is wired twice. ButtonClick, reached through ButtonEditBase, fires when
			// its button is pressed. SelectorSelected, declared on the control with
			// SelectorSelectedEventArgs, is a separate event, so doBillSelect and
			// doBillSelectSelected run at different moments.
			this.sbillType.SelectorSelected += new System.EventHandler<global::Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBillSelectSelected);
			((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(button)).Click += new System.EventHandler(action.doConfirm);
		}
		
		#endregion
	}
}
