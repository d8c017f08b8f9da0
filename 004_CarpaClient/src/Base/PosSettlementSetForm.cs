/*
 * Binds the controls of the POS settlement form to fields by their layout names: two custom
 * settlement name and selector pairs on one tab, and the payment-type grid on another. It then
 * wires form closing, grid changes and three buttons to the attached PosSettlementSetAction, which
 * holds all the logic.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Base {
	public class PosSettlementSetForm : Galbenia.Windows.Controls.Form {
		internal Galbenia.Windows.Controls.PageControl pageControl;
		internal Galbenia.Windows.Controls.TabPage CustomSett;
		internal Galbenia.Windows.Controls.TextEdit customsettle1;
		internal Galbenia.Windows.Controls.XWSelectorEdit Customset1;
		internal Galbenia.Windows.Controls.TextEdit customsettle2;
		internal Galbenia.Windows.Controls.XWSelectorEdit Customset2;
		internal Galbenia.Windows.Controls.TabPage SettPaytypeSet;
		internal Galbenia.Windows.Controls.VPanel baseothercomment;
		internal Galbenia.Windows.Controls.XWGrid grid;
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() {
			this.pageControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("pageControl");
			this.CustomSett = this.GetControl<Galbenia.Windows.Controls.TabPage>("CustomSett");
			this.customsettle1 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("customsettle1");
			this.Customset1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Customset1");
			this.customsettle2 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("customsettle2");
			this.Customset2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Customset2");
			this.SettPaytypeSet = this.GetControl<Galbenia.Windows.Controls.TabPage>("SettPaytypeSet");
			this.baseothercomment = this.GetControl<Galbenia.Windows.Controls.VPanel>("baseothercomment");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The three buttons are kept only in locals because they are needed only to attach
			// click handlers. In order they map to move up, move down and save.
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			PosSettlementSetAction action = ((PosSettlementSetAction)(this.Action));
			// Closing goes to doFormClose, which can cancel the close to ask about unsaved
			// changes.
			this.Closing += action.doFormClose;
			// Every grid change sets the action's modified flag, so any edit makes closing prompt
			// to save.
			this.grid.Change += action.doDataChange;
			__button1.Click += action.doUpLevel;
			__button2.Click += action.doDownLevel;
			__button3.Click += action.doOk;
		}
	}
}
