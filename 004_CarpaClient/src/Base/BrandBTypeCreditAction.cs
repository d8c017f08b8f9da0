/*
 * Drives a paged report of credit limits per unit and brand. Initialize sets the unit picker's
 * type and shows the copy, modify and import buttons according to the user's permissions, and the
 * do* handlers react to paging, copy, modify, import, refresh, full printing and in-grid edits.
 * Every dialog and edit feeds back into the same grid by refreshing its pager. doRefre rebuilds
 * the query from the form's filters and restarts at page 1. Cell edits are saved to the service
 * one row at a time and are refused without the credit-management permission.
 */
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaClient.ImportOCX;
using CarpaServer.Base.Proxy;
using System.ComponentModel;
using Carpa;
using System;


namespace CarpaClient.Base
{
    public class BrandBTypeCreditAction :
      ReportBasePager<BrandBTypeCreditForm, BrandBTypeCreditServiceProxy> //标准报表类型
    {
        /// <summary>
        /// 重载初始化方法 
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The unit picker's lookup type switches between the two names on UserConfig.BtypeAll.
            this.Form.Btype.TypeName = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
            this.Form.btnCopy.IsVisible = Limit.LIMIT_CREDIT_MANAGE_SET;
            this.Form.btnModify.IsVisible = Limit.LIMIT_CREDIT_MANAGE_SET;
            this.Form.btnImport.IsVisible = Limit.LIMIT_LANVATOCREDIT_MANAGE_IMPORT;
        }

        #region 重载方法
     

        /// <summary>
        /// 导出权限声明
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_LANVATOCREDIT_MANAGE_EXPORT;
        }

        /// <summary>
        /// 打印权限声明
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_LANVATOCREDIT_MANAGE_PRINT;
        }
        #endregion

        #region 事件方法

        /// <summary>
        /// 表格分页事件观察手
        /// </summary>
        internal void doSummaryLoaded(object sender, EventArgs e)
        {
            // Hands the grid and the pgCustomer pager to the shared multi-header pager helper when
            // the summary is loaded.
            new MultiHeadPagerEvent().doSummaryLoaded(sender as XWGrid, Form.pgCustomer);
        }

        /// <summary>
        /// 分页事件观察手
        /// </summary>
        internal void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            // The "pageno" key given here is the same key that doRefre sets to 1.
            new MultiHeadPagerEvent().doPagerIndexChanged(sender as DataPager, "pageno", Form.grid);
        }

        /// <summary>
        /// 复制按纽事件
        /// </summary>
        internal void doCopy(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BtypeCreditCopyAction));
            // The copy dialog gets flag 2 as its only page parameter. After Ok, the pager refresh
            // reloads the grid with its current query.
            action.PageParams["flag"] = 2;
            action.ExecuteModal();
            action.Form.Ok += (s1, e1) =>
            {
                Form.grid.Pager.Refresh();
            };
        }

        /// <summary>
        /// 修改按纽事件
        /// </summary>
        internal void doModify(object sender, EventArgs e)
        {
            // With no row selected, rowdata is null, so the unit and brand fields below become
            // empty strings and only the branch comes from the filter.
            IHashObject rowdata = Form.grid.SelectedRowData;
            IHashObject data = new HashObject();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BrandBtypeCreditSetAction));
            action.PageParams["stypeid"] = Form.Stype.Value;
            data["stypeid"] = Form.Stype.Value;
            data["sfullname"] = Form.Stype.Text;
            data["btypeid"] = rowdata == null ? "" : rowdata.GetValue<string>("BtypeId", "");
            data["bfullname"] = rowdata == null ? "" : rowdata.GetValue<string>("btypeid_fullname", "");
            data["brandtypeid"] = rowdata == null ? "" : rowdata.GetValue<string>("BrandTypeId", "");
            data["brandfullname"] = rowdata == null ? "" : rowdata.GetValue<string>("BrandFullName", "");
            action.Form.DataSource = data;
            action.ExecuteModal();
            // Closing the dialog reloads through doRefre, which applies the current filters and
            // returns to the first page.
            action.Form.Closed += (s1, e1) =>
            {
                doRefre(sender, e);
            };
        }

        /// <summary>
        /// 导入信用额度记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doImport(object sender, EventArgs e)
        {
            // Sends the brand credit import template by file name with no extra data, then reloads
            // the grid.
            ImportUtils.SendConfigData("品牌信用额度导入模板.xml", null);
            Form.grid.Pager.Refresh();
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        internal void doRefre(object sender, EventArgs e)
        {
            // Takes the filter values from the form's saved data, not from the grid.
            IHashObject data = Form.SaveData();
            IHashObject pageparams = new HashObject();
            pageparams["stypeid"] = data.GetValue<string>("stypeid");
            pageparams["btypeid"] = data.GetValue<string>("btypeid");
            // The form field "lanvatotypeid" is sent as "brandTypeId"; an empty string means no
            // brand filter.
            pageparams["brandTypeId"] = data.GetValue<string>("lanvatotypeid", "");
            // Forces page 1 and resets the pager index, so a new filter never opens on a page past
            // its own end.
            pageparams["pageno"] = 1;
            Form.grid.Pager.Refresh(pageparams);
            DataPager Pager = Form.pgCustomer;
            Pager.ResetPageIndex();
        }

        /// <summary>
        /// 打印按钮实现方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            var btn = sender as Button;
            // Nothing happens when the button is hidden. Otherwise the user confirms a warning
            // about large print jobs before the button's own action runs.
            if (!btn.IsVisible) return;
            MessageBoxConfirm.ConfirmOk("您选择了打印所有品牌信用额度，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () =>
            {
                (btn.Action as IAction).Execute();
            });

        }

        /// <summary>
        /// 单元格开始编辑事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            //权限
            if (!Limit.LIMIT_CREDIT_MANAGE_SET) e.Cancel = true;
            // Editing is also cancelled when the row data is not a HashObject, for example on an
            // empty row.
            if ((e.RowData as Carpa.Collections.HashObject) == null) e.Cancel = true;
        }

        internal void doCellChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            rowdata["credit"] = e.Value;
            // The branch id comes from the edited column's DataField, up to the first underscore:
            // a field "0001_credit" gives stypeid "0001".
            rowdata["stypeid"] = e.Column.DataField.Substring(0, e.Column.DataField.IndexOf('_'));
            rowdata["iscredit"] = 0;
            // The row is saved with iscredit 0 and OperateSign "+". After the save the grid
            // reloads, so it shows the server's values.
            rowdata["OperateSign"] = "+";
            Service.Save(rowdata, (int re) =>
            {
                Form.grid.Pager.Refresh();
            }
            );
        }

        private void eia(object s1, CancelEventArgs e1)
        {
            Form.grid.Pager.Refresh();
        }
        private void eib(int re)
        {
            Form.grid.Pager.Refresh();
        }
        #endregion

        public BrandBTypeCreditAction(BrandBTypeCreditForm form) : base(form)
        {
        }

        public BrandBTypeCreditAction()
        {
        }

        protected override BrandBTypeCreditForm CreateForm()
        {
            return GamlReader.LoadForm<BrandBTypeCreditForm>("Base/BrandBTypeCredit.gaml");
        }
    }
}
