/*
 * Drives a paged report screen for picking KPI bills: it loads its form layout from a markup file,
 * fills the form's start and end date boxes from the page parameters, gates export and print on
 * storage permission flags, and forwards row hover and bill-open events to shared helpers.
 */
using System;
using System.Windows;
using CarpaClient.Plug;
using System.Windows.Resources;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Logistics.Proxy;

namespace CarpaClient.Logistics
{
    public class PickingGoodsKPI_BillAction : ReportBasePager<PickingGoodsKPI_BillForm, PickingGoodsKPI_BillServiceProxy>
    {
        public PickingGoodsKPI_BillAction(PickingGoodsKPI_BillForm form)
            : base(form)
        {
        }

        public PickingGoodsKPI_BillAction()
        {
        }

        protected override PickingGoodsKPI_BillForm CreateForm()
        {
            return GamlReader.LoadForm<PickingGoodsKPI_BillForm>("Logistics/PickingGoodsKPI_Bill.gaml");
        }

        override public void Initialize()
        {
            base.Initialize();
            // Runs after the base setup so the form's date boxes exist; a missing key in
            // PageParams would throw here.
            Form.startdate.Text = this.PageParams["startdate"].ToString(); //获取传递过来值
            Form.enddate.Text = this.PageParams["enddate"].ToString(); //获取传递过来值
        }

        /// <summary>
        /// 设置权限:导出
        /// </summary>
        override public bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_KPIPICKING_EXPORT;
        }

        /// <summary>
        /// 设置权限:打印
        /// </summary>
        override public bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_KPIPICKING_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new helper per hover builds the detail tooltip for the row under the mouse.
            new SetTipDetailTraveler().Set(sender, e);
        }

        internal void doShowBill(object sender,EventArgs e)
        {
            // Opens the bill in audit mode for the grid's selected row, located through the
            // picking number item.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, ItemNumber.item_Bickingnumber);
        }
    }
}
