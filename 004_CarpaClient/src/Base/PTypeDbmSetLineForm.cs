/*
 * Binds this line-setup form to PTypeDbmSetLineAction. InitializeAction fetches two hidden fields,
 * a selector edit, the grid, a spacer and three buttons. It then routes selector changes, grid
 * hover and double-click, and four button clicks to separate handlers.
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
	/// 经营方式独立设置表单类。
	/// </summary>
	public class PTypeDbmSetLineForm : Form {
		internal Galbenia.Windows.Controls.HiddenField btypeid ;
		internal Galbenia.Windows.Controls.HiddenField mqx ;
		internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName ;
		internal Galbenia.Windows.Controls.XWGrid grid ;
		internal Galbenia.Windows.Controls.HSpacer printPannel ;
		internal Galbenia.Windows.Controls.Button btnModify ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			// btypeid, mqx and printPannel are assigned but receive no handler in this method.
			this.btypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeid") ;
			this.mqx = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mqx") ;
			this.btypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName") ;
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel") ;
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;
			this.btnModify = this.GetControl<Galbenia.Windows.Controls.Button>("btnModify") ;
			Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2") ;
			Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3") ;

			PTypeDbmSetLineAction action = (PTypeDbmSetLineAction)this.Action ;
			// Each Change of btypeFullName runs doChangeBType, so picking a different selector
			// value triggers that handler.
			this.btypeFullName.Change += new EventHandler(action.doChangeBType) ;
			this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doMouseEnter) ;
			this.grid.RowDoubleClick += new EventHandler(action.doRowDoubleClick) ;
			// The keyed buttons map by lookup order: __button1 to doFilter, __button2 to doCopy
			// and __button3 to doClear. btnModify, fetched between them, goes to doModify.
			_button.Click += new EventHandler(action.doFilter) ;
			this.btnModify.Click += new EventHandler(action.doModify) ;
			_button1.Click += new EventHandler(action.doCopy) ;
			_button2.Click += new EventHandler(action.doClear) ;
		}
	}
}
