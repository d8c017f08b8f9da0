/*
 * Binds a form of selectors, number editors, a date editor and three buttons to
 * ProvisionForImpairmentAction. Loading the form, changing StypeId, changing either card selector
 * and clicking each button each reach one action method.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
	public class ProvisionForImpairmentForm : Form
	{
		internal XWSelectorEdit StypeId;
		internal XWSelectorEdit CardUserCode;
		internal XWSelectorEdit CardFullName;
		internal Button viewCard;
		/// <summary>
		/// The five number editors are fetched as fields but get no event handlers in this method.
		/// </summary>
		internal NumberEdit Total;
		internal NumberEdit DepTotal;
		internal NumberEdit DevalueReady;
		internal NumberEdit NetValue;
		internal DateEdit businessdate;
		internal NumberEdit ChangeDevalueReady;
		internal Button OK;
		internal Button btnVoucherView;
		internal Button btnVoucher;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//指定部件
			StypeId = GetControl<XWSelectorEdit>("StypeId");
			CardUserCode = GetControl<XWSelectorEdit>("CardUserCode");
			CardFullName = GetControl<XWSelectorEdit>("CardFullName");
			viewCard = GetControl<Button>("viewCard");
			Total = GetControl<NumberEdit>("Total");
			DepTotal = GetControl<NumberEdit>("DepTotal");
			DevalueReady = GetControl<NumberEdit>("DevalueReady");
			NetValue = GetControl<NumberEdit>("NetValue");
			businessdate = GetControl<DateEdit>("businessdate");
			ChangeDevalueReady = GetControl<NumberEdit>("ChangeDevalueReady");
			OK = GetControl<Button>("OK");
			btnVoucherView = GetControl<Button>("btnVoucherView");
			btnVoucher = GetControl<Button>("btnVoucher");

			//定义行为（设置事件处理函数）
			ProvisionForImpairmentAction action=(ProvisionForImpairmentAction)this.Action;
			base.Loaded += new EventHandler(action.doLoaded);
			this.StypeId.Change += new EventHandler(action.doClear);
			// CardUserCode and CardFullName share doCardChange. A change to either selector is
			// handled in one place, and the handler can tell them apart only through its sender.
			this.CardUserCode.Change += new EventHandler(action.doCardChange);
			this.CardFullName.Change += new EventHandler(action.doCardChange);
			this.viewCard.Click += new EventHandler(action.doViewCard);
			this.OK.Click += new EventHandler(action.doConfirm);
			this.btnVoucherView.Click += new EventHandler(action.doVoucherView);
			this.btnVoucher.Click += new EventHandler(action.doVoucher);
		}
	}
}
