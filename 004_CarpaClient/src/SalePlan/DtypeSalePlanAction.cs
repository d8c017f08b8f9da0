/*
 * A paged list of department sales plans with add, modify, delete and enable/disable commands.
 * Each change goes to the server and then refreshes the grid pager. Delete and modify first ask
 * the server whether the plan still exists; a missing plan gives a message and a refresh instead
 * of the action. The enable/disable toggle reads the row's ifused text, and after a change it
 * relabels the toggle button via doChangeIfuseStatus.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.SalePlan.Proxy;

namespace CarpaClient.SalePlan
{
    /// <summary>
    /// 部门销售计划管理Action
    /// </summary>
    public class DtypeSalePlanAction : ReportBasePager<DtypeSalePlanForm, DtypeSalePlanServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // 型号大类是否显示
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit() {
            return Limit.LIMIT_DTYPE_SALE_INFO_QUERY_EXPORT;
        }
        public override bool PrintLimit() {
            return Limit.LIMIT_DTYPE_SALE_INFO_QUERY_PRINT;
        }
        public void doChangeIfuse(object sender, EventArgs e)
        {
            string flag = string.Empty;
            if (Form.grid.SelectedRowData == null) return;
            var rowdata = Form.grid.SelectedRowData;
            string ifusestatu = string.Empty;
            // A row marked "启用" is switched off with flag "0"; any other value, including a
            // missing one, is switched on with flag "1".
            if ((Form.grid.SelectedRowData.GetValue<string>("ifused") == "启用"))
            {
                flag = "0";
                ifusestatu = "停用";
            }
            else 
            {
                flag = "1";
                ifusestatu = "启用";
            }
            // The plan id and full name are sent, so the server receives both for the status
            // change.
            Service.updateIfuse(flag, Form.grid.SelectedRowData.GetValue<string>("planid"), Form.grid.SelectedRowData.GetValue<string>("pfullname"), delegate()
            {
                Form.grid.Pager.Refresh();
                // The message uses the row captured before the refresh, and closing it relabels
                // the toggle button from whatever row is then selected.
                MessageBox.Show(string.Format("部门销售计划【{0}】{1}成功！", rowdata.GetValue<string>("pfullname"),ifusestatu), () => { doChangeIfuseStatus(null, null); });
            });
        }
        public void doAddPlan(object sender, System.EventArgs e) {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DtypeSalePlanEditAction));
            action.ExecuteModal();
            // The grid is refreshed only when the edit dialog is confirmed; cancelling leaves it
            // as is.
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2) {
                Form.grid.Pager.Refresh();
            };
        }
        public void doDelPlan(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null) return;
            // Id and name are read now because the deletion runs in nested callbacks, after the
            // selection may have changed.
            var id = Form.grid.SelectedRowData.GetValue<string>("planid");
            var fullname = Form.grid.SelectedRowData.GetValue<string>("pfullname");
            var ifused = Form.grid.SelectedRowData.GetValue<string>("ifused");
            // An enabled plan is not deletable; CheckError receives the condition and the message
            // to show.
            UIUtils.CheckError(ifused == "启用", "该部门销售计划已经启用，不能删除！");

            string tip = "1.销售计划一旦删除则系统对此信息进行物理删除，再也无法恢复\n\n"
                        + "2.请慎重确认是否删除此销售计划信息\n\n"
                        + "3.[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";
            // Existence is checked first so a plan removed elsewhere gives a message and a
            // refresh, not a failed delete.
            Service.ifexistsPlan( Form.grid.SelectedRowData.GetValue<string>("planid"), delegate(bool result) {
              if(!result) {
                    MessageBox.Show("该销售计划已不存在，删除失败！");
                    Form.grid.Pager.Refresh();
              } else MessageBox.ConfirmOk(tip, delegate() {
                  Service.DelPlan(id, fullname, delegate() {
                      MessageBox.Show("删除成功！",() => {
                          Form.grid.Pager.Refresh();
                      });
                  });
              });
            });
        }
        public void doModify(object sender, EventArgs e) {
            // Modify takes the same path as a double-click, with no sender or arguments.
            doRowDoubleClick(null, null);
        }
        public void doRowDoubleClick(Object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null) return;
            Service.ifexistsPlan(Form.grid.SelectedRowData.GetValue<string>("planid"), delegate(bool result)
            {
                if (!result)
                {
                    MessageBox.Show("该销售计划已不存在，修改失败！");
                    Form.grid.Pager.Refresh();
                }
                else
                {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(DtypeSalePlanEditAction));
                    // The edit dialog receives the selected row as its parameters, plus ifmodify
                    // "1" to mark it as an edit and not a new plan.
                    action.PageParams = Form.grid.SelectedRowData;
                    action.PageParams["ifmodify"] = "1";
                    action.ExecuteModal();
                    action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
                    {
                        Form.grid.Pager.Refresh();
                    };
                }
            });
        }
        /// <summary>
        /// 执行修改计划使用状态按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeIfuseStatus(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null) return;
            // The button shows the action it would take: an enabled plan shows "停 用", and any
            // other state shows "启 用".
            if (Form.grid.SelectedRowData.GetValue<string>("ifused") == "启用")
                Form.planifuse.Text = "停 用";
            else
                Form.planifuse.Text = "启 用";
        }
        public DtypeSalePlanAction(DtypeSalePlanForm form)
            : base(form)
        {
        }

        public DtypeSalePlanAction() { }

        #region IExecute 成员

        protected override DtypeSalePlanForm CreateForm()
        {
            return GamlReader.LoadForm<DtypeSalePlanForm>("SalePlan/DtypeSalePlan.gaml");
        }

        #endregion
    }
}
