/*
 * Drives the list page for one kind of base record, shown as a layered grid beside a tree, where
 * typeid "00000" is the top level and "00001" is a default record that cannot be categorized,
 * stopped or deleted. Most handlers check the selected row and then hand the work to a
 * BaseUtilsClient built in Initialize with type code "S", so Initialize must run before any
 * handler that uses baseClient. The class also implements the base interfaces by passing delete,
 * stop, start and path calls straight to the service proxy, and is handed to BaseUtilsClient as
 * this. Permissions from Limit decide which buttons are enabled.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using System.Windows.Browser;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class StypeListAction : ReportBasePager<StypeListForm, StypeListServiceProxy>, BaseIntf, BaseLayerIntf
    {
        #region client
        /// <summary>
        /// Shared helper for add, edit, stop, start, delete and tree refresh; null until Initialize
        /// creates it.
        /// </summary>
        BaseUtilsClient baseClient;

        public StypeListAction(StypeListForm form)
            : base(form)
        {
        }

        public StypeListAction()
        {
        }

        protected override StypeListForm CreateForm()
        {
            return GamlReader.LoadForm<StypeListForm>("Base/StypeList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // With no parid in PageParams the grid starts at "00000", the top level.
            this.Form.parid.Value = this.PageParams.GetValue<string>("parid", "00000");
            this.Form.enableEdit.Value = true;
            baseClient = new BaseUtilsClient(this, this.Form);


            InitLimits();
            // Tree and grid heights are set from the host height minus a fixed 255, measured once
            // at load time.
            Form.tree1.Height = UIUtils.ApplicationHostSize.Height - 255;
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 255;

            // 禁掉除系统管理员以外用户的批量删除
            Form.btnBatchDelete.IsVisible = UserInfo.UserID == "00001";
        }

        /// <summary>
        /// Each button is enabled from its matching permission; enableEdit's value is also set from
        /// the edit permission here, replacing the true set earlier in Initialize.
        /// </summary>
        public void InitLimits()
        {
            Form.btnAdd.IsEnabled = Limit.LIMIT_STYPE_BASE_ADDNEW;//新增权限
            Form.btnReplicate.IsEnabled = Limit.LIMIT_STYPE_BASE_ADDNEW;//新增权限
            Form.btnEdit.IsEnabled = Limit.LIMIT_STYPE_BASE_EDIT;//修改权限      
            Form.enableEdit.IsEnabled = Limit.LIMIT_STYPE_BASE_EDIT;
            Form.btnCategory.IsEnabled = Limit.LIMIT_STYPE_BASE_ADDSORT;//分类权限
            Form.btnDelete.IsEnabled = Limit.LIMIT_STYPE_BASE_DELETE;// 删除权限
            Form.enableEdit.Value = Limit.LIMIT_STYPE_BASE_EDIT;
            Form.btnStop.IsEnabled = Limit.LIMIT_STYPE_BASE_STOP;  //停用权限
            Form.btnStart.IsEnabled = Limit.LIMIT_STYPE_BASE_EDIT;  //启用权限
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STYPE_BASE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STYPE_BASE_PRINT;
        }

        #region 增删改
        //增加
        public void doAdd(object sender, EventArgs e)
        {
            // With no selected row an empty HashObject is used, so typeid reads as empty and the
            // add goes ahead; only a selected row with typeid "00000" is refused.
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            {
                data = new HashObject();
            }
            IHashObject hashData = data;
            string typeid = hashData.GetValue<string>("typeid", string.Empty);
            UIUtils.CheckError(typeid == "00000", "本级不能新增分支机构，请在下层新增！");
            // The last argument is empty here, unlike doCategory, which passes the selected
            // typeid.
            baseClient.doAdd(Form, "S", 0, "");
        }

        public void doReplicate(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            string typeid = data.GetValue<string>("typeid", string.Empty);
            // Copying needs a selected row whose typeid is neither empty nor "00000".
            UIUtils.CheckError((typeid == string.Empty || typeid == "00000"), "本级不能新增分支机构，请在下层新增！");
            baseClient.doReplicate(Form, "S");
        }

        //修改
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            string typeid = data["typeid"].ToString();
            // enableEdit's value is cast to bool; Initialize and InitLimits set it before any row
            // can be edited.
            bool editState = (bool)Form.enableEdit.Value;
            baseClient.doEdit(Form, "S", typeid, editState, string.Empty, string.Empty);
        }

        //分类
        public void doCategory(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            // The default of "00001" means a row lacking typeid is treated as the default record
            // and refused.
            UIUtils.CheckError(data.GetValue<string>("typeid", "00001") == "00001", "默认分支机构不能分类!");
            // A record linked to either btypeid1 or btypeid2 cannot become a category.
            UIUtils.CheckError(!string.IsNullOrEmpty(data.GetValue<string>("btypeid1", string.Empty)) || !string.IsNullOrEmpty(data.GetValue<string>("btypeid2", string.Empty)), "存在客户或供应商的分支机构不能分类!");
            // A typeid of 50 or more characters is refused; the message puts this limit at ten
            // levels.
            UIUtils.CheckError(Convert.ToInt32(data["typeid"].ToString().Length)>=50,  "分支机构分类不能超过10层！");
            // Unlike doAdd, the selected typeid is passed as the last argument.
            baseClient.doAdd(Form, "S", 0, data.GetValue<string>("typeid"));
        }
              
        #endregion

        //高级查询
        public void doQueryCond(object sender, EventArgs e)
        {
            // The advanced query reads from the grid and shows its results in a
            // StypeQueryResultAction page.
            new FilterTravelerToAnother("stype").Filter(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(StypeQueryResultAction)));
        }

        //隐藏已停用
        public void doShowStopped(object sender, EventArgs e)
        {
            baseClient.doShowStopped(this.Form);
        }

        //启用
        public void doStart(object sender, EventArgs e)
        {
            baseClient.doStart(this.Form);
        }

        //停用
        public void doStop(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // With no row selected nothing happens; the default record is refused before the stop.
            if (data != null)
            {
                UIUtils.CheckError(data.GetValue<string>("typeid", "") == "00001", "默认分支机构不能停用！");
                baseClient.doStop(Form);
            }
        }

        //删除
        public void doDelete(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // Unlike doStop, the delete is still handed to baseClient when no row is selected; the
            // default-record check runs only for a selected row.
            if (data != null)
                UIUtils.CheckError(data.GetValue<string>("typeid", "00001") == "00001", "默认分支机构不能删除!");
            baseClient.doDelete(Form.grid);
        }

        //批量删除
        public void doBatchDelete(object sender, EventArgs e)
        {
            IHashObject sdata = Form.grid.SelectedRowData;

            if (sdata == null) return;

            UIUtils.CheckError(sdata.GetValue<string>("typeid") == "00000", "总部不能进行批量删除!");

            // A node with no children is deleted on its own through doDelete.
            if (sdata.GetValue<int>("sonnum") == 0)
            {
                doDelete(sender, e);
                return;
            }
            string str = "确定将 [" + sdata["fullname"].ToString() + "] 分类下的所有子节点删除？" + "\n" + "\n" + " 注意:一旦删除无法恢复,请谨慎选择! ";
            MessageBoxConfirm.ConfirmOk(str, delegate()
            {
                // GetTypeidAll runs synchronously inside the confirmation callback and returns the
                // typeids to delete.
                System.Collections.IList list = Service.GetTypeidAll(sdata.GetValue<string>("typeid"));

                int c = list.Count;
                int n = 0;
                // One HashObject is reused, with its typeid overwritten for each item before
                // BatchDeleteBase runs.
                IHashObject d = new HashObject();
                foreach (HashObject item in list)
                {
                    d["typeid"] = item["typeid"].ToString();
                    // BatchDeleteBase's results are summed into n, which is also passed back in;
                    // the message treats n as the count that could not be deleted.
                    n += Service.BatchDeleteBase(d, n);
                }
                // Example: 5 typeids with n at 2 report 3 deleted and 2 not meeting the
                // conditions.
                int y = c - n;
                MessageBox.Show("该分类下共有分支机构基本信息" + c + "个，已删除" + y + "个，不满足删除条件的" + n + "个");
                Form.grid.Pager.Refresh();
            });
        }

        //行事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Tooltips are built according to whether editing is enabled.
            bool editState = (bool)Form.enableEdit.Value;
            new SetTipBaseTraveler(editState).SetTipBase(sender, e);
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // A row with children opens its next layer, with parid set to its typeid first; a leaf
            // row opens the edit instead.
            if (Convert.ToInt32(data["sonnum"]) > 0)
            {
                this.Form.parid.Value = data["typeid"];
                Form.grid.NextLayer();
            }
            else doEdit(sender, e);
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            if (e.RowData == null)
                return;
            // Rows flagged deleted = 1 are drawn in the stop color.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        //分类路径
        public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
        {
            // doRefreshGrid calls this with null, and then the path is fetched for
            // baseClient.parentid instead of the event's ParentId; either way typePath shows the
            // returned text.
            if (e != null)
                Service.GetPath(e.ParentId, delegate(string success)
                {
                    this.Form.typePath.Text = success;
                });
            else
                Service.GetPath(baseClient.parentid, delegate(string success)
                {
                    this.Form.typePath.Text = success;
                });
        }

        /// <summary>
        /// These members satisfy the base interfaces by forwarding to the service proxy unchanged.
        /// </summary>
        public void GetPath(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.GetPath(typeid, onSuccess);
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Service.Stop(obj, pagerId, showStopped, onSuccess);
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Service.Start(obj, pagerId, onSuccess);
        }

        /// <summary>
        /// The body is empty, so the callback is never invoked.
        /// </summary>
        public void CheckView(string parid, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }

        public void getAtypesLimits(string parid, string type, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> result)
        {
        }

        public void DoAfterBind(object sender, EventArgs e)
        {
            // Scans the bound rows for typeid "00001" and publishes its fullname as
            // MainAction.DefaultStypeName; if several rows match, the last one wins.
            if (Form.grid.DataSource == null) return;
            foreach (IHashObject obj in Form.grid.DataSource)
            {
                if (obj.GetValue<string>("typeid", "") == "00001")
                    MainAction.DefaultStypeName = obj.GetValue<string>("fullname", "");
            }
        }

        //分支机构流水走势
        public void doLine(object sender, EventArgs e)
        {
            // The trend chart is built by LineTwoTraveler from the grid and shown through a
            // StypelineAction page.
            new LineTwoTraveler("stype", "parid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(StypelineAction)));
        }

        void CheckDefault()
        { }


        #endregion

        #region 操作选定用户可操作分支机构

        public void doCustom(object sender, EventArgs e)
        {
            var gridData = Form.grid.SelectedRowData;
            if (gridData == null) return;

            string typeid = gridData["typeid"].ToString();
            bool editState = (bool)Form.enableEdit.Value;

            // Custom holds "1" only during the doEdit call and is reset to empty right after it.
            Form.Custom.Value = "1";
            baseClient.doEdit(Form, "S", typeid, editState, "", "");
            Form.Custom.Value = string.Empty;
        }

        #endregion

        public void doRefreshGrid(object sender, EventArgs e)
        {
            // e is cast to RoutedPropertyChangedEventArgs<object>, so this handler must only be
            // wired to events that send that type; an unchanged value does nothing.
            System.Windows.RoutedPropertyChangedEventArgs<object> args = (System.Windows.RoutedPropertyChangedEventArgs<object>)e;
            if (args.OldValue == args.NewValue) return;

            baseClient.doRefreshGridByTree(Form,PageParams);
            // After the reload from the tree, the path text is refreshed with null arguments,
            // which makes doLayerChanged use baseClient.parentid.
            doLayerChanged(null,null);
        }

        public void doFormClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Saves the tree visibility for type code "S" as the form closes.
            baseClient.SaveTreeIsShow("S");
        }
    }
}
