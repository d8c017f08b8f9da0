/*
 * Binds a test query page's hidden flag, date range and selector to fields and routes __button1's
 * click to findCarpaPage1Action.DoClick.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Test {
	public class findCarpaPage1Form : Form {

		/// <summary>
		/// Only flag is internal; the date edits and the selector are private and get no handlers
		/// here.
		/// </summary>
		internal HiddenField flag;
		DateEdit startdate;
		DateEdit enddate;
		HPanel stypePanel;
		XWSelectorEdit stypeFullName;
		
		protected override void InitializeAction(){

 			this.flag=this.GetControl<HiddenField>("flag");  			
 			this.startdate=this.GetControl<DateEdit>("startdate");  			
 			this.enddate=this.GetControl<DateEdit>("enddate");  			
 			this.stypePanel=this.GetControl<HPanel>("stypePanel");  			
 			this.stypeFullName=this.GetControl<XWSelectorEdit>("stypeFullName");  			
			var action = (findCarpaPage1Action) this.Action;  		
			Button control;  		
 			
 			control = this.GetControl<Button>("__button1");//查询
			control.Click +=action.DoClick;  		
		}
	}
}
