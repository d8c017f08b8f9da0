/*
 * Drives the fixed-asset edit page: it loads the form layout, wires the three account selector
 * columns of the per-branch grid, sets read-only modes from the page parameters and saves through
 * the service proxy. Initialize runs first; the form's Loaded event then stores a clone of the
 * data source in oldData, and ShowMsg later rebuilds the form from that clone after a successful
 * add. The field i holds the grid's row count from Initialize, and DoCellRendering compares row
 * indexes against it. Ctrl+S presses the OK button in code, so a keyboard save follows the same
 * path as a click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using CarpaClient.Vch;
using CarpaClient.Common;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    /// <summary>
    /// Implements IVoucherService by passing calls to the service proxy. Every IGoodsService member
    /// throws NotSupportedException. IFindGridRowStype gives the account selectors this page's grid
    /// and its branch field.
    /// </summary>
    public class Ac_FixedAssetsEditAction : PageAction<Ac_FixedAssetsEditForm, Ac_FixedAssetsEditServiceProxy>, IVoucherService, IGoodsService
            , GridAtypeColumnSelector.IFindGridRowStype
    {
        protected override Ac_FixedAssetsEditForm CreateForm()
        {
            // The layout is read from the gaml path and cast to the concrete form type that this
            // action's members use.
            return (Ac_FixedAssetsEditForm)Galbenia.Windows.Gaml.GamlReader.LoadForm<Ac_FixedAssetsEditForm>("Base/Ac_FixedAssetsEdit.gaml");
        }
        /// <summary>
        /// 是否是快捷键保存
        /// </summary>
        private bool isShortcut = false;
        /// <summary>
        /// 页面打开时的数据（复制时用该数据）
        /// </summary>
        private IHashObject oldData;
        /// <summary>
        /// Grid row count when Initialize ran. DoCellRendering colors only rows whose index is at
        /// most i - 1, so with i = 3 only rows 0, 1 and 2 can turn red.
        /// </summary>
        int i = 0;
        public Ac_FixedAssetsEditAction(Ac_FixedAssetsEditForm form)
            : base(form)
        {
        }
        public Ac_FixedAssetsEditAction()
        {
        }
        /// <summary>
        /// The base initialization has to run before InitGrid, because InitGrid reads columns from
        /// Form.grid.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitGrid();
            //界面加载事件
            this.Form.Loaded += (sender, e) =>
            {
                // Captured once per load, so edits made later on the page do not change this
                // snapshot, which ShowMsg reuses after each save.
                oldData = ((IHashObject)this.Form.DataSource).Clone();
            };
            i = Form.grid.RowCount;
            var proxy = new Ac_ItemsEditServiceProxy();
            // When productName returns "V3", the grid is limited to a single branch row.
            if (proxy.productName() == "V3")
            {
                Form.grid.MaxRowCount = 1;
            }
            // Ctrl+S goes to DoCtrlS for as long as this form is registered.
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
            // The handler sets e.Cancel on every request, so rows can never be removed from the
            // grid through delete.
            Form.grid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(DoSelectedRowDeleting);
        }
        public IHashObject GetDefaultCargo(string typeid)
        {
            // Returns null for any typeid.
            return null;
        }
        public IHashObject GetStockName(string typeid)
        {
            // Returns null for any typeid.
            return null;
        }
        //明细右击删除键重写
        public void DoSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //设置不可删除

            e.Cancel = true;
        }
        /// <summary>
        /// The branch column (stypeid) is locked only when edittype is "edit". Add and copy modes,
        /// and every other column, can still be edited.
        /// </summary>
        public void doCellEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (Form.edittype.Value != null && Form.edittype.Value.ToString() == "edit")
            {
                if (e.Column.DataField == "stypeid")
                {

                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Marks branch cells red in edit mode for an already saved record (nid is not empty).
        /// </summary>
        public void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            if (Form.edittype.Value != null && Form.edittype.Value.ToString() == "edit")
            {
                if (Form.grid.DataSource != null)
                {
                    if (e.Column.DataField == "stypeid")
                    {
                        IHashObject dataRow = e.RowData as HashObject;
                        if (dataRow != null && dataRow.Count > 0 && Form.nid.Value != null && Form.nid.Value.ToString() != "")
                        {
                            // A row is red only if its isuse is 1 and it existed when Initialize
                            // ran. With i = 2, a row added at index 2 stays uncolored even if its
                            // isuse is 1.
                            if (dataRow.GetValue<int>("isuse") == 1 && i - 1 >= e.RowIndex)
                                e.BackColor = "FF0000";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// When ReadOnly has disabled btnOk, the hotkey does nothing.
        /// </summary>
        private void DoCtrlS()
        {
            if (Form.btnOk.IsEnabled)
            {
                isShortcut = false;
                // BeginInvoke queues the click, so it runs after the hotkey handler has returned
                // and not inside it.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.btnOk.DoClick();
                });
            }
        }
        /// <summary>
        /// 点确定时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOk(object sender, EventArgs e)
        {
            // The save goes ahead only while isShortcut is false, and DoCtrlS sets it to false
            // before clicking.
            if (isShortcut == false)
            {
                IHashObject data = Form.SaveData(false, true);
              
                // Validation runs before the type flag is set and before Save is called.
                PageCheckError(data);
                Service.AutoDisableOwningForm = true;
                // Type 1 marks a new record (no nid) and type 2 an update. ShowMsg reads this flag
                // to choose its message and follow-up.
                if (Form.nid.Value == null || Form.nid.Value.ToString() == "")
                    data["type"] = 1;
                else
                    data["type"] = 2;
                // The result is handled in the callback, so the user sees the outcome only after
                // Service.Save reports back.
                Service.Save(data, result => ShowMsg(data, result));
            }
        }
        //页面验证
        private void PageCheckError(IHashObject data)
        {
            // The code and the name are required in every version.
            UIUtils.CheckError(string.IsNullOrEmpty(Form.usercode.Text), "固定资产编号不能为空");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.fullname.Text), "固定资产名称不能为空");

            ///网格验证
            if (Form.version.Value.ToString() == "A8")
            {

                // The branch grid is checked only when version is "A8". The list must have at
                // least one row, and each row needs a stypeid. An empty stypeid in the third row
                // reports row 3 (i + 1).
                System.Collections.IList griddata = (System.Collections.IList)data["griddata"];

                UIUtils.CheckError(griddata == null || griddata.Count == 0, "分支机构不能为空");

                for (int i = 0; i < griddata.Count; i++)
                {
                    IHashObject dataRow1 = (IHashObject)griddata[i];
                    UIUtils.CheckError(dataRow1["stypeid"] == null || dataRow1["stypeid"].ToString() == "", string.Format("第{0}行分支机构不能为空", i + 1));
                }
            }
        }
        //消息提示
        private void ShowMsg(IHashObject data, IHashObject result)
        {
            // When the result type is anything other than "ok", the server's message text is shown
            // and the form is left as it is.
            if (result["type"].ToString() == "ok")
            {
                // Type "2" (an update) only shows a confirmation. After an add, the callback
                // resets the form for the next entry.
                if (data["type"].ToString() == "2")
                    new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, Form, true, false);
                else
                    MessageBox.Show("信息添加成功!",  () =>
                    {
                        // Outside copy mode, the next entry starts from the loaded snapshot with
                        // an auto-numbered code and a fresh branch list for the current operator.
                        if (Form.edittype.Value == null || Form.edittype.Value.ToString() != "copy")
                        {
                            IHashObject newData = oldData.Clone();
                            //自动编号
                            newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                            IHashObject param = new HashObject();
                            param["operatorid"] = UserInfo.UserID;
                            // The callback writes griddata into newData, and it may run after
                            // newData has already become the data source.
                            new Ac_ItemsEditServiceProxy().GetStypeList(param, ret =>
                                {
                                    newData["griddata"] = ret;
                                });
                            Form.DataSource = newData;
                            Form.usercode.Focus();
                            // Clear empties the name and comment but keeps the new auto-numbered
                            // code.
                            Clear();
                            Form.usercode.Focus();
                        }
                        else
                        {
                            // In copy mode the branch rows come from the snapshot as they stand,
                            // and no list is requested from the server.
                            IHashObject newData = oldData.Clone();
                            //自动编号
                            newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                            Form.DataSource = newData;
                            Form.usercode.Focus();
                        }
                    });
            }
            else MessageBox.Show(result["message"].ToString());
        }

        /// <summary>
        /// 加载按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoad(object sender, EventArgs e)
        {
            // The checks run in order and only the first match applies. Missing edit permission on
            // an existing record wins over type 5, system rows and deleted records.
            IHashObject code = Form.PageParams;
            if (code != null && code.Count > 0)
            {
                //没有编辑权限时只读
                if (!Limit.LIMIT_FIXED_BASE_EDIT && code.ContainsKey("nid") && code["nid"].ToString() != "")
                {
                    //只读
                    ReadOnly();
                }
                else if (code.ContainsKey("type") && code.GetValue<int>("type") == 5)
                {
                    //只读
                    ReadOnly();
                }
                else if (code.ContainsKey("sysrow") && code["sysrow"].ToString() == "1")
                {
                    // For system rows, the code and name are locked, but the comment and grid stay
                    // editable and saving is still allowed.
                    Form.usercode.IsReadOnly = true;
                    Form.fullname.IsReadOnly = true;
                }
                else if (code.ContainsKey("nid") && code["nid"].ToString() != "" && code["deleted"].ToString() == "1")
                {
                    //只读
                    ReadOnly();
                    // This branch reads "deleted" without a ContainsKey check, so any parameters
                    // that carry a non-empty nid and reach this point must also include that key.
                    MessageBox.Show("信息已被停用，不能编辑");
                }
            }
        }

        /// <summary>
        /// Disabling btnOk also stops the Ctrl+S hotkey, because DoCtrlS checks IsEnabled.
        /// </summary>
        private void ReadOnly()
        {
            this.Form.usercode.IsReadOnly = true;
            this.Form.fullname.IsReadOnly = true;
            this.Form.comment.IsReadOnly = true;
            this.Form.grid.IsReadOnly = true;
            this.Form.btnOk.IsEnabled = false;
        }
        /// <summary>
        /// Only the name and comment are reset, and the code and grid are left as they are.
        /// </summary>
        public void Clear()
        {
            Form.fullname.Value = "";
            Form.comment.Value = "";
        }

        #region IVoucherService 成员

        IHashObject IVoucherService.GetAccountIdentity(IHashObject data)
        {
            // Passes the request to the page's service proxy and returns its result unchanged.
            return Service.GetAccountIdentity(data);
        }

        #endregion

        #region IGoodsService 成员

        void IGoodsService.ShowWaiting(System.Windows.UIElement waitingParentElement, string waitingText)
        {
            // Each IGoodsService member in this region throws, so any caller that reaches this
            // page through that interface gets an exception.
            throw new NotSupportedException();
        }

        void IGoodsService.Save(IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.GetNewBillCode(IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.BillQueryBaseInfo(string dbtype, string queryCode)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.QueryBaseInfo(HashObject param)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.GetBtypePrintInfo(string btypeId, string stypeId)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.GridQueryInfo(HashObject param)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.QueryPtypeEntryCode(HashObject param)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryPtypeEntryCodeAndPtypeExt(HashObject info, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryPtypeBaseInfoByAllData(HashObject info, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        System.Collections.IList IGoodsService.GetCustomerCode(string btypeid, System.Collections.IList details)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.GetStockPrintInfo(IHashObject stockIn)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.ChangeBillDateGetNewBillCode(IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.ChangeEtypeKtypeGetNewBillCode(IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryPtypeVipDiscountPrice(System.Collections.IList bill, string vipCountType, decimal CardTypeDiscount, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryRITypeVipDiscountPrice(System.Collections.IList bill, IHashObject VipInfo, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IFindGridRowStype 成员
        /// <summary>
        /// The layout must define afullname, depfullname and disfullname as XWSelectorColumn
        /// columns with GridAtypeColumnSelector selectors; otherwise the casts or the caption
        /// assignments throw.
        /// </summary>
        private void InitGrid()
        {
            XWSelectorColumn autoSelector = ((DataGrid)Form.grid).FindColumn("afullname") as XWSelectorColumn;
            autoSelector.Caption = "固定资产科目";
            XWSelectorColumn autoSelector1 = ((DataGrid)Form.grid).FindColumn("depfullname") as XWSelectorColumn;
            autoSelector1.Caption = "累计折旧科目";
            XWSelectorColumn autoSelector2 = ((DataGrid)Form.grid).FindColumn("disfullname") as XWSelectorColumn;
            autoSelector2.Caption = "折旧分配科目";
            foreach (XWSelectorColumn selCol in new XWSelectorColumn[] { autoSelector,autoSelector1,autoSelector2 })
            {
                // Each selector is bound to this grid, sends the chosen account back through
                // TakeRowData and uses this page as its service.
                GridAtypeColumnSelector atypeSelectorGrid = (GridAtypeColumnSelector)selCol.Selector;
                atypeSelectorGrid.Grid = Form.grid;
                atypeSelectorGrid.RowDataSelectorEvent = TakeRowData;
                atypeSelectorGrid.Service = this;
            }


        }
        /// <summary>
        /// Fills the selector's result so it can stand for the whole current row. The row's
        /// identity and branch fields are kept, the two account pairs not being edited are carried
        /// over from the row, and the pair for the edited column is taken from typeid and
        /// asfullname.
        /// </summary>
        private void TakeRowData(IHashObject items)
        {
            int i = ((DataGrid)Form.grid).SelectedRowIndex;
            IHashObject itemOld = ((DataGrid)Form.grid).FindRowData(i);
            if (itemOld == null)
            {
                // An empty row object makes every GetValue below fall back to its default.
                itemOld = new HashObject();
            }
            IHashObject rows = itemOld;
            // With no existing row data and isuseacsystem false, items is returned unfilled.
            if (rows.Count <= 0 && SysData.isuseacsystem == false) return;
            items["did"] = rows.GetValue<int>("did", 0);
            items["nid"] = rows.GetValue<int>("nid", 0);
            items["isuse"] = rows.GetValue<int>("isuse", 0);
            items["stypeid"] = rows.GetValue<string>("stypeid", "");
            items["sfullname"] = rows.GetValue<string>("sfullname", "");
            // Picking in afullname sets atypeid from items["typeid"] and keeps the depreciation
            // and allocation pairs from the row.
            if (items["ColumnName"].ToString() == "afullname")
            {
                items["depatypeid"] = rows.GetValue<string>("depatypeid", "");
                items["depfullname"] = rows.GetValue<string>("depfullname", "");
                items["disatypeid"] = rows.GetValue<string>("disatypeid", "");
                items["disfullname"] = rows.GetValue<string>("disfullname", "");
                items["atypeid"] = items["typeid"];
                items["afullname"] = items["asfullname"];
            }
            else if (items["ColumnName"].ToString() == "depfullname")
            {
                // Picking in depfullname replaces only the accumulated depreciation pair, and the
                // asset and allocation accounts come from the row.
                items["atypeid"] = rows.GetValue<string>("atypeid", "");
                items["afullname"] = rows.GetValue<string>("afullname", "");
                items["disatypeid"] = rows.GetValue<string>("disatypeid", "");
                items["disfullname"] = rows.GetValue<string>("disfullname", "");
                items["depatypeid"] = items["typeid"];
                items["depfullname"] = items["asfullname"];
            }
            else if (items["ColumnName"].ToString() == "disfullname")
            {
                // Picking in disfullname replaces only the depreciation allocation pair.
                items["atypeid"] = rows.GetValue<string>("atypeid", "");
                items["afullname"] = rows.GetValue<string>("afullname", "");
                items["depatypeid"] = rows.GetValue<string>("depatypeid", "");
                items["depfullname"] = rows.GetValue<string>("depfullname", "");
                items["disatypeid"] = items["typeid"];
                items["disfullname"] = items["asfullname"];
            }
        }

        /// <summary>
        /// Always returns the form's grid. Assigned values are ignored.
        /// </summary>
        DataGrid GridAtypeColumnSelector.IFindGridRowStype.Grid
        {
            get
            {
                return Form.grid;
            }
            set
            {
            }
        }

        /// <summary>
        /// Selectors always look up branches through the stypeid field, and assignments are
        /// ignored.
        /// </summary>
        string GridAtypeColumnSelector.IFindGridRowStype.DataField
        {
            get
            {
                return "stypeid";
            }
            set
            {
            }
        }

        /// <summary>
        /// When a row's branch changes, the row is rebuilt with its identity and new branch, and
        /// all three account pairs plus typeid are cleared, because accounts picked for the old
        /// branch no longer apply.
        /// </summary>
        public void StypeChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject items =Form.grid.SelectedRowData;
            IHashObject rowData = new HashObject();
            rowData["did"] = items.GetValue<int>("did");
            rowData["nid"] = items.GetValue<int>("nid");
            rowData["isuse"] = items.GetValue<int>("isuse");
            rowData["stypeid"] = items["stypeid"];
            rowData["sfullname"] = items["sfullname"];
            rowData["atypeid"] = null;
            rowData["afullname"] = null;
            rowData["depatypeid"] = null;
            rowData["depfullname"] = null;
            rowData["disatypeid"] = null;
            rowData["disfullname"] = null;
            rowData["typeid"] = null;
            // The whole row at e.RowIndex is replaced with the rebuilt data.
            Form.grid.ModifyRowData(e.RowIndex, rowData, true);
        }
        #endregion
    }
}
