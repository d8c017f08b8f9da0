/*
 * Binds a grid form's controls to fields and routes its load, query, grid-edit and two button
 * events to StockAlertSetDgAction. InitializeAction fetches eleven field controls, plus three grid
 * number columns that are kept only in locals. It then casts the form's Action and attaches the
 * handlers. All three columns share one change handler, act.dochange.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Galbenia.Windows.Controls;
    using CarpaClient.Utils;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;


	public class StockAlertSetDgForm : global::Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// The five hidden fields are fetched but receive no handler in this method. Other code
		/// reaches them only through these internal fields.
		/// </summary>
		internal global::Galbenia.Windows.Controls.HiddenField ptypeid;
		internal global::Galbenia.Windows.Controls.HiddenField usercode;
		internal global::Galbenia.Windows.Controls.HiddenField fullname;
		internal global::Galbenia.Windows.Controls.HiddenField fusercode;
		internal global::Galbenia.Windows.Controls.HiddenField ffullname;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
		internal global::Galbenia.Windows.Controls.Button btnQuery;
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		internal global::Galbenia.Windows.Controls.Button btnPre;
		internal global::Galbenia.Windows.Controls.Button btnNext;

		[global::System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.ptypeid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ptypeid");
			this.usercode = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("usercode");
			this.fullname = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("fullname");
			this.fusercode = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("fusercode");
			this.ffullname = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ffullname");
			this.stypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.ktypeFullName = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
			this.btnQuery = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnQuery");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			// The three number columns are held in locals, not fields, so no other member of this
			// class can refer to them by name after InitializeAction returns.
			global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn1 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
			global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn2 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
			global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn3 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn3");
			this.btnPre = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnPre");
			this.btnNext = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnNext");
			StockAlertSetDgAction act = (StockAlertSetDgAction)base.Action;
			// This form subscribes to Loaded, not Loading, so doFormLoaded runs on the Loaded
			// event.
			this.Loaded += act.doFormLoaded;
			btnQuery.Click += act.doQuery;
			// One dochange handler receives the Change events of all three columns. It can tell
			// them apart only through its sender or event arguments.
			__卍grid卍xWNumberColumn1.Change += act.dochange;
			__卍grid卍xWNumberColumn2.Change += act.dochange;
			__卍grid卍xWNumberColumn3.Change += act.dochange;
			// btnPre runs doSetInput and btnNext runs doPlSet. The handler names do not follow the
			// button names, so check these two lines before changing either button.
			btnPre.Click += act.doSetInput;
			btnNext.Click += act.doPlSet;
		}
	}
}
