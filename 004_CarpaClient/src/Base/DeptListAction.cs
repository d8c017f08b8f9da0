/*
 * Drives the department list page, a grid paged through DeptListServiceProxy with a tree beside
 * it. Initialize sets button states from Limit permission flags and fills the path text, and it
 * creates the BaseUtilsClient helper that most add, edit, stop, start and delete handlers pass
 * their work to, using the code "D". The hidden Form.parid value holds the current parent typeid.
 * Drilling down, stopping, starting and deleting all rewrite it. The BaseIntf members forward
 * stop, start, delete and path lookups to the service proxy.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Service;
using CarpaClient.ImportOCX;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Base
{
    public class DeptListAction : ReportBasePager<DeptListForm, DeptListServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Assigned only in Initialize, so every handler that uses it depends on Initialize having
        /// run first.
        /// </summary>
        private BaseUtilsClient baseClient;

        #region 初始化及显示
        public override void Initialize()
        {
            // Runs the base initialization first so that Form and PageParams are set up before
            // anything below reads them.
            base.Initialize();
            baseClient = new BaseUtilsClient(this, Form);
            // The parid page parameter decides which branch's path is shown in typePath and
            // becomes the starting Form.parid.
            var parid = PageParams.GetValue<string>("parid");
            doCheckLimit(parid);
            doTitleShow(parid);
            Form.layername.Click += new EventHandler(doNext);
            // Tree and grid both get the host height minus a fixed 255 so they fit under the page
            // header.
            Form.tree1.Height = UIUtils.ApplicationHostSize.Height - 255;
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 255;
            // Batch delete is shown only when the user ID equals this exact literal; no other user
            // sees the button.
            Form.btnBatchDelete.IsVisible = UserInfo.UserID == "00001";
        }

        private void doCheckLimit(string parid)
        {
            // The parid argument is not used; Copy shares the add-new permission rather than
            // having its own.
            Form.btnAddNew.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_ADDNEW;
            Form.btnCopy.IsEnabled= Limit.LIMIT_DEPARTMENT_BASE_ADDNEW;
            Form.btnCatetory.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_ADDSORT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_DELETE;
            Form.btnEdit.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_EDIT;
            Form.btnStop.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_STOP;
            // Stores the edit permission in a hidden form value that doEdit, doCustom and
            // doRowMouseEnter read back with Convert.ToBoolean.
            Form.enableEdit.Value = Limit.LIMIT_DEPARTMENT_BASE_EDIT;
            Form.btnImport.IsVisible = Limit.LIMIT_DEPARTMENT_BASE_EXPORTIN;
            Form.btnImport.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_EXPORTIN;
        }

        private void doTitleShow(string parid)
        {
            // Uses the synchronous GetPath overload, unlike the callback version in the GetPath
            // method further down.
            Form.typePath.Text = Service.GetPath(parid);
            Form.parid.Value = parid;
        }
        #endregion

        public override bool ExportLimit()
        {
            return Limit.LIMIT_DEPARTMENT_BASE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_DEPARTMENT_BASE_PRINT;
        }

        #region 增、删、改
        public void doAdd(object sender, EventArgs e)
        {
            // Adds at the top level: the 0 and empty string passed here take the place of the
            // selected row's typeid that doCategory passes.
            baseClient.doAdd(Form, "D", 0, "");
        }
        public void doReplicate(object sender, EventArgs e)
        {
            baseClient.doReplicate(Form, "D");
        }
        public void doEdit(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null ) return;
            string typeid = row["typeid"].ToString();
            bool enableEdit = Convert.ToBoolean(Form.enableEdit.Value);
            baseClient.doEdit(Form, "D", typeid, enableEdit, "", "");
        }
        public void doCategory(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData; 
            if (row == null) return;
            // The check passes when the selected typeid is 50 or more characters long, which
            // blocks adding a child under it.
            UIUtils.CheckError(Convert.ToInt32(row["typeid"].ToString().Length) >= 50, "部门分类不能超过10层！");
            // Opens the add dialog with the selected row's typeid as the new item's parent.
            baseClient.doAdd(Form, "D", 0, row.GetValue<string>("typeid"));
        }
        public void doQueryCond(object sender, EventArgs e)
        {
            new FilterTravelerToAnother("department").Filter(Form.grid, ObjectFactory.Create<PageAction>(typeof(DeptQueryResultAction)));
        }
        public void doShowStopped(object sender, EventArgs e)
        {
            baseClient.doShowStopped(Form);
        }
        public void doStart(object sender, EventArgs e)
        {
            baseClient.doStart(Form);
            // If a row is still selected after the operation, parid is reset to the first row's
            // parid, or to the root "00000" when the grid is empty.
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
        }
        public void doStop(object sender, EventArgs e)
        {
            baseClient.doStop(Form);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
        }
        public void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(Form.grid);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        /// <summary>
        /// A node with no children (sonnum 0) takes the single-row doDelete path. Otherwise, after
        /// confirmation, every typeid under the node is fetched and deleted one at a time.
        /// </summary>
        public void doBatchDelete(object sender, EventArgs e)
        {
            var sdata = Form.grid.SelectedRowData;
            if (sdata == null) return;
            if (sdata.GetValue<int>("sonnum") == 0)
            {
                doDelete(sender, e);
            }
            else
            {
                var msg = "确定将 [" + sdata["fullname"].ToString() + "] 分类下的所有子节点删除？" + "\n\n 注意:一旦删除无法恢复,请谨慎选择! ";
                MessageBoxConfirm.ConfirmOk(msg, () => 
                {
                    // Runs only inside the confirm callback, so nothing is fetched or removed if
                    // the user cancels.
                    var vals = Service.GetTypeidAll(sdata.GetValue<string>("typeid"));
                    int total = vals.Count;
                    int deletedCount = 0;
                    IHashObject delObj = new HashObject();
                    foreach (HashObject val in vals)
                    {
                        delObj["typeid"] = val["typeid"].ToString();
                        // Each call's return value is added to deletedCount, and the running total
                        // so far is also passed in as the second argument.
                        deletedCount += Service.BatchDeleteBase(delObj, deletedCount);
                    }                    
                    // For example, 8 fetched items and an accumulated count of 3 give 5. The
                    // message shows total, then this value, then the accumulated count.
                    int noDeletedCount = total - deletedCount; 
                    Galbenia.Windows.Common.MessageBox.Show("该分类下共有部门基本信息" + total + "个，已删除" + noDeletedCount + "个，不满足删除条件的" + deletedCount + "个");
                    // Refreshes the pager so the grid no longer shows the removed rows.
                    Form.grid.Pager.Refresh();
                }
                );
            }

        }
        #endregion

        #region 表格相关操作
       
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool enableEdit = Convert.ToBoolean(Form.enableEdit.Value);
            // Builds a fresh tip traveler for each hover, so it always uses the current edit
            // permission.
            new SetTipBaseTraveler(enableEdit).SetTipBase(sender, e);
        }
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            if (e.RowData == null) return;
            // Rows whose deleted field is 1 are drawn in the stopped colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            // A row with children drills down a layer after setting parid. A leaf row opens the
            // edit dialog instead.
            if (Convert.ToInt32(row["sonnum"]) > 0)
            {
                Form.parid.Value = row["typeid"];
                Form.grid.NextLayer();
            }
            else
                doEdit(sender, e);
        }
        /// <summary>
        /// Hooked to the layername click in Initialize. It only updates parid for a parent row and
        /// does not move the grid to the next layer.
        /// </summary>
        public void doNext(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            if (Convert.ToInt32(row["sonnum"]) > 0)
            {
                Form.parid.Value = row["typeid"];
            }
        }
        #endregion

        /// <summary>
        /// 根据typeid获取类型分级路径
        /// </summary>
        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Callback overload: the path arrives asynchronously through onSuccess rather than as
            // a return value.
            Service.GetPath(typeid, onSuccess);
        }

        #region 接口 增、删、改 具体操作
        /// <summary>
        /// 删除方法
        /// </summary>
        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Sends the row object, the pager id and the completion callback straight to the
            // service.
            Service.Delete(obj, pagerId, onSuccess);
        }
        /// <summary>
        /// 停用方法
        /// </summary>
        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Passes showStopped through, alongside the same arguments the delete and start calls
            // take.
            Service.Stop(obj, pagerId, showStopped,  onSuccess);
        }
        /// <summary>
        /// 启用方法
        /// </summary>
        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Start(obj, pagerId, onSuccess);
        }
        public void CheckView(string parid, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }
        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }
        #endregion

        public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
        {
            // A null e means a call from doRefreshGrid, so the path falls back to the helper's
            // parentid.
            if (e != null)
                Form.typePath.Text = Service.GetPath(e.ParentId);
            else
                Form.typePath.Text = Service.GetPath(baseClient.parentid);
        }

        public void doLine(object sender, EventArgs e)
        {
            // "00000" is given as the root parent id, the same value used when parid is reset on
            // an empty grid.
            new LineTwoTraveler("department", "parid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(DeptLineAction)));
        }

        #region 导入导出
        public void doImport(object sender, EventArgs e)
        {
            // Sends the import template's config first. The cache update and pager refresh come
            // afterwards so the grid reloads from updated data.
            ImportUtils.SendConfigData("部门档案导入模板.xml", null);
            Service.UpdateCache();
            Form.grid.Pager.Refresh();
        }

        public void doFormLoaded(object sender ,EventArgs e)
        {
            // When the page is opened with a "dr" parameter, the import button is clicked
            // automatically.
            if (PageParams.ContainsKey("dr"))
            {
                // BeginInvoke defers the click until the current loaded event handling has
                // finished.
                this.Form.Dispatcher.BeginInvoke(() =>
                {                
                    this.Form.btnImport.DoClick();
                });
            }
        }
        #endregion
        #region 自定义项
        public void doCustom(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            string typeid = row["typeid"].ToString();
            bool enableEdit = Convert.ToBoolean(Form.enableEdit.Value);
            // Custom is set to "1" only around the doEdit call and cleared straight after, so
            // every other edit runs with it empty.
            Form.Custom.Value = "1";
            baseClient.doEdit(Form, "D", typeid, enableEdit, "", "");
            Form.Custom.Value = string.Empty;
        }
        #endregion

        public void doRefreshGrid(object sender, EventArgs e)
        {
            // Reloads the grid for the node chosen in the tree, then redraws the path using the
            // null-argument branch of doLayerChanged.
            baseClient.doRefreshGridByTree(Form, PageParams);
            doLayerChanged(null, null);
        }

        public void doFormClose(object sender, CancelEventArgs e)
        {
            // Saves whether the tree is shown, keyed by the department code "D", when the form
            // closes.
            baseClient.SaveTreeIsShow("D");
        }

        #region action

        public DeptListAction(DeptListForm form)
            : base(form)
        {
        }
        public DeptListAction()
        {
        }
        protected override DeptListForm CreateForm()
        {
            // Builds the form from the Base/DeptList.gaml layout resource.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DeptListForm>("Base/DeptList.gaml");
        }
        #endregion
    }
}
