/*
 * Binds a detail query screen that uses a DressGrid from CarpaClient.Controls, which is why that
 * namespace is imported, and sends its events to LoadInGoodsDetailForBillDetailAction. The date
 * range, branch, the selectors, the filter and the show-total check box are kept in fields. A
 * change of the check box goes to DoDressGridShowTotal, and the query button goes to doStat. Both
 * the grid row double-click and btnBill go to doShowBill.
 */
#pragma warning disable 1591

namespace CarpaClient.Buy
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using CarpaClient.Controls;
	
	public class LoadInGoodsDetailForBillDetailForm : Form
	{
		internal DateEdit startdate;
		internal DateEdit enddate;
		internal XWSelectorEdit Branch;
		internal XWSelectorEdit sKtype;
		internal XWSelectorEdit sVtype;
		internal XWSelectorEdit sPtype;
		internal XWSelectorEdit sBtype;
		internal DropDownEdit Filter;
		internal XWSelectorEdit sCtype;
		internal XWSelectorEdit sWtype;
		internal CheckBox DressGridShowTotal;
		/// <summary>
		/// This field is typed DressGrid, not XWGrid, so GetControl has to resolve "grid" to that
		/// type.
		/// </summary>
		internal DressGrid grid;
		internal Button btnBill;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
            this.startdate = base.GetControl<DateEdit>("startdate");
			this.enddate = base.GetControl<DateEdit>("enddate");
			this.Branch = base.GetControl<XWSelectorEdit>("Branch");
			this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
			this.sVtype = base.GetControl<XWSelectorEdit>("sVtype");
			this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
			this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
			this.Filter = base.GetControl<DropDownEdit>("Filter");
			this.sCtype = base.GetControl<XWSelectorEdit>("sCtype");
			this.sWtype = base.GetControl<XWSelectorEdit>("sWtype");
			// The show-total check box is bound before its Change handler is attached, because the
			// subscription reads this field.
			this.DressGridShowTotal = base.GetControl<CheckBox>("DressGridShowTotal");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<DressGrid>("grid");
			this.btnBill = base.GetControl<Button>("btnBill");
		    LoadInGoodsDetailForBillDetailAction formAction = (LoadInGoodsDetailForBillDetailAction)base.Action;
			this.DressGridShowTotal.Change += new System.EventHandler(formAction.DoDressGridShowTotal);
			__button1.Click += new System.EventHandler(formAction.doStat);
			// A row double-click and the btnBill click share doShowBill, so a change to that
			// handler affects both.
			this.grid.RowDoubleClick += new System.EventHandler(formAction.doShowBill);
			this.btnBill.Click += new System.EventHandler(formAction.doShowBill);
        }
	}
}
#pragma warning restore 1591
