/*
 * Looks up twelve named controls, stores them in typed fields and connects three events to the
 * form's SaleCostCxInputAction. The selector held in test gets two handlers: doBillSelect for its
 * button click and doBillSelectSelected for its SelectorSelected event. A button found under
 * "__button1" and kept only in a local runs doConfirm. The lookups finish before the cast and the
 * subscriptions, because the handler lines dereference the fields.
 */
using System;
using SelneFen.Sale;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Diagnostics;

namespace CarpaClient.Sale
{
	public class SaleCostCxInputForm : Form
	{
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
		/// <summary>
		/// Unlike the XWSelectorEdit fields, this is a plain SelectorEdit. It is the only field
		/// whose events are wired in InitializeAction.
		/// </summary>
		internal Galbenia.Windows.Controls.SelectorEdit test;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			this.btypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
			this.etypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
			this.ktypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
			// test must be assigned before the subscriptions below, which dereference it. Moving
			// them above this line would throw NullReferenceException.
			this.test = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("test");
			this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			SaleCostCxInputAction action = (SaleCostCxInputAction)this.Action;

			// The button click and the selection are two separate events on the same selector, so
			// each handler runs on its own trigger.
			this.test.ButtonClick += new System.EventHandler(action.doBillSelect);
			// doBillSelectSelected is bound through EventHandler<SelectorSelectedEventArgs>, so it
			// receives the selector's own argument type. doBillSelect on the line above gets plain
			// EventArgs.
			this.test.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBillSelectSelected);
			button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
