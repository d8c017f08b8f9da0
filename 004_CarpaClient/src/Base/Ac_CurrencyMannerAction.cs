/*
 * Runs the currency list page. Buttons follow the currency rights, but add, copy, edit and delete
 * are disabled when the service reports foreign currency management as not enabled. Add, copy and
 * edit all open Ac_CurrencyAddAction modally. Copy and edit pass the selected row with an edittype
 * flag. Add and copy refresh the grid when the dialog closes, while edit reloads the page and
 * reselects the row on Ok. Delete sends the row to Service.DoUpdate and removes it from the grid
 * on success.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;

using CarpaClient;
using CarpaClient.Plug;

using CarpaServer;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class Ac_CurrencyMannerAction : ReportBasePager<Ac_CurrencyMannerForm, Ac_CurrencyMannerServiceProxy>
    {
        #region 初始化
        [Override]
        public override void Initialize()
        {
            base.Initialize();

            btnEnable();
        }
        #endregion

        #region btnEnable 权限控制
        /// <summary>
        /// 权限控制
        /// </summary>
        private void btnEnable()
        {
            // Copy uses the add right, matching that it opens the same add dialog.
            Form.btnAddNew.IsEnabled = Limit.LIMIT_CURRENCY_BASE_ADDNEW;
            Form.btnReplicate.IsEnabled = Limit.LIMIT_CURRENCY_BASE_ADDNEW;
            Form.btnEdit.IsEnabled = Limit.LIMIT_CURRENCY_BASE_EDIT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_CURRENCY_BASE_DELETE;
            Form.Ac_CurrencyManner.AllowPrint = Limit.LIMIT_CURRENCY_BASE_PRINT;
            Form.Ac_CurrencyManner.AllowExport = Limit.LIMIT_CURRENCY_BASE_EXPORT;

            Form.grid.AllowExport = Limit.LIMIT_CURRENCY_BASE_EXPORT;


            //没有启用外币管理时，增加、复制、修改、删除按钮不可用
            IHashObject getForeignCurrencies = Service.GetIsforeigncurrency();
            if (getForeignCurrencies != null && getForeignCurrencies.Count > 0 && getForeignCurrencies["subvalue"] != null && getForeignCurrencies.GetValue<int>("subvalue") != 1)
            {
                Form.btnAddNew.IsEnabled = false;
                Form.btnReplicate.IsEnabled = false;
                Form.btnEdit.IsEnabled = false;
                Form.btnDelete.IsEnabled = false;           
            }
        }

        #endregion

        #region 工具栏方法
        /// <summary>
        /// 鼠标双击显示选中行编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDbClick(object sender, EventArgs e)
        {
            // Does nothing without a selected row; otherwise it behaves exactly like doEdit,
            // including the system-row check.
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            doEdit(sender, e); return;
        }

        /// <summary>
        /// 表格中的行提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            // A system row (sysrow = 1) takes priority over a used row (isuse = 1) for the hint.
            // Both keys are read through ToString, so each row must carry them.
            HashObject rowData = e.RowData as HashObject;
            if (rowData["sysrow"].ToString() == "1")
            {
                e.Hint = "系统内置项目，不能删除";
            }
            else if (rowData["isuse"].ToString() == "1")
            {
                e.Hint = "此行信息已经使用";
            }
            else e.Hint = "鼠标双击可以编辑该信息";
        }

        /// <summary>
        /// 根据操作情况着色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRending(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {

            // Only rows with deleted = 1 get the stop colour; other rows keep the default.
            var data = e.RowData as IHashObject;
            int deleted = data.GetValue<int>("deleted");

            if (deleted == 1) e.TextColor = BaseUtilsClient.stopColor();

        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAdd(object sender, EventArgs e)
        {
            var pg = ObjectFactory.Create<PageAction>(typeof(Ac_CurrencyAddAction));
            pg.ExecuteModal();

            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, pg);
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doReplicate(object sender, EventArgs e)
        {
            var pg = ObjectFactory.Create<PageAction>(typeof(Ac_CurrencyAddAction));
                // The selected row becomes the copy's parameters once cid is removed and the
                // system, deleted and in-use flags are cleared, so the dialog starts a new,
                // non-system record. With nothing selected, it opens with an empty usercode.
                IHashObject items = Form.grid.SelectedRowData;
                if (items != null && items.Count > 0)
                {
                    items.Remove("cid");
                    items["edittype"] = "copy";
                    items["sysrow"] = "0";
                    items["deleted"] = 0;
                    items["isuse"] = 0;
                    pg.PageParams = items;
                }
                else
                {
                    pg.PageParams["usercode"] = "";
                }
            
            pg.ExecuteModal();

            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, pg);

        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEdit(object sender, EventArgs e)
        {
            var pg = ObjectFactory.Create<PageAction>(typeof(Ac_CurrencyAddAction));
            var items = Form.grid.SelectedRowData;
            UIUtils.CheckError(items == null || items.Count <= 0, "请选择要修改的数据！");

            // System rows cannot be edited. The selected index is kept so the same row can be
            // reselected after the page refresh that follows Ok.
            UIUtils.CheckError(((IDictionary<string, object>)items)["sysrow"].ToString() == "1", "系统默认数据,不能编辑!");

            int index = Form.grid.SelectedRowIndex;
            items["edittype"] = "edit";
            pg.PageParams = items;
            pg.ExecuteModal();

            pg.Form.Ok += (sender1, e1) =>
            {
                Form.grid.Pager.RefreshPage(() =>
                {
                    this.Form.grid.SetSelectedRowIndex(index, false);
                });
            };
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelete(object sender, EventArgs e)
        {
            var items = Form.grid.SelectedRowData;
            UIUtils.CheckError(items == null || items.Count <= 0, "请选择要删除的数据");
            ((IDictionary<string, object>)items)["type"] = 3;
            int index = Form.grid.SelectedRowIndex;


            // After confirmation, the row (with type set to 3) goes to DoUpdate. Once the success
            // message is dismissed, the row at the saved index is removed. If that leaves no
            // records, the grid steps back with PrevLayer and reloads its page.
            MessageBoxConfirm.ConfirmOk("请慎重确认是否删除此基本信息\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息",
                delegate
                {
                    this.Service.DoUpdate(items, delegate
                    {
                        Galbenia.Windows.Common.MessageBox.Show("信息删除成功！", delegate
                        {

                            this.Form.grid.DeleteRow(index, delegate
                            {
                                if (this.Form.grid.RecordCount == 0)
                                {
                                    this.Form.grid.PrevLayer();
                                    this.Form.grid.Pager.RefreshPage();
                                }
                            });
                        });
                    });
                });
        }
        #endregion

        #region

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public Ac_CurrencyMannerAction(Ac_CurrencyMannerForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Ac_CurrencyMannerAction class.
        /// </summary>
        public Ac_CurrencyMannerAction()
            : base()
        {
        }
        #endregion Constructor

        #region CreateForm
        /// <summary>
        /// 创建Form实例。
        /// </summary>
        /// <returns>成功则返回Form，失败则返回null。</returns>
        protected override Ac_CurrencyMannerForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_CurrencyMannerForm>("Base/Ac_CurrencyManner.gaml");
        }
        #endregion CreateForm

        #endregion
    }
}
