/*
 * Holds no control fields and only routes __button1's click to
 * StockStatusPTypeFilterAction.doConfirm.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock {
	public class StockStatusPTypeFilterForm : Form {
 
		protected override void InitializeAction(){

			var action = (StockStatusPTypeFilterAction) this.Action;  		
			Button control;  		
 			
 			control = this.GetControl<Button>("__button1");//确定
			control.Click +=action.doConfirm;  		
		}
	}
}
