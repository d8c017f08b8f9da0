/*
 * Wires a coupon list's grid and toolbar buttons to CouponInfoListAction. Controls are looked up
 * by name, then load, grid, column and button events are routed to the action's handlers.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Coupon
{
	public class CouponInfoListForm : Form
	{
		internal XWGrid grid;
		internal HSpacer printPannel;
		internal Button btnCopyNew;
		internal Button btnNew;
		internal Button btnModify;
		internal Button btnDel;
		internal Button btnExclude;
		internal Button btnConvertExclude;

		#region ctor & load event

		protected override void InitializeAction()
		{
			this.grid = this.GetControl<XWGrid>("grid");
			this.printPannel = this.GetControl<HSpacer>("printPannel");
			this.btnCopyNew = this.GetControl<Button>("btnCopyNew");
			this.btnNew = this.GetControl<Button>("btnNew");
			this.btnModify = this.GetControl<Button>("btnModify");
			this.btnDel = this.GetControl<Button>("btnDel");
			this.btnExclude = this.GetControl<Button>("btnExclude");
			this.btnConvertExclude = this.GetControl<Button>("btnConvertExclude");

            // Loaded is subscribed here, so doFormLoaded only runs if Loaded fires after
            // InitializeAction.
            this.Loaded += new EventHandler(((CouponInfoListAction)this.Action).doFormLoaded);
			// Double-clicking a row and clicking btnModify both call doModify, giving modify two
			// entry points that share one handler.
			this.grid.RowDoubleClick += new EventHandler(((CouponInfoListAction)this.Action).doModify);
			// The multi-select column and __button1 have no fields and are fetched directly by
			// layout name. printPannel is looked up but gets no handler.
			this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1").Change += new EventHandler<ColumnChangeEventArgs>(((CouponInfoListAction)this.Action).doChange);
			this.GetControl<Button>("__button1").Click += new EventHandler(((CouponInfoListAction)this.Action).doInput);
			this.btnCopyNew.Click += new EventHandler(((CouponInfoListAction)this.Action).doCopyNew);
			this.btnNew.Click += new EventHandler(((CouponInfoListAction)this.Action).doNew);
			this.btnModify.Click += new EventHandler(((CouponInfoListAction)this.Action).doModify);
			this.btnDel.Click += new EventHandler(((CouponInfoListAction)this.Action).doDel);
			this.btnExclude.Click += new EventHandler(((CouponInfoListAction)this.Action).doExclude);
            this.btnConvertExclude.Click += new EventHandler(((CouponInfoListAction)this.Action).doConvertExclude);
		}
		#endregion


	}
}
