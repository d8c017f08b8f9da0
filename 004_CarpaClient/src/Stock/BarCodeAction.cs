/*
 * Manages a paged grid of barcode rules. Adding and editing open modal sub-actions, then hand the
 * grid to doClosedRefreshPage. Set-default, enable and disable check the selected row's deleted,
 * isdefault and isprint flags before calling the service and refreshing the pager. A toggle button
 * switches the query between showing and hiding disabled rules, using its own caption as the
 * toggle state. Row rendering colours disabled and default rows, and export and print rights come
 * from Limit flags.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System;
using Galbenia.Web;
using Carpa.Net;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// BarCodeAction Class
    /// </summary>
    public class BarCodeAction : ReportBasePager<BarCodeForm, BarCodeServiceProxy>
    {
        /// <summary>
        /// Holds a clone of the form's DataSource taken in the Loaded handler, so later edits to
        /// the form's data do not change it.
        /// </summary>
        private IHashObject oldData;
        /// <summary>
        /// An empty parameter set passed to the pager refresh after a rule is disabled.
        /// </summary>
        private IHashObject param = new HashObject();
        public override void Initialize()
        {
            base.Initialize();
            // The clone is taken in the Loaded handler, so it reflects the data source once the
            // form has loaded rather than at Initialize time.
            Form.Loaded += (sender, e) => { oldData = (IHashObject)Form.DataSource.Clone(); };
        }


        /// <summary>
        /// 是否有导出权限，重载子类实现
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BARCODEM_RULE_EXPORT;
        }
        /// <summary>
        /// 是否有打印权限，由子类重载实现
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BARCODEM_RULE_PRINT;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAdd(object sender, EventArgs e)
        {
            // The add page runs modally, then doClosedRefreshPage receives both the grid and the
            // action.
            var action = ObjectFactory.Create<PageAction>(typeof(BarCodeAddAction));
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.Grid,action);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doMotify(object sender, EventArgs e)
        {
            // The button click and the row double-click both go through showModifyPage, so any
            // check added there applies to both.
            showModifyPage();  
        }

        /// <summary>
        /// grid双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void rowDoubleClick(object sender, EventArgs e)
        {
            showModifyPage();
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void showModifyPage()
        {
            var action = ObjectFactory.Create<PageAction>(typeof(BarCodeEditAction));
            // The selected row itself becomes the edit page's parameters; with no selection this
            // is null, which the checks below handle.
            action.PageParams = Form.Grid.SelectedRowData;
            // The disabled check runs first behind a null test, so a row with deleted = 1 is
            // refused before the empty check.
            if (action.PageParams != null && action.PageParams.GetValue<int>("deleted") == 1)
            {
                MessageBox.Show("当前条码规则为'停用'状态，不可以修改！");
                return;
            }
            // Null or empty parameters mean there is no row to edit; only a non-empty, enabled row
            // reaches the modal edit page.
            if (action.PageParams == null || action.PageParams.Count == 0)
            {
                MessageBox.Show("当前'条码规则'为空，无需修改！");
            }
            else
            {
                action.ExecuteModal();
                new ActionFormEvent().doClosedRefreshPage(this.Form.Grid, action);
            }
        }

        /// <summary>
        /// 设置默认。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnSetDefault(object sender, EventArgs e)
        {
            // Checks run in order: no selection, disabled (deleted = 1), not printable (isprint =
            // 0), already default (isdefault = 1). The first one that matches shows its message
            // and stops.
            var data = this.Form.Grid.SelectedRowData;
            if (data == null)
            {
                MessageBox.Show("当前'条码规则'为空，无需设置！");
                return;
            }
            if (data.GetValue<int>("deleted") == 1)
            {
                MessageBox.Show("当前条码规则为'停用'状态，不能设为默认规则！");
                return;
            }
            if (data.GetValue<int>("isprint") == 0)
            {
                MessageBox.Show("当前条码规则'起始位'与'终止位'不连续，不可作为打印的默认条码规则！");
                return;
            }
            if (data.GetValue<int>("isdefault") == 1)
            {
                MessageBox.Show("当前条码规则已设置为默认值！");
                return;
            }
            // Only a row with a non-empty id goes on; with an empty id the method ends without any
            // message.
            if (!string.IsNullOrEmpty(data["id"].ToString()))
            {
                var msg = "是否将该条码规则设置为默认值？";
                // The service call runs only after the user confirms, and on success the pager
                // refreshes before the success message is shown.
                MessageBoxConfirm.ConfirmOk(msg, delegate()
                {
                    Service.setDefaultRule(data, delegate(bool result)
                    {
                        if (result)
                        {
                            Form.Grid.Pager.Refresh();
                            MessageBox.Show("条码规则设置成功！");
                        }
                        else
                        {
                            MessageBox.Show("条码规则设置失败！");
                        }
                    });
                });
            }
        }

        /// <summary>
        /// 启用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnStart(object sender, EventArgs e)
        {
            // A rule can be enabled only when deleted is not 0. This method passes 0 to
            // setRuleStatus and btnStop passes 1, matching the deleted values the checks read.
            var data = this.Form.Grid.SelectedRowData;
            if (data == null)
            {
                MessageBox.Show("当前'条码规则'为空，无需设置！");
                return;
            }
            if (data.GetValue<int>("deleted") == 0)
            {
                MessageBox.Show("当前条码规则为'启用'状态！");
                return;
            }
            if (!string.IsNullOrEmpty(data["id"].ToString()))
            {
                var msg = "是否启用当前条码规则？";
                MessageBoxConfirm.ConfirmOk(msg, delegate()
                {
                    Service.setRuleStatus(data, 0, delegate(bool result)
                    {
                        if (result)
                        {
                            // Here the pager refreshes only after the user closes the success
                            // message.
                            MessageBox.Show("当前条码规则已启用！", delegate()
                            {
                                Form.Grid.Pager.Refresh();
                            });
                        }
                        else
                        {
                            MessageBox.Show("当前条码规则启用失败！");
                        }
                    });
                });
            }
        }

        /// <summary>
        /// 停用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnStop(object sender, EventArgs e)
        {
            // A default rule cannot be disabled, and unlike btnStart this path calls the service
            // without asking for confirmation.
            var data = Form.Grid.SelectedRowData;
            if (data == null)
            {
                MessageBox.Show("当前'条码规则'为空，无需设置！");
                return;
            }
            if (data.GetValue<int>("isdefault") == 1)
            {
                MessageBox.Show("当前条码规则为'默认规则'状态，无法停用！");
                return;
            }
            if (data.GetValue<int>("deleted") == 1)
            {
                MessageBox.Show("当前条码规则为'停用'状态！");
                return;
            }
            if (!string.IsNullOrEmpty(data["id"].ToString()))
            {
                Service.setRuleStatus(data, 1, delegate(bool result)
                {
                    if (result)
                    {
                        MessageBox.Show("当前条码规则停用成功！", delegate()
                        {
                            // Refreshes the grid looked up by name, passing the empty param field,
                            // while btnStart refreshes Form.Grid with no arguments.
                            Form.GetControl<DataGrid>("Grid").Pager.Refresh(param);
                        });
                    }
                    else
                    {
                        MessageBox.Show("当前条码规则停用失败！");
                    }
                });
            }
        }

        /// <summary>
        /// 显示停用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnShowStop(object sender, EventArgs e)
        {
            var param_i = new HashObject();
            // The button caption is the only toggle state. When it reads '显示停用', clicking sends
            // ifShow = 1 and changes the caption; any other caption sends ifShow = 0 and restores
            // '显示停用'.
            if (Form.GetControl<Button>("btnShowStop").Text == "显示停用")
            {
                param_i["ifShow"] = 1;
                Form.GetControl<Button>("btnShowStop").Text = "不显示停用";
            }
            else
            {
                param_i["ifShow"] = 0;
                Form.GetControl<Button>("btnShowStop").Text = "显示停用";
            }
            // The refresh gets a new parameter set holding only ifShow.
            Form.GetControl<DataGrid>("Grid").Pager.Refresh(param_i);
        }

        /// <summary>
        /// grid行数据渲染事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // The default check runs second, so a row that is both disabled and default gets the
            // default colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = "#0850f5";
            }
            if ((e.RowData as IHashObject).GetValue<int>("isdefault") == 1)
            {
                e.TextColor = "EE1111";
            }
        }

        public BarCodeAction(BarCodeForm form)
            : base(form)
        {

        }

        public BarCodeAction()
        {

        }


        /////////////////////////////////////////////////////////////////
        //    * @Attribute  : Abstract Method
        /////////////////////////////////////////////////////////////////

        protected override BarCodeForm CreateForm()
        {
            string url = "Stock/BarCode.gaml";

            return GamlReader.LoadForm<BarCodeForm>(url);
        }
     

    }
}
