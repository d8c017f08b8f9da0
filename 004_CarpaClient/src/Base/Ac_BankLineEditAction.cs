/*
 * Edits one bank account and its grid of branch rows, each holding a branch (stypeid) and an
 * account subject (afullname). Saving runs doOk, then PageCheckError, then
 * Service.SyncAccountInfo, then an optional confirmation, then Service.Save, and finally ShowMsg
 * reports the result and, after an add, resets the form. Several pieces of state are shared across
 * calls. oldData is captured when the form loads and is reused to reset it. i is the grid row
 * count read in Initialize and limits which rows DoCellRendering marks. isShortcut must be false
 * for doOk to save. The class serves as the grid's subject selector service, and its IGoodsService
 * members either throw NotSupportedException or return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;
using System.Collections;
using CarpaClient.Plug;
using CarpaClient.Auditing;
using Galbenia.Windows.Common.Internal;

using CarpaClient.Vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using CarpaClient.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    public class Ac_BankLineEditAction : PageAction<Ac_BankLineEditForm, Ac_BankLineEditServiceProxy>, IVoucherService, IGoodsService, GridAtypeColumnSelector.IFindGridRowStype
    {
        public IHashObject GetStockName(string typeid)
        {
            return null;
        }
        private bool isShortcut = false;
        /// <summary>
        /// Grid row count taken during Initialize. DoCellRendering treats rows with an index below
        /// it as pre-existing rows.
        /// </summary>
        private int i = 0;

        /// <summary>
        /// Snapshot of the form's data taken on Loaded. ShowMsg clones it to refill the form after
        /// a successful add.
        /// </summary>
        private IHashObject oldData;

        public Ac_BankLineEditAction(Ac_BankLineEditForm form)
            : base(form)
        {
        }

        public Ac_BankLineEditAction()
        {
        }

        protected override Ac_BankLineEditForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_BankLineEditForm>("Base/Ac_BankLineEdit.gaml");
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {


            //加载grid想关的数据
            base.Initialize();
            InitGrid();

            //加载初始化数值
            Form.Loaded += (sender, e) => oldData = Form.DataSource.Clone();
            i = Form.grid.RowCount;

            // When the product reports "V3", the grid is limited to a single branch row.
            if (new Ac_ItemsEditServiceProxy().productName() == "V3")
            {
                Form.grid.MaxRowCount = 1;
            }

            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
            // Every attempt to delete a grid row is cancelled by DoSelectedRowDeleting.
            Form.grid.SelectedRowDeleting += DoSelectedRowDeleting;
        }

        /// <summary>
        /// 取得默认商品信息(重写IGoodsService方法)
        /// </summary>
        public IHashObject GetDefaultCargo(string typeid)
        {
            return null;
        }

        /// <summary>
        /// 禁止删除行
        /// </summary>
        public void DoSelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// 非新增状态下 分支机构禁止编辑
        /// </summary>
        public void doCellEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (Form.edittype.Value != null && Form.edittype.Value.ToString() == "edit")
            {
                // Only the branch column is locked in edit mode. Other columns stay editable, and
                // every column is editable in add or copy mode.
                if (e.Column.DataField == "stypeid")
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 编辑状态下已启用行的分支机构标红
        /// </summary>
        public void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            if (Form.edittype.Value != null && Form.edittype.Value.ToString() == "edit")
            {
                if (Form.grid.DataSource != null && e.Column.DataField == "stypeid")
                {
                    HashObject item = e.RowData as HashObject;
                    // Rows without data are skipped, as are rows on a form with no nid, which is
                    // an unsaved account.
                    if (item == null || item.Count <= 0 || Form.nid.Value == null || Form.nid.Value.ToString() == "")
                        return;
                    // With i = 3, only rows 0 to 2 can turn red, and only when their isuse is 1.
                    if (item.GetValue<int>("isuse") == 1 && i - 1 >= e.RowIndex)
                        e.BackColor = "FF0000";
                }
            }
        }

        void DoCtrlS()
        {
            // ReadOnly disables btnOk, so Ctrl+S does nothing on a locked form. Otherwise the
            // click is queued through the dispatcher and runs doOk as a normal button click would.
            if (Form.btnOk.IsEnabled)
            {
                isShortcut = false;
                Form.Dispatcher.BeginInvoke(() => Form.btnOk.DoClick());
            }

        }
        /// <summary>
        /// 保存
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            if (isShortcut == false)
            {
                //数据整理
                IHashObject data = Form.SaveData(false, true);
                //检查输入
                PageCheckError(data);
                Service.AutoDisableOwningForm = true;
                // type 1 marks a new account (no nid) and type 2 an update. ShowMsg reads this
                // value back to pick its message.
                if (Form.nid.Value == null || Form.nid.Value.ToString() == "")
                    data["type"] = 1;

                else data["type"] = 2;
                // The sync call returns a message only when something needs the user's attention.
                // An empty message saves at once, while a non-empty one asks for confirmation, and
                // cancelling skips the save.
                Service.SyncAccountInfo(data, (mess) =>
                {
                    if (!string.IsNullOrEmpty(mess))
                    {
                        mess += "点击确定继续保存修改,但不会更新网店账户信息, 点击取消不保存！" +
                                  "若不需要此提示，请在【网店业务配置】中取消【基本信息实时同步】选项！";
                        MessageBox.Confirm(mess, (ok) =>
                        {
                            if (ok)
                            {
                                Service.Save(data, (result) => { ShowMsg(data, result); });
                            }
                            else
                                return;
                        });
                    }
                    else Service.Save(data, (result) => { ShowMsg(data, result); });
                }
                                       );
            }
        }
        //检查输入
        private void PageCheckError(IHashObject data)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(Form.usercode.Text), "银行账号不能为空");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.fullname.Text), "账户名称不能为空");

            // The branch rows are checked only when the version is "A8". The message numbers rows
            // from 1, so griddata[0] is reported as "第1行".
            if (Form.version.Value.ToString() == "A8")
            {
                IList griddata = (IList)data["griddata"];
                UIUtils.CheckError(griddata == null || griddata.Count == 0, "分支机构不能为空");
                for (int i = 0; i < griddata.Count; i++)
                {
                    UIUtils.CheckError(((HashObject)griddata[i])["stypeid"] == null || ((HashObject)griddata[i])["stypeid"].ToString() == "", string.Format("第{0}行分支机构不能为空", i + 1));
                }
            }

        }
        /// <summary>
        /// 保存后提醒
        /// </summary>
        /// <param name="data">传出去的对象</param>
        /// <param name="result">返回的对象</param>
        private void ShowMsg(IHashObject data, IHashObject result)
        {
            // Any result type other than "ok" falls through to show the server's message.
            if (result["type"].ToString() == "ok")
            {
                if (data["type"].ToString() == "2")
                {
                    new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, Form, true, false);
                    return;
                }
                else
                {
                    MessageBox.Show("信息添加成功!", () =>
                    {
                        // In copy mode the form goes back to the loaded snapshot with the account
                        // code advanced by AutoNumber, and the text fields keep their values.
                        if (Form.edittype.Value != null && Form.edittype.Value.ToString() == "copy")
                        {
                            IHashObject odata = oldData.Clone();
                            odata["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                            Form.DataSource = odata;
                            Form.usercode.Focus();
                            return;
                        }

                        IHashObject newData = oldData.Clone();
                        newData["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));

                        IHashObject findItem = new HashObject();
                        findItem["operatorid"] = UserInfo.UserID;
                        // The branch list for the current operator is requested, and the reply is
                        // stored on newData's griddata when it arrives.
                        new Ac_ItemsEditServiceProxy().GetStypeList(findItem, (ret) =>
                        {
                            newData["griddata"] = ret;
                        });


                        Form.DataSource = newData;
                        // Clear empties only the name, bank, bank type and comment boxes. The
                        // account code keeps the auto-numbered value.
                        Clear();
                        Form.usercode.Focus();
                    });

                    return;
                }
            }

            MessageBox.Show(result["message"].ToString());
        }
        private void Clear()
        {
            Form.fullname.Text = "";
            Form.createbank.Text = "";
            Form.banktype.Text = "";
            Form.comment.Text = "";

        }
        /// <summary>
        /// 传进数据判断显示信息
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {

            IHashObject newData = Form.PageParams;
            if (newData != null && newData.Count > 0)
            {
                //无修改权限时禁止修改
                if (!Limit.LIMIT_BANK_BASE_EDIT && newData.ContainsKey("nid") && newData["nid"].ToString() != "")
                {
                    ReadOnly();
                }
                //内置账户管理权限  
                else if (newData.ContainsKey("type") && newData.GetValue<int>("type") == 5)
                {
                    ReadOnly();
                }
                else if (newData.ContainsKey("sysrow") && newData["sysrow"].ToString() == "1")
                {
                    // System rows always lock the account code. The name stays editable only when
                    // nid is 2.
                    Form.usercode.IsReadOnly = true;
                    if (newData.ContainsKey("nid") && newData.GetValue<int>("nid") != 2)
                        Form.fullname.IsReadOnly = true;
                }
                else if (newData.ContainsKey("nid") && newData["nid"].ToString() != "" && newData["deleted"].ToString() == "1")
                {
                    ReadOnly();
                    MessageBox.Show("信息已被停用，不能编辑");
                }

                else { }
            }
        }
        public void ReadOnly()
        {
            Form.usercode.IsReadOnly = true;
            Form.fullname.IsReadOnly = true;
            Form.createbank.IsReadOnly = true;
            Form.banktype.IsReadOnly = true;
            Form.grid.IsReadOnly = true;
            Form.comment.IsReadOnly = true;

            // Disabling btnOk also blocks the Ctrl+S path, because DoCtrlS checks this flag.
            Form.btnOk.IsEnabled = false;
        }

        #region 实现账户接口
        IHashObject IVoucherService.GetAccountIdentity(IHashObject data)
        {
            // Account identity lookups are passed straight to the page's service proxy.
            return Service.GetAccountIdentity(data);
        }
        #endregion

        #region 商品接口（不支持）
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

        #endregion
        #region Grid科目选择按钮功能
        private void InitGrid()
        {
            XWSelectorColumn gtypecolumn = Form.grid.FindColumn("afullname") as XWSelectorColumn;
            gtypecolumn.Caption = "科目";

            // Each selector column gets the same grid, the TakeRowData callback and this instance
            // as its IFindGridRowStype service.
            XWSelectorColumn[] selectors = { gtypecolumn };
            foreach (XWSelectorColumn slector in selectors)
            {
                GridAtypeColumnSelector gsel = (GridAtypeColumnSelector)slector.Selector;
                gsel.Grid = Form.grid;
                gsel.RowDataSelectorEvent = TakeRowData;
                gsel.Service = this;
            }
        }

        private void TakeRowData(IHashObject items)
        {
            // When no row data is found, an empty object is used instead. The fields are then
            // filled with defaults of 0 or "", unless the accounting system flag is off, in which
            // case the method returns without filling them.
            int curRowIndex = Form.grid.SelectedRowIndex;
            IHashObject data = Form.grid.FindRowData(curRowIndex);
            if (data == null)
            {
                data = new HashObject();
            }

            if (data.Count <= 0 && !SysData.isuseacsystem)
                return;
            // The row's ids and branch are copied onto the picked subject so they survive when the
            // selection replaces the row. typeid and asfullname from the selector become atypeid
            // and afullname.
            items["did"] = data.GetValue<int>("did", 0);
            items["nid"] = data.GetValue<int>("nid", 0);
            items["isuse"] = data.GetValue<int>("isuse", 0);
            items["stypeid"] = data.GetValue<string>("stypeid", "");
            items["sfullname"] = data.GetValue<string>("sfullname", "");
            items["atypeid"] = items["typeid"];
            items["afullname"] = items["asfullname"];
        }

        #endregion

        /// <summary>
        /// The selector always gets Form.grid, and assignments to this property are ignored.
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
        /// The selector always reads the branch from the stypeid field, and assignments to this
        /// property are ignored.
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
        /// Changing a row's branch rebuilds the row with its ids and new branch, and sets atypeid,
        /// afullname and typeid to null. This clears any subject picked under the previous branch.
        /// </summary>
        public void StypeChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            IHashObject p = Form.grid.SelectedRowData;

            IHashObject o = new HashObject();
            o["did"] = p.GetValue<int>("did");
            o["nid"] = p.GetValue<int>("nid");
            o["isuse"] = p.GetValue<int>("isuse");
            o["stypeid"] = p["stypeid"];
            o["sfullname"] = p["sfullname"];
            o["atypeid"] = null;
            o["afullname"] = null;
            o["typeid"] = null;

            Form.grid.ModifyRowData(e.RowIndex, o, true);

        }
    }
}
