/*
 * Drives an edit form for one base item whose kind is given by a one-letter typename (C, L, G or
 * E), with a grid of branch rows that each hold an account picked through a selector column.
 * Initialize wires the grid selector, the Ctrl+S key and a block on row deletion, and the Loaded
 * handler snapshots the form data into oldData. doLoaded then locks fields according to page
 * parameters and permission flags. Saving goes doOk → PageCheckError → Service.Save → ShowMsg;
 * after a successful add, ShowMsg rebuilds the form from oldData with the next auto-numbered code.
 * The action also acts as the selector's service, answering its grid and field lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;

using Galbenia.Windows.Controls;

using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Gaml;

using CarpaServer.Base.Proxy;
using CarpaClient.Vch;
using Galbenia.Windows.Common.Internal;
using CarpaClient.Common;

namespace CarpaClient.Base
{
    public class Ac_ItemsEditAction : PageAction<Ac_ItemsEditForm, Ac_ItemsEditServiceProxy>, IVoucherService, IGoodsService, GridAtypeColumnSelector.IFindGridRowStype
    {
        
        public Ac_ItemsEditAction(Ac_ItemsEditForm form)
            : base(form)
        {

        }

        public Ac_ItemsEditAction()
        {
            
        }

        protected override Ac_ItemsEditForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_ItemsEditForm>("Base/Ac_ItemsEdit.gaml");
        }

        /// <summary>
        /// Checked by doOk, which saves only while it is false; DoCtrlS sets it to false before
        /// triggering the OK button.
        /// </summary>
        bool isShortcut = false;
        /// <summary>
        /// Row count captured in Initialize; DoCellRendering highlights only rows whose index is
        /// below it, that is, rows that existed when Initialize ran.
        /// </summary>
        int i = 0;
        public override void Initialize() {
            base.Initialize();
            InitGrid();
            // The snapshot is taken once the form has loaded its data, and ShowMsg clones it again
            // as the template for the next new entry.
            Form.Loaded+=new EventHandler(delegate(object sender, EventArgs e) {
                oldData = Form.DataSource.Clone();
            });
            i = Form.grid.RowCount;
            // When the server reports product name V3, the grid is limited to a single row.
            if (new Ac_ItemsEditServiceProxy().productName()=="V3"){
                 Form.grid.MaxRowCount = 1;
            }
            // Ctrl+S goes through DoCtrlS, which does nothing while btnOk is disabled, so ReadOnly
            // also blocks the shortcut.
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, new HotKeyMethod(DoCtrlS));
            // Every attempt to delete the selected grid row is cancelled by DoSelectedRowDeleting,
            // so branch rows can't be removed from this form.
            Form.grid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(DoSelectedRowDeleting);
        }


        /// <summary>
        /// Both lookups return null for every typeid, so callers get no default cargo or stock name
        /// from this page.
        /// </summary>
        public IHashObject GetDefaultCargo(string typeid)
        {
            return null;
        }
        public IHashObject GetStockName(string typeid)
        {
            return null;
        }

        
        public void DoSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e) {
            e.Cancel = true;
        }

        /// <summary>
        /// In edit mode the stypeid (branch) cell can't be edited on any row, while other columns
        /// stay editable.
        /// </summary>
        public void doCellEdit(object sender, DataGridCellBeginEditEventArgs e) {
            if (Form.edittype.Value != null && Form.edittype.Value.ToString() == "edit") {
                if (e.Column.DataField == ("stypeid")) {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// In edit mode, paints the stypeid cell red when the row's isuse is 1 and its index is
        /// below the count i captured in Initialize; nothing is painted for an empty row or while
        /// nid is empty.
        /// </summary>
        public void DoCellRendering(object sender, DataGridCellRenderingEventArgs e) {
            if (Form.edittype.Value != null && Form.edittype.Value.ToString() == "edit") {
                if (Form.grid.DataSource != null && e.Column.DataField == ("stypeid")) {
                    IHashObject currentData = (e.RowData as HashObject);

                    if (currentData == null || currentData.Count <= 0 || Form.nid.Value == null || Form.nid.Value.ToString() == "") { return; }
                    // i - 1 >= RowIndex is the same as RowIndex < i; with i = 2, only rows 0 and 1
                    // can turn red.
                    if (currentData.GetValue<int>("isuse") == 1 && i - 1 >= e.RowIndex)
                        e.BackColor = "FF0000";
                }
            }
        }


        /// <summary>
        /// 保存快捷键
        /// </summary>
        void DoCtrlS() {
            if (Form.btnOk.IsEnabled) {
                isShortcut = false;
                // The click is queued on the dispatcher rather than run inside the hot-key
                // handler, so doOk runs after the key handling returns.
                Form.Dispatcher.BeginInvoke(() => {
                    Form.btnOk.DoClick();
                });
            }
        }

        //保存数据
        public void doOk(object sender, EventArgs e) {
            if (!isShortcut){
                // Collects the form values into the hash that is validated and sent;
                // PageCheckError reads its griddata list from it.
                IHashObject data = Form.SaveData(false, true);
                PageCheckError(data);
                Service.AutoDisableOwningForm = true;
                // Type 1 marks a new record (no nid) and type 2 an update; ShowMsg reads this back
                // to choose the success message and what follows it.
                if (Form.nid.Value == null || Form.nid.Value.ToString() == "")
                    data["type"] = 1;
                else
                    data["type"] = 2;
                // The server reply arrives in the callback, and ShowMsg receives both the data
                // that was sent and the result.
                Service.Save(data, (delegate(IHashObject result) {
                    this.ShowMsg(data, result);
                }));
            }
        }

        private void PageCheckError(IHashObject data)
        {
            // The one-letter typename picks the label put in front of the error messages: C asset
            // item, L liability item, G other income, E expense type; any other value leaves the
            // label empty.
            string typename=Form.typename.Value.ToString();
            string fuhe="";
            if (typename=="C"){
                fuhe="资产项";
            }
            else if (typename=="L"){
                fuhe="负债项";
            }
            else if (typename=="G"){
                fuhe="其他收入";
            }
            else if (typename=="E"){
                fuhe="费用类型";
            }
            UIUtils.CheckError(
                string.IsNullOrEmpty(Form.usercode.Text), string.Format("{0}编号不能为空",fuhe));
            UIUtils.CheckError(
                string.IsNullOrEmpty(Form.fullname.Text),  string.Format("{0}名称不能为空",fuhe));
            
            // Only version A8 requires at least one branch row and a branch on every row. Messages
            // number rows from 1, so grid index 0 is reported as row 1. The loop's i is local and
            // does not change the field i.
            if (Form.version.Value.ToString() == "A8")
            {
                IList grid = (IList)data["griddata"];
                UIUtils.CheckError(grid == null || grid.Count == 0, "分支机构不能为空");
                for (int i = 0; i < grid.Count; i++)
                {
                    UIUtils.CheckError(((HashObject)grid[i])["stypeid"] == null || ((HashObject)grid[i])["stypeid"].ToString() == "", string.Format("第{0}行分支机构不能为空", i + 1));
                }
            }
        }

        private void ShowMsg(IHashObject data,IHashObject result) {
            // A result type of "ok" means success; any other value shows the server's message text
            // instead.
            if (result["type"].ToString() == "ok")//保存成功
            {
                // An update (type 2) only gets a confirmation. An add resets the form for another
                // entry once the user closes the message box.
                if (data["type"].ToString() == "2")
                    new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1,Form, true, false);
                else
                {
                    MessageBoxShowClosedHandler fk = delegate
                    {
                        // Outside copy mode, the next entry starts from the snapshot with a fresh
                        // branch list and empty name and comment; in copy mode only the code
                        // changes and the rest of the snapshot is kept.
                        if (Form.edittype.Value == null || Form.edittype.Value.ToString() != "copy")
                        {
                            IHashObject newData = oldData.Clone();
                            // AutoNumber derives the next code from the one just saved.
                            newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                            IHashObject dataHash = new HashObject();
                            dataHash["operatorid"] = UserInfo.UserID;
                            // The operator's branch list comes back asynchronously and is stored
                            // into the same newData object that is assigned as DataSource on the
                            // next line.
                            Service.GetStypeList(dataHash, delegate(IList ret)
                            {
                                newData["griddata"] = ret;
                            });
                            Form.DataSource = newData;
                            // Clear runs after the data source is replaced, so the name and
                            // comment boxes end up empty even if the snapshot held values.
                            Clear();
                            Form.usercode.Focus();
                        }
                        else
                        {
                            IHashObject newData = oldData.Clone();
                            newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                            Form.DataSource = newData;
                            Form.usercode.Focus();
                        }
                    };
                    Galbenia.Windows.Common.MessageBox.Show("信息添加成功!", fk);
                }
            }
            else//其他：保存错误时返回信息
                Galbenia.Windows.Common.MessageBox.Show(result["message"].ToString());
        }

        private void Clear()
        {
            Form.fullname.Text = "";
            Form.comment.Text = "";
        }

        /// <summary>
        /// Decides how much of the form stays editable using PageParams. An existing record
        /// (non-empty nid) is fully locked, and the method stops, when the user lacks the edit
        /// permission for its typename. Otherwise type 5 locks everything, a system row (sysrow 1)
        /// locks only code and name, and a deleted existing record is locked with a notice. Only
        /// the first matching case applies.
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
            // typename is read before hash is checked for null or empty, so PageParams must
            // contain it.
            string typename = Form.PageParams["typename"].ToString();
            IHashObject hash = Form.PageParams;
            if (hash != null && hash.Count > 0)
            {
                if (hash.ContainsKey("nid") && hash["nid"].ToString() != "")
                {
                    if (typename == "C" && !Limit.LIMIT_FIXED_ZC_EDIT)
                    {
                        ReadOnly();
                        return;
                    }
                    else if (typename == "L" && !Limit.LIMIT_FIXED_FZ_EDIT)
                    {
                        ReadOnly();
                        return;
                    }
                    else if (typename == "G" && !Limit.LIMIT_INCOME_BASE_EDIT)
                    {
                        ReadOnly();
                        return;
                    }
                    else if (typename == "E" && !Limit.LIMIT_EXPENSE_BASE_EDIT)
                    {
                        ReadOnly();
                        return;
                    }
                }

                if (hash.ContainsKey("type") && hash.GetValue<int>("type") == 5)
                    ReadOnly();
                else if (hash.ContainsKey("sysrow") &&hash["sysrow"].ToString()=="1")
                {
                    Form.usercode.IsReadOnly = true;
                    Form.fullname.IsReadOnly = true;
                }
                else if (hash.ContainsKey("nid") && hash["nid"].ToString() != "" && hash["deleted"].ToString()== "1")
                {
                    ReadOnly();
                    Galbenia.Windows.Common.MessageBox.Show("信息已被停用，不能编辑");
                }
            }
        }

        /// <summary>
        /// Locks the inputs and disables btnOk; a disabled btnOk also makes DoCtrlS ignore Ctrl+S.
        /// </summary>
        public void ReadOnly()
        {
            Form.usercode.IsReadOnly = true;
            Form.fullname.IsReadOnly = true;
            Form.grid.IsReadOnly = true;
            Form.comment.IsReadOnly = true;
            Form.btnOk.IsEnabled = false;
        }

        /// <summary>
        /// Snapshot of DataSource taken on Loaded; ShowMsg works on clones of it, so the snapshot
        /// itself is left unchanged.
        /// </summary>
        private IHashObject oldData;

        /// <summary>
        /// Forwarded to the service proxy; among the interface members here, this is the only one
        /// that calls the server.
        /// </summary>
        IHashObject IVoucherService.GetAccountIdentity(IHashObject data)
        {
            return Service.GetAccountIdentity(data);
        }

        /// <summary>
        /// Every IGoodsService member throws NotSupportedException, so none of its bill operations
        /// can be used through this action.
        /// </summary>
        void IGoodsService.ShowWaiting(UIElement waitingParentElement, string waitingText)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.Save(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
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

        void IGoodsService.QueryPtypeEntryCodeAndPtypeExt(HashObject info, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryPtypeBaseInfoByAllData(HashObject info, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        IList IGoodsService.GetCustomerCode(string btypeid, IList details)
        {
            throw new NotSupportedException();
        }

        IHashObject IGoodsService.GetStockPrintInfo(IHashObject stockIn)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.ChangeBillDateGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.ChangeEtypeKtypeGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryPtypeVipDiscountPrice(IList bill, string vipCountType, decimal CardTypeDiscount, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.QueryRITypeVipDiscountPrice(IList bill, IHashObject VipInfo, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        void IGoodsService.LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }


        //----对科目名称统一查找重写方法
        void InitGrid()
        {
            XWSelectorColumn stransfer = Form.grid.FindColumn("afullname") as XWSelectorColumn;
            stransfer.Caption = "科目";
            XWSelectorColumn[] selc = { stransfer };
            foreach (XWSelectorColumn col in selc)
            {
                GridAtypeColumnSelector selector = (GridAtypeColumnSelector)col.Selector;
                selector.Grid = Form.grid;           //列网格
                selector.RowDataSelectorEvent = TakeRowData;        //select完毕
                selector.Service = this;                              //准备检索
            }
        }

        /// <summary>
        /// Runs after an account is picked. It copies the current row's did, nid, isuse, stypeid
        /// and sfullname (defaulting to 0 or empty) into the picked item, and maps the item's
        /// typeid and asfullname onto atypeid and afullname. The item then carries both the row's
        /// keys and the chosen account.
        /// </summary>
        void TakeRowData(IHashObject items)    //选中后回调函数
        {
            int curIndex = Form.grid.SelectedRowIndex;
            IHashObject curData = Form.grid.FindRowData(curIndex);     //查到当前数据
            // With no row at the selection, an empty hash stands in; the copy is then skipped
            // unless SysData.isuseacsystem is set, in which case the defaults are written.
            if (curData==null)
            {
                curData = new HashObject();
            }
            IHashObject hash = curData;
            if (hash.Count <= 0 && !SysData.isuseacsystem) return;
            items["did"] = hash.GetValue<int>("did", 0);
            items["nid"] = hash.GetValue<int>("nid", 0);
            items["isuse"] = hash.GetValue<int>("isuse", 0);
            items["stypeid"] = hash.GetValue<string>("stypeid", "");
            items["sfullname"] = hash.GetValue<string>("sfullname", "");
            items["atypeid"] = items["typeid"];
            items["afullname"] = items["asfullname"];
        }

        /// <summary>
        /// The setter ignores its value, so the selector always gets Form.grid.
        /// </summary>
        Galbenia.Windows.Controls.DataGrid GridAtypeColumnSelector.IFindGridRowStype.Grid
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
        /// Tells the selector that a row's branch is held in stypeid; assignments are ignored.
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
        /// When a row's branch changes, the row is rebuilt keeping its keys and branch, with
        /// atypeid, afullname and typeid set to null, so an account picked for the old branch is
        /// cleared. Values are read from the selected row but written to e.RowIndex.
        /// </summary>
        public void StypeChange(object sender, ColumnChangeEventArgs e) {
            IHashObject cur = Form.grid.SelectedRowData;
            IHashObject hash = new HashObject();
            hash["did"] =cur.GetValue<int>("did");
            hash["nid"] = cur.GetValue<int>("nid");
            hash["isuse"] = cur.GetValue<int>("isuse");
            hash["stypeid"] = cur["stypeid"];
            hash["sfullname"] =cur["sfullname"];
            hash["atypeid"] = null;
            hash["afullname"] = null;
            hash["typeid"] = null;
            Form.grid.ModifyRowData(e.RowIndex, hash, true);
        }
    }
}
