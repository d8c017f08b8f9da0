/*
 * Drives a paged report of serial-number sales. Initialize masks the purchase cost and margin
 * columns with asterisks unless the user may see cost prices. doFilter applies a general query
 * dialog's saved data as the new query and shows its date range. doFilterBillType narrows the bill
 * types through a config dialog and remembers the choice in PageParams. doShowBill opens the
 * selected row's bill and refreshes the grid once that bill form closes. doExplain shows an
 * explanatory note, and doReCalSerial asks the server to recompute serial detail data after the
 * user confirms.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Sale
{
    /// <summary>
    /// 序列号销售统计表查询操作
    /// </summary>

    public class SerialSalesStatisticsListAction : ReportBasePager<SerialSalesStatisticsListForm, CarpaServer.Sale.Proxy.SerialSalesStatisticsListServiceProxy>
    {
        #region override method
        public override void Initialize()
        {
            base.Initialize();
            // With the cost-price permission the replacement text is empty; without it, buyprice
            // cells show ****.
            this.Form.grid.Columns["buyprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SERIAL_SALESSTATISTICS_PRINT;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_SERIAL_SALESSTATISTICS_EXPORT;
        }
        #endregion

        #region ResponseEvent
        internal void doFilter(object sender, EventArgs e)
        {
            IHashObject pars = new HashObject { { "notre", 1 } };
            var action = ObjectFactory.Create<PageAction>(typeof(QuerySerialSalesStatisticsAction));
            action.PageParams = pars;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The dialog's whole saved data set becomes the pager query. It must contain
                // startdate and enddate, since both are read as DateTime.
                IHashObject pars1 = action.Form.SaveData(false, true);
                this.Form.startdate.Text = pars1.GetValue<DateTime>("startdate").ToShortDateString();
                this.Form.enddate.Text = pars1.GetValue<DateTime>("enddate").ToShortDateString();
                this.Form.grid.Pager.Refresh(pars1);
            };
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            // Returns early on an empty grid, so SelectedRowData is only read when rows exist.
            if (this.Form.grid.SaveData().Count == 0) return;
            // A row without billtype falls back to 0, which is then passed to ShowBill.
            int BillType = this.Form.grid.SelectedRowData.GetValue<int>("billtype", 0);

            ShowBillTraveler showbill = new ShowBillTraveler(EShowBillModel.AuditBill);
            showbill.ShowBill(this.Form.grid, BillType);
            // Refreshes after the bill form closes, so edits made there show up in the report.
            showbill.AfterShowBillFormClosed += (object sender1, EventArgs e1) =>
            {
                this.Form.grid.Pager.Refresh();
            };
        }

        internal void doFilterBillType(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(SerialNumBillConfigAction));
            // When no earlier choice is stored, a default comma-separated code list is used. Both
            // default lists have eleven entries.
            action.PageParams["billtype"] = this.PageParams.GetValue<string>("billtype", "402,403,305,215,140,142,11,160,45,12,46");
            action.PageParams["billName"] = this.PageParams.GetValue<string>("billName", "发出商品出库单,发出商品退货单,零售单,零售退货单,委托代销发货单,委托代销退货单,销售出库单,销售换货单,销售退货单,组合品销售出库单,组合品销售退货单");
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The refresh query carries only billtype. PageParams keeps both billtype and
                // billName, so the next dialog opens with the last choice.
                IHashObject pars = new HashObject();
                pars["billtype"] = action.Form.PageParams.GetValue<string>("billtype", String.Empty);
                this.PageParams["billtype"] = action.Form.PageParams.GetValue<string>("billtype", String.Empty);
                this.PageParams["billName"] = action.Form.PageParams.GetValue<string>("billName", String.Empty);
                this.Form.grid.Pager.Refresh(pars);
            };

        }
        internal void doExplain(object sender, EventArgs e)
        {
            string msg = string.Empty;
            // Compares the product name case-insensitively. For v1 and v3 the note lists six items
            // without branch fields, while other products get eight items including branch number
            // and name.
            if (AppUtilsClient.produceName.ToLower() == "v3" || AppUtilsClient.produceName.ToLower() == "v1")
            {
                msg = "说明：\r\n1、如果序列号多次入库，则【采购供货商、入库时间、采购经手人、入库成本】这四项均取最后一次入库的内容；\r\n2、【单据编号、单据类型、商品编号、商品名称、自由项、仓库名称、销售经手人、\r\n销售单价、销售时间】这6项直接读取对应销售类单据的内容显示；\r\n3、毛利=销售单价-入库成本\r\n4、入库成本为序列号最近一次入库的成本单价";
            }
            else
            {
                msg = "说明：\r\n1、如果序列号多次入库，则【采购供货商、入库时间、采购经手人、入库成本】这四项均取最后一次入库的内容；\r\n2、【单据编号、单据类型、商品编号、商品名称、自由项、分支机构编号、分支机构名称、仓库名称、销售经手人、\r\n销售单价、销售时间】这8项直接读取对应销售类单据的内容显示；\r\n3、毛利=销售单价-入库成本\r\n4、入库成本为序列号最近一次入库的成本单价";
            }
            MessageBox.Show(msg);
        }

        internal void doReCalSerial(object sender, EventArgs e)
        {
            //重算序列号明细数据
            string msg = "系统将自动进行序列号的明细数据计算，如果序列号和单据量都很多，时间会比较久，是否继续？ \n";
            // The callback runs only if the user confirms. The grid is refreshed in the completion
            // callback of the server recalculation, after the new detail data exists.
            MessageBox.ConfirmOk(msg, () =>
            {
                //计算序列明数据
                Service.ReCalSerialDetailID(() =>
                {
                    this.Form.grid.Pager.Refresh();
                });
            });
        }
        #endregion

        #region constructor
        public SerialSalesStatisticsListAction(SerialSalesStatisticsListForm form)
            : base(form)
        {
        }

        public SerialSalesStatisticsListAction()
        {
        }
        #endregion

        #region factory method
        protected override SerialSalesStatisticsListForm CreateForm()
        {
            // Loads the report form's layout from its gaml file.
            return GamlReader.LoadForm<SerialSalesStatisticsListForm>("Sale/SerialSalesStatisticsList.gaml");
        }
        #endregion
    }
}
