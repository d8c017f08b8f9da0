/*
 * Department purchase statistics detail report. Initialize sets the report options, fills the
 * header labels from PageParams and masks the cost columns according to permissions. Export and
 * print rights come from two Limit flags, and the unit columns are hidden when multiple units are
 * not in use.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Utils;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public  class DepartCgTJDetailBaseAction : ReportBasePager<DepartCgTJDetailBaseForm, DepartCgTJDetailBaseServiceProxy>
    {
        public override void Initialize()
        {
            // These options are set before base.Initialize, so they are already in place when the
            // base report setup runs.
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            Form.StypePanal.IsVisible = SysData.IfSType;
            // Each header label falls back to a default "all under management" text when its
            // PageParams entry is null or empty; for example, a missing sfullname shows 所辖分支机构.
            Form.sfullname.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : PageParams.GetValue<string>("sfullname");
            Form.dealbfullname.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("dealbfullname")) ? "所辖往来单位" : PageParams.GetValue<string>("dealbfullname");
            Form.pfullname.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("pfullname")) ? "所辖商品" : PageParams.GetValue<string>("pfullname");
            Form.efullname.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("efullname")) ? "所辖经手人" : PageParams.GetValue<string>("efullname");
            Form.kfullname.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("kfullname")) ? "所辖仓库" : PageParams.GetValue<string>("kfullname");
            // The period is shown as start date, 至, end date, with each date formatted by
            // StringHelper.DateToStr.
            Form.Date.Text = StringHelper.DateToStr(PageParams["startdate"]) + "至" + StringHelper.DateToStr(PageParams["enddate"]);
            // Without the cost-price permission, both cost total columns display **** instead of
            // their values. With the permission, ReplaceText is empty and the real values show.
            Form.grid.Columns["pretotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["npretotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        /// <summary>
        /// 导出部分
        /// </summary>
        public override bool ExportLimit()
        {
            // Export is allowed only with the department purchase-query export permission;
            // PrintLimit below follows the same pattern for printing.
            return Limit.LIMIT_DEPARTMENT_BUYQUERY_EXPORT;
        }


		/// <summary>
		/// 打印部分
		/// </summary>
		public override bool PrintLimit()
		{
			return Limit.LIMIT_DEPARTMENT_BUYQUERY_PRINT;
		}

		public void doShowBill(object sender, EventArgs e)
		{
			ShowBillTraveler showBillTraveler = new ShowBillTraveler(EShowBillModel.AuditBill);
			showBillTraveler.ShowBill(Form.grid, 0);
		}
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			SetTipDetailTraveler aaa = new SetTipDetailTraveler();
			aaa.Set(sender, e);
		}
		/// <summary>
		/// Override of the base report hook. Only the two unit columns are changed, and they are
		/// left as the layout defines them when isShowMulUnit is true.
		/// </summary>
		protected override void SetContrlVisbileBySystem()
		{
			//判断当前系统是否为多单位换算,如果不是,则隐藏常用辅单位
			if (!isShowMulUnit)
			{
				Form.grid.FindColumn("baseunitfullname").IsVisible = false;
				Form.grid.FindColumn("assistantfullname").IsVisible = false;
			}
		}

        public DepartCgTJDetailBaseAction(DepartCgTJDetailBaseForm form)
            : base(form)
        {

        }

        public DepartCgTJDetailBaseAction()
        {
        }

        protected override DepartCgTJDetailBaseForm CreateForm()
        {
            //如果是用gaml文件生成界面则使用如下方法
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DepartCgTJDetailBaseForm>("Account/DepartCgTJDetailBase.gaml");
        }
    }
}
