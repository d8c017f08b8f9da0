/*
 * Wires an item balance result form. The type label, the date labels and the grid are taken from
 * the layout. An unnamed button's click runs doQuery. A grid row double-click and a click on
 * showdetails both go to QueryDetails on the ItemBalanceAction.
 */
namespace CarpaClient.Account {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class ItemBalanceForm : Form {
		
		internal Galbenia.Windows.Controls.TextLabel stype;
		
		internal Galbenia.Windows.Controls.Label startdate;
		
		internal Galbenia.Windows.Controls.Label enddate;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.Button showdetails;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button1;
			__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.showdetails = this.GetControl<Galbenia.Windows.Controls.Button>("showdetails");
			ItemBalanceAction action = ((ItemBalanceAction)(base.Action));
			// Row double-click and the showdetails click share QueryDetails, so a change to that
			// handler changes both paths to the details view.
			this.grid.RowDoubleClick += new System.EventHandler(action.QueryDetails);
			__button1.Click += new System.EventHandler(action.doQuery);
			this.showdetails.Click += new System.EventHandler(action.QueryDetails);
		}
	}
}
