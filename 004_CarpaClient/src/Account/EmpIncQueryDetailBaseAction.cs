/*
 * Backs the detail list opened from the employee report. Double-clicking a row opens its bill, and
 * sorting and filtering are delegated to traveler helpers. Export and print use the same Limit
 * flags as the employee report.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Account;


namespace CarpaClient.Account
{
	public class EmpIncQueryDetailBaseAction : ReportBasePager<EmpIncQueryDetailBaseForm, EmpIncQueryDetailBaseServiceProxy>
	{
		#region Event

        public override void Initialize()
        {
            base.Initialize();
            // FindColumn("stypeid") must return a column, because its IsVisible is set
            // unconditionally.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

		#region 权限控制
		public override bool ExportLimit()
		{
			return Limit.LIMIT_EMPINC_QUERY_EXPORT;
		}
		public override bool PrintLimit()
		{
			return Limit.LIMIT_EMPINC_QUERY_PRINT;
		}
		#endregion

		/// <summary>
		/// 显示单据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowBill(object sender, EventArgs e)
		{
			// The selected row's bill is opened in EShowBillModel.AuditBill mode.
			new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
		}

		/// <summary>
		/// 排序
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doSort(object sender, EventArgs e)
		{
			// The caption, field and sort-number lists are parallel, so the Nth entries belong
			// together; for example, 按金额排序 pairs with totalmoney and 5. A new option must be
			// appended at the same position in all three lists.
			string strDisplay = "按日期排序,按单据编号排序,按单据类型排序,按经手人排序,按数量排序,按金额排序";
			string strField = "billdate,billcode,billtype,etypeid,totalqty,totalmoney";
			string strSortNum = "0,1,2,3,4,5";
			string strTip = "选中即按升序排列（缺省）";
			string strDefaul = "1";

			SortNormalTraveler sorter = new SortNormalTraveler(strDisplay, strField, strSortNum, strTip, strDefaul);
			sorter.Sort(this.Form.grid);
		}

		/// <summary>
		/// 自定义过滤
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doQueryCond(object sender, EventArgs e)
		{
			// Unlike the summary report's filter, this one passes only the grid and no target
			// action.
			new FilterTraveler("employee").Filter(this.Form.grid);
		}

		/// <summary>
		/// 设置鼠标进入proGrid显示备注
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			SetTipDetailTraveler traveler = new SetTipDetailTraveler();
			traveler.Set(sender, e);
		}

		#endregion

		#region Initialize

		public EmpIncQueryDetailBaseAction(EmpIncQueryDetailBaseForm form)
			: base(form)
		{
		}

		public EmpIncQueryDetailBaseAction()
		{
		}

		protected override EmpIncQueryDetailBaseForm CreateForm()
		{
            return GamlReader.LoadForm<EmpIncQueryDetailBaseForm>("Account/EmpIncQueryDetailBase.gaml");
		}
		#endregion
	}
}
