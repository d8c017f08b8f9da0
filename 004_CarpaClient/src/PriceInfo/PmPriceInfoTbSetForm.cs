/*
 * Has no control fields: it only finds one button by name and makes its click call
 * PmPriceInfoTbSetAction.doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
  
namespace CarpaClient.PriceInfo {
	public class PmPriceInfoTbSetForm : Form {

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			Button __button1 = base.GetControl<Button>("__button1");
			PmPriceInfoTbSetAction vAction = (PmPriceInfoTbSetAction)this.Action;
			__button1.Click+=vAction.doConfirm;
		}
	}
}
