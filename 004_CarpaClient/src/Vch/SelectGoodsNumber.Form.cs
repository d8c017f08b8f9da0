/*
 * Looks up each named control of the goods-number picker by its string key, casts the form's
 * Action to SelectGoodsNumberAction and subscribes its handlers to the controls' events. All
 * lookups come before any subscription, because attaching a handler to a field still null would
 * throw a NullReferenceException.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using CarpaClient.Controls;
using CarpaClient;
namespace CarpaClient.Vch {
    public class SelectGoodsNumberForm : Form {
		internal HiddenField DateNow;

		internal HiddenField IfSale;

		internal TextLabel Ptype;

		internal TextLabel Stock;

		internal CheckBox SelectedQty;

		internal HPanel querygoodsnumber;

		internal TextEdit filter;

		internal Button ShowAllBtn;

		internal XWGrid Grid;

		internal HBlock footlable;

		internal Button OK;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.DateNow = this.GetControl<HiddenField>("DateNow");
			this.IfSale = this.GetControl<HiddenField>("IfSale");
			this.Ptype = this.GetControl<TextLabel>("Ptype");
			this.Stock = this.GetControl<TextLabel>("Stock");
			this.SelectedQty = this.GetControl<CheckBox>("SelectedQty");
			this.querygoodsnumber = this.GetControl<HPanel>("querygoodsnumber");
			this.filter = this.GetControl<TextEdit>("filter");
			// The unnamed filter button and the grid's multi-select column are kept only in
			// locals, since they are needed just to attach handlers.
			Button __button1 = this.GetControl<Button>("__button1");
			this.ShowAllBtn = this.GetControl<Button>("ShowAllBtn");
			this.Grid = this.GetControl<XWGrid>("Grid");
			MultiSelectColumn __卍Grid卍multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍Grid卍multiSelectColumn1");
			this.footlable = this.GetControl<HBlock>("footlable");
			this.OK = this.GetControl<Button>("OK");
			// The cast throws InvalidCastException if the Action is any other type.
			SelectGoodsNumberAction __action = ((SelectGoodsNumberAction)(this.Action));
			// Pressing Enter in the filter box and clicking the unnamed button both run doFilter.
			this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doFilter);
			__button1.Click += new System.EventHandler(__action.doFilter);
			this.ShowAllBtn.Click += new System.EventHandler(__action.ShowAll);
			// A row double-click and the OK button share doConfirm, so a change there affects
			// both.
			this.Grid.RowDoubleClick += new System.EventHandler(__action.doConfirm);
			this.Grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__action.doRowRendering);
			this.Grid.AfterDataBind += new System.EventHandler(__action.doAfterDataBind);
			__卍Grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doChkChecked);
			this.OK.Click += new System.EventHandler(__action.doConfirm);
		}
    }
}
