/*
 * Runs the bank list page. Initialize turns toolbar buttons and print/export on or off from
 * permission flags. Grid handlers give hover hints and colour stopped rows. Toolbar handlers pass
 * an int type to one of two dispatchers. DoEditUpdate opens Ac_BankLineEditAction modally with
 * parameters built from the selected row (1 add, 2 copy, 3 edit). DoUpdate asks for confirmation,
 * sends the selected row with a type code to the service (1 start, 2 stop, 3 delete), then
 * refreshes the page or removes the row. showStopped is the only state kept between calls; it
 * picks the deleted value the pager filters on.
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
    public class Ac_BankLineAction : PageAction<Ac_BankLineForm, Ac_BankLineServiceProxy>
    {
        /// <summary>
        /// Starts false, so the first doShowStopped click asks the pager for deleted = 1.
        /// </summary>
        private bool showStopped = false;

        public override void Initialize()
        {
            base.Initialize();

            // Permissions are applied to the form's controls only after the base initialisation
            // has run.
            btnEnable();
        }

        ///<summary>
        ///按钮权限
        /// </summary>
        private void btnEnable()
        {
            this.Form.btnAddNew.IsEnabled = Limit.LIMIT_BANK_BASE_ADDNEW;
            // Copy creates a new record, so it uses the add-new right rather than the edit right.
            this.Form.btnCopy.IsEnabled = Limit.LIMIT_BANK_BASE_ADDNEW;
            this.Form.btnEdit.IsEnabled = Limit.LIMIT_BANK_BASE_EDIT;
            this.Form.btnStop.IsEnabled = Limit.LIMIT_BANK_BASE_STOP;
            this.Form.btnDelete.IsEnabled = Limit.LIMIT_BANK_BASE_DELETE;
            // Export is gated both on the page and on the grid, using the same flag, so neither
            // route stays open when the right is missing.
            this.Form.Ac_BankLine.AllowPrint = Limit.LIMIT_BANK_BASE_PRINT;
            this.Form.Ac_BankLine.AllowExport = Limit.LIMIT_BANK_BASE_EXPORT;
            this.Form.grid.AllowExport = Limit.LIMIT_BANK_BASE_EXPORT;
        }
        #region   --<<事件处理器>>--

        ///<summary>
        ///行鼠标悬浮
        /// </summary>
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The hint checks run in order: stopped beats built-in, and built-in beats the
            // default. Values are compared through ToString, so an int 1 and a string "1" both
            // match. The row must carry both the deleted and sysrow keys.
            var tmp = e.RowData as IHashObject;
            if (tmp["deleted"].ToString() == "1")
            {
                e.Hint = "此行资料已经“停用”，选中后\n点击【启用】按钮可恢复成正常状态";
            }
            else if (tmp["sysrow"].ToString() == "1")
            {
                e.Hint = "系统内置项目，不能删除";
            }
            else
                e.Hint = "鼠标双击可以编辑该信息";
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
                // Only stopped rows get the stop colour; every other row keeps the grid's default
                // text colour.
                e.TextColor = BaseUtilsClient.stopColor();
            }

        }

        ///<summary>
        ///行双击
        /// </summary>
        internal void RowDoubleClick(object sender, EventArgs e)
        {
            var data = this.Form.grid.SelectedRowData;
            // A double-click with nothing selected does nothing; otherwise it runs the same path
            // as the Edit button.
            if (data == null) return;

            this.doEdit(sender, e);
        }

        ///<summary>
        ///新增、修改、复制
        /// </summary>
        /// <param name="type">操作类型：1新增 2复制 3修改</param>
        public void DoEditUpdate(int type)
        {
            // Add (1) passes only a suggested usercode, taken from AutoNumber on the selected
            // row's code, or "" when nothing is selected. Copy (2) writes into the object returned
            // by SelectedRowData and hands that object over as the page parameters. Edit (3)
            // returns early when there is no selection.
            PageAction action = new Ac_BankLineEditAction();
            var data = this.Form.grid.SelectedRowData;

             
            if (type == 1)
            {
                action.PageParams["usercode"] = data == null || data.Count <= 0 ? "" : BaseUtilsClient.AutoNumber(data["usercode"].ToString()); //自动编码            
                    
            }
            else if (type == 2)
            {
                if (data != null && data.Count > 0)
                {
                    data["usercode"] = BaseUtilsClient.AutoNumber(data["usercode"].ToString());
                    // The detail rows are fetched by nid before nid is removed on the next line;
                    // swapping the two lines would pass a missing key.
                    data["griddata"] = new Ac_ItemsListServiceProxy().GetDetails(data["nid"]);
                    // Without nid, the edit page gets no record id. The flags below mark the copy
                    // as a fresh, modifiable, enabled, unused and non-built-in row.
                    data.Remove("nid");
                    data["edittype"] = "copy";
                    data["sysrow"] = "0";
                    data["ismodify"] = "1";
                    data["deleted"] = 0;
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

            // After the modal call, edits hook the dialog's Ok event. Adds and copies use the
            // shared refresh-on-close helper instead.
            action.ExecuteModal();

            if (type == 3)
            {
                // The index is captured now, so the Ok handler reselects the same position once
                // the page has reloaded.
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
        ///编辑查询条件
        /// </summary>
        internal void doQueryCond(object sender, EventArgs e)
        {

            // Builds a new instance of this action with search = 1 and hands it to
            // FilterTravelerToAnother under the key "acbank", together with the grid.
            PageAction action = new Ac_BankLineAction();
            action.PageParams["search"] = 1;

            new FilterTravelerToAnother("acbank").Filter(this.Form.grid, action);
        }

        ///<summary>
        ///显示停用项
        /// </summary>
        internal void doShowStopped(object sender, EventArgs e)
        {
            // Each click flips the flag. The button text then names the next action, and the pager
            // reloads with deleted set to 1 or 0. First click: showStopped becomes true, deleted =
            // 1, and the text becomes "不显示停用资料".
            showStopped = !showStopped;

            this.Form.btnShow.Text = showStopped ? "不显示停用资料" : "显示停用资料";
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
            // The verb used in every prompt defaults to start (type 1). Type 2 switches it to stop
            // and type 3 to delete.
            string msg = "启用";

            if (type == 2 || type == 3) msg = type == 2 ? "停用" : "删除";
            
            // CheckError stops here when nothing is selected. The type code is then written into
            // the row itself, so the service gets the operation and the record in one hash.
            UIUtils.CheckError(data == null || data.Count <= 0, string.Format("请选择要{0}的数据", msg));
            data["type"] = type;

            // The service is called only after the user confirms. Its callback then chooses
            // between a local row removal (delete) and a message followed by a page refresh (start
            // and stop).
            MessageBoxConfirm.ConfirmOk(string.Format("请慎重确认是否{0}此基本信息\n\n[ 确定 ]即{0}此信息  [ 取消 ] 即放弃{0}此信息", msg), delegate()
            {
                this.Service.DoUpdate(data, delegate()
                {
                    if (type == 3)
                    {

                        MessageBox.Show(string.Format("信息删除成功！"), delegate
                        {
                            // The row is removed at the index read before the confirmation, so the
                            // grid is not reloaded after a delete.
                            this.Form.grid.DeleteRow(index, delegate() //执行grid删除
                            {
                                //判断是否是一行，然后回退到查询页面
                                if (this.Form.grid.RecordCount == 0)
                                {
                                    // When the last visible row is deleted, the grid steps back
                                    // one layer and reloads that page.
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
        /// <summary>
        /// Wraps an existing form.
        /// </summary>
        public Ac_BankLineAction(Ac_BankLineForm form)
            : base(form)
        {
        }

        /// <summary>
        /// The parameterless form is the one doQueryCond uses.
        /// </summary>
        public Ac_BankLineAction()
        {
        }
        /// <summary>
        /// The form layout comes from Base/Ac_BankLine.gaml.
        /// </summary>
        protected override Ac_BankLineForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_BankLineForm>("Base/Ac_BankLine.gaml");
        }
        #endregion
    }
}
