/*
 * Sets up a multi-select search form for SearchMoreInfoByNewTCAction. InitializeAction fetches the
 * hidden SelectList, the filter box, the grid with its multi-select column, the layer buttons,
 * btnAll and two keyed buttons. It then routes filtering, grid binding, row and layer events,
 * checkbox changes and the remaining buttons to the action.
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

namespace CarpaClient.Common {
	/// <summary>
	/// 按任意字段多选表单类。
	/// </summary>
	public class SearchMoreInfoByNewTCForm : Form {
		/// <summary>
		/// SelectList is a HiddenField and is only assigned in this method.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField SelectList ;
		internal Galbenia.Windows.Controls.TextEdit filter ;
		internal Galbenia.Windows.Controls.XWGrid grid ;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre ;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext ;
		internal Galbenia.Windows.Controls.Button btnAll ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.SelectList = this.GetControl<Galbenia.Windows.Controls.HiddenField>("SelectList") ;
			this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter") ;
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			// The multi-select column is looked up with its own composite key after the grid and
			// kept as a local. Its Change event is its only use here.
			Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1") ;
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre") ;
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext") ;
			this.btnAll = this.GetControl<Galbenia.Windows.Controls.Button>("btnAll") ;
			Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2") ;

			SearchMoreInfoByNewTCAction action = (SearchMoreInfoByNewTCAction)this.Action ;
			this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter) ;
			_button.Click += new EventHandler(action.doFilter) ;
			// BeforeDataBind runs doBindHistoryData and AfterDataBind runs doBinded, so the action
			// gets a call on each side of every grid bind.
			this.grid.BeforeDataBind += new EventHandler(action.doBindHistoryData) ;
			this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress) ;
			this.grid.LayerChanging += new EventHandler<XWGridLayerChangingEventArgs>(action.DoLayerChanging) ;
			this.grid.AfterDataBind += new EventHandler(action.doBinded) ;
			this.grid.RowDoubleClick += new EventHandler(action.doSelectData) ;
			// Each change in the multi-select column reaches doCheckBox with
			// ColumnChangeEventArgs. btnAll goes to doAll and __button2 to doConfirm.
			multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckBox) ;
			this.btnAll.Click += new EventHandler(action.doAll) ;
			_button1.Click += new EventHandler(action.doConfirm) ;
		}
	}
}
