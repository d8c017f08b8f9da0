/*
 * Drives the employee list page, a paged and layered grid of employees and categories with a tree
 * beside it. Each row carries typeid, parid, sonnum and deleted fields. Initialize creates the
 * shared BaseUtilsClient helper, sets the buttons from permission flags and shows the path title
 * for the parid page parameter. Button handlers then check the selected row and pass the work to
 * that helper or to the service proxy. Form.parid tracks the current parent category and is
 * updated on drill-down, start, stop and delete. Stop and start first ask the service for an
 * online-shop sync tip and may need the user's confirmation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Collections;
using CarpaClient.Utils;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.ImportOCX;

namespace CarpaClient.Base
{
    public class EmployeeListAction : ReportBasePager<EmployeeListForm, EmployeeListServiceProxy>, BaseIntf, BaseLayerIntf
    {

        /// <summary>
        /// Created in Initialize and used by most handlers, so those handlers need Initialize to
        /// have run first.
        /// </summary>
        private BaseUtilsClient baseClient;

        public EmployeeListAction(EmployeeListForm form)
            : base(form)
        {
        }

        public EmployeeListAction()
        {
        }

        protected override EmployeeListForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeListForm>("Base/EmployeeList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this, Form);

            // A missing parid becomes an empty string, and that value goes to both the permission
            // setup and the title setup.
            string parid = PageParams.GetValue<string>("parid", "");
            doCheckLimit(parid);
            doTitleShow(parid);
            // Clicking the layer name runs doNext, which moves Form.parid to the selected
            // category.
            Form.layername.Click += new EventHandler(doNext);


            // Tree and grid both get the host height minus 255, so a 900-pixel host gives each of
            // them 645.
            Form.tree1.Height =Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Height-255;
            Form.grid.Height = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Height - 255;

            // Batch delete is shown only when the current user ID is exactly "00001".
            Form.btnBatchDelete.IsVisible = (UserInfo.UserID == "00001" ? true : false);
        }

        /// <summary>
        /// 按钮权限
        /// </summary>
        /// <param name="parid"></param>
        private void doCheckLimit(string parid)
        {
            Form.btnAddNew.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_ADDNEW;
            // Copy uses the same add-new flag as Add.
            Form.btnCopy.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_ADDNEW;
            Form.btnCategory.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_ADDSORT;
            Form.btndelete.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_DELETE;
            Form.btnEdit.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_EDIT;
            Form.btnStop.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_STOP;
            // Stored on the form because doEdit, doCustom and the row tooltip read the edit
            // permission from here and cast it to bool.
            Form.enableEdit.Value = Limit.LIMIT_EMPLOYEE_BASE_EDIT;

            // Without the import permission, Import is both hidden and disabled.
            Form.btnImport.IsVisible = Limit.LIMIT_EMPLOYEE_BASE_EXPORTIN;
            Form.btnImport.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_EXPORTIN; 
        } 

        /// <summary>
        /// 界面表头上的标题的显示
        /// </summary>
        /// <param name="parid"></param>
        private void doTitleShow(string parid)
        {
            //取得当前父节点，并显示在类型编号文本框
            Form.typePath.Text = this.Service.GetPath(parid);
            // Kept on the form as the current parent category, which later handlers overwrite.
            Form.parid.Value = parid;

            // The report visibility of the tichengrate column follows a flag returned by the
            // service.
            Form.grid.Columns["tichengrate"].ReportVisible = Service.GetSerVisible();
            
        }

        #region 导出服务配置
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEE_BASE_EXPORT;
        }
        #endregion  

        #region 打印服务配置
        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEE_BASE_PRINT;
        }
        #endregion

        public void doAdd(object sender, EventArgs e)
        {
            // The last argument is empty here, while doCategory passes the selected row's typeid
            // in the same position.
            baseClient.doAdd(Form, "E", 0, "");
        }

        public void doReplicate(object sender, EventArgs e)
        {
            baseClient.doReplicate(Form, "E");
        }

        public void doEdit(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            // Nothing happens when no row is selected.
            if (rowData == null) return;            

            string typeId = rowData["typeid"].ToString();
             bool enableEdit = (bool)Form.enableEdit.Value;
            baseClient.doEdit(Form, "E", typeId, enableEdit, "", "");
        }

        public void doCategory(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;
            string typeId = rowData["typeid"].ToString();
            // A positive relationcount from the service blocks turning this employee into a
            // category.
            IHashObject getCount = Service.getRelationCount(typeId);                                  
            if (Convert.ToInt64(getCount["relationcount"])>0)
            {
                UIUtils.CheckError(true, "该职员已关联往来单位，不能进行分类操作");
            }
            else
            {
                // A typeid of 50 or more characters is reported as too deep before a child is
                // added under it.
                UIUtils.CheckError(Convert.ToInt32(rowData["typeid"].ToString().Length) >= 50, "职员分类不能超过9层！");
                // Adds a new record whose parent is the selected row's typeid, which turns that
                // row into a category.
                this.baseClient.doAdd(Form, "E", 0, rowData.GetValue<string>("typeid"));
            }
        }


        public void doQueryCond(object sender, EventArgs e)
        {
            // Passes the grid's filter to a separate EmployeeQueryResultAction page created
            // through ObjectFactory.
            new FilterTravelerToAnother("employee").Filter(Form.grid, ObjectFactory.Create<PageAction>(typeof(EmployeeQueryResultAction)));

        }

        public void doShowStopped(object sender, EventArgs e)
        {
            baseClient.doShowStopped(Form);
        }

        public void doStart(object sender, EventArgs e)
        {
            baseClient.doStart(Form);
            // If a row is still selected afterwards, parid becomes the parid of the first row, or
            // "00000" when the grid is empty. doStop and doDelete repeat this step.
            if (Form.grid.SelectedRowData != null)
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : this.Form.grid.FindRowData(0)["parid"].ToString();
        }

        public void doStop(object sender, EventArgs e)
        {
            baseClient.doStop(Form);
            if (Form.grid.SelectedRowData != null)
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : this.Form.grid.FindRowData(0)["parid"].ToString();
        }

        public void doDelete(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;
            string typeId = rowData["typeid"].ToString();
            // Uses the same relation-count check as doCategory before anything is deleted.
            IHashObject getCount=Service.getRelationCount(typeId); 
            if (Convert.ToInt64(getCount["relationcount"])>0)
            {
                UIUtils.CheckError(true, "该职员已关联往来单位，不能进行删除操作");
            }
            else
            {
                baseClient.doDelete(Form.grid);
                if (Form.grid.SelectedRowData != null)
                    Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : this.Form.grid.FindRowData(0)["parid"].ToString();
            }            
        }

        public void doBatchDelete(object sender, EventArgs e)
        {
            IHashObject sdata = Form.grid.SelectedRowData;
            if (sdata == null) return;

            // A row with no children is deleted on its own through doDelete, which also runs the
            // relation check.
            if (sdata.GetValue<int>("sonnum") == 0)
            {
                doDelete(sender, e);
            }
            else
            {
                string str;
                str = "确定将 [" + sdata["fullname"].ToString() + "] 分类下的所有子节点删除？\n\n 注意:一旦删除无法恢复,请谨慎选择! ";
                MessageBoxConfirm.ConfirmOk(str, delegate()
                {
                    // Runs only after the user confirms, then fetches every typeid under the
                    // chosen category and deletes them one at a time.
                    IList list = Service.GetTypeidAll(sdata.GetValue<string>("typeid"));
                    int count = list.Count;
                    int num = 0;
                    // A single hash object is reused, and only its typeid changes on each pass.
                    IHashObject obj = new HashObject();
                    foreach (HashObject obj2 in list)
                    {
                        obj["typeid"] = obj2["typeid"].ToString();
                        // num adds up the value BatchDeleteBase returns for each record and is
                        // also passed in as the running total. The summary treats num as the
                        // number of records not deleted.
                        num += Service.BatchDeleteBase(obj, num);
                    }
                    // For example, 10 records with num at 3 report 7 deleted and 3 that did not
                    // meet the conditions.
                    int num3 = count - num;
                    MessageBox.Show("该分类下共有职员基本信息" + count + "个，已删除" + num3 + "个，不满足删除条件的" + num + "个");
                    Form.grid.Pager.Refresh();
                });
            }
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {

            bool enableEdit = (bool)Form.enableEdit.Value;
            // The tooltip depends on whether editing is allowed.
            new SetTipBaseTraveler(enableEdit).SetTipBase(sender, e);
        }

        /// <summary>
        /// 停用职员行显示为停用颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            if (e.RowData == null) return;
            // Rows flagged deleted = 1 are drawn in the stop colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject sdata = Form.grid.SelectedRowData;
            if (sdata == null) return;
            // Rows with children are categories, and a double-click drills into them; leaf rows
            // open for editing instead.
            if (Convert.ToInt32(sdata["sonnum"]) > 0)
            {
                Form.parid.Value = sdata["typeid"];
                Form.grid.NextLayer();
            }
            else
                doEdit(sender, e);
        }

        public void doNext(object sender, EventArgs e)
        {
            IHashObject sdata = Form.grid.SelectedRowData;
            if (sdata == null) return;
            // Unlike doRowDbClick, this only records the category as the parent and does not call
            // NextLayer.
            if (Convert.ToInt32(sdata["sonnum"]) > 0)
            {
                Form.parid.Value = sdata["typeid"];
            }
        }

        /// <summary>
        /// Callback version of the path lookup; doTitleShow and doLayerChanged use the
        /// direct-return GetPath.
        /// </summary>
        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.GetPath(typeid, onSuccess);
        }

        public void BaseDelete(Carpa.Collections.IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(Carpa.Collections.IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Receives the sync tip from SyncWdEmployeeInfo. With an empty tip, Stop runs at once.
            // Otherwise the user must confirm first, and on cancel Stop is never called and
            // onSuccess never fires.
            WebServiceSucceedEventHandler<string> TipStopReceiver = (tip) => {
                if (!string.IsNullOrEmpty(tip))
                {
                    tip += "\n点击【确定】继续停用职员信息，但不会更新网店职员信息；点击【取消】则放弃停用。\n若不需要此提示，请在网店业务配置中取消勾选【基本信息实时同步】选项！";
                    MessageBox.Confirm(tip, (ok) =>
                    {
                        if (ok)
                        {
                            Service.Stop(obj, pagerId, showStopped, onSuccess);
                        }
                    });
                }
                else
                {
                    Service.Stop(obj, pagerId, showStopped, onSuccess);
                }
            };
            // The sync check comes first, and Stop is issued only from inside its callback.
            Service.SyncWdEmployeeInfo(obj, TipStopReceiver);
        }

        public void BaseStart(Carpa.Collections.IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Follows the same flow as BaseStop but ends in Service.Start, which takes no
            // showStopped flag.
            WebServiceSucceedEventHandler<string> TipStartReceiver = (tip) => {
                if (!string.IsNullOrEmpty(tip))
                {
                    tip += "\n点击确定继续启用职员，但不会更新网店职员信息；点击取消则放弃启用该商品。\n若不需要此提示，请在网店业务配置中取消勾选【基本信息实时同步】选项！";
                    MessageBox.Confirm(tip, (ok) =>
                    {
                        if (ok)
                        {
                            Service.Start(obj, pagerId, onSuccess);
                        }
                    });
                }
                else
                {
                    Service.Start(obj, pagerId, onSuccess);
                }
            };
            Service.SyncWdEmployeeInfo(obj, TipStartReceiver);
        }

        public void CheckView(string parid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> result)
        {

        }

        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> result)
        {

        }

        public void doLayerChanged(object sender, Galbenia.Windows.Controls.XWGridLayerChangeEventArgs e)
        {
            // doRefreshGrid passes null, and in that case the path comes from baseClient.parentid
            // instead of the event's ParentId.
            if (e!=null)
            Form.typePath.Text = this.Service.GetPath(e.ParentId);
            else
            Form.typePath.Text = this.Service.GetPath(baseClient.parentid);
        }

        public void doLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("employee", "parid", "typeid", "00001").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(EmployeeLineAction)));
        }

        public void doImport(object sender, EventArgs e)
        {
            // Sends the employee template config, then updates the server cache and reloads the
            // grid.
            ImportUtils.SendConfigData("职员模板.xml", null);
            Service.UpdateCache();
            Form.grid.Pager.Refresh();
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("dr"))
            {
                // When the page parameters contain "dr", import starts automatically. BeginInvoke
                // delays the click until the load handler has returned.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.btnImport.DoClick();
                });
            }
        }

        public void doCustom(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            string typeId = rowData["typeid"].ToString();
            bool enableEdit = (bool)Form.enableEdit.Value;
            // Custom is "1" only while doEdit runs and is cleared straight after, which sets this
            // call apart from a plain doEdit.
            Form.Custom.Value = "1";
            baseClient.doEdit(Form, "E", typeId, enableEdit, "", "");
            Form.Custom.Value = string.Empty;
        }

        public void doRefreshGrid(object sender, EventArgs e)
        {
            // Reloads the grid from the tree selection, then refreshes the path title through the
            // null branch of doLayerChanged.
            baseClient.doRefreshGridByTree(Form, PageParams);
            doLayerChanged(null, null);
        }

        public void doFormClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Saves whether the tree is shown, under the same "E" key passed to the other helper
            // calls.
            baseClient.SaveTreeIsShow("E");
        }

    }
}
