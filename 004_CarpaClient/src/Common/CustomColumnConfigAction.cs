/*
 * Edits a grid of report column settings and saves them through Service under the form's menuname.
 * Initialize enables the apply-to-all-operators box only for users with the matching Limit flag.
 * doCellBeginEdit blocks renaming of locked columns. doChange rejects a display name that is
 * already in use and puts the old name back. doOk posts the grid rows and the checkbox state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Common
{
    /// <summary>
    /// 自定义显示列配置
    /// </summary>
    public class CustomColumnConfigAction
        : PageAction<CustomColumnConfigForm, CustomColumnConfigServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// <para>页面初始化的时候要做的业务可以写在这个方法里（可选）</para>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.UseAllOperator.IsEnabled = Limit.LIMIT_CUSTOMCOLUMN_USEALLOPERATOR;
        }

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            param["data"] = Form.grid.SaveData();
            // usealloperator is sent as 1 when checked and 0 otherwise.
            param["usealloperator"] = Form.UseAllOperator.IsChecked ? 1 : 0;

            Service.SaveColumnConfig(param, Form.menuname.Value.ToString(), result =>
            {
                // Form.DoOk runs when the message closes, whether the save succeeded or failed;
                // the success text says new names apply once the report is reopened.
                MessageBox.Show(result ? "报表自定义列设置成功，重新打开报表后生效！" : "报表自定义列设置失败",
                    () =>
                    {
                        Form.DoOk();
                    });
            });
        }

        internal void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Rows that are not HashObject instances are left editable.
            IHashObject rowdata = e.RowData as HashObject;
            if (rowdata == null) return;
            // Editing modifiedcolumnname is cancelled when allowmodify is 0, unless datafield
            // contains sysdiy in any letter case; for example, allowmodify 0 with datafield
            // SysDiy1 stays editable.
            if (e.Column.DataField == "modifiedcolumnname" && rowdata.GetValue<int>("allowmodify") == 0 && !rowdata.GetValue<string>("datafield").ToLower().Contains("sysdiy"))
            {
                e.Cancel = true;
            }
        }

        internal void doChange(object sender, ColumnChangeEventArgs e)
        {
            // Each handler is built at most once and then reused. Closing the message puts
            // e.OldValue back into the edited row, rewrites that row in the grid and reselects it.
            MessageBoxShowClosedHandler municationOperatorWindow = null;
            MessageBoxShowClosedHandler batchNumberWindow = null;
            IHashObject data = e.RowData as HashObject;
            System.Collections.IEnumerable datas = (System.Collections.IEnumerable)Form.grid.SaveData();
            // Every row is compared with the new name. It counts as a clash when datafield
            // differs, or when datafield matches but baseinfodatafield differs. A row equal on
            // both fields is not flagged, and an empty new value is not checked. Each clashing row
            // shows its own message.
            foreach (IHashObject item in datas)
            {
                if (!string.IsNullOrEmpty(e.Value.ToString()) && e.Value.ToString() == item.GetValue<string>("modifiedcolumnname") && data.GetValue<string>("datafield") != item.GetValue<string>("datafield"))
                {
                    string message = "已存在【" + e.Value.ToString() + "】的列名，请重试！";
                    if (municationOperatorWindow == null)
                        municationOperatorWindow = () =>
                        {
                            data["modifiedcolumnname"] = e.OldValue.ToString();
                            Form.grid.ModifyRowData(e.RowIndex, data, true);
                            Form.grid.SetSelectedRowIndex(e.RowIndex);

                        };
                    MessageBox.Show(message, municationOperatorWindow);
                }
                else if (!string.IsNullOrEmpty(e.Value.ToString()) && e.Value.ToString() == item.GetValue<string>("modifiedcolumnname") && data.GetValue<string>("datafield") == item.GetValue<string>("datafield") && data.GetValue<string>("baseinfodatafield", "") != item.GetValue<string>("baseinfodatafield"))
                {
                    string message = "已存在【" + e.Value.ToString() + "】的列名，请重试！";
                    if (batchNumberWindow == null)
                        batchNumberWindow = () =>
                        {
                            data["modifiedcolumnname"] = e.OldValue.ToString();
                            Form.grid.ModifyRowData(e.RowIndex, data, true);
                            Form.grid.SetSelectedRowIndex(e.RowIndex);

                        };
                    MessageBox.Show(message, batchNumberWindow);
                }
            }
        }

        public CustomColumnConfigAction(CustomColumnConfigForm form)
            : base(form)
        {
        }

        public CustomColumnConfigAction()
        {
        }

        #region 重写CreateForm方法
        /// <summary>
        /// 重写CreateForm方法
        /// <para>创建当前页面实例并返回</para>
        /// </summary>
        /// <returns>返回当前页面实例</returns>
        protected override CustomColumnConfigForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CustomColumnConfigForm>("Common/CustomColumnConfig.gaml");
        }

        #endregion
    }
}
