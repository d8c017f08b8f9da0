/*
 * Binds a stock-check input screen's scheme list, scheme buttons, date range, ktypeSelector and
 * three radio buttons to fields, then attaches a handler only to btnOk, which calls
 * StockCheckInputAction.doConfirm.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock {
	public class StockCheckInputForm : Form {

		VPanel schemePanel;
		DataGrid SchemeGrid;
		Button saveAsScheme;
		Button delectScheme;
		SpeedButton showScheme;
		HPanel timePanel;
		/// <summary>
		/// startTime, endTime and the three radio buttons are internal, so other types in the
		/// assembly can read the chosen dates and option.
		/// </summary>
		internal DateEdit startTime;
		internal DateEdit endTime;
		XWSelectorEdit ktypeSelector;
		internal RadioButton zc;
		internal RadioButton wx;
		internal RadioButton sc;
		Button defaultScheme;
		Button btnOk;
		
		protected override void InitializeAction(){

 			this.schemePanel=this.GetControl<VPanel>("schemePanel");  			
 			this.SchemeGrid=this.GetControl<DataGrid>("SchemeGrid");  			
 			this.saveAsScheme=this.GetControl<Button>("saveAsScheme");  			
 			this.delectScheme=this.GetControl<Button>("delectScheme");  			
 			this.showScheme=this.GetControl<SpeedButton>("showScheme");  			
 			this.timePanel=this.GetControl<HPanel>("timePanel");  			
 			this.startTime=this.GetControl<DateEdit>("startTime");  			
 			this.endTime=this.GetControl<DateEdit>("endTime");  			
 			this.ktypeSelector=this.GetControl<XWSelectorEdit>("ktypeSelector");  			
 			this.zc=this.GetControl<RadioButton>("zc");  			
 			this.wx=this.GetControl<RadioButton>("wx");  			
 			this.sc=this.GetControl<RadioButton>("sc");  			
 			this.defaultScheme=this.GetControl<Button>("defaultScheme");  			
 			// saveAsScheme, delectScheme, showScheme and defaultScheme are fetched but get no
 			// Click handler in this method.
 			this.btnOk=this.GetControl<Button>("btnOk");  			
			var action = (StockCheckInputAction) this.Action;
			this.btnOk.Click += action.doConfirm;  		
		}
	}
}
