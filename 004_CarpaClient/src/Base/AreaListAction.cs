/*
 * Drives the area list page, a tree plus a layered grid of area records in which Form.parid holds
 * the typeid of the current parent. Initialize sets the buttons from the user's rights in Limit,
 * shows the path of the incoming parid, and sizes the tree and grid to the host height. Add, copy,
 * edit, start, stop, delete and tree refresh go through a BaseUtilsClient created in Initialize,
 * so Initialize must run before any handler. Drilling into rows, layer changes and refreshes keep
 * parid and the path text in step, and the BaseIntf members near the end forward to the service
 * proxy.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
     public class AreaListAction : ReportBasePager<AreaListForm, AreaListServiceProxy>,BaseIntf
    {
        /// <summary>
        /// Helper for the common base-data operations; it is null until Initialize creates it, and
        /// most handlers below depend on it.
        /// </summary>
        private BaseUtilsClient baseClient;
        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this, Form);
            // The parent typeid comes from the page parameters; doTitleShow both shows its path
            // and stores it in Form.parid for later handlers.
            string parid = PageParams.GetValue<string>("parid");
            doCheckLimit(parid);//根据权限控制
            doTitleShow(parid);            
            //绑定下粉加载事件 
            Form.layername.Click += new EventHandler(doNext);
            //表格大小设置
            Form.tree1.Height = UIUtils.ApplicationHostSize.Height - 255;
            // Tree and grid both take the host height minus a fixed 255, read once here at start.
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 255;
            // Batch delete is shown only when the logged-in user id equals the literal "00001";
            // for any other id it is hidden here.
            Form.btnBatchDelete.IsVisible = UserInfo.UserID == "00001" ? true : false;
        }

        //根据权限控制 
        private void doCheckLimit(string parid)
        {
            // Add and Copy share the add right, and enableEdit copies the edit right so that the
            // edit, tooltip and custom handlers can read it from the form.
            Form.btnAddNew.IsEnabled = Limit.LIMIT_AREA_BASE_ADDNEW;
            Form.btnCopy.IsEnabled = Limit.LIMIT_AREA_BASE_ADDNEW;
            Form.btnCatetory.IsEnabled = Limit.LIMIT_AREA_BASE_ADDSORT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_AREA_BASE_DELETE;
            Form.btnEdit.IsEnabled = Limit.LIMIT_AREA_BASE_EDIT;
            Form.btnStop.IsEnabled = Limit.LIMIT_AREA_BASE_STOP;
            Form.enableEdit.Value = Limit.LIMIT_AREA_BASE_EDIT;
            // The import button is both shown and enabled only with the import right.
            Form.btnImport.IsVisible = Limit.LIMIT_AREA_BASE_EXPORTIN;
            Form.btnImport.IsEnabled = Limit.LIMIT_AREA_BASE_EXPORTIN;
        }
        //显示当期选中的地区类型的路径
        private void doTitleShow(string parid)
        {
            // GetPath is called synchronously here, unlike the callback overload used by the
            // BaseIntf GetPath below.
            Form.typePath.Text = Service.GetPath(parid);
            Form.parid.Value = parid;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_AREA_BASE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_AREA_BASE_PRINT;
        }

        /*业务处理*/
        //添加	
        public void doAdd(object sender, EventArgs e)
        {
            // Same call as doCategory, but with an empty parent typeid instead of the selected
            // row's typeid.
            baseClient.doAdd(Form, "AreaType", 0,"");
        }
        //复制
        public void doReplicate(object sender, EventArgs e)
        {
            baseClient.doReplicate(Form, "AreaType");
        }
        //编辑
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject objData = Form.grid.SelectedRowData;
            if (objData == null)
                return;
            // With no selected row nothing happens; otherwise the row's typeid and the cached edit
            // right go to the helper.
            string typeid = objData["typeid"].ToString();
            bool enableEdit = (bool)Form.enableEdit.Value;
            baseClient.doEdit(Form, "AreaType", typeid, enableEdit, "","");
        }
        //添加地区分类
        public void doCategory(object sender, EventArgs e)
        {
            var objData = Form.grid.SelectedRowData;
            if (objData == null)
                return;
            // The depth limit in the message is enforced only by the length of the selected
            // typeid: 50 characters or more is refused before doAdd is called.
            UIUtils.CheckError((Convert.ToInt32(objData["typeid"].ToString().Length) >= 50), "地区分类不能超过10层！");
            baseClient.doAdd(Form, "AreaType", 0, objData.GetValue<string>("typeid"));
        }
        public void doQueryCond(object sender, EventArgs e)
        {
            // Builds a filter for the areatype type from the grid and hands it to a new
            // AreaQueryResultAction page.
            new FilterTravelerToAnother("areatype").Filter(Form.grid,
                ObjectFactory.Create<PageAction>(typeof(AreaQueryResultAction)));
        }
        //显示停用
        public void doShowStopped(object sender, EventArgs e)
        {
            baseClient.doShowStopped( Form);
        }
        public void doStart(object sender, EventArgs e)
        {
            baseClient.doStart(Form);
            // After the helper call, parid is reset from the first remaining row's parid, or to
            // "00000" (the same value doLine passes) when the grid is empty; with no selection
            // parid is left unchanged.
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount != 0 ? Form.grid.FindRowData(0)["parid"].ToString() : "00000";
            }
        }
        public void doStop(object sender, EventArgs e)
        {
            baseClient.doStop(Form);
            // Same parid resync as in doStart.
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount != 0 ? Form.grid.FindRowData(0)["parid"].ToString() : "00000";
            }
        }
        public void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(Form.grid);
            // Same parid resync as in doStart, applied after the single-row delete.
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount != 0 ? Form.grid.FindRowData(0)["parid"].ToString() : "00000";
            }
        }

        //批量删除
        public void doBatchDelete(object sender, EventArgs e)
        {
            var sdata = Form.grid.SelectedRowData;
            if (sdata == null)
                return;
            // A leaf row (sonnum 0) falls back to the single delete; a row with children asks for
            // confirmation and then deletes each descendant typeid in turn.
            if (sdata.GetValue<int>("sonnum") == 0)
            {
                doDelete(sender, e);
            }
            else
            {
                string Str = "确定将 [" + sdata["fullname"].ToString() + "] 分类下的所有子节点删除？" +
                             "\n\n 注意:一旦删除无法恢复,请谨慎选择! ";
                MessageBoxConfirm.ConfirmOk(Str, () =>
                {
                    // Fetches all typeids under the selected one synchronously, inside the confirm
                    // callback.
                    var list = Service.GetTypeidAll(sdata.GetValue<string>("typeid"));
                    //变量总共有多少个子节点
                    var totalNum = list.Count;
                    //变量删除了多少个子节点
                    var delNum = 0;
                    // One HashObject is reused for every call; only its typeid is overwritten
                    // before each BatchDeleteBase.
                    Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();
                    foreach (HashObject child in list)
                    {
                        data["typeid"] = child["typeid"].ToString();
                        // Each call's return value is added to delNum, and the running delNum is
                        // also passed in as the second argument.
                        delNum += Service.BatchDeleteBase(data, delNum);
                    }
                    var ableNum = totalNum - delNum;
                    // Reports totalNum, ableNum and delNum in that order; with 12 children and
                    // delNum 3, ableNum is 9 and the message shows 12, 9 and 3.
                    Galbenia.Windows.Common.MessageBox.Show("该分类下共有地区基本信息" + totalNum + "个，已删除" + ableNum + "个，不满足删除条件的"+delNum+"个");
                    Form.grid.Pager.Refresh();
                });
            }
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool enableEdit = (bool)Form.enableEdit.Value;
            // Row tooltips depend on the cached edit right.
            new SetTipBaseTraveler(enableEdit).SetTipBase(sender, e);
        }
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {

            if (e.RowData == null)
                return;

            // Rows whose deleted field is 1 get the stop colour; all other rows keep the default
            // text colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();//标红
            }

        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject objData = Form.grid.SelectedRowData;
            if (objData == null)
                return;

            // A row with children becomes the new parid and its layer opens; a leaf row opens the
            // editor instead, so a double-click never drills into a row whose sonnum is 0.
            if (Convert.ToInt32(objData["sonnum"]) > 0)
            {
                Form.parid.Value = objData["typeid"];
                Form.grid.NextLayer();
            }
            else
                doEdit(sender, e);
        }
        public void doNext(object sender, EventArgs e)
        {
            var objData = Form.grid.SelectedRowData;
            if (objData == null)
                return;

            // Unlike doRowDbClick, this only updates parid for rows with children and leaves the
            // grid layer as it is; leaf rows are ignored.
            int n = Convert.ToInt32(objData["sonnum"]);
            if (n > 0)
            {
                Form.parid.Value = objData["typeid"];
            }
        }

        /**********************自定义控件提供数据驱动服务代码**************************/
        public void GetPath(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            // The BaseIntf members below pass the caller's arguments and callback straight to the
            // service proxy.
            this.Service.GetPath(typeid, onSuccess);
        }
        public void BaseDelete(IHashObject obj,
                   string pagerId,
                   Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Service.Delete(obj, pagerId, onSuccess);
        }
        public void BaseStop(IHashObject obj,
                   string pagerId,
                   bool showStopped,
                   Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Service.Stop(obj, pagerId, showStopped, onSuccess);
        }
        public void BaseStart(IHashObject obj,
                   string pagerId,
                   Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Service.Start(obj, pagerId, onSuccess);
        }
        public void CheckView(string parid,
                  Carpa.Net.WebServiceSucceedEventHandler<IHashObject> result)
        { return; }
        public void getAtypesLimits(string parid,
                  string type,
                  Carpa.Net.WebServiceSucceedEventHandler<IHashObject> result)
        { return; }
        public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
        {
            // With real event args the path follows the new layer's parent; with null, as
            // doRefreshGrid passes, it uses the helper's parentid.
            if (e != null)
                Form.typePath.Text = Service.GetPath(e.ParentId);
            else
                Form.typePath.Text = Service.GetPath(baseClient.parentid);
        }
        //显示分类
        public void doLine(object sender, EventArgs e)
        {
            // Shows the category line view for areatype in an AreaLineAction page, linking parid
            // to typeid, with "00000" as the starting value.
            new LineTwoTraveler("areatype", "parid", "typeid", "00000").ShowLine(Form.grid,
                ObjectFactory.Create<PageAction>(typeof(AreaLineAction)));
        }

        public void doImport(object sender, EventArgs e)
        {
            // Sends the area template config to the import component, then refreshes the server
            // cache and the grid so that imported rows appear.
            CarpaClient.ImportOCX.ImportUtils.SendConfigData("地区模板.xml", null);
            //刷新缓存
            Service.UpdateCache();
            Form.grid.Pager.Refresh();
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("dr"))
            {
                // A "dr" page parameter opens the import as soon as the form loads; BeginInvoke
                // puts the click on the UI dispatcher queue instead of running it inside the load
                // handler.
                Form.Dispatcher.BeginInvoke(() => { Form.btnImport.DoClick(); });
            }
        }

        public void doCustom(object sender, EventArgs e)
        {
            var obj = Form.grid.SelectedRowData;
            if (obj == null)
                return;

            //分类id
            string typeid = obj["typeid"].ToString();
            //查看类型是否可以编辑，增加，修改，分类。
            bool enableEdit = (bool)Form.enableEdit.Value;
            //实际类型
            Form.Custom.Value = "1";
            //当期编辑地区基本信息
            baseClient.doEdit(Form, "AreaType", typeid, enableEdit, "", "");
            // Custom holds "1" only for the duration of the doEdit call and is cleared straight
            // after, so later doEdit calls see it empty.
            Form.Custom.Value = string.Empty;
        }

        public void doRefreshGrid(object sender, EventArgs e)
        {
            // Reloads the grid from the tree and the page parameters, then recomputes the path
            // through the null branch of doLayerChanged.
            baseClient.doRefreshGridByTree(Form, PageParams);
            doLayerChanged(null, null);
        }


        public void doFormClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Saves whether the AreaType tree is shown when the page closes.
            baseClient.SaveTreeIsShow("AreaType");
        }

        public AreaListAction(AreaListForm form)
            : base(form)
        {
        }

        public AreaListAction()
        {
        }

        protected override AreaListForm CreateForm()
        {
            // The form layout is loaded from Base/AreaList.gaml.
            return GamlReader.LoadForm<AreaListForm>("Base/AreaList.gaml");
        }
	}
}
