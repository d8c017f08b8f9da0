/*
 * Runs a page for user-defined types: a list of type names (CustomTypeList, each ListItem holding
 * the name as Text and the server id as Value) and a grid of tree-shaped detail records for the
 * selected type. Grid loads go through Pager.Refresh with a "parid" level and the type's
 * "selfbtid", and the Return button is enabled by SetReturnBtn from the parid just loaded. Add,
 * copy, edit and class open CustomBaseEditAction modally with PageParams and reload the grid on
 * its Ok event. Server work through Service is chained in callbacks: existence or usage check,
 * confirmation, then the change and a list or grid update. The status field records the last
 * editor operation so RefreshGrid can decide which row to reselect.
 */
using CarpaServer.Custom.Proxy;
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Custom
{
    /// <summary>
    /// Form is typed as CustomTypeForm and Service as CustomTypeServiceProxy, so every control and
    /// server call below goes through these two members.
    /// </summary>
    public class CustomTypeAction : PageAction<CustomTypeForm, CustomTypeServiceProxy>
    {
        public override void Initialize()
        {
            // Runs first; the button helpers below read Form controls and expect the form to be
            // set up.
            base.Initialize();
            SetButtonVisible();
            // SetButtonLimit enables btReturn, and SetReturnBtn("") right after disables it again,
            // so Return always starts disabled whatever the permissions.
            SetButtonLimit();
            SetReturnBtn("");
            // Grid behaviour flags are set once here; nothing else in this class changes them.
            Form.grid.AllowXiWa = true;
            Form.grid.AllowCopyCellText = false;
            Form.grid.AllowExport = false;
            Form.grid.AllowDisplayNumberFormat =false;
            // From here on, every list selection change reloads the grid at parid "00000" through
            // DoListTypeChange.
            Form.CustomTypeList.Change += DoListTypeChange;
        }

        private void SetReturnBtn(string parid)
        {
            // Worked cases: "" or "00000" disables Return; any other parid, such as the stypeid
            // passed by DoClass, enables it.
            if (CustomString.Empty(parid) || parid == "00000")
            {
                Form.btReturn.IsEnabled = false;
            }
            else
            {
                Form.btReturn.IsEnabled = true;
            }
        }

        private void SetButtonLimit()
        {
            // Every button is enabled and both double-click handlers attached first; the
            // permission checks below only take things away.
            Form.btnAdd.IsEnabled = true;
            Form.btnCopy.IsEnabled = true;
            Form.btnClass.IsEnabled = true;
            Form.addImage.IsEnabled = true;
            Form.btnDelete.IsEnabled = true;
            Form.btnModify.IsEnabled = true;
            Form.btReturn.IsEnabled = true;
            Form.delImage.IsEnabled = true;
            // A grid double-click opens Modify on leaf rows and a list double-click opens the
            // rename prompt.
            Form.grid.RowDoubleClick += DoGridDoubleClick;
            Form.CustomTypeList.DoubleClick += DoItemListDoubleClick;

            // The same limitLog string is passed by ref to both permission checks for permission
            // number 439.
            string limitLog = "";
            if (!LimitUtils.GetPower(439, OperatorLimit.Delete, ref limitLog))
            {
                Form.btnDelete.IsEnabled = false;
                Form.btnModify.IsEnabled = false;
                Form.delImage.IsEnabled = false;
                Form.CustomTypeList.DoubleClick -= DoItemListDoubleClick;
            }

            if (!LimitUtils.GetPower(439, OperatorLimit.Add, ref limitLog))
            {
                Form.btnAdd.IsEnabled = false;
                Form.btnCopy.IsEnabled = false;
                Form.btnClass.IsEnabled = false;
                Form.addImage.IsEnabled = false;
            }
        }

        private void SetButtonVisible()
        {
            // The six buttons are shown or hidden together by whether any type exists; addImage
            // and delImage are left alone. DoAddType and DoDelType call this again after the list
            // changes.
            if (Form.CustomTypeList.ItemCount <= 0)
            {
                Form.btnDelete.IsVisible = false;
                Form.btnModify.IsVisible = false;
                Form.btnAdd.IsVisible = false;
                Form.btnCopy.IsVisible = false;
                Form.btnClass.IsVisible = false;
                Form.btReturn.IsVisible = false;
            }
            else
            {
                Form.btnDelete.IsVisible = true;
                Form.btnModify.IsVisible = true;
                Form.btnAdd.IsVisible = true;
                Form.btnCopy.IsVisible = true;
                Form.btnClass.IsVisible = true;
                Form.btReturn.IsVisible = true;
            }
        }

        internal void DoAddType(object sender, EventArgs e)
        {
            //输入框
            GraspMessageBox.Prompt("请输入", "请输入增加类型的名称", string.Empty, value =>
            {
                // The callback does nothing at all for the value "false"; only other values go on
                // to validation.
                if (value != "false")
                {
                    // Both an empty string and "ok_null" count as an empty name.
                    if (string.IsNullOrEmpty(value) || value == "ok_null")
                    {
                        string msg = "类型的名称不能为空，请重新输入！";
                        GraspMessageBox.Show(msg, () =>
                        {
                            ListItem item2 = new ListItem();
                            // "ok_null" becomes an empty Text so the retry prompt opened by
                            // ShowPrompt(item2, true) starts blank; the retry then uses the add
                            // branch of ShowPrompt.
                            item2.Text = (value == "ok_null") ? string.Empty : value;
                            ShowPrompt(item2, true);
                        });
                    }
                    else
                    {
                        // The name-existence result is handed to UIUtils.CheckError before the
                        // insert is sent, so the insert happens only in the callback after that
                        // check.
                        Service.IsExistCustomTypeName(value, result =>
                        {
                            UIUtils.CheckError(result, "您输入的名字已经存在，请重新输入！");

                            ListItem item = new ListItem();
                            item.Text = value;
                            Service.InsertCustomTypeName(value, selfId =>
                            {
                                // A selfId greater than zero is the only case handled; any other
                                // id leaves the list unchanged.
                                if (selfId > 0)
                                {
                                    item.Value = selfId;
                                    Form.CustomTypeList.Items.Add(item);
                                    Form.CustomTypeList.RefreshItems();
                                    // The new item is the last one, e.g. with three items after
                                    // adding it becomes index 2; RefreshGrid and SetButtonVisible
                                    // then follow that selection.
                                    Form.CustomTypeList.SelectedIndex = Form.CustomTypeList.Items.Count - 1;
                                    this.RefreshGrid();
                                    SetButtonVisible();
                                }
                            });
                        });
                    }
                }
            }, false);
        }
        
        internal void DoDelType(object sender, EventArgs e)
        {
            // An empty list ends silently, while a list with no selection shows a message.
            if (Form.CustomTypeList.ItemCount <= 0)
            {
                return;
            }
            if (Form.CustomTypeList.SelectedIndex < 0)
            {
                GraspMessageBox.Show("请选择您要删除的自定义类型。");
                return;
            }
            ListItem item = Form.CustomTypeList.Items[Form.CustomTypeList.SelectedIndex] as ListItem;
            
            // Three checks run in order before anything is deleted: whether the type has data
            // (IsExistSelfData), whether the type is in use (result < 0 goes to CheckError), then
            // the user's confirmation.
            Service.IsExistSelfData((item.Value).ToString(), result1 =>
            {
                UIUtils.CheckError(result1, "该自定义已存在数据，不能删除此类型！");
                IHashObject selfdata = new HashObject();
                // The type id is sent as a string under "basicTypeId".
                selfdata["basicTypeId"] = (item.Value).ToString();
                Service.CheckUserDefinitionInUsed(selfdata, result =>
                {
                    UIUtils.CheckError(result < 0, "该自定义已被使用，不能删除！");
                    GraspMessageBox.Confirm("是否确定删除自定义类型：【" + item.Text + "】？",
                            ok =>
                            {
                                if (ok)
                                {
                                    Service.DeleteType((item.Value).ToString(), r =>
                                    {
                                        if (r)
                                        {
                                            // Removes the item at SelectedIndex as it stands when
                                            // DeleteType answers, not an index captured earlier.
                                            Form.CustomTypeList.Items.RemoveAt(Form.CustomTypeList.SelectedIndex);
                                            Form.CustomTypeList.RefreshItems();
                                            SetButtonVisible();
                                            // After a delete the first remaining type is selected
                                            // and its grid reloaded; with none left only the
                                            // buttons are hidden.
                                            if (Form.CustomTypeList.ItemCount > 0)
                                            {
                                                Form.CustomTypeList.SelectedIndex = 0;
                                                RefreshGrid();
                                            }
                                        }
                                    });
                                }
                            });
                });
            });
        }

        //类型双击事件
        internal void DoItemListDoubleClick(object sender, EventArgs e)
        {
            // Reads the currently selected item and opens the rename prompt (add = false) with its
            // current name.
            ListItem item = Form.CustomTypeList.Items[Form.CustomTypeList.SelectedIndex] as ListItem;
            ShowPrompt(item, false);
        }

        //功能: 类型列表编辑输入框
        private void ShowPrompt(ListItem item, bool add = false)
        {
            //输入框
            GraspMessageBox.Prompt("请输入", "请输入类型的名称", item.Text, value =>
            {
                // Shared by rename and by DoAddType's empty-name retry; the prompt starts from
                // item.Text and "false" again means do nothing.
                if (value != "false")
                {
                    if (string.IsNullOrEmpty(value) || value == "ok_null")
                    {
                        string msg = "类型的名称不能为空，请重新输入！";
                        // An empty name reopens this same prompt with the same item and add flag,
                        // so it loops until a name is given or the prompt returns "false".
                        GraspMessageBox.Show(msg, () => ShowPrompt(item, add));
                    }
                    else
                    {
                        if (add)
                        {
                            // The add branch inserts straight away and, on selfId > 0, fills in
                            // the item's Text and Value and appends it.
                            Service.InsertCustomTypeName(value, selfId =>
                            {
                                if (selfId > 0)
                                {
                                    item.Text = value;
                                    item.Value = selfId;
                                    Form.CustomTypeList.Items.Add(item);
                                    Form.CustomTypeList.RefreshItems();
                                }
                            });
                        }
                        else
                        {
                            // An unchanged name ends here with no server call.
                            if (item.Text.Equals(value)) return;
                            Service.IsExistCustomTypeName(value, result =>
                            {
                                UIUtils.CheckError(result, "您输入的名字已经存在，请重新输入！");

                                Service.UpdateTypeName((item.Value).ToString(), value, r =>
                                {
                                    if(r)
                                    {
                                        // The index read before RefreshItems is written back
                                        // afterwards so the renamed item stays selected.
                                        int index = Form.CustomTypeList.SelectedIndex;
                                        item.Text = value;
                                        Form.CustomTypeList.RefreshItems();
                                        Form.CustomTypeList.SelectedIndex = index;
                                    }
                                });
                            });
                        }
                    }
                }
            }, false);
        }

        internal void DoAdd(object sender, EventArgs e)
        {
            // A selected type is required; a selected grid row is optional here.
            if (Form.CustomTypeList.SelectedIndex < 0)
            {
                GraspMessageBox.Show("请先选择自定义类型。");
                return;
            }
            // selfData is the object returned by SelectedRowData (not a Clone as in DoEdit), and
            // "status" is written into it below rather than into PageParams.
            IHashObject seldata = Form.grid.SelectedRowData as IHashObject;
            if (seldata == null) seldata = new HashObject();
            IHashObject selfData = seldata;
            ListItem item = Form.CustomTypeList.Items[Form.CustomTypeList.SelectedIndex] as ListItem;
            // Setting status to New makes RefreshGrid select the last row after the editor's Ok.
            status = BaseTypePageStatus.New;
            CustomBaseEditAction action = new CustomBaseEditAction();
           
            action.cutomTypeForm = this.Form;
            action.PageParams["title"] = item.Text;
            action.PageParams["selfbtid"] = item.Value;
            // rec1 is 0 for a new record.
            action.PageParams["rec1"] = 0;
            // Parent level for the new record: no selected row gives "00000"; a row with leveal
            // greater than 1 gives that row's parid; leveal 1 or missing gives "00000". E.g.
            // leveal 3 places the new record beside the selected row.
            action.PageParams["parid"] = (selfData.Count == 0) ? "00000" : ((selfData.GetValue<int>("leveal", 0) > 1) ? selfData.GetValue<string>("parid", string.Empty) : "00000");
                
            selfData["status"] = status;
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal and reloads the grid through
            // RefreshGrid.
            action.Form.Ok += (sender1, e1) =>
            {
                RefreshGrid();
            };
        }

        internal void DoCopy(object sender, EventArgs e)
        {
            if (Form.CustomTypeList.SelectedIndex < 0)
            {
                GraspMessageBox.Show("请先选择自定义类型。");
                return;
            }
            // Copy status also makes RefreshGrid select the last row.
            status = BaseTypePageStatus.Copy;
            ListItem item = Form.CustomTypeList.Items[Form.CustomTypeList.SelectedIndex] as ListItem;
            IHashObject data = Form.grid.SelectedRowData as IHashObject;
            if (data == null) data = new HashObject();
            IHashObject selfData = data;
            CustomBaseEditAction action = new CustomBaseEditAction();
            action.cutomTypeForm = this.Form;
            selfData["title"] = item.Text;
            selfData["rec1"] = 0;
            // Same parid rule as DoAdd, but all values are written into the selected row's own
            // data, which then becomes PageParams, so the editor also gets every other field of
            // the copied row.
            selfData["parid"] = (selfData.Count == 0) ? "00000" : ((selfData.GetValue<int>("leveal", 0) > 1) ? selfData.GetValue<string>("parid", string.Empty) : "00000");
            selfData["selfbtid"] = item.Value;
            selfData["status"] = status;
            action.PageParams = selfData as IHashObject;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                RefreshGrid();
            };
        }
     
        internal void DoEdit(object sender, EventArgs e)
        {
            if (Form.CustomTypeList.SelectedIndex < 0)
            {
                GraspMessageBox.Show("请先选择自定义类型。");
                return;
            }
            ListItem item = Form.CustomTypeList.Items[Form.CustomTypeList.SelectedIndex] as ListItem;
            // Editing needs a selected grid row; without one the method returns with no message.
            if (Form.grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject data = Form.grid.SelectedRowData as IHashObject;
            if (data == null) data = new HashObject();

            // The row data is cloned before extra keys are added.
            IHashObject selfData = data.Clone();
            status = BaseTypePageStatus.Edit;
            CustomBaseEditAction action = new CustomBaseEditAction();
            action.cutomTypeForm = this.Form;
            // rec1 carries the record's own rec, unlike add and copy, which pass 0.
            selfData["rec1"] = selfData.GetValue<int>("rec",0);
            // A row with ssonnum greater than 0 keeps its parid; otherwise parid becomes "00000".
            selfData["parid"] = (selfData.GetValue<int>("ssonnum", 0) > 0) ? selfData.GetValue<string>("parid", string.Empty) : "00000";
            selfData["type"] = "edit";
            selfData["title"] = item.Text;
            // Edit status makes RefreshGrid reselect the same row index after Ok.
            selfData["status"] = status;
            action.PageParams = selfData;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                RefreshGrid();
            };
        }

        internal void DoDelete(object sender, EventArgs e)
        {
            if (Form.CustomTypeList.SelectedIndex < 0)
            {
                GraspMessageBox.Show("请先选择自定义类型。");
                return;
            }
            if (Form.grid.SelectedRowData == null)
            {
                return;
            }

            ListItem item = Form.CustomTypeList.Items[Form.CustomTypeList.SelectedIndex] as ListItem;
            IHashObject data = Form.grid.SelectedRowData as IHashObject;
            if (data == null) data = new HashObject();
            IHashObject selfData = data.Clone();
            // A row with ssonnum greater than 0 cannot be deleted.
            UIUtils.CheckError(selfData.GetValue<int>("ssonnum", 0) > 0, "不允许删除父类！");

            IHashObject checkData = new HashObject();
            checkData["basicTypeId"] = (item.Value).ToString();
            // The usage check uses the type id and the row's "stypeid" value sent as "sTypeID";
            // result < 0 goes to CheckError before the confirmation prompt.
            checkData["sTypeID"] = selfData.GetValue<string>("stypeid", "");
            Service.CheckDsfDetailsInUsed(checkData, (result) =>
            {
                UIUtils.CheckError(result < 0, "该自定义明细已被使用，不能删除！");
                GraspMessageBox.Confirm("是否确定删除当前记录？", ok =>
                {
                    if (ok)
                    {
                        // The record is deleted by its "rec" value, default 0.
                        Service.DeleteSelfData(selfData.GetValue<int>("rec", 0), r =>
                        {
                            if (r)
                            {
                                // A record whose parid is "00000" is just removed from the grid
                                // locally with no reload.
                                if (selfData.GetValue<string>("parid", string.Empty).Equals("00000"))
                                {
                                    this.Form.grid.DeleteSelectedRow();
                                }
                                else
                                {
                                    // With more than one row shown, the same level is reloaded and
                                    // Return set from that parid.
                                    if (this.Form.grid.RowCount > 1)
                                    {
                                        IHashObject paridData = new HashObject();
                                        var parid = selfData.GetValue<string>("parid", string.Empty);
                                        paridData["parid"] = parid;
                                        paridData["selfbtid"] = item.Value;
                                        this.Form.grid.Pager.Refresh(paridData, () => { SetReturnBtn(parid); });
                                    }
                                    else
                                    {
                                        IHashObject paridData = new HashObject();
                                        // If the deleted record was the only row shown, the grid
                                        // moves one level up: GetSelfData is called directly on
                                        // the parent id, and its own parid becomes the level to
                                        // load.
                                        var paridMulti = Service.GetSelfData(selfData.GetValue<string>("parid", string.Empty)).GetValue<string>("parid", string.Empty);//父类
                                        paridData["parid"] = paridMulti;
                                        paridData["selfbtid"] = item.Value;
                                        this.Form.grid.Pager.Refresh(paridData, () => { SetReturnBtn(paridMulti); });
                                    }
                                }
                            }
                        });
                    }
                });
            });

        }

        /// <summary>
        /// Has no body; nothing happens on this event.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            if (Form.CustomTypeList.ItemCount <= 0)
            {
                return;
            }
            IHashObject data = Form.grid.SelectedRowData as IHashObject;
            if (data == null) data = new HashObject();
            IHashObject selfData = data;
            // Rows with ssonnum of 0 or less are opened for editing by clicking Modify, so the
            // Delete permission from SetButtonLimit still applies.
            int sonnum = selfData.GetValue<int>("ssonnum", 0);
            if (sonnum <= 0)
            {
                if (Form.btnModify.IsEnabled)
                {
                    Form.btnModify.DoClick();
                }
            }
            else
            {
                // Rows with ssonnum greater than 0 only enable Return here; no reload happens in
                // this handler.
                Form.btReturn.IsEnabled = true;
            }
        }

        internal void DoListTypeChange(object sender, EventArgs e)//类型列表下标改变时刷新GRIDVIEW
        {
            ListItem item = Form.CustomTypeList.Items[Form.CustomTypeList.SelectedIndex] as ListItem;
            IHashObject selfData = new HashObject();
            selfData["parid"] = "00000";
            selfData["selfbtid"] = item.Value;
            // The index is captured before the reload and set again, with focus, once the pager
            // finishes.
            int index = Form.CustomTypeList.SelectedIndex;

            this.Form.grid.Pager.Refresh(selfData, () =>
            {
                // Every list change loads level "00000", so Return is disabled again.
                this.SetReturnBtn("00000");
                Form.CustomTypeList.Focus(true);
                Form.CustomTypeList.SelectedIndex = index;
            });
        }

        internal void DoReturn(object sender, EventArgs e)
        {
            ListItem item = Form.CustomTypeList.Items[Form.CustomTypeList.SelectedIndex] as ListItem;
            // Without a selected row there is no level to go up from, so nothing happens.
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            IHashObject selfData = new HashObject();

            // Goes up one level: the parent record is fetched with the row's parid, and the
            // parent's own parid is the level loaded.
            var parid = Service.GetSelfData(data.GetValue<string>("parid", string.Empty)).GetValue<string>("parid", string.Empty);//父类
            selfData["parid"] = parid;
            selfData["selfbtid"] = item.Value;
            this.Form.grid.Pager.Refresh(selfData, () =>
            {
                #region 刷新当前记录RECID
                // Finds the parent record in the reloaded rows by matching stypeid to the old
                // row's parid; e.g. a match on the third row gives rowindex 2. With no match,
                // rowindex ends equal to the list count.
                int rowindex = 0;
                var list = Form.grid.DataSource as IHashObjectList;
                foreach (IHashObject model in list)
                {
                    if (model.GetValue<string>("stypeid") == data.GetValue<string>("parid",string.Empty))
                        break;
                    rowindex++;
                }

                ReportCommon.SelectOldIndex(Form.grid, rowindex);
                #endregion

                SetReturnBtn(parid);
            });
        }

        internal void DoClass(object sender, EventArgs e)
        {
            if (Form.CustomTypeList.SelectedIndex < 0)
            {
                GraspMessageBox.Show("请先选择自定义类型。");
                return;
            }
            if (Form.grid.SelectedRowData == null)
            {
                return;
            }

            ListItem item = Form.CustomTypeList.Items[Form.CustomTypeList.SelectedIndex] as ListItem;
            IHashObject data = Form.grid.SelectedRowData as IHashObject;
            if (data == null) data = new HashObject();
            IHashObject selfData = data.Clone();

            // Only rows with ssonnum of 0 or less can get a child level.
            UIUtils.CheckError(selfData.GetValue<int>("ssonnum", 0) > 0, "此记录已为一个节点，不能分类！");

            // leveal 4 passes and 5 or more is rejected, so levels stop at 5.
            UIUtils.CheckError(selfData.GetValue<int>("leveal", 0) >= 5, "分层已经5层，不允许再继续分类！");

            IHashObject checkData = new HashObject();
            checkData["basicTypeId"] = (item.Value).ToString();
            checkData["sTypeID"] = selfData.GetValue<string>("stypeid", "");
            Service.CheckDsfDetailsInUsed(checkData, (result) =>
            {
                // A detail already in use cannot be given a child level; the check uses the same
                // keys as DoDelete.
                UIUtils.CheckError(result < 0, "该自定义明细已被使用，不能分类！");

                CustomBaseEditAction action = new CustomBaseEditAction();
                action.cutomTypeForm = this.Form;
                selfData["rec1"] = 0;
                // The clicked row's stypeid becomes the parid, so the editor creates its record
                // one level below that row.
                selfData["parid"] = selfData.GetValue<string>("stypeid", string.Empty);
                selfData["title"] = item.Text;
                // Class status is passed only in PageParams; the status field is left as it was,
                // so RefreshGrid's row choice does not apply here.
                selfData["status"] = BaseTypePageStatus.Class;
                action.PageParams = selfData;
                action.ExecuteModal();
                // On Ok the work is queued with Dispatcher.BeginInvoke and loads the new child
                // level through GetSelfDataSource and grid.Refresh, not Pager.Refresh.
                action.Form.Ok += (sender1, e1) => { this.Form.Dispatcher.BeginInvoke((Action)delegate()
                {
                    IHashObject paridData = new HashObject();
                    var parid = selfData.GetValue<string>("stypeid", string.Empty);//父类
                    paridData["parid"] = parid;
                    paridData["selfbtid"] = item.Value;
                    paridData["type"] = "";
                    Service.GetSelfDataSource(paridData, obj =>
                    {
                        this.Form.grid.Refresh(obj);
                        // parid here is the row's stypeid, so Return is enabled unless it is "" or
                        // "00000".
                        SetReturnBtn(parid);
                    });
                }); };
            });
        }

        #region New...

        /// <summary>
        /// Starts as OpenWindow; DoAdd, DoCopy and DoEdit set it, and only RefreshGrid reads it.
        /// </summary>
        BaseTypePageStatus status = BaseTypePageStatus.OpenWindow; //页面状态窗口打开后的状态

        /// <summary>
        /// Uses a form that already exists instead of loading one through CreateForm.
        /// </summary>
        public CustomTypeAction(CustomTypeForm form)
            : base(form)
        {
        }

        public CustomTypeAction()
        {
        }

        protected override CustomTypeForm CreateForm()
        {
            // Loads the form layout from the "Custom/CustomType.gaml" resource.
            return GamlReader.LoadForm<CustomTypeForm>("Custom/CustomType.gaml");
        }
        
        #endregion

        #region 方法...

        /// <summary>
        /// Reloads the grid at the level of the selected row and reselects a row according to
        /// status; a list item must be selected, as SelectedIndex is used directly.
        /// </summary>
        public void RefreshGrid()
        {
            IHashObject data = Form.grid.SelectedRowData as IHashObject;
            if (data == null) data = new HashObject();

            IHashObject selfData = data;
            ListItem item = Form.CustomTypeList.Items[Form.CustomTypeList.SelectedIndex] as ListItem;
            // The row index is read before the reload so Edit can restore it.
            int rowindex = Form.grid.SelectedRowIndex;
            // No selected row gives "00000"; otherwise this is the row's own parid, or "" if the
            // row has none.
            var parid = (selfData.Count == 0) ? "00000" : ((selfData.GetValue<string>("parid", string.Empty) != "00000") ? selfData.GetValue<string>("parid", string.Empty) : "00000");
            IHashObject paridData = new HashObject();
            paridData["parid"] = parid;
            paridData["selfbtid"] = item.Value;
            paridData["type"] = string.Empty;
            this.Form.grid.Pager.Refresh(paridData, () =>
            {
                SetReturnBtn(parid);
                if (Form.grid.SelectedRowIndex >= 0)
                {
                    // New and Copy select the last row, e.g. index 7 of 8 rows; Edit restores the
                    // index read earlier; any other status keeps what the pager selected, and
                    // nothing is selected when no row is selected after the reload.
                    if (status == BaseTypePageStatus.New || status == BaseTypePageStatus.Copy)
                    {
                        Form.grid.SelectedRowIndex = Form.grid.RowCount - 1;
                    }
                    else if (status == BaseTypePageStatus.Edit)
                    {
                        Form.grid.SelectedRowIndex = rowindex;
                    }
                }
            });
        }
        #endregion
    }
}
