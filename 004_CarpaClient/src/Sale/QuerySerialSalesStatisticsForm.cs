using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
	/// <summary>
	/// The query conditions of the serial-number sales statistics (Sale/QuerySerialSalesStatistics.gaml),
	/// after the serial filter form: the date range, the serial number box, the hidden name of the table
	/// that holds a batch of serials; confirm and batch input run the action's handlers.
	/// </summary>
	public class QuerySerialSalesStatisticsForm : Form
	{
		internal DateEdit startDate;
		internal DateEdit endDate;
		internal TextEdit serialnumber;
		internal HiddenField tablename;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.startDate = this.GetControl<DateEdit>("startDate");
			this.endDate = this.GetControl<DateEdit>("endDate");
			this.serialnumber = this.GetControl<TextEdit>("serialnumber");
			this.tablename = this.GetControl<HiddenField>("tablename");
			Button __button1 = this.GetControl<Button>("__button1");
			Button __button2 = this.GetControl<Button>("__button2");
			QuerySerialSalesStatisticsAction act = (QuerySerialSalesStatisticsAction)this.Action;
			__button1.Click += new System.EventHandler(act.dobatchInput);
			__button2.Click += new System.EventHandler(act.doConfirm);
		}
	}
}
