/*
 * Gathers the controls of an input form into fields and connects only the OK button, to the
 * EmployerSaletypeAnalysisInputAction's confirm handler. The panel, grid, date edits, selectors
 * and other buttons are looked up but get no handlers in this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Sale
{
	public class EmployerSaletypeAnalysisInputForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// The scheme panel, its grid and the save, delete, show and default buttons are only
		/// captured here; nothing in this method reacts to their clicks.
		/// </summary>
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		/// <summary>
		/// The two date edits are only held in fields, and this form makes no check that the start
		/// date comes before the end date.
		/// </summary>
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.XWSelectorEdit stype;
		internal Galbenia.Windows.Controls.XWSelectorEdit btype;
		internal Galbenia.Windows.Controls.Button defaultScheme;
		internal Galbenia.Windows.Controls.Button btnOk;

		protected override void InitializeAction()
		{
			schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			stype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			btype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btype");
			defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			// Because the cast comes after all lookups, a wrong Action type fails only once every
			// field has been assigned.
			EmployerSaletypeAnalysisInputAction action = (EmployerSaletypeAnalysisInputAction)Action;
			btnOk.Click += action.doConfirm;
		}
	}
}
