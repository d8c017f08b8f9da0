/*
 * Holds three sale-system query page actions, each loading its layout from a gaml file through
 * CreateForm. The retail sale detail query checks its dates before searching, opens the voucher
 * behind a row, and styles its rows. The monthly stat page refreshes its grid from the form data
 * without checks, and the third page runs only the base initialization. Each search works by
 * passing the form's saved data to the grid pager as the filter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using MessageBox = Galbenia.Windows.Common.MessageBox;

using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;



namespace CarpaClient.SaleSystem
{
	public class UQueryRetailSaleForBillDetailAction : PageAction<UQueryRetailSaleForBillDetailForm,UQueryRetailSaleForBillDetailServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();


            // Chooses the selector type for sBtype by whether the first five characters of ctypeid
            // match a fixed code. ctypeid must be present and at least five characters long, or
            // the call throws.
            if (this.PageParams["ctypeid"].ToString().Substring(0, 5) == "00001")
            {
                SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "6");  //零售客户；
            }
            else
            {
                SelectorUtils.SetSelectorSelectType(this.Form.sBtype, "32"); // 提成对象
            }

        }

		/// <summary>
		/// Opens the voucher behind the selected row. A row with vchcode 0 is refused with a
		/// message. A row with draft 1 or 10 goes to VchUtils_OperateBill.EditBill, and every other
		/// row goes to ShowBill. vchcode and draft must hold boxed ints, or the casts throw.
		/// </summary>
		internal void doShowBill(object sender, EventArgs e)
		{
            Carpa.Collections.IHashObject result = this.Form.grid.SelectedRowData;
            if (result == null) { return; }
            string vchType = result["vchtype"].ToString();
            int vchCode = (int)result["vchcode"];

            if (vchCode == 0)
            {
                MessageBox.Show("未过账小票不能调阅单据");
                return;
            }

            if ((int)result["draft"] == 1 || (int)result["draft"] == 10)
            {
                vch.VchUtils_OperateBill.EditBill(vchType, vchCode);
            }
            else
            {
                vch.VchUtils_OperateBill.ShowBill(vchType, vchCode);
            }
		} // End doShowBill

		/// <summary>
		/// Checks that both dates are set and that the start is not after the end, showing a
		/// message only for the first check that fails; equal dates pass. Only when all checks pass
		/// does the grid reload with the form data.
		/// </summary>
		internal void doStat(object sender, EventArgs e)
		{
            if (this.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (this.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else
            {
                Carpa.Collections.IHashObject whereValue = this.Form.SaveData();
                this.Form.grid.Pager.Refresh(whereValue);
            }
		} // End doStat

		/// <summary>
		/// Each rendered row is handed to a new ShowRowRenderingTraveler for styling.
		/// </summary>
		internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
		{
			ShowRowRenderingTraveler traveler = new ShowRowRenderingTraveler();
            traveler.ShowRowRendering(sender, e);
		}
  #region StartClasses

		public UQueryRetailSaleForBillDetailAction(UQueryRetailSaleForBillDetailForm form)
            : base(form)
		{}

		public UQueryRetailSaleForBillDetailAction()
            : base()
		{}
		// 创建窗体
		protected override UQueryRetailSaleForBillDetailForm CreateForm()
		{
            return GamlReader.LoadForm<UQueryRetailSaleForBillDetailForm>("SaleSystem/UQueryRetailSaleForBillDetail.gaml");
		}
  #endregion
	} // End UQueryRetailSaleForBillDetailAction

}






namespace CarpaClient.SaleSystem
{
	public class UQryYMDSaleReportStatForMonthAction : PageAction<UQryYMDSaleReportStatForMonthForm,UQryYMDSaleReportStatForMonthServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
        }

        

        /// <summary>
        /// Unlike the retail detail doStat, this reloads the grid without any date checks.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject whereValue = this.Form.SaveData();
            this.Form.grid.Pager.Refresh(whereValue); 
        }
  #region StartClasses

		public UQryYMDSaleReportStatForMonthAction(UQryYMDSaleReportStatForMonthForm form)
            : base(form)
		{}

		public UQryYMDSaleReportStatForMonthAction()
            : base()
		{}
		// 创建窗体
		protected override UQryYMDSaleReportStatForMonthForm CreateForm()
		{
            return GamlReader.LoadForm<UQryYMDSaleReportStatForMonthForm>("SaleSystem/UQryYMDSaleReportStatForMonth.gaml");
		}
  #endregion
	} // End UQryYMDSaleReportStatForMonthAction

}






namespace CarpaClient.SaleSystem
{
	public class UQrySaleListBAction : PageAction< UQrySaleListBForm,UQrySaleListBServiceProxy>
	{

        public override void Initialize()
        {
            base.Initialize();

        } // End Initialize

  #region StartClasses

		public UQrySaleListBAction( UQrySaleListBForm form)
            : base(form)
		{}

		public UQrySaleListBAction()
            : base()
		{}
		// 创建窗体
		protected override  UQrySaleListBForm CreateForm()
		{
            return GamlReader.LoadForm< UQrySaleListBForm>("SaleSystem/UQrySaleListB.gaml");
		}
  #endregion
	} // End UQrySaleListBAction

}
