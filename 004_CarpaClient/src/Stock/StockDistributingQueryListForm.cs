/*
 * Looks up the grid, report action, spacer and query button by name. It then routes the query
 * button's click to doQuery on the StockDistributingQueryListAction in base.Action.
 */
namespace CarpaClient.Stock
{
	using CarpaClient;
	using Galbenia.Windows.Controls;
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using CarpaServer.Proxy;



	public class StockDistributingQueryListForm : Form
	{
	internal XWGrid grid;
		internal ReportAction voucher;
		internal HSpacer printPannel;
		internal Button btnQuery;
	protected override void InitializeAction() {
		this.grid = this.GetControl<XWGrid>("grid");
		this.voucher = this.GetControl<ReportAction>("voucher");
		this.printPannel = this.GetControl<HSpacer>("printPannel");
		this.btnQuery = this.GetControl<Button>("btnQuery");
// Handlers are attached with +=, so running this method a second time would add a second
// subscription.
StockDistributingQueryListAction action = (StockDistributingQueryListAction)base.Action;
this.btnQuery.Click += new System.EventHandler(action.doQuery);
		}
	}
}
