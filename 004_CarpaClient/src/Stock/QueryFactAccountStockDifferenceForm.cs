/*
 * Collects the controls of an input form into fields: a scheme panel and its buttons, three
 * selectors and a check box. It wires only btnOk, to QueryFactAccountStockDifferenceAction's
 * confirm handler. Every other control, including the scheme and default-scheme buttons, is only
 * held in a field with no event attached here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Stock
{
	public class QueryFactAccountStockDifferenceForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// This is the same set of scheme fields as in EmployerSaletypeAnalysisInputForm, and none
		/// of them is subscribed to an event in this method.
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		/// <summary>
		/// The three selectors have no change handler, so a selection reaches the action only when
		/// something reads these fields.
		/// </summary>
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeSelector;
		internal Galbenia.Windows.Controls.XWSelectorEdit ktypeSelector;
		internal Galbenia.Windows.Controls.XWSelectorEdit ptypeSelector;
		/// <summary>
		/// isshowstop is a check box with no Click or Change handler here, so its state is only
		/// read, not reacted to.
		/// </summary>
		internal Galbenia.Windows.Controls.CheckBox isshowstop;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		internal Galbenia.Windows.Controls.Button btnOk;

		protected override void InitializeAction()
		{
			schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			stypeSelector = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeSelector");
			ktypeSelector = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeSelector");
			ptypeSelector = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeSelector");
			isshowstop = GetControl<Galbenia.Windows.Controls.CheckBox>("isshowstop");
			defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			QueryFactAccountStockDifferenceAction action = (QueryFactAccountStockDifferenceAction)Action;
			// Confirm is the only event this method subscribes, so nothing here reacts before the
			// OK button is clicked.
			btnOk.Click += action.doConfirm;
		}
	}
}
