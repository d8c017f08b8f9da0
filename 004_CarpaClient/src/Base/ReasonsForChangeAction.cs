/*
 * Manages the list of change reasons. doAdd, doCopy and doEdit open ReasonsForChangeEditAction
 * modally with "type" set to 1, 2 or 3 respectively. doAdd and doCopy also seed a new usercode
 * from the selected row through AutoNumber. doDelete refuses protected or used rows, asks for
 * confirmation, deletes on the server and then removes the row from the grid. doAdjustAccounts
 * opens the details list for the selected reason as an MDI page.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class ReasonsForChangeAction : PageAction<ReasonsForChangeForm, ReasonsForChangeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        internal void doAdd(object sender, EventArgs e)
        {
            IHashObject hash = this.Form.grid.SelectedRowData;

            IHashObject newdata = new HashObject();
            // The new code is derived from the selected row's usercode. With no selection the code
            // is empty, and the edit page starts from just these two fields.
            newdata["usercode"] = hash == null ? "" :  BaseUtilsClient.AutoNumber(hash.GetValue<string>("usercode"));
            newdata["type"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ReasonsForChangeEditAction));
            action.PageParams = newdata;

            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);

        }

        internal void doCopy(object sender, EventArgs e)
        {
            // Copying passes the selected row itself, so the edit page starts with all its fields.
            // Only usercode and type are overwritten.
            IHashObject hash = this.Form.grid.SelectedRowData;

            if (hash == null)
                hash = new HashObject();

            hash["usercode"] = hash == null ? "" : BaseUtilsClient.AutoNumber(hash.GetValue<string>("usercode"));
            hash["type"] = 2;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ReasonsForChangeEditAction));
            action.PageParams = hash;

            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(this.Form.grid, action);
        }

        internal void doEdit(object sender, EventArgs e)
        {
            IHashObject hash = this.Form.grid.SelectedRowData;
            if (hash == null)
                return;
            // The row object from the grid is marked and passed on directly, so the edit page
            // receives its current field values.
            hash["type"] = 3;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ReasonsForChangeEditAction));
            action.PageParams = hash;

            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                this.Form.grid.Pager.RefreshPage();

            };
        }

        internal void doDelete(object sender, EventArgs e)
        {
            IHashObject item = this.Form.grid.SelectedRowData;
            if (item == null)
                return;
            // System preset rows, rows already in use, and the codes BG001 and BG002 are refused
            // before the confirmation dialog.
            UIUtils.CheckError(item.GetValue<int>("sysrow", 0) == 1, " 系统预制数据,不允许删除！");
            UIUtils.CheckError(item.GetValue<int>("isused", 0) == 1, "该信息已被使用,不允许删除！");
            UIUtils.CheckError(item.GetValue<string>("usercode") == "BG001", "该信息不允许删除！");
            UIUtils.CheckError(item.GetValue<string>("usercode") == "BG002", "该信息不允许删除！");
            // The index is captured before the asynchronous dialog and service call, so the row
            // removed below is the one that was selected when Delete was pressed.
            int index = this.Form.grid.SelectedRowIndex;
            MessageBoxConfirm.ConfirmOk("请慎重确认是否删除此基本信息\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息", delegate()
            {
                this.Service.doDeleted(item.GetValue<int>("nid"),
                    delegate(bool result)
                    {
                        if (result)
                        {
                            string str = "信息删除成功！";

                            Galbenia.Windows.Common.MessageBox.Show(str, delegate()
                            {
                                // The row is removed locally without reloading. The page is
                                // reloaded only when the grid becomes empty, so a following page
                                // can fill it.
                                this.Form.grid.DeleteRow(index, delegate()
                                {
                                    if (this.Form.grid.RecordCount == 0)
                                    {
                                        this.Form.grid.Pager.RefreshPage();
                                    }
                                });
                            }
                            );
                        }
                        else
                        {
                            Galbenia.Windows.Common.MessageBox.Show("信息删除失败!");
                        }
                    });
            });
        }


        internal void doAdjustAccounts(object sender, EventArgs e)
        {
            IHashObject hash = this.Form.grid.SelectedRowData;
            if (hash == null)
                return;
            // stypeid is blanked on the selected row before it becomes the details page's
            // parameters. That page opens as a non-modal MDI window.
            hash["stypeid"] = "";
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ReasonsForChangeDetailsListAction));
            action.PageParams = hash;

            action.ExecuteMDI();
        }




        public ReasonsForChangeAction(ReasonsForChangeForm form) : base(form) { }
        public ReasonsForChangeAction() { }

        protected override ReasonsForChangeForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ReasonsForChangeForm>("Base/ReasonsForChange.gaml");
        }
    }
}
