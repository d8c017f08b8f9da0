/*
 * Drives an account list page: a tree of units picks whose accounts the grid shows, and buttons
 * are switched on from Limit permission flags. The add, copy, edit, category and assist-item
 * actions open a modal edit page. An action code and the selected grid row are copied into that
 * page's PageParams, and its Closed event reloads the grid. Delete, start and stop call the
 * service proxy and then reload the grid. RefreshGrid builds its filter from the selected tree
 * node and from the showStopped flag, which doShowStopped toggles, and then replaces the grid's
 * DataSource in a callback.
 */
using System;
using System.Windows;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using CarpaClient.Base;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    /// <summary>
    /// 会计科目设置
    /// </summary>
    public class Ac_AccountListAction : ReportBasePager<Ac_AccountListForm, Ac_AccountListServiceProxy>
    {
        /// <summary>
        /// 是否显示停用的科目
        /// </summary>
        public bool showStopped = false;

        public Ac_AccountListAction(Ac_AccountListForm form)
            : base(form)
        {
        }

        public Ac_AccountListAction()
        {
        }

        protected override Ac_AccountListForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_AccountListForm>("Base/Ac_AccountList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Sizes follow the host window. For example, a host 800 high and 1200 wide gives a
            // tree 570 high and a grid 600 high and 900 wide.
            Form.tree1.Height = UIUtils.ApplicationHostSize.Height - 230;
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 200;
            Form.grid.Width = UIUtils.ApplicationHostSize.Width - 300;
            // Each call to Initialize resets the button states from the Limit flags.
            CheckRight();
        }

        private void CheckRight()
        {
            Form.btnAddNew.IsEnabled = Limit.LIMIT_ATYPE_BASE_ADDNEW;
            // Copy creates a new account, so it is gated by the same add-new flag as the add
            // button.
            Form.btnCopy.IsEnabled = Limit.LIMIT_ATYPE_BASE_ADDNEW;
            Form.btnCatetory.IsEnabled = Limit.LIMIT_ATYPE_BASE_ADDSORT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_ATYPE_BASE_DELETE;
            Form.btnEdit.IsEnabled = Limit.LIMIT_ATYPE_BASE_EDIT;
            Form.btnStop.IsEnabled = Limit.LIMIT_ATYPE_BASE_STOP;
            Form.btnAssistItemsChange.IsEnabled = Limit.LIMIT_BASE_ACCOUNTASSISTCHECKITEMSCHANGELIMIT;
        }

        /// <summary>
        /// 增加科目
        /// </summary>
        /// <param name="sender">数据来源</param>
        /// <param name="e">EventArgs对象</param>
        public void doAdd(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            IHashObject treeselect = GetTreeSelectRow();
            // A selected tree node is required before any account can be added. Without one the
            // error message is raised through CheckError.
            UIUtils.CheckError(treeselect == null, "如无分支机构，请在科目表中分配科目！");
            // Unless produceName is "V3", a grid row is required and its fleveal must not be 1. A
            // row with no fleveal defaults to 1, so it is rejected too.
            if (AppUtilsClient.produceName != "V3")
                UIUtils.CheckError(rowdata == null || rowdata.GetValue<int>("fleveal", 1) == 1, "不允许新增一级科目！");
            IHashObject param = new HashObject();
            param["action"] = "ACTION_BLANKNEW";

            // The Closed handler is attached before ExecuteModal, so the grid reloads once the
            // dialog closes.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_AccountEditAction));
            action.Form.Closed += delegate(object send, EventArgs arg) { RefreshGrid(); };
            // The action code goes in first, then the fields of the selected row, so the edit page
            // gets the mode and the row to start from.
            param.CopyTo(action.PageParams);
            // Only when produceName is "V3" can add run with no selected row, and then only the
            // action code is passed.
            if (rowdata != null)
                rowdata.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

        /// <summary>
        /// 复制科目
        /// </summary>
        /// <param name="sender">数据来源</param>
        /// <param name="e">EventArgs对象</param>
        public void doReplicate(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            IHashObject treeselect = GetTreeSelectRow();
            UIUtils.CheckError((treeselect == null), "如无分支机构，请在科目表中分配科目！");
            // Unlike add, copy always needs a selected row, whatever the product.
            UIUtils.CheckError(rowdata == null, "请选择需要复制的科目！");
            if (AppUtilsClient.produceName != "V3")
                UIUtils.CheckError(rowdata == null || rowdata.GetValue<int>("fleveal", 1) == 1, "不允许新增一级科目！");
            IHashObject param = new HashObject();
            param["action"] = "ACTION_COPYNEW";

            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_AccountEditAction));
            action.Form.Closed += delegate(object send, EventArgs arg) { RefreshGrid(); };
            param.CopyTo(action.PageParams);
            rowdata.CopyTo(action.PageParams);
            action.ExecuteModal();
        }


        /// <summary>
        /// 编辑科目
        /// </summary>
        /// <param name="sender">数据来源</param>
        /// <param name="e">EventArgs对象</param>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;

            IHashObject treeselect = GetTreeSelectRow();
            // Here the missing tree node goes through CheckAlert rather than CheckError, as it
            // also does in doDelete.
            UIUtils.CheckAlert(treeselect == null, "如无分支机构，请在科目表中分配科目！");
            UIUtils.CheckError(rowdata == null, "请选择需要修改的科目！");
            IHashObject param = new HashObject();
            param["action"] = "ACTION_EDIT";

            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_AccountEditAction));
            action.Form.Closed += delegate(object send, EventArgs arg) { RefreshGrid(); };
            param.CopyTo(action.PageParams);
            rowdata.CopyTo(action.PageParams);
            action.ExecuteModal();
        }


        /// <summary>
        /// 设置会计科目（分类）
        /// </summary>
        /// <param name="sender">数据来源</param>
        /// <param name="e">EventArgs对象</param>
        public void doCategory(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            IHashObject treeselect = GetTreeSelectRow();
            UIUtils.CheckError((treeselect == null), "如无分支机构，请在科目表中分配科目！");
            UIUtils.CheckError((rowdata == null), "请选择需要分类的科目！");
            // Only leaf accounts (sonnum 0) that are not stopped (deleted not 1) can be split into
            // categories.
            UIUtils.CheckError((rowdata.GetValue<int>("sonnum") > 0), "父节点不允许分类");
            UIUtils.CheckError((rowdata.GetValue<int>("deleted") == 1), "该节点已停用不允许分类");
            IHashObject param = new HashObject();
            param["action"] = "ACTION_NEWCATE";
            
            IHashObject filter = new HashObject();
            filter["stypeid"] = rowdata.GetValue<string>("stypeid");
            filter["atypeid"] = rowdata.GetValue<string>("typeid");
            // The usage check runs asynchronously. A true result means the parent already has
            // business recorded against it, so the user must confirm before entries move to the
            // new child account.
            Service.GtAccountUsage(filter, delegate(bool result)
            {
                if (result)
                {
                    string str = string.Format("上级科目【{0}】是明细科目，并已有业务发生，不能直接建立子科目！\n点击【确定】将上级科目业务转到新建科目上，点击【取消】取消操作", rowdata.GetValue<string>("fullname"));
                    MessageBoxConfirm.ConfirmOk(str, () =>
                    {
                        // The captured param is changed inside the confirm callback. The page
                        // opened there therefore gets ACTION_NEWCATEbyPARENT and actioncate "1"
                        // instead of ACTION_NEWCATE.
                        param["action"] = "ACTION_NEWCATEbyPARENT";
                        param["actioncate"] = "1";

                        PageAction action1 = ObjectFactory.Create<PageAction>(typeof(Ac_AccountEditAction));
                        param.CopyTo(action1.PageParams);
                        rowdata.CopyTo(action1.PageParams);
                        action1.Form.Closed += delegate(object send, EventArgs arg) { RefreshGrid(); };
                        action1.ExecuteModal();
                    });
                    // This return stops the plain ACTION_NEWCATE page from also opening when the
                    // account is in use. If the user cancels the confirm, nothing opens.
                    return;
                }
                PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_AccountEditAction));
                param.CopyTo(action.PageParams);
                rowdata.CopyTo(action.PageParams);
                action.Form.Closed += delegate(object send, EventArgs arg) { RefreshGrid(); };
                action.ExecuteModal();
            });
        }


        /// <summary>
        /// 删除科目
        /// </summary>
        /// <param name="sender">数据来源</param>
        /// <param name="e">EventArgs对象</param>
        public void doDelete(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            IHashObject treeselect = GetTreeSelectRow();
            UIUtils.CheckAlert(treeselect == null, "如无分支机构，请在科目表中分配科目！");
            UIUtils.CheckError(rowdata == null, "请选择需要删除的科目！");
            // Missing ids default to "0" before they are sent to the service.
            string stypeid = rowdata.GetValue<string>("stypeid", "0");
            string typeid = rowdata.GetValue<string>("typeid", "0");
            string msg = "如果存在下列情况将删除失败！\r\n"+
                        "1.该科目正在使用.\r\n" +
                        "2.该科目存在下级科目，请先删除下级科目.\r\n" +
                        "点击『确定』删除该会计科目，否则请点击『取消』";
            
            // The delete runs only after the user confirms. On success the grid is reloaded when
            // the success message is dismissed. On failure the grid is left as it was.
            MessageBoxConfirm.ConfirmOk(msg, () =>
            {
                Service.DeleteAcCount(
                typeid,
                 stypeid,
                  delegate(bool bret)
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
        /// 修改科目
        /// </summary>
        /// <param name="sender">数据来源</param>
        /// <param name="e">EventArgs对象</param>
        public void OnRowDoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through the same edit-permission check as the edit button, which
            // stays disabled without it.
            UIUtils.CheckError(!Limit.LIMIT_ATYPE_BASE_EDIT);
            doEdit(sender, e);
        }

        /// <summary>
        /// 显示分类
        /// </summary>
        /// <param name="sender">数据来源</param>
        /// <param name="e">EventArgs对象</param>
        public void doshowaccount(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        public void doStart(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            // With no selection or an empty row, the handler returns silently. Mode "0" means
            // start here, and doStop sends "1".
            if (rowdata == null || rowdata.Count == 0) return;

            IHashObject param = new HashObject();
            param["typeid"] = rowdata.GetValue<string>("typeid");
            param["stypeid"] = rowdata.GetValue<string>("stypeid");
            param["mode"] = "0";
            Service.StartAndStop(param, result =>
            {
                if (result)
                    Galbenia.Windows.Common.MessageBox.Show("启用成功!");
                // The grid reloads whether or not the start succeeded.
                RefreshGrid();
            });
        }
        
        public void doStop(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null || rowdata.Count == 0) return;
            // Only leaf accounts can be stopped, the same rule doCategory applies.
            UIUtils.CheckError((rowdata.GetValue<int>("sonnum") > 0), "父节点不允许停用!");

            IHashObject param = new HashObject();
            param["typeid"] = rowdata.GetValue<string>("typeid");
            param["stypeid"] = rowdata.GetValue<string>("stypeid");
            param["mode"] = "1";
            Service.StartAndStop(param, result =>
            {
                if (result)
                    Galbenia.Windows.Common.MessageBox.Show("停用成功!");
                RefreshGrid();
            });
        }

        public void doShowStopped(object sender, EventArgs e)
        {
            // The button text names the next toggle, so it reads as the opposite of the current
            // state.
            showStopped = !showStopped;
            Form.btnShowStopped.Text = (showStopped == false ? "显示停用" : "不显示停用");
            bool editRight = false;
            editRight = Form.btnEdit.IsEnabled;//当前是否有编辑权限处理
            // The start button shows only while stopped accounts are listed, and only for users
            // with edit rights. Without edit rights its visibility is left unchanged.
            if (editRight)
            {
                Form.btnStart.IsVisible = showStopped;
            }
            IHashObject param = new HashObject();
            param["ifDeleted"] = showStopped ? 1 : 0;
            param["showDisable"] = showStopped ? 1 : 0;
            // RefreshGrid reads showStopped into its showstop filter, so the new state takes
            // effect on this reload.
            RefreshGrid();
            return;
        }

        /// <summary>
        /// 根据不同的条件设置行的颜色
        /// </summary>
        /// <param name="sender">数据来源</param>
        /// <param name="e">EventArgs对象</param>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose deleted value is 1 (stopped accounts) are drawn in the stop colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        /// <summary>
        /// 获取被选单位的信息，如果返回NULL，则表示没有单位被选择
        /// </summary>
        /// <returns>单位行记录</returns>
        private IHashObject GetTreeSelectRow()
        {
            // This returns null when no node is selected, or when the node's Data is not an
            // IHashObject.
            TreeNode node = Form.tree1.SelectedNode;
            if (node == null)
                return null;
            IHashObject rowdata = node.Data as IHashObject;
            return rowdata;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_ATYPE_BASE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_ATYPE_BASE_PRINT;
        }

        /// <summary>
        /// 刷新GRID
        /// </summary>
        private void RefreshGrid()
        {
            // With no unit selected, the grid keeps its current rows.
            if (Form.tree1.SelectedNode == null)
                return;
            IHashObject rowdata = (IHashObject)Form.tree1.SelectedNode.Data;
            IHashObject param = new HashObject();
            // The unit's subid becomes the stypeid filter.
            param["stypeid"] = rowdata["subid"];
            string stparid = rowdata.GetValue<string>("parid", string.Empty);
            // typeid is empty when parid is "00000" or sparid is "F". Otherwise it is the first
            // five characters of the node's stypeid, so "0000100002" gives "00001". Substring
            // needs at least five characters here.
            param["typeid"] = stparid.Equals("00000") || rowdata.GetValue<string>("sparid", string.Empty).Equals("F") ? string.Empty : rowdata.GetValue<string>("stypeid", string.Empty).Substring(0, 5);
            { param["showstop"] = showStopped ? "1" : "0"; }
            // The grid's DataSource is replaced in the asynchronous callback, not at the moment of
            // the call.
            Service.GetGridData(param, delegate(System.Collections.IList list)
            {
                Form.grid.DataSource = list; 
            });
        } 
        
        internal void doAssistItemsChange(object sender, EventArgs e)
        {
            IHashObject dr = Form.grid.SelectedRowData;
            // With no selected row, nothing happens.
            if (dr == null)
                return;
            IHashObject param = new HashObject();
            param["stypeid"] = dr["stypeid"];
            param["atypeid"] = dr["typeid"];
            param["fcontact"] = dr["fcontact"];
            param["type"] = 1;
            // This call returns synchronously, before the page opens. A count of exactly 6 blocks
            // opening the editor.
            int count = Service.GetAssistCount(param);
            UIUtils.CheckError(count == 6, "最多仅能支持6个辅助核算类型!");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.EditAccountAssistItemsAction));
            // PageParams is replaced by param, not merged into it. The editor gets only these four
            // keys.
            action.PageParams = param;
            action.Form.Closed += delegate(object send, EventArgs arg) { RefreshGrid(); };
            action.ExecuteModal();
        }
    }
}
