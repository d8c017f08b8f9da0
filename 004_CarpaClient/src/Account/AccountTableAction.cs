using System;
using Carpa.Collections;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
    /// <summary>
    /// 科目表: the account tables (科目体系) in the tree, each with its top-level accounts, and the
    /// accounts under the selected node in the grid (AccountTableService). The table buttons open
    /// AccountTableEdtAction or delete, import and activate a table; the account buttons work as
    /// in Base/Ac_AccountListAction, the account list of its pair.
    /// </summary>
    public class AccountTableAction : PageAction<AccountTableForm, AccountTableServiceProxy>
    {
        /// <summary>
        /// All accounts: the stypeid of the top-level accounts that the tree lists.
        /// </summary>
        private const string STYPE_ALL = "00000";

        /// <summary>
        /// 是否显示停用的科目
        /// </summary>
        public bool showStopped = false;

        public AccountTableAction(AccountTableForm form)
            : base(form)
        {
        }

        public AccountTableAction()
        {
        }

        protected override AccountTableForm CreateForm()
        {
            return GamlReader.LoadForm<AccountTableForm>("Account/AccountTable.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The page service sends the tree and the name of the table in use.
            Form.tree.DataSource = ServerContext["treedata"];
            Form.lblTitleSet.Text = ServerContext.GetValue<string>("AcTableName", string.Empty);
            CheckRight();
        }

        /// <summary>
        /// The account buttons take the rights of the account list (Ac_AccountListAction).
        /// </summary>
        private void CheckRight()
        {
            Form.btn_Account_Add.IsEnabled = Limit.LIMIT_ATYPE_BASE_ADDNEW;
            Form.btn_Account_CopyAdd.IsEnabled = Limit.LIMIT_ATYPE_BASE_ADDNEW;
            Form.btn_Account_Cate.IsEnabled = Limit.LIMIT_ATYPE_BASE_ADDSORT;
            Form.btn_Account_Del.IsEnabled = Limit.LIMIT_ATYPE_BASE_DELETE;
            Form.btn_Account_Mod.IsEnabled = Limit.LIMIT_ATYPE_BASE_EDIT;
            Form.btnStop.IsEnabled = Limit.LIMIT_ATYPE_BASE_STOP;
            Form.btnAssistItemsChange.IsEnabled = Limit.LIMIT_BASE_ACCOUNTASSISTCHECKITEMSCHANGELIMIT;
        }

        #region 科目体系

        /// <summary>
        /// The row of the account table that the selected node belongs to (the level-0 node);
        /// null when nothing is selected.
        /// </summary>
        private IHashObject GetSelectedTable()
        {
            TreeNode node = Form.tree.SelectedNode;
            while (node != null && node.ParentNode != null)
            {
                node = node.ParentNode;
            }
            return node == null ? null : node.Data as IHashObject;
        }

        /// <summary>
        /// Reloads the tree of account tables.
        /// </summary>
        private void RefreshTree()
        {
            Service.GetTreeData(delegate(IHashObject tree)
            {
                Form.tree.DataSource = tree;
                Form.grid.DataSource = null;
            });
        }

        internal void doTreeViewChange(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        /// <summary>
        /// 新增科目体系
        /// </summary>
        internal void doAcTableAdd(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountTableEdtAction));
            action.Form.Closed += delegate(object send, EventArgs arg) { RefreshTree(); };
            action.ExecuteModal();
        }

        /// <summary>
        /// 修改科目体系
        /// </summary>
        internal void doAcTableEdt(object sender, EventArgs e)
        {
            IHashObject table = GetSelectedTable();
            if (table == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountTableEdtAction));
            action.PageParams["acid"] = table.GetValue<int>("acid", 0);
            action.Form.Closed += delegate(object send, EventArgs arg) { RefreshTree(); };
            action.ExecuteModal();
        }

        /// <summary>
        /// 删除科目体系
        /// </summary>
        internal void doAcTableDel(object sender, EventArgs e)
        {
            IHashObject table = GetSelectedTable();
            if (table == null) return;
            Service.DeleteAcTable(table.GetValue<int>("acid", 0), delegate(bool result)
            {
                if (result) RefreshTree();
            });
        }

        /// <summary>
        /// 启用科目体系: the selected table becomes the one in use, and the title names it.
        /// </summary>
        internal void doActiveAcTable(object sender, EventArgs e)
        {
            IHashObject table = GetSelectedTable();
            if (table == null) return;
            Service.ActiveAcTable(table.GetValue<int>("acid", 0), true, delegate(bool result)
            {
                if (!result) return;
                Service.getCurrentAcTableName(delegate(string name) { Form.lblTitleSet.Text = name; });
                RefreshTree();
            });
        }

        /// <summary>
        /// 引入科目表 (AccountTableImportAction)
        /// </summary>
        internal void doImport(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountTableImportAction));
            action.Form.Closed += delegate(object send, EventArgs arg) { RefreshTree(); };
            action.ExecuteModal();
        }

        /// <summary>
        /// 导入关联数据的科目体系 (ImportGraspAcTable) into the selected table, for all accounts.
        /// </summary>
        internal void doAlsaLixport(object sender, EventArgs e)
        {
            IHashObject table = GetSelectedTable();
            if (table == null) return;
            Service.ImportGraspAcTable(table.GetValue<int>("acid", 0), STYPE_ALL, delegate(bool result)
            {
                if (result) RefreshTree();
            });
        }

        /// <summary>
        /// 科目分配 (AccountDistributionAction)
        /// </summary>
        internal void doDistribution(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountDistributionAction));
            action.Form.Closed += delegate(object send, EventArgs arg) { RefreshGrid(); };
            action.ExecuteModal();
        }

        #endregion

        #region 会计科目

        /// <summary>
        /// Opens the account edit page (Ac_AccountEditAction) for the selected account row with
        /// actionName, and reloads the grid when it closes.
        /// </summary>
        private void OpenAccountEdit(string actionName, IHashObject rowdata)
        {
            IHashObject param = new HashObject();
            param["action"] = actionName;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_AccountEditAction));
            action.Form.Closed += delegate(object send, EventArgs arg) { RefreshGrid(); };
            param.CopyTo(action.PageParams);
            if (rowdata != null) rowdata.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

        /// <summary>
        /// 增加科目
        /// </summary>
        internal void doAcAccountAdd(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (AppUtilsClient.produceName != "V3")
                UIUtils.CheckError(rowdata == null || rowdata.GetValue<int>("fleveal", 1) == 1, "不允许新增一级科目！");
            OpenAccountEdit("ACTION_BLANKNEW", rowdata);
        }

        /// <summary>
        /// 复制科目
        /// </summary>
        internal void doAcAccountReplicate(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (AppUtilsClient.produceName != "V3")
                UIUtils.CheckError(rowdata == null || rowdata.GetValue<int>("fleveal", 1) == 1, "不允许新增一级科目！");
            OpenAccountEdit("ACTION_COPYNEW", rowdata);
        }

        /// <summary>
        /// 编辑科目 (the edit button and a double click on a row)
        /// </summary>
        internal void doAcAccountEdt(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_ATYPE_BASE_EDIT);
            IHashObject rowdata = Form.grid.SelectedRowData;
            UIUtils.CheckError(rowdata == null, "请选择需要修改的科目！");
            OpenAccountEdit("ACTION_EDIT", rowdata);
        }

        /// <summary>
        /// 设置会计科目（分类）: an account that has business already moves it to the new child,
        /// as in Ac_AccountListAction.doCategory.
        /// </summary>
        internal void doAcAccountCate(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            UIUtils.CheckError((rowdata == null), "请选择需要分类的科目！");
            UIUtils.CheckError((rowdata.GetValue<int>("sonnum") > 0), "父节点不允许分类");
            UIUtils.CheckError((rowdata.GetValue<int>("deleted") == 1), "该节点已停用不允许分类");
            IHashObject filter = new HashObject();
            filter["stypeid"] = rowdata.GetValue<string>("stypeid");
            filter["atypeid"] = rowdata.GetValue<string>("typeid");
            Service.GtAccountUsage(filter, delegate(bool result)
            {
                if (result)
                {
                    string str = string.Format("上级科目【{0}】是明细科目，并已有业务发生，不能直接建立子科目！\n点击【确定】将上级科目业务转到新建科目上，点击【取消】取消操作", rowdata.GetValue<string>("fullname"));
                    MessageBoxConfirm.ConfirmOk(str, () =>
                    {
                        rowdata["actioncate"] = "1";
                        OpenAccountEdit("ACTION_NEWCATEbyPARENT", rowdata);
                    });
                    return;
                }
                OpenAccountEdit("ACTION_NEWCATE", rowdata);
            });
        }

        /// <summary>
        /// 删除科目
        /// </summary>
        internal void doAcAccountDel(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            UIUtils.CheckError(rowdata == null, "请选择需要删除的科目！");
            string stypeid = rowdata.GetValue<string>("stypeid", "0");
            string typeid = rowdata.GetValue<string>("typeid", "0");
            string msg = "如果存在下列情况将删除失败！\r\n" +
                        "1.该科目正在使用.\r\n" +
                        "2.该科目存在下级科目，请先删除下级科目.\r\n" +
                        "点击『确定』删除该会计科目，否则请点击『取消』";
            MessageBoxConfirm.ConfirmOk(msg, () =>
            {
                Service.DeleteAcAccount(typeid, stypeid, delegate(bool bret)
                {
                    if (bret)
                    {
                        Galbenia.Windows.Common.MessageBox.Show("删除会计科目成功!", RefreshGrid);
                    }
                    else
                    {
                        Galbenia.Windows.Common.MessageBox.Show("删除会计科目失败!");
                    }
                });
            });
        }

        /// <summary>
        /// Starts (mode "0") or stops (mode "1") the selected account.
        /// </summary>
        private void StartAndStop(IHashObject rowdata, string mode, string done)
        {
            IHashObject param = new HashObject();
            param["typeid"] = rowdata.GetValue<string>("typeid");
            param["stypeid"] = rowdata.GetValue<string>("stypeid");
            param["mode"] = mode;
            Service.StartAndStop(param, result =>
            {
                if (result)
                    Galbenia.Windows.Common.MessageBox.Show(done);
                RefreshGrid();
            });
        }

        internal void doStart(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null || rowdata.Count == 0) return;
            StartAndStop(rowdata, "0", "启用成功!");
        }

        internal void doStop(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null || rowdata.Count == 0) return;
            UIUtils.CheckError((rowdata.GetValue<int>("sonnum") > 0), "父节点不允许停用!");
            StartAndStop(rowdata, "1", "停用成功!");
        }

        /// <summary>
        /// Toggles between showing and hiding stopped accounts.
        /// </summary>
        internal void doShowStopped(object sender, EventArgs e)
        {
            showStopped = !showStopped;
            Form.btnShowStopped.Text = (showStopped == false ? "显示停用" : "不显示停用");
            if (Form.btn_Account_Mod.IsEnabled)
            {
                Form.btnStart.IsVisible = showStopped;
            }
            RefreshGrid();
        }

        /// <summary>
        /// 根据不同的条件设置行的颜色: stopped accounts in the stop colour.
        /// </summary>
        internal void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row != null && row.GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        /// <summary>
        /// 辅助核算项目修改 (EditAccountAssistItemsAction) of the selected account.
        /// </summary>
        internal void doAssistItemsChange(object sender, EventArgs e)
        {
            IHashObject dr = Form.grid.SelectedRowData;
            if (dr == null)
                return;
            IHashObject param = new HashObject();
            param["stypeid"] = dr["stypeid"];
            param["atypeid"] = dr["typeid"];
            param["fcontact"] = dr["fcontact"];
            param["type"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EditAccountAssistItemsAction));
            action.PageParams = param;
            action.Form.Closed += delegate(object send, EventArgs arg) { RefreshGrid(); };
            action.ExecuteModal();
        }

        /// <summary>
        /// Loads the accounts under the selected node: a table node lists its top-level accounts
        /// (parid "00000"), a top-level account node the accounts under it (its groupid).
        /// </summary>
        private void RefreshGrid()
        {
            TreeNode node = Form.tree.SelectedNode;
            if (node == null) return;
            IHashObject rowdata = node.Data as IHashObject;
            if (rowdata == null) return;
            IHashObject param = new HashObject();
            param["parid"] = rowdata.GetValue<int>("level", 0) == 0 ? STYPE_ALL : rowdata.GetValue<string>("groupid", string.Empty);
            param["stypeid"] = STYPE_ALL;
            param["showstop"] = showStopped ? "1" : "0";
            Service.GetGridData(param, delegate(System.Collections.IList list)
            {
                Form.grid.DataSource = list;
            });
        }

        #endregion
    }
}
