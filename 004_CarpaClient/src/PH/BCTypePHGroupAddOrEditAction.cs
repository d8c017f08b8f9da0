/*
 * Backs a modal page for adding or editing a group of organizations, each row carrying a weight.
 * Initialize reads the AddOrEdit page parameter, and in edit mode it loads the group header and
 * its rows from the service by EditGroupid. doSelectClick opens a selector and appends each chosen
 * organization as a new row with weight 1, skipping any bctypeid already in the grid.
 * doCellBeginCellEdit and doChange keep the grid consistent while the user edits it. doSave
 * requires at least one row and checks for zero weights, then SaveBCGroup sends the mode, header
 * and rows to the service and turns its integer result into a message or closes the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;

using CarpaServer.PH.Proxy;
using CarpaClient.Selector;

namespace CarpaClient.PH
{
    #region BCTypePHGroupAddOrEditAction
    public class BCTypePHGroupAddOrEditAction : PageAction<BCTypePHGroupAddOrEditForm, BCTypePHGroupAddOrEditServiceProxy>
    {
        #region override

        public override void Initialize()
        {
            base.Initialize();

            // The mode is compared after ToLower, so "Edit" and "EDIT" also count; any other value
            // leaves the form empty for a new group.
            if (Form.PageParams["AddOrEdit"].ToString().ToLower() == "edit")
            {//编辑配货规则组
                // The header and the rows are requested separately by the same EditGroupid, and
                // each callback fills only its own part of the form.
                Service.GetFormData(Form.PageParams["EditGroupid"].ToString(), delegate(IHashObject formData)
                {
                    Form.DataSource = formData;
                });
                Service.GetGridData(Form.PageParams["EditGroupid"].ToString(), delegate(IList gridData)
                {
                    Form.grid.DataSource = gridData;
                });
            }
        }

        #endregion

        internal void doSelectClick(object sender, SelectorButtonClickEventArgs e)
        {
            // Every selector argument is fixed here except bid, taken from the text in the clicked
            // edit, and the current user's id.
            string TypeId = "C";
            string VchType = "23";
            string bid = ((Galbenia.Windows.Controls.EditBase)e.Edit).Text;
            bool AddAll = true;
            bool AddPower = true;
            string modId = "";
            string mastername = "";
            bool IsType = true;
            string powerUserID = AppUtils.UserID;
            SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
            {
                // A cancelled selection, or one that returns zero rows, changes nothing.
                if ((selecteddata == null) || (selecteddata.GetValue<int>("returndatacount") == 0))
                    return;
                // flagDelete gathers, across all selected rows, whether any was a duplicate, so
                // the warning is shown once after the loop rather than once per row.
                bool flagDelete = false;
                foreach (IHashObject data in selecteddata.GetValue<IList>("returndata"))
                {
                    bool flagAppend = true;
                    // The grid is re-read for each selected row, so rows appended earlier in this
                    // loop are compared too. For example, selecting A, B, A when the grid already
                    // holds B appends A once, skips B and the second A, and shows the warning.
                    IList CurGridData = Form.grid.SaveData();
                    if (CurGridData != null)
                    {
                        string currowid = data.GetValue<string>("bctypeid");
                        foreach (IHashObject rowdata in CurGridData)
                        {
                            string compricedid = rowdata.GetValue<string>("bctypeid");
                            if (currowid == compricedid)
                            {
                               flagAppend = false;
                               flagDelete = true;
                               break;
                            }
                        }
                    }
                    if (flagAppend)
                    {
                        IHashObject newrowdata = new HashObject();
                        newrowdata["bcusercode"] = data.GetValue<string>("bcusercode");
                        newrowdata["bcfullname"] = data.GetValue<string>("bcfullname");
                        newrowdata["bctypeid"] = data.GetValue<string>("bctypeid");
                        // Each new row starts with weight 1, so a freshly added organization
                        // passes the zero-weight check in doSave.
                        newrowdata["proportion"] = 1;
                        Form.grid.AppendRowData(newrowdata);
                    }
                }
                if (flagDelete)
                {
                    MessageBox.Show("选择的机构中包含已经存在的机构，已经忽略重复机构！");
                }
                // Focus goes to the weight column so the user can adjust the weights of the rows
                // just added.
                Form.grid.Columns["proportion"].Focus();
            }, TypeId, VchType, bid, AddAll, AddPower, modId, mastername, IsType, powerUserID);
        }

        internal void doCellBeginCellEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // SelectedRowData is null both on an empty grid and on a newly inserted blank line;
            // only the proportion column is blocked, so the organization can still be entered
            // first.
            IHashObject RowData = Form.grid.SelectedRowData;
            if (RowData == null && e.Column.DataField.ToLower() == "proportion")//插行或空表时不允许编辑
            {
                e.Cancel = true;
            }
        }

        internal void doChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value.ToString() == "")//没有机构时删除行
            {
                Form.grid.DeleteSelectedRow();
            }
        }

        internal void doSave(object sender, EventArgs e)
        {
            IHashObject formData = Form.SaveData().Clone();
            IList gridData = Form.grid.SaveData();
            // Saving stops here with a message when the grid has no rows.
            UIUtils.CheckError(gridData == null || gridData.Count == 0, "请录入至少一条机构信息！");
            bool f = false;
            foreach (IHashObject rowdata in gridData)
            {
                // A row lacks a weight when proportion is null or converts to 0. For weights 2, 0,
                // 1 the loop stops at the second row and the user is asked to confirm.
                if (rowdata["proportion"] == null || Convert.ToInt32(rowdata["proportion"]) == 0)
                {
                    f = true;
                    break;
                }
            }
            if (f)
            {
                string message = "有机构未设置有效的权重，继续保存将为该机构设置默认权重1，确定继续吗？";
                // The save runs only if the user confirms, and the rows are passed exactly as they
                // are in the grid.
                MessageBox.ConfirmOk(message, delegate()
                {
                    SaveBCGroup(formData, gridData);
                });
            }
            else
            {
                SaveBCGroup(formData, gridData);
            }
        }

        private void SaveBCGroup(IHashObject formData, IList gridData)
        {
            // The mode is sent in lower case, so the service receives the same "add" or "edit"
            // that Initialize tested.
            Service.SaveBCGroup(PageParams["AddOrEdit"].ToString().ToLower(), formData, gridData, delegate(int result)
            {
                // 1 means a duplicate code, 2 a duplicate name, and 3 a database failure, possibly
                // because the group was deleted; 0 closes the form through DoOk. Any other value
                // shows nothing and leaves the form open.
                switch (result)
                {
                    case 1:
                        MessageBox.Show("已经存在相同编号的配货组，请修改编号后继续！");
                        break;
                    case 2:
                        MessageBox.Show("已经存在相同名称的配货组，请修改名称后继续！");
                        break;
                    case 3:
                        MessageBox.Show("数据库操作失败，您操作的配货组可能已经被删除！");
                        break;
                    case 0:
                        Form.DoOk();
                        break;
                }
            });
        }

        public BCTypePHGroupAddOrEditAction(BCTypePHGroupAddOrEditForm form) :
            base(form)
        {
        }
        public BCTypePHGroupAddOrEditAction() : base()
        {
        }

        protected override BCTypePHGroupAddOrEditForm CreateForm()
        {
            return GamlReader.LoadForm<BCTypePHGroupAddOrEditForm>("PH/BCTypePHGroupAddOrEdit.gaml");
        }
    }

    #endregion
}
