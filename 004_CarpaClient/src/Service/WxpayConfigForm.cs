/*
 * Configures a Wxpay payment entry on two tab pages. The first page holds code and name boxes,
 * Subsite and Atype selectors, a default checkbox, a PID box and a comment; the second holds an
 * FXGrid with two selector columns. Hidden fields carry values that are not shown on screen.
 * WxpayConfigAction runs doFormLoaded after load and reacts to Subsite, default and Atype changes.
 * It handles new grid records through doNewRecord and both grid columns through doPOSChange, and
 * the OK button finishes with doOk.
 */
namespace CarpaClient.Service
{
	public class WxpayConfigForm : Galbenia.Windows.Controls.Form
	{		
		#region Auto Generated Code
		/// <summary>
		/// The hidden fields, id among them, are stored here, but none is read or written in this
		/// method.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField PayConfigTag, operatetype, allusercode, allfullname;
		internal Galbenia.Windows.Controls.HiddenField id;
		internal Galbenia.Windows.Controls.PageControl pageControl;
		internal Galbenia.Windows.Controls.TabPage setWxpayInfo;
		internal Galbenia.Windows.Controls.TextEdit WxpayCode, WxpayName;
		internal Galbenia.Windows.Controls.VSpacer isA8;
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		internal Galbenia.Windows.Controls.TextEdit PID;
		internal Galbenia.Windows.Controls.CheckBox IfDefaultWxpay;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
		internal Galbenia.Windows.Controls.MemoEdit comment;
		internal Galbenia.Windows.Controls.TabPage setWxpayPOSInfo;
		internal CarpaClient.Controls.FXGrid grid;
		internal Galbenia.Windows.Controls.Button btnOk;
		protected override void InitializeAction() {
			this.PayConfigTag = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PayConfigTag");
			this.operatetype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("operatetype");
			this.allusercode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("allusercode");
			this.allfullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("allfullname");
			this.id = this.GetControl<Galbenia.Windows.Controls.HiddenField>("id");
			// pageControl and both tab pages are stored as internal fields but get no handlers
			// here.
			this.pageControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("pageControl");
			this.setWxpayInfo = this.GetControl<Galbenia.Windows.Controls.TabPage>("setWxpayInfo");
			this.WxpayCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("WxpayCode");
			this.WxpayName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("WxpayName");
			this.isA8 = this.GetControl<Galbenia.Windows.Controls.VSpacer>("isA8");
			this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			this.PID = this.GetControl<Galbenia.Windows.Controls.TextEdit>("PID");
			this.IfDefaultWxpay = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IfDefaultWxpay");
			this.Atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
			this.comment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment");
			this.setWxpayPOSInfo = this.GetControl<Galbenia.Windows.Controls.TabPage>("setWxpayPOSInfo");
			this.grid = this.GetControl<CarpaClient.Controls.FXGrid>("grid");
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			
			WxpayConfigAction action = (WxpayConfigAction)this.Action;
			this.Loaded += new System.EventHandler(action.doFormLoaded);
			// Subsite has two hooks: SelectorLoaded runs beforeStypeChange with
			// SelectorLoadedEventArgs, and Change runs doStypeChange; the handler names say stype
			// while the control is named Subsite.
			this.Subsite.SelectorLoaded += new System.EventHandler<Galbenia.Windows.Controls.SelectorLoadedEventArgs>(action.beforeStypeChange);
			this.Subsite.Change += new System.EventHandler(action.doStypeChange);
			this.IfDefaultWxpay.Change += new System.EventHandler(action.doDefaultChange);
			this.Atype.Change += new System.EventHandler(action.doAtypeChange);
			// The grid's NewRecord event goes to doNewRecord with DataGridNewRecordEventArgs,
			// while edits in either selector column go to doPOSChange with ColumnChangeEventArgs.
			this.grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
			__卍grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPOSChange);
			__卍grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPOSChange);
			// btnOk is a field here, unlike the forms that keep their confirm button as a local,
			// and its click runs doOk.
			this.btnOk.Click += new System.EventHandler(action.doOk);
		}
		#endregion
	}
}
