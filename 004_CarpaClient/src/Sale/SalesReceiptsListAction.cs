/*
 * Lists sales receipt records in a paged grid. The refresh command reopens the query dialog with
 * this page's parameters, then updates the header dates and reloads the grid from the confirmed
 * values. Double-clicking opens the selected bill in audit mode, and export and print permissions
 * come from this report's limit flags.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Sale.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using SelneFen.Sale;

namespace CarpaClient.Sale
{
    public class SalesReceiptsListAction : ReportBasePager<SalesReceiptsListForm, SalesReceiptsListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            // Works on a copy, so adding notre does not change this page's own PageParams.
            IHashObject qIValue = new HashObject();
            PageParams.CopyTo(qIValue);
            PageAction action = new SalesReceiptsQueryInputAction();
            qIValue["notre"] = 1;
            action.PageParams = qIValue;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var paramValue = action.Form.SaveData();
                #region 当单据方案内容改变时，刷新前端显示数据
                // The dialog's begindate value fills the startdate field. Both keys are read
                // without checks.
                Form.startdate.Text = paramValue["begindate"].ToString();
                Form.enddate.Text = paramValue["enddate"].ToString();
                #endregion
                GridPagerRefresh.doGridPagerRefresh(paramValue, null, null, Form.grid);

            };
        }
        #region 显示单据
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill of the selected grid row in audit mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(
                Form.grid);
        }
        #endregion


        public SalesReceiptsListAction(SalesReceiptsListForm form)
            : base(form)
        {
        }
        public SalesReceiptsListAction()
        {

        }

        protected override SalesReceiptsListForm CreateForm()
        {
            return GamlReader.LoadForm<SalesReceiptsListForm>("Sale/SalesReceiptsList.gaml");
        }

        #region 默认列表打印限制
        /// <summary>
        /// 销售收款流水表默认导出限制(默认为true)，如有不同，子类可以根据自己功能需要重写此方法以使用自己的限制
        /// </summary>
        /// <returns>true表示默认导出限制，false表示没有限制。</returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALE_GETMONEY_CONDITION_QUERY_EXPORT;
        }
        /// <summary>
        /// 销售收款流水表默认打印限制(默认为true)，如有不同，子类可以根据自己功能需要重写此方法以使用自己的限制
        /// </summary>
        /// <returns>true表示默认打印限制，false表示没有限制。</returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_GETMONEY_CONDITION_QUERY_PRINT;
        }
        #endregion

    }
}
