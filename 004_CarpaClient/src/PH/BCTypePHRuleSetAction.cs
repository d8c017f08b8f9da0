/*
 * Shows groups in GroupGrid and the details of the selected group in DetailGrid. Selecting a group
 * stores its phgroupid in Groupid and loads that group's details from the service. Add and edit
 * open BCTypePHGroupAddOrEditAction modally, passing the mode and Groupid as page parameters, and
 * delete asks the user to confirm before calling the service. Selected hands DetailGrid's rows
 * back to the caller in the SelectItems page parameter and closes the form.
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
    #region BCTypePHRuleSetAction
    public class BCTypePHRuleSetAction : PageAction<BCTypePHRuleSetForm, BCTypePHRuleSetServiceProxy>
    {
        #region override

        public override void Initialize()
        {
            base.Initialize();

        }

        #endregion

        /// <summary>
        /// Groupid holds the phgroupid of the group last selected in GroupGrid and stays empty
        /// until the first selection; AddOrEditGroup passes it on.
        /// </summary>
        string Groupid = "";
        internal void onChanged(object sender, EventArgs e)
        {
            IHashObject RowData = Form.GroupGrid.SelectedRowData;
            // A change that leaves no row selected keeps the previous Groupid and details.
            if (RowData == null)
                return;
            this.Groupid = RowData["phgroupid"].ToString();
            Service.GetDetailData(Groupid, delegate(IList DetailData)
            {
                Form.DetailGrid.DataSource = DetailData;
            });
        }
        internal void AddGroup(object sender, EventArgs e)
        {
            AddOrEditGroup("add");
        }
        internal void EditGroup(object sender, EventArgs e)
        {
            AddOrEditGroup("edit");
        }

        protected void AddOrEditGroup(string AddOrEdit)
        {
            // Edit needs a selected group; add goes ahead without one.
            if (AddOrEdit == "edit" && Form.GroupGrid.SelectedRowData == null)
                return;
            PageAction act = new BCTypePHGroupAddOrEditAction();
            act.PageParams["AddOrEdit"] = AddOrEdit;
            // Groupid is passed for add as well, but the add-or-edit page reads it only in edit
            // mode.
            act.PageParams["EditGroupid"] = Groupid;
            act.ExecuteModal();
            Form form = act.Form;
            form.Ok += delegate(object sender, System.ComponentModel.CancelEventArgs e)
            {//新建或修改完毕后，刷新DetailData
                // Details are cleared rather than reloaded; they appear again once a group is
                // selected.
                Form.DetailGrid.Clear();
                Form.GroupGrid.Pager.Refresh();
            };
        }

        internal void DelGroup(object sender, EventArgs e)
        {
            IHashObject rowData = Form.GroupGrid.SelectedRowData;
            if (rowData == null)
                return;

            MessageBoxConfirm.ConfirmOk("确认删除【" +
                rowData["name"].ToString() + "】及其详情吗？",
                delegate()
            {
                Service.DeleteData(rowData["phgroupid"].ToString(),delegate(int retrunInt){
                    // 0 means the group was deleted: the details are cleared and the current page
                    // of groups is reloaded. Any other value shows a database failure message and
                    // changes nothing.
                    if (retrunInt == 0)
                    {
                        Form.DetailGrid.Clear();
                        Form.GroupGrid.Pager.RefreshPage();
                    }
                    else
                    {
                        MessageBox.Show("数据库操作失败，请稍后再试！");
                    }
                });
            });
        }

        internal void Selected(object sender, EventArgs e)
        {
            // All rows of DetailGrid are returned, not only a selected one.
            PageParams["SelectItems"] = Form.DetailGrid.SaveData();
            Form.DoOk();
        }
        public BCTypePHRuleSetAction(BCTypePHRuleSetForm form) :
            base(form)
        {
        }
        public BCTypePHRuleSetAction() : base()
        {
        }

        protected override BCTypePHRuleSetForm CreateForm()
        {
            return GamlReader.LoadForm<BCTypePHRuleSetForm>("PH/BCTypePHRuleSet.gaml");
        }
    }

    #endregion
}
