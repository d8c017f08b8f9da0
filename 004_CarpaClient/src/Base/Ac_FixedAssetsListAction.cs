/*
 * Runs the fixed-asset list page, which works the same way as the bank list. Permissions gate the
 * buttons and printing, and grid handlers give hints and colour stopped rows. DoEditUpdate opens
 * Ac_FixedAssetsEditAction for add, copy or edit. DoUpdate confirms, then calls the service to
 * start, stop or delete. On top of that, doNext drills into child rows by setting the form's parid
 * to the selected nid. The isuse value adds a third hover hint.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Common;

namespace CarpaClient.Base
{
    public class Ac_FixedAssetsListAction : PageAction<Ac_FixedAssetsListForm, Ac_FixedAssetsListServiceProxy>
    {
        /// <summary>
        /// The flag is public, but it is only toggled in doShowStopped, which also keeps the button
        /// text and the pager filter in step with it.
        /// </summary>
        public bool showStopped = false;

        public override void Initialize()
        {
            base.Initialize();

            btnEnable();
        }

        ///<summary>
        ///按钮权限
        /// </summary>
        private void btnEnable()
        {
            this.Form.btnAddNew.IsEnabled = Limit.LIMIT_FIXED_BASE_ADDNEW;
            // Replicate makes a new record, so it uses the add-new right.
            this.Form.btnReplicate.IsEnabled = Limit.LIMIT_FIXED_BASE_ADDNEW;
            this.Form.btnEdit.IsEnabled = Limit.LIMIT_FIXED_BASE_EDIT;
            // Stop is gated by the stop/enable right.
            this.Form.btnStop.IsEnabled = Limit.LIMIT_FIXED_BASE_STOP;
            // Enabling a stopped asset needs the same stop/enable right as stopping it.
            this.Form.btnStart.IsEnabled = Limit.LIMIT_FIXED_BASE_STOP;
            this.Form.btnDelete.IsEnabled = Limit.LIMIT_FIXED_BASE_DELETE;
            // Print and export are gated on the page, and export on the grid as well.
            this.Form.Ac_FixedAssetsList.AllowPrint = Limit.LIMIT_FIXED_BASE_PRINT;
            this.Form.Ac_FixedAssetsList.AllowExport = Limit.LIMIT_FIXED_BASE_EXPORT;
            this.Form.grid.AllowExport = Limit.LIMIT_FIXED_BASE_EXPORT;
        }

        #region   --<<事件处理器>>--

        ///<summary>
        ///行鼠标悬浮
        /// </summary>
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Hints are checked in order: stopped, then built-in, then already used, then the
            // default. All three keys must be present.
            var tmp = e.RowData as HashObject;
            if (tmp["deleted"].ToString() == "1")
            {
                e.Hint = "此行资料已经“停用”，选中后\n点击【启用】按钮可恢复成正常状态";
            }
            else if (tmp["sysrow"].ToString() == "1")
            {
                e.Hint = "系统内置项目，不能删除";
            }
            else if (tmp["isuse"].ToString() == "1")
            {
                e.Hint = "此行信息已经使用";
            }
            else
                e.Hint = "鼠标双击可以编辑该信息";
        }

        ///<summary>
        ///行双击
        /// </summary>
        internal void RowDoubleClick(object sender, EventArgs e)
        {
            var data = this.Form.grid.SelectedRowData;
            // Double-click is ignored without a selection; otherwise the row opens in the editor.
            if (data == null) return;

            this.doEdit(sender, e);
        }

        //详细
        internal void doNext(object sender, EventArgs e)
        {
            // Only rows with children move the view. A sonnum of 0 leaves parid unchanged, and
            // Convert.ToInt32 turns a null sonnum into 0. For example, sonnum = 3 sets parid to
            // the row's nid.
            var dt = this.Form.grid.SelectedRowData;
            if (dt == null) return;
            if (Convert.ToInt32(dt["sonnum"]) > 0)
            {
                this.Form.parid.Value = dt["nid"];
            }

        }

        ///<summary>
        ///单元格渲染
        /// </summary>
        internal void doRending(object sender, DataGridCellRenderingEventArgs e)
        {
            var tmp = e.RowData as IHashObject;
            // Rows that are not an IHashObject are skipped.
            if (tmp == null || tmp.Count < 0) return;
            //非启用设置为红色
            if (tmp.GetValue<int>("deleted") == 1)
            {
                // Only stopped rows are recoloured.
                e.TextColor = BaseUtilsClient.stopColor();
            }

        }

        internal void doAdd(object sender, EventArgs e)
        {
            DoEditUpdate(1);
        }

        internal void doReplicate(object sender, EventArgs e)
        {
            DoEditUpdate(2);
        }

        internal void doEdit(object sender, EventArgs e)
        {
            DoEditUpdate(3);
        }

        ///<summary>
        ///新增、修改、复制
        /// </summary>
        /// <param name="type">操作类型：1新增 2复制 3修改</param>
        public void DoEditUpdate(int type)
        {
            // Add (1) passes an AutoNumber suggestion from the selected row's usercode, or "" with
            // no selection. Copy (2) rewrites the row returned by SelectedRowData and passes it
            // on. Edit (3) returns early with no selection.
            PageAction action = new Ac_FixedAssetsEditAction();
            var data = this.Form.grid.SelectedRowData;
             
            if (type == 1)
            {
                action.PageParams["usercode"] = data == null || data.Count <= 0 ? "" : BaseUtilsClient.AutoNumber(data["usercode"].ToString());//自动编码
            }
            else if (type == 2)
            {
                if (data != null && data.Count > 0)
                {
                    data["usercode"] = BaseUtilsClient.AutoNumber(data["usercode"].ToString());
                    // The detail rows are read by nid before nid is removed, so the copy keeps the
                    // items but loses the record id.
                    data["griddata"] = new Ac_ItemsListServiceProxy().GetDetails(data["nid"]);
                    data.Remove("nid");
                    // The copy is marked as a new, enabled, non-built-in, modifiable and unused
                    // record.
                    data["edittype"] = "copy";
                    data["deleted"] = 0;
                    data["sysrow"] = "0";
                    data["ismodify"] = "1";
                    data["isuse"] = 0;

                    action.PageParams = data;
                }
                else
                    action.PageParams["usercode"] = "";
            }
            else if (type == 3)
            {
                if (data == null || data.Count <= 0) return;
                data["edittype"] = "edit";
                action.PageParams = data;
            }

            // Edits reselect the same grid index when the dialog's Ok fires. Adds and copies
            // refresh when the dialog closes.
            action.ExecuteModal();

            if (type == 3)
            {
                int index = this.Form.grid.SelectedRowIndex;
                action.Form.Ok += (object sender1, CancelEventArgs e1) =>
                {
                    this.Form.grid.Pager.RefreshPage(() =>
                        this.Form.grid.SetSelectedRowIndex(index, false));
                };
            }

            else
                new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);



        }


        ///<summary>
        ///显示停用项
        /// </summary>
        internal void doShowStopped(object sender, EventArgs e)
        {
            // Flips the filter; the button text then names the next action, and the pager reloads
            // with deleted set to 1 or 0.
            showStopped = !showStopped;

            this.Form.btnShowStopped.Text = showStopped ? "不显示停用资料" : "显示停用资料";
            HashObject hobj = new HashObject();
            hobj["deleted"] = showStopped ? 1 : 0;

            this.Form.grid.Pager.Refresh(hobj);
        }

        ///<summary>
        ///启用
        /// </summary>
        internal void doStart(object sender, EventArgs e)
        {
            DoUpdate(1);

        }

        ///<summary>
        ///停用
        /// </summary>
        internal void doStop(object sender, EventArgs e)
        {
            DoUpdate(2);
        }

        ///<summary>
        ///删除
        /// </summary>
        internal void doDelete(object sender, EventArgs e)
        {
            DoUpdate(3);

        }



        ///<summary>
        ///删除，停用，启用
        /// </summary>
        /// <param name="type">1启用 2停用 3删除</param>
        private void DoUpdate(int type)
        {
            var data = this.Form.grid.SelectedRowData;
            var index = this.Form.grid.SelectedRowIndex;
            // The prompt verb defaults to start; type 2 makes it stop and type 3 delete.
            string msg = "启用";

            if (type == 2 || type == 3) msg = type == 2 ? "停用" : "删除";
            
            // CheckError stops here on an empty selection. The type code is then put into the row
            // sent to the service.
            UIUtils.CheckError(data == null || data.Count <= 0, string.Format("请选择要{0}的数据", msg));
            data["type"] = type;

            MessageBoxConfirm.ConfirmOk(string.Format("请慎重确认是否{0}此基本信息\n\n[ 确定 ]即{0}此信息  [ 取消 ] 即放弃{0}此信息", msg), delegate()
            {
                // The service runs only after confirmation. Here the delete success text is built
                // from msg, so it reads 信息删除成功.
                this.Service.DoUpdate(data, delegate()
                {
                    if (type == 3)
                    {

                        MessageBox.Show(string.Format("信息{0}成功", msg), delegate
                        {
                            // The row is removed at the index captured before the dialog.
                            this.Form.grid.DeleteRow(index, delegate() //执行grid删除
                            {
                                //判断是否是一行，然后回退到查询页面
                                if (this.Form.grid.RecordCount == 0)
                                {
                                    // Once the last row is gone, the grid goes back one layer and
                                    // reloads.
                                    this.Form.grid.PrevLayer();
                                    this.Form.grid.Pager.RefreshPage();
                                }
                            });
                        });
                    }
                    else
                        new ShowAlertMessage(1, "1", string.Format("信息{0}成功", msg)).doShowMessageRefreshPage(1, this.Form.grid);


                });

            });


        }



        #endregion

        #region   --<<构造函数>>--
        public Ac_FixedAssetsListAction(Ac_FixedAssetsListForm form)
            : base(form)
        {
        }

        public Ac_FixedAssetsListAction()
        {
        }
        protected override Ac_FixedAssetsListForm CreateForm()
        {
            // The form layout comes from Base/Ac_FixedAssetsList.gaml.
            return GamlReader.LoadForm<Ac_FixedAssetsListForm>("Base/Ac_FixedAssetsList.gaml");
        }
        #endregion
    }
}
