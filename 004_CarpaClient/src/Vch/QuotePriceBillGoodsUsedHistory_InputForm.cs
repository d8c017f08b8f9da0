/*
 * Binds three hidden fields and a start and end date editor by name. It then sends a confirm
 * button's click to doConfirm on the QuotePriceBillGoodsUsedHistory_InputAction in base.Action.
 */
namespace CarpaClient.Vch
{
	using CarpaClient;
	using Galbenia.Windows.Controls;
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using CarpaServer.Proxy;



	public class QuotePriceBillGoodsUsedHistory_InputForm : Form
	{
	internal HiddenField requestbillnumberid;
		internal HiddenField requestbillid;
		internal HiddenField flag;
		internal DateEdit startdate;
		internal DateEdit enddate;
	protected override void InitializeAction() {
		this.requestbillnumberid = this.GetControl<HiddenField>("requestbillnumberid");
		this.requestbillid = this.GetControl<HiddenField>("requestbillid");
		this.flag = this.GetControl<HiddenField>("flag");
		this.startdate = this.GetControl<DateEdit>("startdate");
		this.enddate = this.GetControl<DateEdit>("enddate");
		// The button stays a local, so within this method its click is the form's single route
		// into the action.
		var button1 = this.GetControl<Button>("__button1");
QuotePriceBillGoodsUsedHistory_InputAction action = (QuotePriceBillGoodsUsedHistory_InputAction)base.Action;
button1.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
