/*
 * Manages the list of electronic-scale direct-connection configuration entries. Add, copy-add,
 * modify and row double-click all open BalanceConnectionInterFaceSetAction modally and tell it
 * what to do through PageParams: "id" is -1 for a new entry or the selected row's id, and "action"
 * is "copyadd" or "modify". Each of these handlers attaches a Closed handler to the opened form
 * that refreshes the grid pager, so saved changes show up in the list. Delete gathers the ids of
 * checked rows into a comma-separated string and, after the user confirms, passes it to the
 * service in one call. Search opens a condition form and reloads the grid with the conditions it
 * returns.
 */
namespace CarpaClient.Vch
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Vch.Proxy;
    using System;

    public class BalanceConnectionInterFaceListAction : PageAction<BalanceConnectionInterFaceListForm, BalanceConnectionInterFaceListServiceProxy>
    {
        internal void doAdd(object sender, EventArgs e)
        {
            // An id of -1 with no "action" key is how the set form is opened for a new entry.
            Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(BalanceConnectionInterFaceSetAction), new object[0]);
            action.PageParams["id"] = -1;
            action.ExecuteModal();
            // Refreshing on close lets the grid show whatever the set form saved.
            action.Form.Closed += delegate (object s, EventArgs e1) {
                base.Form.Grid.Pager.Refresh();
            };
        }

        internal void doCopyAdd(object sender, EventArgs e)
        {
            IHashObject data = base.Form.Grid.SelectedRowData;
            // CheckAlert shows the warning when its condition is true and the handler then
            // returns. A row object with no fields counts as missing, just like null.
            if (UIUtils.CheckAlert((data == null) || !(data.Count > 0), "当前行数据不存在，请确认后重试！")) return;
            Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(BalanceConnectionInterFaceSetAction), new object[0]);
            // The set form loads this id and copies it into a new entry because of "copyadd". If
            // the row has no id, the value falls back to -1.
            action.PageParams["id"] = data.GetValue<int>("id", -1);
            action.PageParams["action"] = "copyadd";
            action.ExecuteModal();
            action.Form.Closed += delegate (object s, EventArgs e1) {
                base.Form.Grid.Pager.Refresh();
            };
        }


        internal void doDelete(object sender, EventArgs e)
        {
            // SaveData returns every grid row. The "chk" field holds each row's checkbox state, so
            // only ticked rows are collected.
            System.Collections.IList gridData = base.Form.Grid.SaveData();
            string ids = string.Empty;
            foreach (IHashObject hashObj in gridData)
            {
                if ((bool)hashObj.GetValue<bool>("chk", false))
                {
                    // Checked ids "3" and "7" build "3,7,", and the TrimEnd below turns that into
                    // "3,7".
                    ids += hashObj.GetValue<string>("id");
                    if (!string.IsNullOrEmpty(ids)) ids += ",";

                }
            }
            ids = ids.TrimEnd(',');
            // An empty string means no row was ticked.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(ids),"请选择需要删除的电子秤直连配置单！")) return;
            string msg = "请您确定是否要删除选择的电子秤直连配置单？";
            MessageBox.Confirm(msg, delegate (bool result) {
				if (result)
                {
                    // The service result decides the message: true shows the success text and
                    // reloads the grid, false shows the failure text.
                    if (UIUtils.CheckAlert(base.Service.DeleteConfigInfo(ids), "电子秤直连配置单删除成功！"))
                    {
                        base.Form.Grid.Pager.Refresh();
                    } else UIUtils.CheckAlert(true, "电子秤直连配置单删除失败，请确认后重试！");
                }
            });
        }

        /// <summary>
        /// Does the same as doModify, so double-clicking a row opens it for editing.
        /// </summary>
        internal void doGridRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject data = base.Form.Grid.SelectedRowData;
            if (UIUtils.CheckAlert((data == null) || !(data.Count > 0), "当前行数据不存在，请确认后重试！")) return;
            Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(BalanceConnectionInterFaceSetAction), new object[0]);
            action.PageParams["id"] = data.GetValue<int>("id", -1);
            action.PageParams["action"] = "modify";
            action.ExecuteModal();
            action.Form.Closed += delegate (object s, EventArgs e1) {
                base.Form.Grid.Pager.Refresh();
            };
        }

        internal void doModify(object sender, EventArgs e)
        {
            IHashObject data = base.Form.Grid.SelectedRowData;
            if (UIUtils.CheckAlert((data == null) || !(data.Count > 0), "当前行数据不存在，请确认后重试！")) return;
            Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(BalanceConnectionInterFaceSetAction), new object[0]);
            action.PageParams["id"] = data.GetValue<int>("id", -1);
            action.PageParams["action"] = "modify";
            action.ExecuteModal();
            action.Form.Closed += delegate (object s, EventArgs e1) {
                base.Form.Grid.Pager.Refresh();
            };
        }

        internal void doSearch(object sender, EventArgs e)
        {
            // The condition form is opened without parameters, and its results are read back only
            // when it is confirmed.
            Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(BalanceConnectionInterFaceConditionAction), new object[0]);
            action.ExecuteModal();
            action.Form.Ok += delegate (object s, System.ComponentModel.CancelEventArgs e1) {
                IHashObject retParam = (action as BalanceConnectionInterFaceConditionAction).retParam;
                // A null or empty result leaves the grid as it is, so cancelling or setting no
                // conditions does not reload it.
                if ((retParam != null) && (retParam.Count > 0))
                {
                    base.Form.Grid.Pager.Refresh(retParam);
                }
            };
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public BalanceConnectionInterFaceListAction(BalanceConnectionInterFaceListForm form) : base(form)
        {
        }

        public BalanceConnectionInterFaceListAction()
        {
        }

        protected override BalanceConnectionInterFaceListForm CreateForm()
        {
            return GamlReader.LoadForm<BalanceConnectionInterFaceListForm>("Vch/BalanceConnectionInterFaceList.gaml");
        }
    }
}
