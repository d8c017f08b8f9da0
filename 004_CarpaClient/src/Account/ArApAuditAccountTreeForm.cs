/*
 * Connects this tree form to ArApAuditAccountTreeAction. InitializeAction first looks up each
 * control by key, keeping six as fields and three keyed buttons as locals. It then subscribes
 * action handlers to grid and button events. Grid double-clicks reported as
 * NonNextLayerDoubleClick, and clicks on the third button, both end in doShowDetail.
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

namespace CarpaClient.Account {
	/// <summary>
	/// 应收应付账龄分析树形表单类。
	/// </summary>
	public class ArApAuditAccountTreeForm : Form {
		internal Galbenia.Windows.Controls.Label startdate ;
		internal Galbenia.Windows.Controls.Label enddate ;
		internal Galbenia.Windows.Controls.TextLabel cLable ;
		internal Galbenia.Windows.Controls.XWGrid grid ;
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre ;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate") ;
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate") ;
			this.cLable = this.GetControl<Galbenia.Windows.Controls.TextLabel>("cLable") ;
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre") ;
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext") ;
			// The three buttons with keys __button1 to __button3 are kept in locals, not fields.
			// Their only role in this method is to receive the Click handlers below.
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;
			Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2") ;
			Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3") ;

			// The lookups above must come first, because the subscriptions below dereference these
			// fields, which are null until assigned.
			ArApAuditAccountTreeAction action = (ArApAuditAccountTreeAction)this.Action ;
			// The grid's NonNextLayerDoubleClick and __button3 share doShowDetail. Row mouse-enter
			// carries DataGridRowMouseEnterEventArgs to doRowMouseEnter.
			this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail) ;
			this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter) ;
			_button.Click += new EventHandler(action.doInput) ;
			_button1.Click += new EventHandler(action.doShowLine) ;
			_button2.Click += new EventHandler(action.doShowDetail) ;
		}
	}
}
