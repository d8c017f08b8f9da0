/*
 * Connects a query-input form's controls to typed fields and routes its confirm button to the
 * action object. InitializeAction looks up nineteen controls by string key and stores each in its
 * field. It then casts the form's Action to SaleOrderCollectQueryInputAction and attaches
 * act.doConfirm to btnOk.Click. Only btnOk gets a handler here. This method attaches nothing to
 * the scheme buttons, the date editors or the selectors.
 */
namespace CarpaClient.Stat
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;

    using CarpaClient.Utils;
    using System.Runtime.Serialization.Json;

	public class SaleOrderCollectQueryInputForm : global::Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// These fields are internal, so code in the same assembly can read them directly once
		/// InitializeAction has filled them.
		/// </summary>
		internal global::Galbenia.Windows.Controls.HiddenField pcid;
		internal global::Galbenia.Windows.Controls.Label lblReport;
		internal global::Galbenia.Windows.Controls.VPanel schemePanel;
		internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal global::Galbenia.Windows.Controls.Button saveAsScheme;
		internal global::Galbenia.Windows.Controls.Button delectScheme;
		internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
		/// <summary>
		/// startData and endData are two DateEdit controls fetched by separate keys. Nothing here
		/// relates the two dates or checks them against each other.
		/// </summary>
		internal global::Galbenia.Windows.Controls.DateEdit startData;
		internal global::Galbenia.Windows.Controls.DateEdit endData;
		internal global::Galbenia.Windows.Controls.HPanel stypePanel;
		/// <summary>
		/// Seven XWSelectorEdit fields follow. Each one is filled from the string key given in its
		/// own lookup below.
		/// </summary>
		internal global::Galbenia.Windows.Controls.XWSelectorEdit stype;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit selectptypecategory;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit ptype;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit btype;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit etype;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit ktype;
		internal global::Galbenia.Windows.Controls.XWSelectorEdit dtype;
		internal global::Galbenia.Windows.Controls.Button defaultScheme;
		internal global::Galbenia.Windows.Controls.Button btnOk;

		[global::System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.pcid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("pcid");
			this.lblReport = base.GetControl<global::Galbenia.Windows.Controls.Label>("lblReport");
			this.schemePanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
			this.SchemeGrid = base.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			this.saveAsScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
			this.delectScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
			this.showScheme = base.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
			this.startData = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startData");
			this.endData = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("endData");
			this.stypePanel = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stype = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			this.selectptypecategory = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("selectptypecategory");
			this.ptype = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
			this.btype = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("btype");
			this.etype = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("etype");
			this.ktype = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ktype");
			this.dtype = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("dtype");
			this.defaultScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
			this.btnOk = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
			// The cast throws InvalidCastException if Action is of another type, so this form
			// works only with a SaleOrderCollectQueryInputAction. The subscription below needs
			// btnOk already set by its lookup.
			SaleOrderCollectQueryInputAction act = (SaleOrderCollectQueryInputAction)base.Action;
			// Each += adds a new subscription. If InitializeAction ran twice, doConfirm would run
			// twice per click.
			btnOk.Click += act.doConfirm;
		}
	}
}
