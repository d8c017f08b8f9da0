/*
 * Paged detail report for physical inventory output. Export and print permissions come from two
 * Limit flags. doFilter opens the input page modally with notre=1, and when that page confirms,
 * reloads this form's URL with the input page's saved values. doShowBill opens the bill for the
 * selected row, and row styling and row tips are handed to shared traveler helpers.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 实物盘点明细界面
    /// </summary>
    public class PhysicalInventoryOutputSummaryDetailsListAction : ReportBasePager<PhysicalInventoryOutputSummaryDetailsListForm, CarpaServer.Stock.Proxy.PhysicalInventoryOutputSummaryDetailsListServiceProxy>
    {
        #region 控件事件

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
           
        }
        #region 导出
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_EXPORT;
        }
        #endregion
        #region 打印
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PHYSICALINVENTORYOUTPUTSUMMARYDETAILS_PRINT;
        }
        #endregion
        #endregion
        #region 过滤按钮单击
        internal void doFilter(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            // In PickBillCaoGaoInputAction, the same notre=1 flag makes the input page finish with
            // DoOk instead of opening a new list page.
            pageParams["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PhysicalInventoryOutputSummaryDetailsInputAction));
            action.PageParams = pageParams;
            action.ExecuteModal();
            // On Ok, the input page's values replace the query and this same form is reloaded, so
            // no new window is opened.
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                            (sender1, e1) =>
                            {
                                IHashObject input = action.Form.SaveData(false);
                                Form.Refresh(this.Form.Url, input);
                            }
                            );
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject outData = this.Form.grid.SelectedRowData;
            // With no selected row, nothing happens.
            if (outData == null)
                return;
            ShowBillTraveler st = new ShowBillTraveler(EShowBillModel.AuditBill);
            // The grid and index 0 are handed to the traveler, which opens the bill in audit mode.
            st.ShowBill(Form.grid, 0);
        }

        #endregion
        #region 自动行样式设置
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Row colouring is handled entirely by the shared helper.
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        #endregion
        #region 行提示
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {

            new SetTipDetailTraveler().Set(sender, e);

        }
        #endregion
        #endregion
        #region  扩展
        public PhysicalInventoryOutputSummaryDetailsListAction(PhysicalInventoryOutputSummaryDetailsListForm form)
            : base(form)
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public PhysicalInventoryOutputSummaryDetailsListAction()
        {

        }
        protected override PhysicalInventoryOutputSummaryDetailsListForm CreateForm()
        {
            return GamlReader.LoadForm<PhysicalInventoryOutputSummaryDetailsListForm>("Stock/PhysicalInventoryOutputSummaryDetailsList.gaml");
        }

        #endregion
    }
}
