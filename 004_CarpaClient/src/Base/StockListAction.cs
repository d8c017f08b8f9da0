/*
 * Drives the warehouse base-information list page. Initialize builds a BaseUtilsClient helper,
 * applies permission flags to the buttons, and shows the category path for the incoming parid.
 * Most button handlers hand the form or grid to that helper with the type code "K". The helper
 * calls back through the BaseIntf members (GetPath, BaseDelete, BaseStop, BaseStart) to reach the
 * service proxy. The hidden form fields parid, enableEdit and Custom carry state between these
 * handlers and the helper.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.ImportOCX;
using CarpaServer.Base.Proxy;
using System.Collections.Generic;
using System.Windows;
namespace CarpaClient.Base
{
    public class StockListAction : ReportBasePager<StockListForm, StockListServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Created in Initialize, so the button handlers depend on Initialize having run first.
        /// </summary>
        private BaseUtilsClient baseClient;

        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this, this.Form);
            // A missing "parid" page parameter becomes an empty string, which is then passed on to
            // the path lookup.
            string parid = PageParams.GetValue<string>("parid", "");
            doCheckLimit(parid);
            doTitleShow(parid);
            Form.layername.Click += new EventHandler(doNext);
            // Tree and grid both take the host height minus a fixed 255, so a smaller window gives
            // shorter panes.
            Form.tree1.Height = UIUtils.ApplicationHostSize.Height - 255;
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 255;
            // Batch delete is shown only to the single user whose ID equals "00001".
            Form.btnBatchDelete.IsVisible = (UserInfo.UserID == "00001" ? true : false);
        }

        #region 权限控制
        private void doCheckLimit(string parid)
        {
            Form.btnAddNew.IsEnabled = Limit.LIMIT_STOCK_BASE_ADDNEW == true ? true : false;
            Form.btnCopy.IsEnabled = Limit.LIMIT_STOCK_BASE_ADDNEW == true ? true : false;
            Form.btnCategory.IsEnabled = Limit.LIMIT_STOCK_BASE_ADDSORT == true ? true : false;
            Form.btnDelete.IsEnabled = Limit.LIMIT_STOCK_BASE_DELETE == true ? true : false;
            Form.btnEdit.IsEnabled = Limit.LIMIT_STOCK_BASE_EDIT == true ? true : false;
            Form.btnStop.IsEnabled = Limit.LIMIT_STOCK_BASE_STOP == true ? true : false;
            
            //双击修改权限
            Form.enableEdit.Value = Limit.LIMIT_STOCK_BASE_EDIT;
           
            Form.btnImport.IsVisible = Limit.LIMIT_STOCK_BASE_EXPORTIN;
            Form.btnImport.IsEnabled = Limit.LIMIT_STOCK_BASE_EXPORTIN;

        }
        #endregion
        /// <summary>
        /// Loads the category path text synchronously for the given parid and stores the parid on
        /// the form, where later handlers read the current node.
        /// </summary>
        private void doTitleShow(string parid)
        {
            Form.typePath.Text = Service.GetPath(parid);
            Form.parid.Value = parid;
        }
        public override bool ExportLimit()
        {            
            return Limit.LIMIT_STOCK_BASE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCK_BASE_PRINT;
        }

        public void doAdd(object sender, EventArgs e)
        {
            baseClient.doAdd(Form, "K", 0);
        }

        public void doReplicate(object sender, EventArgs e)
        {
            baseClient.doReplicate(Form, "K");
        }
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // Indexing "typeid" with ToString throws if the selected row lacks that key.
            string typeid = data["typeid"].ToString();
            bool enableEdit = (bool)Form.enableEdit.Value;     //双击修改参数
            baseClient.doEdit(Form, "K", typeid, enableEdit, "","");
        }

        public void doCategory(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // Adding a subcategory is refused when the selected typeid is already 50 or more
            // characters long. CheckError raises the quoted message in that case.
            UIUtils.CheckError(Convert.ToInt32(data["typeid"].ToString().Length) >= 50, "仓库分类不能超过10层！");
            // Passes the selected typeid as the parent, so the new category is created under the
            // selected row.
            baseClient.doAdd(Form, "K", 0, data.GetValue<string>("typeid"));
        }

        public void doQueryCond(object sender, EventArgs e)
        {
            new FilterTravelerToAnother("stock").Filter(Form.grid, 
                ObjectFactory.Create<PageAction>(typeof(StockQueryResultAction)));
        }

        public void doShowStopped(object sender, EventArgs e)
        {
            baseClient.doShowStopped(Form);
        }

        public void doStart(object sender, EventArgs e)
        {
            baseClient.doStart(Form);  
            //重设节点
            if (Form.grid.SelectedRowData != null)
            {
                // After the helper acts, the current node is reset to the first visible row's
                // parid. If the grid has no rows, the fixed value "00000" is used instead.
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        public void doStop(object sender, EventArgs e)
        {
            baseClient.doStop(Form);
            //重设节点
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        public void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(Form.grid);
            //重设节点
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        public void doBatchDelete(object sender, EventArgs e)
        {
            IHashObject sdata = Form.grid.SelectedRowData;
            if (sdata == null) return;
            // A row with no children (sonnum 0) falls back to the ordinary single delete, with no
            // subtree confirmation.
            if (sdata.GetValue<int>("sonnum") == 0)
            {
                doDelete(sender, e);
                return;
            }
            string strMsg ="确定将 ["+ sdata["fullname"].ToString() +"] 分类下的所有子节点删除？\n\n 注意:一旦删除无法恢复,请谨慎选择! " ;
            MessageBoxConfirm.ConfirmOk(strMsg, delegate {
                // Runs only after the user confirms. It fetches every typeid under the selected
                // category and deletes them one at a time.
                IList delTypeid = this.Service.GetTypeidAll(sdata.GetValue<string>("typeid"));
                int iAll = delTypeid.Count;
                int iDeleteNum = 0;
                IHashObject obj = new HashObject();
                foreach (HashObject objType in delTypeid)
                {
                    obj["typeid"] = objType["typeid"].ToString();                 
                    // The running count is passed back to the service on each call, and each
                    // call's return value is added to it.
                    iDeleteNum += Service.BatchDeleteBase(obj, iDeleteNum);
                }
              
                int iNotDeleteNum = iAll - iDeleteNum;
                Galbenia.Windows.Common.MessageBox.Show("该分类下共有仓库基本信息" + iAll + "个，已删除" + iNotDeleteNum + "个，不满足删除条件的" + iDeleteNum + "个");
                // Reloads the current page so that deleted rows disappear.
                Form.grid.Pager.Refresh();
            });
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
          
            bool enableEdit = (bool)Form.enableEdit.Value;
            // The row tooltip depends on the double-click edit permission stored on the form.
            new SetTipBaseTraveler(enableEdit).SetTipBase(sender, e);
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            if (e.RowData == null)
                return;
            // Rows flagged deleted = 1 are drawn in the helper's stop colour, which is how stopped
            // entries stay visible when doShowStopped lists them.
            if (((e.RowData) as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // A category that has children (sonnum > 0) is opened as the next layer, and parid is
            // set first so the grid and path use the new parent. A leaf row opens the edit dialog
            // instead.
            if (Convert.ToInt32(data["sonnum"]) > 0)
            {
                Form.parid.Value = data["typeid"];
                Form.grid.NextLayer();
            }
            else
                doEdit(sender, e);
        }

        public void doNext(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // 判断是否存在子节点 不存在则不生成树的节点
            if (data == null) return;
            // Clicking the layer name only moves parid when the selected row has children. Leaf
            // rows leave the current node unchanged.
            if (Convert.ToInt32(data["sonnum"]) > 0)
            {
                Form.parid.Value = data["typeid"];
            }
        }

        #region IBaseIntf 成员

        #region 子类必须实现的方法
        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.GetPath(typeid, onSuccess);
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Asks the service to sync the web-store warehouse info first. A non-empty tip means
            // the sync cannot apply, and the user must confirm before Stop runs. If the user
            // cancels, Stop is never called and onSuccess never fires.
            Service.SyncWdStockInfo(obj, tip => 
            {
                if (!string.IsNullOrEmpty(tip))
                {
                    tip += "点击确定继续停用仓库，但不会更新网店仓库信息；点击取消则放弃停用该仓库。\n若不需要此提示，请在网店业务配置中取消【基本信息实时同步】选项！";
                    Galbenia.Windows.Common.MessageBox.Confirm(tip, r =>
                    {
                        if (r)
                        {
                            Service.Stop(obj, pagerId, showStopped, onSuccess);
                        }
                        else
                        {
                            return;
                        }
                    });
                }
                else
                {
                    Service.Stop(obj, pagerId, showStopped, onSuccess);
                }               
            });
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Same flow as BaseStop: an empty tip starts the warehouse immediately. A non-empty
            // tip needs confirmation, and cancelling skips Start and its onSuccess.
            Service.SyncWdStockInfo(obj, tip => 
            {
                if (!string.IsNullOrEmpty(tip))
                {
                    tip += "\n点击【确定】继续启用仓库，但不会更新网店仓库信息；点击【取消】则放弃启用该仓库。\n若不需要此提示，请在网店业务配置中取消【基本信息实时同步】选项！";
                    Galbenia.Windows.Common.MessageBox.Confirm(tip, r =>
                    {
                        if (r)
                        {
                            Service.Start(obj, pagerId, onSuccess);
                        }
                        else
                        {
                            return;
                        }
                    });
                }
                else
                {
                    Service.Start(obj, pagerId, onSuccess);
                }               
            });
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
            // A null event, as sent by doRefreshGrid, falls back to the helper's parentid.
            // Otherwise the path shown is the one for the layer's new parent.
            if (e != null)
                Form.typePath.Text = Service.GetPath(e.ParentId);
            else
                Form.typePath.Text = Service.GetPath(this.baseClient.parentid);
        }
        #endregion

        public void doLine(object sender, EventArgs e)
        {
            // Opens the line view for the "stock" table. It links parid to typeid and starts from
            // "00000".
            new LineTwoTraveler("stock", "parid", "typeid","00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(StockLineAction)));
        }

        public void doImport(object sender, EventArgs e)
        {
            // Pushes the import template config. The cache update and page refresh follow, so
            // imported warehouses become visible.
            ImportUtils.SendConfigData("存货仓库导入模板.xml", null);
            Service.UpdateCache();
            Form.grid.Pager.Refresh();
        }
        //erp 录入转过来
        public void doFormLoaded(object sender, EventArgs e)
        {
            // When opened with a "dr" page parameter, the import button is clicked once.
            // BeginInvoke queues the click so it runs after the load event has finished.
            if (PageParams.ContainsKey("dr"))
                Form.Dispatcher.BeginInvoke(() =>
                 {
                     Form.btnImport.DoClick();
                 });
        }
        //进入自定义栏目页面
        public void doCustom(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            string typeid = data["typeid"].ToString();
            bool enableEdit = (bool)Form.enableEdit.Value;     //双击修改参数
            // The Custom flag is set only around the doEdit call and cleared right after, so later
            // plain edits do not open the custom page.
            Form.Custom.Value = "1";      //不为空时进入自定义页面
            baseClient.doEdit(Form, "K", typeid, enableEdit, "","");
            Form.Custom.Value = string.Empty;
        }
        //刷新预生成树调用方法
        public void doRefreshGrid(object sender, EventArgs e)
        {
            baseClient.doRefreshGridByTree(this.Form, this.PageParams);
            // Updates the path label through the null-event branch of doLayerChanged after the
            // grid is reloaded from the tree.
            doLayerChanged(null, null);
        }

        public void doFormClose(object sender, CancelEventArgs e)
        {
            // Stores whether the tree panel is shown, under the "K" type code, when the form
            // closes.
            baseClient.SaveTreeIsShow("K");
        }

        public StockListAction(StockListForm form)
            : base(form)
        {
        }
        public StockListAction()
            : base()
        { }
        protected override StockListForm CreateForm()
        {
            // The form layout is loaded from the GAML resource at this relative path.
            return GamlReader.LoadForm<StockListForm>("Base/StockList.gaml");
        }
    }
}
