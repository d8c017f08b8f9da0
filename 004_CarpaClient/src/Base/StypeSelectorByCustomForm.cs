/*
 * Hooks a search-and-select form to StypeSelectorByCustomAction. Pressing Enter in the filter runs
 * doSearch and __button1 runs doSearchData. A grid double-click runs doRowDbl_Click and __button2
 * runs doBtnSelectClick.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows;

namespace CarpaClient.Base
{
	public class StypeSelectorByCustomForm : Form
	{
		internal HPanel SearchPnl;
		internal TextEdit filter;
		internal XWGrid grid;
		internal XWPrevLayerButton btnPre;
		internal XWNextLayerButton btnNext;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//指定部件
			SearchPnl = GetControl<HPanel>("SearchPnl");
			filter = GetControl<TextEdit>("filter");
			Button __button1=GetControl<Button>("__button1");
			grid = GetControl<XWGrid>("grid");
			btnPre = GetControl<XWPrevLayerButton>("btnPre");
			btnNext = GetControl<XWNextLayerButton>("btnNext");
			Button __button2=GetControl<Button>("__button2");

			//定义行为（设置事件处理函数）
			StypeSelectorByCustomAction action=(StypeSelectorByCustomAction)this.Action;
			// EnterPress uses EventHandler<EnterPressEventArgs>, so doSearch needs that signature
			// and is a different method from the button's doSearchData.
			this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doSearch);
			__button1.Click += new EventHandler(action.doSearchData);
			this.grid.RowDoubleClick += new EventHandler(action.doRowDbl_Click);
			__button2.Click += new EventHandler(action.doBtnSelectClick);
		}
	}
}
