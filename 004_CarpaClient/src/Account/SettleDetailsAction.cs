/*
 * Backs a settlement details page whose grid lists the bills settled against one bill. Initialize
 * shows the branch label and column only when SysData.IfSType is set. doSettleByPtype opens the
 * goods-by-goods settlement process for the selected row, picking a double-entry variant by bill
 * type. doShowBill shows the selected grid row's bill in audit mode.
 */
namespace CarpaClient.Account
{
	using CarpaServer.Account.Proxy;
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using UIUtils = Galbenia.Windows.Common.UIUtils;
	using CarpaClient.Plug;
	using CarpaClient.Vch;
	using CarpaServer.Common.Proxy;


	/// <summary>
	/// SettleDetailsAction
	/// </summary>
	public class SettleDetailsAction : PageAction<SettleDetailsForm, SettleDetailsServiceProxy>
	{
		//FillInConstructor
		public SettleDetailsAction(SettleDetailsForm form) : base(form) { }
		public SettleDetailsAction() { }
		protected override SettleDetailsForm CreateForm(){ return GamlReader.LoadForm<SettleDetailsForm>("Account/SettleDetails.gaml");}
		
		#region generated code
		public override void Initialize()
		{
			base.Initialize();
			Form.Sfullname.IsVisible = SysData.IfSType;
			Form.grid.FindColumn("sfullname").IsVisible = SysData.IfSType;
		}

		/// <summary>
		/// 打开对应的按商品结算过程窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doSettleByPtype(object sender, EventArgs e)
		{
			IHashObject selectItem = Form.grid.SelectedRowData;
			if (selectItem == null)
				return;

			// A missing "ifgoodsprocess" value counts as 0, so that row also raises the error.
			UIUtils.CheckError(selectItem.GetValue<int?>("ifgoodsprocess").GetValueOrDefault(0) == 0, "该单据没有按商品结算过程！");

			IHashObject pageParams = new HashObject();

			pageParams["goodsbillid"] = selectItem["goodsbillid"];
			pageParams["billnumberid"] = Form.BillNumberId.Value;
			pageParams["balancetype"] = Form.BalanceType.Value;

			BillType balanceType = selectItem.GetValue<BillType>("billtype");

			PageAction pageAction;
            // DBL payment receipt and DBL supplier settlement rows open the DBL goods-process
            // action; every other bill type opens the standard one.
            if (AppUtils.CheckExists(balanceType, BillType.DBLPaymentReceipt, BillType.DBLSupplierSettlement))
            {
                pageAction = ObjectFactory.Create<PageAction>(typeof(BalanceShowDblGoodsProcessAction), new object[0]);
            }
            else
            {
                pageAction = ObjectFactory.Create<PageAction>(typeof(BalanceShowGoodsProcessAction), new object[0]);
            }
			pageAction.PageParams["moneybillnumberid"] = selectItem["moneybillid"];
			pageAction.PageParams["goodsbillnumberid"] = selectItem["goodsbillid"];
            // For PaymentReceipt and SupplierSettlement the row's raw "billtype" value is passed.
            // Otherwise the parsed BillType enum is passed.
            pageAction.PageParams["goodsbilltype"] = AppUtils.CheckExists(balanceType, BillType.PaymentReceipt, BillType.SupplierSettlement) ? selectItem["billtype"] : balanceType;
            pageAction.PageParams["goodsbillcode"] = Form.BillCode.Text;
			pageAction.PageParams["goodsbillname"] = selectItem["billname"];
            // An empty or missing "efullname" on the row falls back to the employee name shown on
            // the form.
            pageAction.PageParams["goodsbillefullname"] = !string.IsNullOrEmpty(selectItem.GetValue<string>("efullname")) ? selectItem["efullname"] : Form.Efullname.Text;
            pageAction.PageParams["goodsbillcompletetotal"] = selectItem["ncompletetotal"];
			pageAction.ExecuteModal();
		}

		public void doShowBill(object sender, EventArgs e)
		{
			new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
		}

		#endregion
	}
}
