/*
 * Maintains the list of vehicle fee types in a paged grid. Initialize shows or hides the add,
 * copy, edit and delete buttons from permission flags and stores the edit permission in
 * Form.enableEdit. doEdit and doRowMouseEnter later read that stored value. Add, copy and edit
 * each open FeeEditAction modally with page parameters, and when the editor closes they refresh
 * the grid's current page. Add and copy also prefill the new code from the selected row through
 * AutoNumber. Delete asks for confirmation, calls the service, then removes the row locally.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight.Framework;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
namespace CarpaClient.CarMgr
{
    /// <summary>
    /// 费用类型Action
    /// </summary>
    public class FeeBaseAction : ReportBasePager<FeeBaseForm, CarpaServer.CarMgr.Proxy.FeeBaseServiceProxy>
    {
        #region PageActionBase Member
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.btnAddNew.IsVisible = Limit.LIMIT_AUTO_CAREXPENSE_TYPE_NEW;
            Form.btnCopyNew.IsVisible = Limit.LIMIT_AUTO_CAREXPENSE_TYPE_NEW;
            Form.btnEdit.IsVisible = Limit.LIMIT_AUTO_CAREXPENSE_TYPE_EDIT;
            Form.btnDelete.IsVisible = Limit.LIMIT_AUTO_CAREXPENSE_TYPE_DEL;
            // Keeping the edit permission on the form lets doEdit and doRowMouseEnter reuse it.
            // doRowMouseEnter casts it back to bool, so it must stay a bool.
            Form.enableEdit.Value = Limit.LIMIT_AUTO_CAREXPENSE_TYPE_EDIT;
        }
        #endregion

        #region event
        /// <summary>
        /// A double-click opens the same editor as the edit button when a row is selected.
        /// </summary>
        public void doRowDbClick(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            doEdit(sender, e);
        }
        #endregion

        #region limit

        //只判断导出菜单权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_AUTO_CAREXPENSE_TYPE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_AUTO_CAREXPENSE_TYPE_PRINT;
        }

        #endregion limit

        #region 新增、复制新增、编辑、删除、浏览

        public void doAdd(object sender, EventArgs e)
        {
            // The row is captured at click time, so the Loaded handler generates the code from
            // this row even if the selection changes later.
            var row = Form.grid.SelectedRowData;

            var action = ObjectFactory.Create<PageAction>(typeof(FeeEditAction));
            // New entries are always opened as editable, unlike doEdit, which passes the stored
            // permission.
            action.PageParams["enableEdit"] = true;
            action.ExecuteModal();
            action.Form.Loaded += (sender2, e2) =>
            {
                // With no selection, the code box keeps whatever the editor put there. With a
                // selection, AutoNumber derives the new code from that row's usercode.
                if (row != null)
                {
                    // 从数据生成编号
                    action.Form.GetControl<TextEdit>("edUsercode").Text = CarpaClient.Base.BaseUtilsClient.AutoNumber(row.GetValue<string>("usercode"));
                }
            };
            action.Form.Closed += (sender1, e1) =>
            {
                // The pager reloads the page index it is on, so the user stays on the same page
                // instead of returning to the first.
                int index = Form.grid.Pager.PageIndex;
                Form.grid.Pager.RefreshPage(index);
            };
        }

        public void doReplicate(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null)
            {
                // Copying with nothing selected falls back to a plain add.
                doAdd(sender, e);
                return;
            }
            var action = ObjectFactory.Create<PageAction>(typeof(FeeEditAction));
            // feetypeid is passed without isEdit, which is what separates a copy from doEdit's
            // call.
            action.PageParams["feetypeid"] = row.GetValue<string>("feetypeid");
            action.PageParams["enableEdit"] = true;
            action.ExecuteModal();
            action.Form.Loaded += (sender2, e2) =>
            {
                // 从数据生成编号
                action.Form.GetControl<TextEdit>("edUsercode").Text = CarpaClient.Base.BaseUtilsClient.AutoNumber(row.GetValue<string>("usercode"));
            };
            action.Form.Closed += (sender1, e1) =>
            {
                int index = Form.grid.Pager.PageIndex;
                Form.grid.Pager.RefreshPage(index);
            };
        }

        public void doEdit(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null)
            {
                return;
            }

            var action = ObjectFactory.Create<PageAction>(typeof(FeeEditAction));
            // isEdit is the string "1", not a bool, and enableEdit forwards the permission stored
            // by Initialize.
            action.PageParams["isEdit"] = "1";
            action.PageParams["feetypeid"] = row.GetValue<string>("feetypeid");
            action.PageParams["enableEdit"] = Form.enableEdit.Value;
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) =>
            {
                int index = Form.grid.Pager.PageIndex;
                Form.grid.Pager.RefreshPage(index);
            };
        }

        public void doDelete(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            // The index is read before the confirmation and the asynchronous delete, so the row
            // removed afterwards is the one selected at click time.
            var index = Form.grid.SelectedRowIndex;
            if (data == null) return;
            string message = "1.基本信息一旦删除则系统对此信息进行物理删除，再也无法恢复\n\n2.请慎重确认是否删除此基本信息\n\n3.[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";
            MessageBoxConfirm.ConfirmOk(message, () =>
            {
                Service.Delete(data, success =>
                {
                    // The grid row is removed only after the user closes the success message. A
                    // false result leaves the grid unchanged and reports the type as in use.
                    if (success) Galbenia.Windows.Common.MessageBox.Show("该记录已删除", () =>
                    {
                        Form.grid.DeleteRow(index, () =>
                        {
                            // 假如数据集为空，定位到前一层
                            if (Form.grid.RecordCount == 0)
                            {
                                // When the last visible row is gone, the grid steps back a layer
                                // and reloads the page.
                                Form.grid.PrevLayer();
                                Form.grid.Pager.RefreshPage();
                            }
                        });
                    });
                    else
                    {
                        Galbenia.Windows.Common.MessageBox.Show("该费用类型正使用中，不能删除");
                    }


                });
            });
        }

        #endregion 

        /// <summary>
        /// 鼠标滑过
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The tip builder is told whether editing is allowed, using the bool stored by
            // Initialize.
            bool enableEdit = (bool)Form.enableEdit.Value;
            new SetTipBaseTraveler(enableEdit).SetTipBase(sender, e);
        }
        /// <summary>
        /// 构造
        /// </summary>
        public FeeBaseAction(FeeBaseForm form)
            : base(form)
        {
        }
        /// <summary>
        /// 构造
        /// </summary>
        public FeeBaseAction()
        {
        }

        /// <summary>
        /// 创建视图
        /// </summary>
        /// <returns></returns>
        protected override FeeBaseForm CreateForm()
        {
            // The view is built from the gaml layout at this resource path.
            return GamlReader.LoadForm<FeeBaseForm>("CarMgr/FeeBase.gaml");
        }

    }
}
