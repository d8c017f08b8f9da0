/*
 * Binds a selector form's hidden fields, two radio buttons, a checkbox, a grid and the grid's
 * multi-select column to MultiEmployeeSelectorAction. Both radio buttons share one click handler.
 * The grid reports Enter presses, data binding and layer changes, and a separate unnamed button
 * confirms.
 */
using Galbenia.Windows.Controls;
using System.ComponentModel;
namespace CarpaClient.Common
{
	public class MultiEmployeeSelectorForm : Form
	{
		internal HiddenField startdate;
		internal HiddenField enddate;
		internal HiddenField sysInputCount;
		internal HiddenField typeid;
		internal HiddenField fullname;
		internal RadioButton ys;
		internal RadioButton yf;
		internal CheckBox bhys;
		internal XWGrid grid;
		internal XWNextLayerButton btnNext;
		protected override void InitializeAction()
		{
			this.startdate = (base.GetControl<HiddenField>("startdate"));
			this.enddate = (base.GetControl<HiddenField>("enddate"));
			this.sysInputCount = (base.GetControl<HiddenField>("sysInputCount"));
			this.typeid = (base.GetControl<HiddenField>("typeid"));
			this.fullname = (base.GetControl<HiddenField>("fullname"));
			this.ys = (base.GetControl<RadioButton>("ys"));
			this.yf = (base.GetControl<RadioButton>("yf"));
			this.bhys = (base.GetControl<CheckBox>("bhys"));
			this.grid = (base.GetControl<XWGrid>("grid"));
			// The multi-select column is looked up under a name that embeds the grid's name, and
			// it is not kept in a field. Its Change event, carrying ColumnChangeEventArgs, goes to
			// doCheckBox.
			MultiSelectColumn multiSelectColumn = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			this.btnNext = (base.GetControl<XWNextLayerButton>("btnNext"));
			Button button = base.GetControl<Button>("__button1");
			MultiEmployeeSelectorAction action = (MultiEmployeeSelectorAction)base.Action;
			this.ys.Click += new System.EventHandler(action.doRadClick);
			// ys and yf both call doRadClick, so the handler receives either radio button as its
			// sender.
			this.yf.Click += new System.EventHandler(action.doRadClick);
			this.grid.RowEnterPress += new System.EventHandler<CancelEventArgs>(action.doRowEnterPress);
			this.grid.BeforeDataBind += new System.EventHandler(action.doBindHistoryData);
			this.grid.LayerChanging += new System.EventHandler<XWGridLayerChangingEventArgs>(action.DoLayerChanging);
			multiSelectColumn.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doCheckBox);
			button.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
