/*
 * Lists goods that have not yet been counted in a stock check, and can turn the selected entry
 * into a stock-check document. Initialization labels the product kind from the type parameter and
 * enables auto-create only with add-new permission. AutoCreate merges the grid's query parameters
 * and chkPf into the selected row, asks for confirmation, calls the service, and then reports the
 * result code it gets back.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;

using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Stock
{
    public class UnStockCheckListAction : ReportBasePager<UnStockCheckListForm, UnStockCheckListServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            ProTypeBind();

            this.Form.AutoCreate.IsEnabled = Limit.LIMIT_STOCKCHECK_ADDNEW;
        }
        //导出权限相关
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCKCHECK_EXPORT;
        }
        //打印权限相关
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCKCHECK_PRINT;
        }
        //设置商品类型
        private void ProTypeBind()
        {
            // type defaults to 1 when absent, so only an explicit 0 shows the normal-goods label;
            // any other value shows the repair-goods label.
            this.Form.protype.Text = PageParams.GetValue<int>("type", 1) == 0 ? "正常商品" : "维修商品";
        }
        #endregion

        #region 事件

        //自动生成
        public void AutoCreate(object sender, EventArgs e)
        {
            var row = this.Form.grid.SelectedRowData;

            // Without a selected row there is nothing to convert, so no confirmation is shown.
            if (row == null) return;

            // The selected row also carries the grid's current query parameters, so the service
            // gets the same filters the list was built with.
            this.Form.grid.Pager.QueryParams.CopyTo(row);
            row["chkPf"] = PageParams["chkPf"];

            MessageBoxConfirm.ConfirmOk("请确认是否将该仓库未盘点商品转为盘点单？", delegate
            {
                this.Service.ShowWaiting(this.Form, "请稍候...");
                this.Service.Auto(row, delegate(IList result)
                {
                    // result[0] is a status code. 0 means documents were created and result[1]
                    // holds their numbers. -33, -1, -2 and -3 each show the error text next to
                    // them, and any other code shows nothing.
                    switch (Convert.ToInt32(result[0]))
                    {
                        case 0:
                            MessageBox.Show("数据自动生成下列编号的单据：\n\n【" + result[1] + "】"
                                , delegate()
                                {
                                    // The current page of the list is reloaded only after the
                                    // message is dismissed.
                                    this.Form.grid.Pager.RefreshPage();
                                });
                            break;
                        case -33: UIUtils.CheckError(true, "录单日期小于本期开始日期！"); break;
                        case -1: UIUtils.CheckError(true, "没有数据需要生成单据！"); break;
                        case -2: UIUtils.CheckError(true, "获取单据编号错误！"); break;
                        case -3: UIUtils.CheckError(true, "写入主索引表信息错误！"); break;
                    }
                });
            });
        }



        #endregion

        #region 构造函数
        public UnStockCheckListAction(UnStockCheckListForm form)
            : base(form)
        {

        }
        public UnStockCheckListAction()
        {

        }
        protected override UnStockCheckListForm CreateForm()
        {
            return GamlReader.LoadForm<UnStockCheckListForm>("Stock/UnStockCheckList.gaml");
        }
        #endregion
    }
}
