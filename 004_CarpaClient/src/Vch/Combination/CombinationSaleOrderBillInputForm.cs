/*
 * Input dialog for a combination sale order bill. It resolves a scheme panel with its grid and
 * buttons, a date range, an stype panel and six selector editors. It then subscribes only the
 * unnamed confirm button, to CombinationSaleOrderBillInputAction.doConfirm. The scheme buttons and
 * the editors get no handlers in this method. They are kept as internal fields, so code in the
 * same assembly that holds the form can read them or wire them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch.Combination
{
	public class CombinationSaleOrderBillInputForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// billtype and pcid are hidden fields, holding values that are not displayed.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField billtype;
		internal Galbenia.Windows.Controls.HiddenField pcid;
		internal Galbenia.Windows.Controls.Label repLabel;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		/// <summary>
		/// SchemeGrid is typed as the plain DataGrid, not XWGrid, so only DataGrid members are
		/// available through this field.
		/// </summary>
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		/// <summary>
		/// showScheme is a SpeedButton, unlike the other scheme buttons, which are plain Buttons.
		/// </summary>
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		/// <summary>
		/// The start and end date editors are separate controls; nothing in this class ties one to
		/// the other.
		/// </summary>
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
		internal Galbenia.Windows.Controls.Button defaultScheme;

		protected override void InitializeAction()
		{
			billtype = GetControl<Galbenia.Windows.Controls.HiddenField>("billtype");
			pcid = GetControl<Galbenia.Windows.Controls.HiddenField>("pcid");
			repLabel = GetControl<Galbenia.Windows.Controls.Label>("repLabel");
			schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			ptypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
			btypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
			etypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
			ktypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
			dtypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
			defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			// The confirm button is a local fetched by its designer name, so outside this method
			// it can only be reached through the Click subscription below.
			Galbenia.Windows.Controls.Button btnConfirm = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			// If Action is not this type the cast throws and the confirm button stays unwired.
			CombinationSaleOrderBillInputAction action = (CombinationSaleOrderBillInputAction)base.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)btnConfirm).Click += action.doConfirm;
		}

		/// <summary>
		/// Empty; all setup runs in InitializeAction.
		/// </summary>
		public CombinationSaleOrderBillInputForm()
		{
		}
	}
} 
