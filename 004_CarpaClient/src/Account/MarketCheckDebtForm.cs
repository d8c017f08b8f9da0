/*
 * Binds a date-range query screen to its MarketCheckDebtAction: InitializeAction fetches two
 * DateEdit controls, a grid and two buttons by string key, then sends the query button's click to
 * doStat and the bill button's click to doShowBill.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
	public class MarketCheckDebtForm : Form
	{
	    internal DateEdit startdate;
	    internal DateEdit enddate;
	    internal Button btnQuery;
	    internal XWGrid grid;
	    internal Button btnBill;

	    protected override void InitializeAction()
		{
                this.startdate = GetControl<DateEdit>("startdate");
                this.enddate = GetControl<DateEdit>("enddate");
                this.btnQuery = GetControl<Button>("btnQuery");
                this.grid = GetControl<XWGrid>("grid");
                this.btnBill = GetControl<Button>("btnBill");
                MarketCheckDebtAction mAction = (MarketCheckDebtAction)Action;
                this.btnQuery.Click += new EventHandler(mAction.doStat);
                this.btnBill.Click += new EventHandler(mAction.doShowBill);
		}
	}
}
