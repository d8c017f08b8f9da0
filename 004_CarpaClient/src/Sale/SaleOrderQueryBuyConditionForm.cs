/*
 * Prepares a query condition form by fetching fourteen controls into fields. These are a scheme
 * panel and grid, scheme buttons, a speed button, four date editors, a selector, two drop-downs
 * and OK. Only the OK button is wired here, to doConfirm on the SaleOrderQueryBuyConditionAction.
 * All the other controls are only stored, with no handlers in this method.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Controls;

namespace CarpaClient.Sale 
{
	public class SaleOrderQueryBuyConditionForm : Form 
	{
		protected override void InitializeAction()
		{
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			// SchemeGrid is fetched as the base DataGrid, unlike the grids in the other forms,
			// which come back as XWGrid or FXGrid.
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			// Two pairs of date editors are kept, inputStartDate with inputEndDate and startdate
			// with enddate, and neither pair gets a handler here.
			this.inputStartDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("inputStartDate");
			this.inputEndDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("inputEndDate");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.ptype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
			this.cid = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("cid");
			this.radioname = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("radioname");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			
			SaleOrderQueryBuyConditionAction __action = (SaleOrderQueryBuyConditionAction)this.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnOk).Click += new System.EventHandler(__action.doConfirm);
		}

        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit inputStartDate;
        internal Galbenia.Windows.Controls.DateEdit inputEndDate;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
        internal Galbenia.Windows.Controls.DropDownEdit cid;
        internal Galbenia.Windows.Controls.DropDownEdit radioname;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;
    }
}
