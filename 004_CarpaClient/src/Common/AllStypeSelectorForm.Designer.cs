namespace CarpaClient.Common {
	using System;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class AllStypeSelectorForm : Form {
		protected override void InitializeAction() {
			sysInputCount = base.GetControl<Galbenia.Windows.Controls.HiddenField>("sysInputCount");
			filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			var _action = ((AllStypeSelectorAction)(this.Action));
			this.Loading += _action.onLoading;
			filter.EnterPress += _action.doFilter;
			__button1.Click += _action.doFilter;
			grid.RowEnterPress += _action.doEnterPress;
			grid.LayerChanging += _action.DoLayerChanging;
			__卍grid卍multiSelectColumn1.Change += _action.doCheckBox;
			__button2.Click += _action.doBtnSelectClick;
		}
		internal Galbenia.Windows.Controls.HiddenField sysInputCount;
		internal Galbenia.Windows.Controls.TextEdit filter;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
	}
}
