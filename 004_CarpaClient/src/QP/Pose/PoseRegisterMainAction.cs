/*
 * List of registered POS devices. Adding, editing and deleting rows all end by calling initdata,
 * which refreshes the grid's current page. doInput opens PoseRegisterQueryAction modally and, on
 * Ok, refreshes the grid with the entered criteria. doAdd and doModfly share
 * PoseRegisterEditAction and differ only in the posid passed: empty for a new entry, the selected
 * row's posid for an edit. doDelete asks for confirmation, calls the service's DelInfo
 * asynchronously and reloads the list only after a successful deletion. A double-click on a row
 * runs the same path as doModfly.
 */
namespace CarpaClient.QP.Pose
{
    using Carpa.Collections;
    using CarpaClient.Plug;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using Galbenia.Windows.Gaml;
    using CarpaServer.QP.Pose.Proxy;
    using Carpa.Net;
    public class PoseRegisterMainAction : PageAction<PoseRegisterMainForm, PoseRegisterMainServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }
       private void initdata()
        {
            // RefreshPage reloads the current page with the pager's existing query, so added or
            // changed rows appear without resetting the filter.
            base.Form.grid.Pager.RefreshPage();
        }
        public void doInput(object sender, EventArgs e)
        {
            var data = new HashObject
            {
                { "notre", 1 }
            };
            var action = ObjectFactory.Create<PageAction>(typeof(PoseRegisterQueryAction));
            // PageParams is replaced by a new object holding only notre = 1.
            action.PageParams = data;
           action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data1 = action.Form.SaveData();
                // Both key-list arguments are null, unlike PtypeBuyAnalysisAction, which names its
                // key lists; the saved criteria go to the pager as returned.
                GridPagerRefresh.doGridPagerRefresh(data1, null, null, base.Form.grid);
            };
      
        }
        /// <summary>
        /// 新增POS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAdd(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(PoseRegisterEditAction));
            // An empty posid tells the shared edit page to create a new entry.
            action.PageParams["posid"] = "";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e2) =>
            {
               
                initdata();
           
            };
        }
        public void doModfly(object sender, EventArgs e)
        {
            IHashObject data = base.Form.grid.SelectedRowData;
            UIUtils.CheckError(data == null, "请选择一条记录进行修改！");
            var action = ObjectFactory.Create<PageAction>(typeof(PoseRegisterEditAction));
            // The selected row's posid is read with an empty-string default.
            action.PageParams["posid"] = data.GetValue<string>("posid", "");
            action.ExecuteModal();
            action.Form.Ok += (sender1, e2) =>
            {
                initdata();
            };

        }
        /// <summary>
        /// 删除POS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelete(object sender, EventArgs e)
        {
            //删除POS信息
            IHashObject data = base.Form.grid.SelectedRowData;
            UIUtils.CheckError(data == null, "请选择一条记录进行操作！");
            // The delete call runs only when the confirmation callback receives true; declining
            // does nothing.
            MessageBox.Confirm("确认删除POS信息？", check =>
            {
                if (check)
                {
                    // The posid comes from the row captured before the confirmation, so a
                    // selection change while the dialog is open does not alter which POS is
                    // deleted.
                    base.Service.DelInfo(data.GetValue<string>("posid"), result =>
                    {
                        if (result)
                        {
                            // The list is reloaded from the callback passed to MessageBox.Show,
                            // not directly after the service result.
                            MessageBox.Show("删除成功！", () => 
                            {
                                initdata();
                            });
                        }
                        else
                        {
                            MessageBox.Show("删除失败！");
                        }
                    });
                }
            });
        }

        public void OnDbClick(object sender, EventArgs e)
        {
            // A double-click reuses the modify path, including its check for a selected row.
            doModfly(sender, e);
        }
        public PoseRegisterMainAction(PoseRegisterMainForm form) : base(form)
        {
        }

        public PoseRegisterMainAction()
        {
        }

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override PoseRegisterMainForm CreateForm()
        {
            // Layout loaded from QP/Pose/PoseRegisterMain.gaml.
            return GamlReader.LoadForm<PoseRegisterMainForm>("QP/Pose/PoseRegisterMain.gaml");
        }
    }
}
