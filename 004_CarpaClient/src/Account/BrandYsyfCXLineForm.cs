/*
 * Wires this list form. InitializeAction fetches three labels and the grid into fields, fetches
 * two keyed buttons as locals, and then hands grid double-clicks and button clicks to
 * BrandYsyfCXLineAction.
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
	/// 品牌业绩明细表表单类。
	/// </summary>
	public class BrandYsyfCXLineForm : Form {
		internal Galbenia.Windows.Controls.Label startdate ;
		internal Galbenia.Windows.Controls.Label enddate ;
		internal Galbenia.Windows.Controls.Label stype ;
		internal Galbenia.Windows.Controls.XWGrid grid ;

		/// <summary>
		/// 初始化表单动作指派。
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			// Each key passed to GetControl matches the field it fills. These lookups must precede
			// the subscriptions, since an unassigned field is null.
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate") ;
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate") ;
			this.stype = this.GetControl<Galbenia.Windows.Controls.Label>("stype") ;
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid") ;
			Galbenia.Windows.Controls.Button _button = this.GetControl<Galbenia.Windows.Controls.Button>("__button1") ;
			Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2") ;

			BrandYsyfCXLineAction action = (BrandYsyfCXLineAction)this.Action ;
			// Double-clicking a row and clicking __button2 both run doShowDetail, while __button1
			// runs doInput. The three labels get no handler here.
			this.grid.RowDoubleClick += new EventHandler(action.doShowDetail) ;
			_button.Click += new EventHandler(action.doInput) ;
			_button1.Click += new EventHandler(action.doShowDetail) ;
		}
	}
}
