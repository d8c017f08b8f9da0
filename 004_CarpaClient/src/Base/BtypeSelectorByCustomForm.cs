/*
 * Connects the selector form's search panel, filter box, grid and layer buttons to
 * BtypeSelectorByCustomAction. Controls are fetched by key first. Search, double-click and select
 * events are then routed to the action. The panel and the layer buttons get no handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Controls;
using CarpaClient.Utils;
using Carpa;
using Carpa.Silverlight.Framework;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
	/// <summary>
	/// 往来单位选择表单类。
	/// </summary>
	public class BtypeSelectorByCustomForm : Form {
		internal Galbenia.Windows.Controls.HPanel SearchPnl ;
		internal Galbenia.Windows.Controls.TextEdit filter ;
		internal Galbenia.Windows.Controls.XWGrid grid ;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre ;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.SearchPnl = this.GetControl<Galbenia.Windows.Controls.HPanel>("SearchPnl") ;
			this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter") ;
			// __button1 is fetched between filter and grid and is kept only as a local.
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre") ;
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext") ;
			Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2") ;

			BtypeSelectorByCustomAction action = (BtypeSelectorByCustomAction)this.Action ;
			// Pressing Enter in filter and clicking __button1 call different handlers, doSearch
			// and doSearchData, with different argument types.
			this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doSearch) ;
			_button.Click += new EventHandler(action.doSearchData) ;
			// Row double-click and __button2 also use separate handlers, doRowDbl_Click and
			// doBtnSelectClick.
			this.grid.RowDoubleClick += new EventHandler(action.doRowDbl_Click) ;
			_button1.Click += new EventHandler(action.doBtnSelectClick) ;
		}
	}
}
