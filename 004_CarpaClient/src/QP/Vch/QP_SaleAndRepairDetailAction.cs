/*
 * A paged report comparing repair and sales details, whose setup hides sensitive figures and
 * optional columns based on permissions and system settings. Export and printing are allowed by
 * their own permissions, and showing a bill, row tooltips and row styling are handed to shared
 * helper classes.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Vch.Proxy;

namespace CarpaClient.QP.Vch
{
    /// <summary>
    /// 维修销售对比表Action
    /// </summary>
    public class QP_SaleAndRepairDetailAction : ReportBasePager<QP_SaleAndRepairDetailForm, QP_SaleAndRepairDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Without the cost-price permission, cost, cost total, gross profit and profit rate
            // display "****" in place of their values; with it, ReplaceText is empty.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoliper"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            // The major-category column shows only when the system uses that category.
            Form.grid.Columns["stype"].IsVisible = SysData.IfSType; // 大类判断

        }
        public override bool ExportLimit() {
            return Limit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_EXPORT;
        }
        public override bool PrintLimit() {
            return Limit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_PRINT;
        }
        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill of the selected grid row in audit mode, with 0 passed to the helper
            // as its second argument.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doRowRendering(Object sender, DataGridRowRenderingEventArgs e) {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
        #region 构造函数
        public QP_SaleAndRepairDetailAction(QP_SaleAndRepairDetailForm form)
            : base(form)
        {
        }

        public QP_SaleAndRepairDetailAction() { }

        #endregion

        #region 创建表单

        protected override QP_SaleAndRepairDetailForm CreateForm()
        {
            return GamlReader.LoadForm<QP_SaleAndRepairDetailForm>("QP/Vch/QP_SaleAndRepairDetail.gaml");
        }
        #endregion
    }

}
