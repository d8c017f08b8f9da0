/*
 * Wires a filterable, layered selector grid to AssistCheckItemsDetailSelectorAction. After
 * fetching the query box, grid, layer buttons and two keyed buttons, it sends filter requests, row
 * Enter, layer changes, double-clicks and confirm clicks to the action.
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
	/// 辅助核算选择表单类。
	/// </summary>
	public class AssistCheckItemsDetailSelectorForm : Form {
		internal Galbenia.Windows.Controls.TextEdit txtQuery ;
		internal Galbenia.Windows.Controls.XWGrid grid ;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre ;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.txtQuery = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtQuery") ;
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre") ;
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext") ;
			Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2") ;

			AssistCheckItemsDetailSelectorAction action = (AssistCheckItemsDetailSelectorAction)this.Action ;
			// Enter in txtQuery and a click on __button1 both run doFilter.
			this.txtQuery.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter) ;
			_button.Click += new EventHandler(action.doFilter) ;
			// RowEnterPress hands doEnterPress a CancelEventArgs.
			this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress) ;
			// LayerChanging goes to DoLayerChanging with XWGridLayerChangingEventArgs. btnPre and
			// btnNext themselves get no handler.
			this.grid.LayerChanging += new EventHandler<XWGridLayerChangingEventArgs>(action.DoLayerChanging) ;
			this.grid.RowDoubleClick += new EventHandler(action.doRowDbClick) ;
			// Double-click runs doRowDbClick and __button2 runs doConfirm, so these are two
			// handlers, not one.
			_button1.Click += new EventHandler(action.doConfirm) ;
		}
	}
}
