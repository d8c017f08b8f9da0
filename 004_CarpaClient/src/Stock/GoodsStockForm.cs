/*
 * Binds a goods stock screen to GoodsStockAction. InitializeAction resolves the filters (Branch,
 * mKtype, mPtype, priceType, EntryCode, and the ContainStop and Showzero check boxes), the grid
 * and seven buttons. It then gives each button its own action method. Five buttons are held only
 * as locals, while btnGoodsFenBu and btnPtypeDetail are kept in fields. No filter control has a
 * change handler here.
 */
namespace CarpaClient.Stock
{
	using System;
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Markup;
	using System.Windows.Media.Animation;
	using System.Windows.Resources;
	using System.Windows.Threading;
	using Carpa;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;

	public class GoodsStockForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
		internal Galbenia.Windows.Controls.XWSelectorEdit mKtype;
		/// <summary>
		/// ContainStop and Showzero are check boxes with no Change handler, so toggling them raises
		/// nothing the action handles.
		/// </summary>
		internal Galbenia.Windows.Controls.CheckBox ContainStop;
		internal Galbenia.Windows.Controls.CheckBox Showzero;
		internal Galbenia.Windows.Controls.XWSelectorEdit mPtype;
		internal Galbenia.Windows.Controls.DropDownEdit priceType;
		/// <summary>
		/// EntryCode is a TextEdit with no EnterPress or Change handler here.
		/// </summary>
		internal Galbenia.Windows.Controls.TextEdit EntryCode;
		internal Galbenia.Windows.Controls.XWGrid grid;
		/// <summary>
		/// btnGoodsFenBu and btnPtypeDetail are the only buttons stored in fields, so code
		/// elsewhere in the assembly can reach them.
		/// </summary>
		internal Galbenia.Windows.Controls.Button btnGoodsFenBu;
		internal Galbenia.Windows.Controls.Button btnPtypeDetail;

[System.Diagnostics.DebuggerNonUserCode]
protected override void InitializeAction()
		{
			this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
			this.mKtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mKtype");
			this.ContainStop = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ContainStop");
			this.Showzero = base.GetControl<Galbenia.Windows.Controls.CheckBox>("Showzero");
			this.mPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("mPtype");
			this.priceType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("priceType");
			this.EntryCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("EntryCode");
			Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			this.btnGoodsFenBu = base.GetControl<Galbenia.Windows.Controls.Button>("btnGoodsFenBu");
			this.btnPtypeDetail = base.GetControl<Galbenia.Windows.Controls.Button>("btnPtypeDetail");
			// button4 and button5 are fetched after the two named buttons and kept only as locals.
			Galbenia.Windows.Controls.Button button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
			Galbenia.Windows.Controls.Button button5 = base.GetControl<Galbenia.Windows.Controls.Button>("__button5");
			// The cast throws InvalidCastException if base.Action is not a GoodsStockAction.
			GoodsStockAction action = (GoodsStockAction)base.Action;
			button1.Click += new System.EventHandler(action.ShowData);
			button2.Click += new System.EventHandler(action.ShowList);
			button3.Click += new System.EventHandler(action.ShowDetail);
			// GoodsDst and GoodsDetail run from the two named buttons.
			this.btnGoodsFenBu.Click += new System.EventHandler(action.GoodsDst);
			this.btnPtypeDetail.Click += new System.EventHandler(action.GoodsDetail);
			// button4 calls Detail, a method separate from ShowDetail on button3 and GoodsDetail
			// on btnPtypeDetail.
			button4.Click += new System.EventHandler(action.Detail);
			// button5 calls doHistoryGoods and is the last subscription made.
			button5.Click += new System.EventHandler(action.doHistoryGoods);
		}
	}
}
