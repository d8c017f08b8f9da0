/*
 * Binds a selector form made of a hidden bill type, a start and end DateEdit pair, a query button
 * and a result grid. btnQuery calls doQuery and the unnamed button calls doConfirm, both on the
 * same SelectorRecycleBillAction. The action therefore reads whatever the date fields hold at each
 * click.
 */
using Carpa.Silverlight.Framework;
using CarpaClient.QP.Vch;

using Galbenia.Windows.Controls;
using CarpaClient.Service;
namespace CarpaClient.QP.Vch
{
	public class SelectorRecycleBillForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField hdnBillType;
		internal Galbenia.Windows.Controls.DateEdit startDate;
		internal Galbenia.Windows.Controls.DateEdit endDate;
		internal Galbenia.Windows.Controls.Button btnQuery;
		internal Galbenia.Windows.Controls.XWGrid grid;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.hdnBillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnBillType");
			this.startDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
			this.endDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
			this.btnQuery = this.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

			// Both handlers belong to this one action instance, so any state it keeps between
			// doQuery and doConfirm is shared.
			SelectorRecycleBillAction action = ((SelectorRecycleBillAction)(this.Action));
			this.btnQuery.Click += new System.EventHandler(action.doQuery);
			__button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
