/*
 * Edits multi-column ledger setups. A tree lists the saved setups, a parent-account selector and a
 * name box identify one setup, and a grid holds its child accounts. LoadData rebuilds the tree
 * from the service and then selects the first setup, clears the editors for a new one, or opens a
 * given id; LoadOneData fills the editors and the grid for one node. Edits set isChange, and Mode
 * "A" marks an unsaved new entry; either one makes a tree switch, Add or Close ask whether to
 * save. Every save or delete sends a HashObject with cMode A, U or D to SetAccounts, and a
 * negative result code becomes an alert.
 */
using System;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using System.Collections;
using CarpaClient.Tc;
using CarpaServer.Report.finance.Proxy;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Report.finance
{
    public class SetAccountsAction : PageAction<SetAccountsForm,SetAccountsServiceProxy>
    {
        /// <summary>
        /// Set when the parent account, a grid row or the name is edited. Cleared by every
        /// LoadData, by a successful save, and by answering No to a save prompt.
        /// </summary>
        private bool isChange = false;
        /// <summary>
        /// "A" while the editors hold a new setup that is not yet saved; otherwise empty.
        /// FMultCodeSave sends an update instead of an insert only when this is not "A" and the
        /// tree has nodes.
        /// </summary>
        private string Mode = string.Empty;
        private int iClicks = 0;
        /// <summary>
        /// Set after a failed save from the tree-switch prompt so that the next call of
        /// DoAccountTreeBeforeSelectionChange returns at once and clears it, instead of prompting
        /// again.
        /// </summary>
        private bool IsChangeSaveTag = false;
        #region 初始化

        public SetAccountsAction(SetAccountsForm form) : base(form) { }

        public SetAccountsAction() { }
        protected override SetAccountsForm CreateForm()
        {
            return GamlReader.LoadForm<SetAccountsForm>("Report/finance/SetAccounts.gaml");
        }

        #endregion


        public override void Initialize()
        {
            base.Initialize();
            // Hooked before the selection moves so the save prompt can still see the setup being
            // left.
            Form.AccountTree.BeforeSelectionChange += new EventHandler<SelectionBeforeChangeEventArgs>(DoAccountTreeBeforeSelectionChange);

            GraspSelector selectedNModel = (GraspSelector)(object)Form.Ftype.Selector;
            // The selector raises bindDataSelf when the user picks an account, and
            // TcSelectorSelected then validates it and fills the editors.
            selectedNModel.bindDataSelf += new GraspSelector.BindDataSelf(TcSelectorSelected);

            //重新加载数据
            LoadData("-1");
        }
        private void DoAccountTreeBeforeSelectionChange(object sender, SelectionBeforeChangeEventArgs e)
        {
            // Grid rows, node, name and account id are captured before the prompt, so a Yes answer
            // saves the setup being left even if the tree selection has moved by then.
            System.Collections.IList GridList = ((DataGrid)Form.Grid).SaveData();
            TreeNode node = Form.AccountTree.SelectedNode;
            string colname = Form.FtypeName.Text;
            string ftypeid = ((object)Form.Ftype.Value).ToString();

            // This one-shot flag consumes exactly one call and leaves isChange as it is.
            if (IsChangeSaveTag)
            {
                IsChangeSaveTag = false;
                return;
            }

            if (isChange)
            {
                GraspMessageBox.Ask("数据已经被修改，是否保存？", new string[] { "是(Y)", "否(N)" }, true, delegate(int result)
                {
                    if (result == 0)
                    {
                        IHashObject para = new HashObject();
                        // The grid must hold between 1 and 50 child accounts before anything is
                        // sent.
                        UIUtils.CheckError(GridList.Count < 1, "无明细科目，不能保存！");
                        UIUtils.CheckError(GridList.Count > 50, " 明细科目最大限制数不能超过50个，请删除多余的再保存。");
                        if (string.IsNullOrEmpty(ftypeid))
                        {
                            Form.Ftype.Focus();
                            UIUtils.CheckAlert(true, "多栏账会计科目不能为空!");
                            return;
                        }

                        if (string.IsNullOrEmpty(colname))
                        {
                            Form.FtypeName.Focus();
                            UIUtils.CheckAlert(true, "多栏账名称不能为空!");
                            return;
                        }

                        string ftypecodes = string.Empty;
                        foreach (IHashObject item in GridList)
                        {
                            // Builds a pipe-led list of child ids: rows with ftypeid 10101 and
                            // 10102 give "|10101|10102".
                            ftypecodes += "|" + item.GetValue("ftypeid", string.Empty);
                        }

                        //如果node是空，则是新增
                        if (node == null)
                            para["cMode"] = "A";
                        else
                        {
                            // Same rule as FMultCodeSave: update the captured node's setup unless
                            // Mode marks a new entry or the tree is empty.
                            if (Mode != "A" && Form.AccountTree.ChildNodes.Count > 0)
                            {
                                UIUtils.CheckError(node == null, "请选择多栏账名称！");
                                string id = (node.Data as IHashObject).GetValue("multicolid", string.Empty);

                                //修改
                                para["cMode"] = "U";
                                para["ColID"] = id;
                            }
                            else
                            {
                                para["cMode"] = "A";
                            }
                        }
                        para["ColName"] = colname;
                        para["PColFtypeID"] = ftypeid;
                        para["CColFtypeID"] = ftypecodes;

                        IHashObject returnobj = Service.SetAccounts(para);
                        int result1 = returnobj.GetValue("result", 0);
                        // "@newid" is the id the service returns for an inserted setup. It is used
                        // only to reopen that setup after an insert.
                        string returnid = returnobj.GetValue("@newid", string.Empty);

                        if (result1 == 0)
                        {
                            // The reload runs when the user closes the message. For an update it
                            // reads the tree's selection at that moment, not the captured node.
                            GraspMessageBox.Show("保存成功！", delegate()
                            {
                                if (node == null)
                                {
                                    LoadData(returnid);
                                    return;
                                }

                                LoadData((Form.AccountTree.SelectedNode.Data as IHashObject).GetValue("multicolid", string.Empty));
                            });
                            isChange = false;
                        }
                        else
                        {
                            switch (result1)
                            {
                                // -10 duplicate setup name, -11 the parent account already has a
                                // setup, -12 the account no longer has child accounts; any other
                                // non-zero result gets a generic failure alert.
                                case -10:
                                    UIUtils.CheckAlert(true, "存在相同的多栏账名称，保存失败！");
                                    Form.FtypeName.Focus();
                                    break;
                                case -11:
                                    UIUtils.CheckAlert(true, "科目【" + Form.Ftype.Text + "】已经存在多栏账，请重新选择！");
                                    Form.Ftype.Focus();
                                    break;
                                case -12:
                                    UIUtils.CheckAlert(true, "科目【" + Form.Ftype.Text + "】已经不存在子类，请重新选择！");
                                    Form.FtypeName.Focus();
                                    break;
                                default:
                                    UIUtils.CheckAlert(true, "保存失败");
                                    break;
                            }
                            // After a failure the captured node is reloaded to restore its saved
                            // state, and the flag stops that reload from prompting again.
                            IsChangeSaveTag = node != null;
                            if(node!=null)
                                LoadData((node.Data as IHashObject).GetValue("multicolid", string.Empty));
                        }
                    }
                    // Answering No discards the edits by clearing the flag; the selection change
                    // then loads the new node.
                    if (result == 1)
                    {
                        isChange = false;
                    }
                });
               
            }
        }

        internal void TcSelectorSelected(GraspControls.GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            // An empty selection or a null first row leaves the editors untouched.
            if (list.Count == 0 || list[0] == null)
            {
                return;
            }
            IHashObject selectedRow = list[0];

            string oldftype = FormatData.ObjToString(Form.Ftype.Value);
            string ftypeid = selectedRow.GetValue("ftypeid", string.Empty);
            string fusercode = selectedRow.GetValue("fusercode", string.Empty);
            string ffullname = selectedRow.GetValue("ffullname", string.Empty);
            if (ftypeid != oldftype)
            {
                // The change is flagged before validation, so picking a different but rejected
                // account still counts as an edit.
                isChange = true;
            }
            int sonnum = selectedRow.GetValue("sonnum", 0);

            // Only a parent account is accepted: one whose id is not exactly five characters long
            // and whose sonnum is not zero. A rejected account keeps the previous editor values.
            if (ftypeid.Length == 5 || sonnum == 0)
            {
                UIUtils.CheckAlert(true, "多栏账的科目必须选择父类科目，即含有子科目。");
                Form.Ftype.Focus();
                return;
            }
            //选择类型写入到类型框
            Form.Ftype.Value = ftypeid;

            //选择类型编码写入到类型编码文本框
            Form.Ftype.Text = fusercode;

            //选择类型名称写入到类型名称文本框
            Form.FtypeName.Text = ffullname;

            //根据科目选择带出一二级科目
            Service.ChangeGridData(ftypeid, delegate(System.Collections.IList GridData)
            {
                ((DataGrid)Form.Grid).Refresh(GridData);
            });
        }

        internal void OnAccountTreeSelectionChanged(object sender, EventArgs e)
        {
            // A cleared selection, as in new mode, loads nothing.
            if (Form.AccountTree.SelectedNode == null) 
                return;
            //加载多栏账数据
            LoadOneData(Form.AccountTree.SelectedNode);

            // Leaving new mode here means a later save of this node is sent as an update.
            this.isChange = false;
            this.Mode = "";
        }

        internal void AccountTreeAdd(object sender, EventArgs e)
        {
            // Prompting is needed only when the editors hold something; with both empty the page
            // goes straight to a blank new entry.
            if (!string.IsNullOrEmpty(((object)Form.Ftype.Value).ToString()) || !string.IsNullOrEmpty(Form.FtypeName.Text))
            {
                if (isChange == true || Mode == "A")
                {
                    GraspMessageBox.Ask("数据已经被修改，是否保存？", new string[] { "是(Y)", "否(N)" }, true, delegate(int result)
                    {
                        if (result == 0)
                        {
                            // Save type 1 reopens a blank new entry after the success message; a
                            // failed save returns and keeps the current editors.
                            if (!FMultCodeSave(1))
                                return;
                        }
                        else if (result == 1)
                        {
                            // Answering No drops the edits and clears the editors for a new setup.
                            LoadData("-2");
                            isChange = false;
                        }
                    });
                }
                else
                {
                    LoadData("-2");
                }
            }
            else
            {
                LoadData("-2");
            }
        }

        /// <summary>
        /// 当type=1时，保存后重新进入新增界面
        /// 当type=2时，保存后 度进当前数据
        /// 当type=3时，保存后退出
        /// </summary>
        /// <param name="type"></param>
        private bool FMultCodeSave(int type)
        {
            // Returns true only when SetAccounts reports result 0. The reload chosen by type runs
            // later, when the success message is closed.
            IHashObject para = new HashObject();
            System.Collections.IList GridList = ((DataGrid)Form.Grid).SaveData();
            // Checks run in order: grid row count (1 to 50), parent account, then name. The first
            // one that fails shows an alert and stops the save.
            if (GridList.Count < 1)
            {
                UIUtils.CheckAlert(true, "无明细科目，不能保存！");
                return false;
            }
            if (GridList.Count > 50)
            {
                UIUtils.CheckAlert(true, "明细科目最大限制数不能超过50个，请删除多余的再保存。");
                return false;
            }

            TreeNode node = Form.AccountTree.SelectedNode;
            string colname = Form.FtypeName.Text;
            if (string.IsNullOrEmpty(((object)Form.Ftype.Value).ToString()))
            {
                Form.Ftype.Focus();
                UIUtils.CheckAlert(true, "多栏账会计科目不能为空!");
                return false;
            }

            if (string.IsNullOrEmpty(colname))
            {
                Form.FtypeName.Focus();
                UIUtils.CheckAlert(true, "多栏账名称不能为空!");
                return false;
            }

            string ftypecodes = string.Empty;
            foreach (IHashObject item in GridList)
            {
                ftypecodes += "|" + item.GetValue("ftypeid", string.Empty);
            }

            // An update needs a selected node; its multicolid becomes ColID. In new mode, or with
            // an empty tree, an insert is sent instead.
            if (Mode != "A" && Form.AccountTree.ChildNodes.Count > 0)
            {
                UIUtils.CheckError(node == null, "请选择多栏账名称！");
                string id = (node.Data as IHashObject).GetValue("multicolid", string.Empty);

                //修改
                para["cMode"] = "U";
                para["ColID"] = id;
            }
            else
            { 
                para["cMode"] = "A";
            }
            para["ColName"] = colname;
            para["PColFtypeID"] = ((object)Form.Ftype.Value).ToString();
            para["CColFtypeID"] = ftypecodes;

            IHashObject returnobj = Service.SetAccounts(para);
            int result = returnobj.GetValue("result", 0);
            string returnid = returnobj.GetValue("@newid", string.Empty);

            if (result == 0)
            {
                GraspMessageBox.Show("保存成功！", delegate()
                {
                    // Type 1 clears the editors and stays in new mode so the next setup can be
                    // entered at once.
                    if (type == 1)
                    {
                        LoadData("-2");
                        Mode = "A";
                    }
                    else if (type==2)
                    { 
                        //如果模式是新增
                        if (Mode == "A")
                        {
                            //保存成功后跳转到新增的节点上
                            LoadData(returnid);
                            Mode = "";
                        }
                        else
                            LoadData((node.Data as IHashObject).GetValue("multicolid", string.Empty));
                    }
                    else if (type == 3)
                    {
                        // Type 3 only clears Mode, because the caller closes the form when this
                        // returns true.
                        Mode = "";
                    }
                    
                
                
                });
                // Cleared right away rather than in the message callback, so the return value and
                // the flag agree as soon as the call ends.
                isChange = false;
                return true;
            }
            else
            {
                switch (result)
                {
                    case -10:
                        UIUtils.CheckAlert(true, "存在相同的多栏账名称，保存失败！");
                        Form.FtypeName.Focus();
                        break;
                    case -11:
                        UIUtils.CheckAlert(true, "科目【" + Form.Ftype.Text + "】已经存在多栏账，请重新选择！");
                        Form.Ftype.Focus();
                        break;
                    case -12:
                        UIUtils.CheckAlert(true, "科目【" + Form.Ftype.Text + "】已经不存在子类，请重新选择！");
                        Form.FtypeName.Focus();
                        break;
                    default:
                        UIUtils.CheckAlert(true, "保存失败");
                        break;
                }
                return false;
            }

        }

        internal void AccountTreeDel(object sender, EventArgs e)
        {
            if (Form.AccountTree.SelectedNode == null) return;
            TreeNode node = Form.AccountTree.SelectedNode;
            // The neighbour is chosen before deletion because the deleted node is gone from the
            // reloaded tree.
            TreeNode NearNode = GetNearNode(node);
            GraspMessageBox.ConfirmOk(string.Format("确定要删除多栏账【{0}】？", node.Text), delegate()
            {
                // A delete sends only cMode "D" and the setup's id. A non-zero result leaves the
                // tree as it is and shows nothing.
                string id = (node.Data as IHashObject).GetValue("multicolid", string.Empty);
                IHashObject para = new HashObject();
                para["cMode"] = "D";
                para["ColID"] = id;
                IHashObject returnobj = Service.SetAccounts(para);
                int result = returnobj.GetValue("result", 0);
                if (result == 0)
                {
                    // With no neighbour left the page drops into a blank new entry.
                    if (NearNode == null)
                        LoadData("-2");
                    else
                        LoadData((NearNode.Data as IHashObject).GetValue("multicolid", string.Empty));
                }
            });
        }

        /// <summary>
        /// Picks the sibling to show after deleting a node: the next one, or the previous one when
        /// the node is last. With three nodes, deleting index 0 gives index 1, and deleting index 2
        /// gives index 1. Returns null when the tree has one node or none.
        /// </summary>
        private TreeNode GetNearNode(TreeNode node)
        {
            int nextIndex = 0;
            TreeNodeCollection LeftTree = Form.AccountTree.ChildNodes;
            if (LeftTree == null)
                return null;
            if (LeftTree.Count <= 1)
                return null;
            int indexNo = LeftTree.IndexOf(node);
            nextIndex = indexNo + 1;
            if (nextIndex > LeftTree.Count - 1)
            {
                if (LeftTree.Count > 1)
                    return LeftTree[indexNo - 1];
                else
                    return LeftTree[0];
            }
            return LeftTree[nextIndex];
        }

        internal void DoLoading(object sender, EventArgs e)
        {
            // Direction column bound to "fdc", 40 wide; FdcGetDisplayText turns its stored value
            // into a label.
            TextColumn column1 = HHColumn.TextColumn("方向", "fdc", true, true) as TextColumn;
            column1.Width = new DataGridLength(40);
            column1.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(FdcGetDisplayText);
            Form.Grid.Columns.Add(column1);

            // Account column bound to "ftypeid", showing "fusercode,ffullname", 100 wide.
            XWBaseInfoColumn column2 = HHColumn.FtypeColumn("fusercode,ffullname", "", "ftypeid", true, true) as XWBaseInfoColumn;
            column2.Width = new DataGridLength(100);
            Form.Grid.Columns.Add(column2);
        }

        private void FdcGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            string value = e.Text;
            // Maps the stored direction 1, -1 and 0 to 借, 贷 and 平; any other text is shown
            // unchanged.
            if (value == "1")
                e.Text = "借";
            else if (value == "-1")
                e.Text = "贷";
            else if (value == "0")
                e.Text = "平";
        }
        /// <summary>
        /// 当nodeid=-1时，默认加载第一个多栏账数据
        /// 当nodeid=-2时，清空界面进入新增
        /// 其它，打开对应的多栏账数据
        /// </summary>
        private void LoadData(string nodeid)
        {
            // Cleared before the asynchronous fetch, since every branch below replaces the editor
            // contents.
            isChange = false;
            Service.GetAccountTree(delegate(System.Collections.IList AccountData)
            {
                // A null result leaves the existing tree and editors as they are.
                if (AccountData == null)
                    return;

                TreeNodeCollection tereNodes = new TreeNodeCollection();

                // Each row becomes one node showing multicolname and carrying the whole row as
                // Data, which later code reads for multicolid and ftypeid.
                foreach (IHashObject item in AccountData)
                {

                    TreeNode treeNode = new TreeNode();
                    treeNode.Text = item.GetValue("multicolname", string.Empty);
                    treeNode.Data = item;
                    tereNodes.Add(treeNode);
                }
                Form.AccountTree.UpdateChildNodes(tereNodes);

                if (nodeid == "-1")
                {
                    if (tereNodes.Count > 0)
                    {
                        // The first node is checked and selected here, and LoadOneData selects it
                        // again once its grid data arrives.
                        tereNodes[0].IsChecked = true;
                        Form.AccountTree.SelectedNode = tereNodes[0];

                        //当加载完成时，树列表默认加载第一项数据详细
                        LoadOneData(tereNodes[0]); 
                    }
                    else
                        Mode = "A";

                    iClicks = 0;
                }
                else if (nodeid == "-2")
                {
                    isChange = false;

                    // New mode empties the account, code and name editors, deselects the tree and
                    // empties the grid.
                    Form.Ftype.Value = string.Empty;
                    Form.Ftype.Text = string.Empty;
                    Form.FtypeName.Text = string.Empty;

                    Mode = "A";
                    Form.AccountTree.SelectedNode = null;
                    Form.Grid.Clear();
                    Form.Ftype.Focus();
                }
                else
                {
                    // Every node whose multicolid equals nodeid (ordinal match) is opened. With no
                    // match, the tree is refreshed but the editors keep their old contents.
                    foreach (TreeNode item in tereNodes)
                    {
                        string id = (item.Data as IHashObject).GetValue("multicolid", string.Empty);
                        if (string.Equals(nodeid, id))
                        {
                            LoadOneData(item);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// 加载左边数据树右边表体数据
        /// </summary>
        /// <param name="node"></param>
        private void LoadOneData(TreeNode node)
        {
            // A node without a HashObject as Data is ignored.
            IHashObject obj = node.Data as IHashObject;
            if (obj == null) return;
            string ftypeid = obj.GetValue("ftypeid", string.Empty);
            string multicolid = obj.GetValue("multicolid", string.Empty);
            string multicolname = obj.GetValue("multicolname", string.Empty);
            Form.Ftype.Value = ftypeid;
            // The displayed account code comes from the client's base-info cache for "ftype",
            // keyed by the node's ftypeid.
            Form.Ftype.Text = AppUtilsClient.GetbaseInfoCach("ftype", ftypeid).GetValue<string>("fusercode");
            Form.FtypeName.Text = multicolname;

            // The node is selected only after its grid rows arrive, so the tree and the grid
            // change together.
            Service.GetGridData(multicolid, delegate(System.Collections.IList GridData)
            {
                Form.Grid.Refresh(GridData);
                node.IsChecked = true;
                Form.AccountTree.SelectedNode = node;
            });
        }

        internal void DoDelete(object sender, EventArgs e)
        {
            // Removing a grid row counts as an edit; nothing happens when no row is selected.
            if (Form.Grid.SelectedRowData == null) return;
            Form.Grid.DeleteSelectedRow();
            isChange = true;
        }

        internal void DoSave(object sender, EventArgs e)
        {
            // Type 2 keeps the saved setup open: after an insert it moves to the new node, after
            // an update it reloads the same node.
            FMultCodeSave(2);
        }


        internal void DoFtypeNameChange(object sender, EventArgs e)
        {
            // In new mode there is no selected node, so name edits there rely on Mode "A" to
            // trigger save prompts.
            if (Form.AccountTree.SelectedNode == null) 
                return;
            // The name counts as changed only when the trimmed text differs from the stored name;
            // typing it back to the original does not clear a flag already set by other edits.
            isChange = isChange || !(Form.AccountTree.SelectedNode.Data as IHashObject).GetValue("multicolname", string.Empty).Equals(Form.FtypeName.Text.Trim());
        }


        //关闭前确认是否保存修改的数据
        internal void DoClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With both editors empty the form closes without asking, even in new mode.
            if (!string.IsNullOrEmpty(((object)Form.Ftype.Value).ToString()) || !string.IsNullOrEmpty(Form.FtypeName.Text))
            {
                if (isChange == true || Mode == "A")
                {
                    // The close is cancelled first because the answer arrives in a callback; the
                    // callback then closes the form itself with Form.Close(true).
                    e.Cancel = true;
                    GraspMessageBox.Ask("数据已经被修改，是否保存？", new string[] { "是(Y)", "否(N)" }, true, delegate(int result)
                    {
                        if (result == 0)
                        {
                            // Save type 3 closes the form only when the save succeeded; on failure
                            // the form stays open with its alert.
                            if (FMultCodeSave(3))
                                Form.Close(true);
                        }

                        if (result == 1)
                        {
                            Form.Close(true);
                        }
                    });
                }
            }
        }
    }
}
