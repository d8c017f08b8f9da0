/*
 * Wires a layered, filterable selection grid to a NewAtypeSelectByParenetAction. Controls are
 * fetched by name, and the filter box and its button share doFilter. Grid double clicks, layer
 * changes, row checks and the select button each reach their own handler on the action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Common
{
    public class NewAtypeSelectByParenetForm : Form
    {
		internal HiddenField mAty;
		internal HiddenField ifmult;
		internal TextEdit filter;
		internal XWGrid grid;
		internal XWPrevLayerButton btnPre;
		internal XWNextLayerButton btnNext;

		public NewAtypeSelectByParenetForm()
		{
		}

		protected override void InitializeAction()
		{
			mAty = GetControl<HiddenField>("mAty");
			ifmult = GetControl<HiddenField>("ifmult");
			filter = GetControl<TextEdit>("filter");
			// The two buttons without fields are kept as locals: __button1 runs the filter and
			// __button2 runs the selection.
			Button filterButton = GetControl<Button>("__button1");
			grid = GetControl<XWGrid>("grid");
			MultiSelectColumn selectColumn = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			btnPre = GetControl<XWPrevLayerButton>("btnPre");
			btnNext = GetControl<XWNextLayerButton>("btnNext");
			Button selectButton = GetControl<Button>("__button2");

			var action = (NewAtypeSelectByParenetAction)base.Action;
			// Enter in the filter box and the filter button both call doFilter, so both take the
			// same filter path.
			filter.EnterPress += action.doFilter;
			filterButton.Click += action.doFilter;
			// The double click goes through NonNextLayerDoubleClick and layer moves through
			// LayerChanging, each to a separate handler; btnPre and btnNext get no handler here.
			grid.NonNextLayerDoubleClick += action.doRowDbl_Click;
			grid.LayerChanging += action.doLayerChanging;
			selectColumn.Change += action.doCheckSelect;
			selectButton.Click += action.doBtnSelectClick;
		}
    }
}
