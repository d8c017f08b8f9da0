/*
 * Drives a paged list of base-info records for either clients or suppliers, choosing the branch
 * from the first five characters of the "parid" page parameter: "00001" selects the client branch
 * and any other value the supplier one. Initialize derives that prefix and sets permissions,
 * titles and layout. Event handlers then act on the grid's selected row, passing add, edit, stop,
 * start and delete to a BaseUtilsClient built around this action and its form, and calling the
 * service proxy for paths, batch deletes and cache refresh. Form.parid holds the parent id of the
 * layer being shown and changes on drill-down and after row operations, while Form.enableEdit
 * carries the edit permission into the edit and tooltip handlers.
 */
using System;
using System.Windows.Threading;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaClient.ImportOCX;
using CarpaServer.Base.Proxy;
using System.ComponentModel;

namespace CarpaClient.Base
{
    /// <summary>
    /// List action for the base-type page, bound to BtypeListForm and served through
    /// BtypeListServiceProxy; it also implements BaseIntf through the Get/Base* methods further
    /// down.
    /// </summary>
    public class BtypeListAction : ReportBasePager<BtypeListForm, BtypeListServiceProxy>, BaseIntf
    {
        public string parentid = string.Empty; 
        private BaseUtilsClient baseClient;
        /// <summary>
        /// First five characters of the "parid" page parameter, or empty if none is given; it
        /// decides the client or supplier branch in Initialize and in the batch-delete summary.
        /// </summary>
        private string parid;

        public BtypeListAction(BtypeListForm form)
            : base(form)
        { }

        public BtypeListAction()
        { }

        protected override BtypeListForm CreateForm()
        {
            // The form layout comes from the GAML resource, so the control names used below (grid,
            // tree1, parid, enableEdit, Custom…) must exist in that file.
            return GamlReader.LoadForm<BtypeListForm>("Base/BtypeList.gaml");
        }

        public override void Initialize()
        {
            // The base initialization must run first so that Form, PageParams and Service are
            // ready before the helper and controls are used.
            base.Initialize();

            baseClient = new BaseUtilsClient(this, base.Form);

            // Left(5) keeps only the five-character prefix of the parameter, so "00001" plus any
            // further characters still selects the client branch.
            parid = PageParams.GetValue("parid", "").Left(5);
            // The path label is resolved from the full, untrimmed parid, not from the
            // five-character prefix.
            Form.typePath.Text = Service.GetPath(PageParams.GetValue<string>("parid"));//加载路径
            Form.parid.Value = parid;
            doCheckLimit(parid);
            doTitleShow(parid);

            Form.layername.Click += doNext;
            // Tree and grid both take the host height minus 255 pixels, so a host 855 pixels tall
            // gives 600-pixel controls.
            Form.tree1.Height = UIUtils.ApplicationHostSize.Height - 255;//加载分层位置调整树的高度
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 255;//加载分层位置调整DataGrid的高度
            // Batch delete is shown only when the logged-in user id is exactly "00001".
            Form.btnBatchDelete.IsVisible = UserInfo.UserID == "00001";//分类删除权限控制 管理员才可以进行
        }

        /// <summary>
        /// 根据parid检测权限
        /// </summary>
        /// <param name="parid"></param>
        private void doCheckLimit(string parid)
        {
            // Each button is switched by the matching client permission flag; btnImport is hidden
            // rather than disabled.
            if (parid == "00001")//客户
            {
                Form.btnAddNew.IsEnabled = Limit.LIMIT_CLIENT_BASE_ADDNEW;
                Form.btnCopyNew.IsEnabled = Limit.LIMIT_CLIENT_BASE_ADDNEW;
                Form.btnCategory.IsEnabled = Limit.LIMIT_CLIENT_BASE_ADDSORT;
                Form.btnDelete.IsEnabled = Limit.LIMIT_CLIENT_BASE_DELETE;
                Form.btnEdit.IsEnabled = Limit.LIMIT_CLIENT_BASE_EDIT;
                Form.btnStop.IsEnabled = Limit.LIMIT_CLIENT_BASE_STOP;
                Form.enableEdit.Value = Limit.LIMIT_CLIENT_BASE_EDIT;
                Form.btnImport.IsVisible = Limit.LIMIT_CLIENT_BASE_EXPORTIN;
            }
            else//供货商
            {
                // Any prefix other than "00001", including an empty one, gets the supplier
                // permissions.
                Form.btnAddNew.IsEnabled = Limit.LIMIT_SUPPLY_BASE_ADDNEW;
                Form.btnCopyNew.IsEnabled = Limit.LIMIT_SUPPLY_BASE_ADDNEW;
                Form.btnCategory.IsEnabled = Limit.LIMIT_SUPPLY_BASE_ADDSORT;
                Form.btnDelete.IsEnabled = Limit.LIMIT_SUPPLY_BASE_DELETE;
                Form.btnEdit.IsEnabled = Limit.LIMIT_SUPPLY_BASE_EDIT;
                Form.btnStop.IsEnabled = Limit.LIMIT_SUPPLY_BASE_STOP;
                Form.enableEdit.Value = Limit.LIMIT_SUPPLY_BASE_EDIT;
                Form.btnImport.IsVisible = Limit.LIMIT_SUPPLY_BASE_EXPORTIN;
            }
        }

        private void doTitleShow(string parid)
        {
            string name = parid == "00001" ? "客户档案" : "供货商档案";
            Form.Title = name;
            Form.titleLable.Text = name;
            Form.report.ReportName = name;
            // The receivable-limit column is hidden whenever SysData.IfSType is true.
            Form.grid.Columns["arLimit"].IsVisible = !SysData.IfSType;//应收额度
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Substring(0, 5) needs a "parid" parameter of at least five characters; unlike
            // Initialize, there is no default here.
            if (PageParams["parid"].ToString().Substring(0, 5) == "00001")
            {
                return Limit.LIMIT_CLIENT_BASE_EXPORT;
            }
            return Limit.LIMIT_SUPPLY_BASE_EXPORT;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // Uses the same client/supplier test as ExportLimit, this time for the print
            // permission.
            if (PageParams["parid"].ToString().Substring(0, 5) == "00001")
            {
                return Limit.LIMIT_CLIENT_BASE_PRINT;
            }

            return Limit.LIMIT_SUPPLY_BASE_PRINT;
        }

        #region 新增
        public void doAdd(object sender, EventArgs e)
        {
            // Passes an empty parent id, so the new record gets no parent chosen from the
            // selection.
            baseClient.doAdd(Form, "B", 0, "");
        }
        #endregion

        #region 复制新增
        public void doReplicate(object sender, EventArgs e)
        {
            baseClient.doReplicate(Form, "B");
        }
        #endregion

        #region 编辑
        public void doEdit(object sender, EventArgs e)
        {
            // Does nothing when no row is selected; otherwise the edit permission stored at
            // Initialize is handed on to decide how the editor opens.
            Carpa.Collections.IHashObject result = Form.grid.SelectedRowData; //获取选择的行
            if (result == null) return;
            string typeid = result["typeid"].ToString();
            bool enableEdit = (bool)Form.enableEdit.Value;
            baseClient.doEdit(Form, "B", typeid, enableEdit, "", "");
        }
        #endregion

        #region 快捷键增加分类
        public void doCategory(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject result = Form.grid.SelectedRowData; //获取选择的行
            if (result == null) return;
            // Stops with the given message when the selected typeid has 50 or more characters; a
            // 45-character typeid passes and becomes the parent of the new record.
            UIUtils.CheckError(Convert.ToInt32(result["typeid"].ToString().Length) >= 50, "客户和供货商的分类不能超过9层！");
            baseClient.doAdd(Form, "B", 0, result.GetValue<string>("typeid"));
        }
        #endregion

        /// <summary>
        /// 高级查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQueryCond(object sender, EventArgs e)
        {
            // The filter traveler is given "jtype" for the client branch and "gtype" otherwise,
            // and opens results in a BtypeQueryResultAction page.
            string flag = Form.parid.Value.ToString().Substring(0, 5) == "00001" ? "jtype" : "gtype";
            new FilterTravelerToAnother(flag).FilterAddParenName(Form.grid, ObjectFactory.Create<PageAction>(typeof(BtypeQueryResultAction)));
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_AccountEditAction));
        }

		#region 显示已停用
		public void doShowStopped(object sender, EventArgs e)
		{
			baseClient.doShowStopped(Form);
		}
		#endregion

		#region 启用
		public void doStart(object sender, EventArgs e)
		{
            // After the helper runs, Form.parid is reset to the parent of the grid's first row, or
            // "00000" when the grid is empty; this only happens while a row is still selected.
            baseClient.doStart(Form);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
		}
		#endregion

		#region 停用
		public void doStop(object sender, EventArgs e)
		{
            baseClient.doStop(Form);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
		}
		#endregion

        #region 删除
        public void doDelete(object sender, EventArgs e)
        {
            // Uses the same reset of Form.parid as doStart and doStop.
            baseClient.doDelete(Form.grid);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
        }
        #endregion

        #region 分类删除
        /// <summary>
        /// 分类删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBatchDelete(object sender, EventArgs e)
        {
            IHashObject sdata = Form.grid.SelectedRowData;
            if (sdata == null) return;
            // A node with no children is removed through the ordinary single delete; only nodes
            // with children go through the confirmed recursive path.
            if (sdata.GetValue<int>("sonnum") == 0)//最后一个节点直接调用 删除方法
            {
                doDelete(sender, e);
            }
            else
            {
                string msg = "确定将 [" + sdata["fullname"].ToString() + "] 分类下的所有子节点删除？\n\n 注意:一旦删除无法恢复,请谨慎选择! ";
                MessageBoxConfirm.ConfirmOk(msg, () =>
                {
                    // Everything below runs only after the user confirms; the service returns
                    // every record under the selected typeid.
                    System.Collections.IList typeids = Service.GetTypeidAll(sdata.GetValue<string>("typeid"));//当前节点下的所有记录

                    int allcount = typeids.Count;//所有数量
                    int cancount = 0;//可以删除的数量
                    // One HashObject is reused, and its typeid is overwritten on each pass before
                    // the service call.
                    IHashObject obj = new HashObject();
                    foreach (HashObject item in typeids)
                    {
                        obj["typeid"] = item["typeid"].ToString();
                        // The running total is sent with each call, and each returned value is
                        // added to it.
                        cancount += Service.BatchDeleteBase(obj, cancount);    
                    }

                    // The summary reports allcount minus the summed returns as deleted and the sum
                    // itself as not meeting the conditions; 10 records with a sum of 3 read as 7
                    // deleted and 3 not.
                    int foot= allcount - cancount;//不可以删除的个数
                    string str = parid == "00001" ? "客户" : "供货商";
                    MessageBox.Show("该分类下共有" + str + "基本信息" + allcount.ToString() + "个，已删除" + foot.ToString() + "个，不满足删除条件的" + cancount.ToString() + "个");
                    // The pager is refreshed so the grid drops the removed rows.
                    Form.grid.Pager.Refresh();
                });
            }
        }
        #endregion

		#region 列表行双击
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
            // The cast requires Form.enableEdit to hold a bool, which Initialize sets through
            // doCheckLimit.
            bool enableEdit = (bool)Form.enableEdit.Value;
            (new SetTipBaseTraveler(enableEdit)).SetTipBase(sender, e);
		}

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            if (e.RowData == null) return;
            // Rows whose "deleted" field equals 1 are drawn in the stop color, which marks records
            // that are switched off.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

		public void doRowDbClick(object sender, EventArgs e)
		{
            Carpa.Collections.IHashObject result = Form.grid.SelectedRowData; //获取选择的行
            if (result == null) return;
            
            // A row with children drills down: Form.parid becomes its typeid and the grid moves to
            // the next layer; a leaf row opens the editor.
            if (Convert.ToInt32(result["sonnum"]) > 0)
            {
                Form.parid.Value = result["typeid"];
                Form.grid.NextLayer();
            }
            else
                doEdit(sender, e);
		}
		#endregion

        public void doNext(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject result = Form.grid.SelectedRowData; //获取选择的行
            if (result == null) return;
            // Bound to layername.Click in Initialize; it only records the selected node as the
            // current parent and does not switch the grid layer.
            if (Convert.ToInt32(result["sonnum"]) > 0)
            {
                Form.parid.Value = result["typeid"];
            } 
        }

        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // This and the Base* methods below pass their arguments straight to the service proxy
            // and report through the given callback.
            Service.GetPath(typeid, onSuccess);
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Stop(obj, pagerId, showStopped, onSuccess);
        }

        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
            return;
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Start(obj, pagerId, onSuccess);
        }

        public void doFilterDate(object sender, EventArgs e)
        {
            var grid = Form.grid;
            // Runs only once the user has picked a range; the grid's query is cloned so adding
            // parid and dates leaves the grid's own query unchanged.
            CommonHelper.GetDateRange((start, end) =>
            {
                var page = ObjectFactory.Create<PageAction>(typeof(BtypeQueryResultAction));
                IHashObject query = grid.Pager.QueryParams.Clone();
                query["parid"] = Form.parid.Value;
                query["startdate"] = start.doDateToStr("");
                query["enddate"] = end.doDateToStr("");
                // The cloned parameters become the page parameters of a new query-result page
                // opened as an MDI window.
                query.CopyTo(page.PageParams);
                page.ExecuteMDI();
            });
        }

        /// <summary>
        /// 分层切换时更新路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
        {
            // A null argument, as sent by doRefreshGrid, falls back to the helper's parentid for
            // the path.
            if (e != null) Form.typePath.Text = Service.GetPath(e.ParentId);//加载路径
            else Form.typePath.Text = Service.GetPath(baseClient.parentid);//加载路径
        }

        /// <summary>
        /// Before the form shows, the typeid column gets its type name and the grid its
        /// configuration id according to the client or supplier branch.
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            //供货商 和 客户 返回的事物ID不一样
            if (PageParams["parid"].ToString().Substring(0, 5) == "00001")
            {
                (Form.grid.Columns["typeid"] as Galbenia.Windows.Controls.XWBaseInfoColumn).TypeName = "jtype";
                Form.grid.ConfigID = 1018;
            }
            else
            {
                (Form.grid.Columns["typeid"] as Galbenia.Windows.Controls.XWBaseInfoColumn).TypeName = "gtype";
                Form.grid.ConfigID = 10112;
            }
        }

        /// <summary>
        /// 往来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLine(object sender, EventArgs e)
        {
            // Defaults to the client branch id when "parid" is missing.
            string parid = PageParams.GetValue<string>("parid", "00001");
            new LineTwoTraveler("btype", "parid", "typeid", parid)
                .ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(BtypeLineAction)));
        }

        /// <summary>
        /// 导出导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImport(object sender, EventArgs e)
        {
            // Each branch sends its own import template; the cache is then updated and the grid
            // refreshed so imported rows show up.
            if (PageParams["parid"].ToString().Substring(0, 5) == "00001")
            {
                ImportUtils.SendConfigData("客户模板.xml", null);
            }
            else 
            {
                ImportUtils.SendConfigData("供货商档案导入模板.xml", null);
            }
            Service.UpdateCache();
            Form.grid.Pager.Refresh();
        }

        #region 加载
        public void doFormLoaded(object sender, EventArgs e)
        {
            // When a "dr" parameter is present, the import is queued on the dispatcher, so it
            // starts after the loaded handling has finished.
            if (PageParams.ContainsKey("dr"))
            {
                Form.Dispatcher.BeginInvoke(() =>
                {
                    doImport(sender, e);
                });
            }
        }
        #endregion

        #region 自定义
        /// <summary>
        /// 自定义
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCustom(object sender, System.EventArgs e)
        {
            Carpa.Collections.IHashObject result = Form.grid.SelectedRowData; //获取选择的行
            if (result == null) return;
            string typeid = result["typeid"].ToString();
            bool enableEdit = (bool)Form.enableEdit.Value;
            // Custom is "1" only while doEdit runs and is cleared straight after it returns, so
            // the edit sees it as a custom-mode call.
            Form.Custom.Value = "1";
            baseClient.doEdit(Form, "B", typeid, enableEdit, "", "");
            Form.Custom.Value = string.Empty;
        }
        #endregion

        /// <summary>
        /// 点击树节点刷新列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRefreshGrid(object sender, System.EventArgs e)
        {
            // After the tree-driven refresh, the path label is updated through doLayerChanged's
            // null branch.
            baseClient.doRefreshGridByTree(this.Form, this.PageParams);
            this.doLayerChanged(null, null);
        }

        public void doFormClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The tree visibility is saved under "B1" for clients and "B2" for suppliers, so each
            // branch keeps its own setting.
            if (PageParams["parid"].ToString().Substring(0, 5) == "00001")
                baseClient.SaveTreeIsShow("B1");
            else
                baseClient.SaveTreeIsShow("B2");
        }
    }

}
