/*
 * Runs the note list page: it loads the form layout, shows notes in a grid, and opens popups to
 * add, edit, search and link notes to schedules. Delete, mark-important and unmark-important all
 * turn the checked rows into a bracketed, comma-separated id list and send it to the service; a
 * result of 0 means success and leads to a page refresh. After changes that can affect today's
 * reminders, the page reloads today's notes into MainAction.Notes. Search turns the user's
 * keywords into a filter string that the grid pager uses when it refreshes.
 */
using CarpaClient.Help;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using System.Collections;
using System;
using MyScheduler;
using CarpaClient.Crm;
using System.Text;
using Scheduler = Galbenia.Windows.Controls.Scheduler;

namespace CarpaClient.Help
{
    /// <summary>
    /// 记事列表窗体动作类。
    /// 该类可以有选择地扩充基类 <see cref="T:Carpa.Windows.Controls.PageAction"/> 的以下方法：
    ///		<see cref="T:Carpa.Windows.Controls.PageAction.Initialize"/> 方法的扩充，可以在此初始化窗体外观或加载业务数据；
    ///		<see cref="T:Carpa.Windows.Controls.PageAction.HashObject"/> 属性的扩充，可以返回填充好业务数据的对象；
    /// </summary>
    public class NotePadListAction : PageAction<NotePadListForm, CarpaServer.Help.Proxy.NotePadListServiceProxy>
    {
        /// <summary>
        /// Wraps an existing form instead of creating one through CreateForm.
        /// </summary>
        public NotePadListAction(NotePadListForm form)
            : base(form)
        {
        }

        public NotePadListAction()
        {
        }

        protected override NotePadListForm CreateForm()
        {
            // Builds the form from the layout file at "Help/NotePadList.gaml".
            return GamlReader.LoadForm<NotePadListForm>("Help/NotePadList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            if (!Limit.LIMIT_CRM_DATE_MANAGE)
            {
                // Users without the schedule permission lose the button that opens the schedule
                // form from a note.
                Form.schedulerbtn.IsVisible = false;
            }
        }

        public void DoAdd(object sender, EventArgs e)
        {
            PageAction popup = ObjectFactory.Create<PageAction>(typeof(NotePadAction));
            // Add passes "1" as "flags", while DoMod passes "0", so NotePadAction receives a
            // different flag for a new note than for an edit.
            popup.PageParams["flags"] = "1";
            popup.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, popup);
        }

        public void DoMod(object sender, EventArgs e)
        {
            // Nothing happens unless a row is selected.
            IHashObject obj = Form.grid.SelectedRowData;
            if (obj == null) return;

            // Both times are cut to whole minutes before comparing, so a due note counts as read
            // when opened. For example, an alert time of 09:30:45 and a current time of 09:30:10
            // both become 09:30, compare equal, and the scan is recorded.
            if (DateTime.Compare(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm")), Convert.ToDateTime(obj.GetValue<DateTime>("alerttime").ToString("yyyy-MM-dd HH:mm"))) >= 0)
            {
                SaveScanTimes(obj.GetValue<string>("id"));
            }

            PageAction popup = ObjectFactory.Create<PageAction>(typeof(NotePadAction));
            popup.PageParams["flags"] = "0";
            // Every field of the selected row is copied into the popup's parameters so it opens
            // with the note's data.
            obj.CopyTo(popup.PageParams);

            popup.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, popup);
        }

        private void SaveScanTimes(string id)
        {
            // Records the scan and ignores the result. Today's notes are then requested again so
            // MainAction.Notes shows the new state.
            Service.SaveScanTimes(id, delegate(int r) { });
            Service.GetNotes(DateTime.Today, delegate(IList result)
            {
                MainAction.Notes = result;
            });
        }

        public void DoDel(object sender, EventArgs e)
        {
            // Only checked rows are used, not the highlighted row. An empty check shows an error.
            IList list = Form.grid.SequenceSelectedItems;
            UIUtils.CheckError(list == null || list.Count == 0, "请勾选需要删除的记事！");

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append(((IHashObject)list[i]).GetValue<int>("id") + ",");
            }
            string TypeIDStr = "";
            if (sb.Length == 0) return;
            // Removes the trailing comma and wraps the ids in brackets. For example, ids 4 and 7
            // give "4,7," and then "(4,7)".
            TypeIDStr = "(" + sb.ToString(0, sb.Length - 1).ToString() + ")";

            MessageBoxConfirm.ConfirmOk("1.记事一旦删除则系统对此记事进行物理删除，再也无法恢复\r\n2.请慎重确认是否删除已勾选的记事\r\n3.[ 确定 ]即删除此记事，[ 取消 ] 即放弃删除此记事", delegate
                {
                    IHashObject dataObj = new HashObject();
                    dataObj["id"] = TypeIDStr;
                    // The delete runs synchronously inside the confirm callback; any result other
                    // than 0 is treated as a failure.
                    int result = Service.DelData(dataObj);
                    if (result != 0)
                    {
                        new MessageBoxDelegate().doMessageBoxRefreshGrid("记事删除失败！", Form.grid);
                        return;
                    }
                    else
                    MessageBox.Show("记事删除成功！", delegate()
                    {
                        // On success the grid page is refreshed and today's notes are reloaded,
                        // because a deleted note may have been a reminder.
                        Form.grid.Pager.RefreshPage();
                        Service.GetNotes(DateTime.Today, delegate(IList result1) { MainAction.Notes = result1; });
                    });
                });
        }

        public void AddKey(object sender, EventArgs e)
        {
            IList list = Form.grid.SequenceSelectedItems;
            // Uses the same bracketed id-list format as DoDel; CheckAlert is the guard when
            // nothing is checked.
            UIUtils.CheckAlert(list == null || list.Count == 0, "请勾选需要设为重点的记事！");

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append(((IHashObject)list[i]).GetValue<int>("id") + ",");
            }
            string IDStr = "";
            if (sb.Length == 0) return;
            IDStr = "(" + sb.ToString(0, sb.Length - 1).ToString() + ")";

            IHashObject dataObj = new HashObject();
            dataObj["id"] = IDStr;
            // A result of 0 refreshes the grid; any other value shows a failure message through
            // the grid-refresh helper.
            Service.AddKey(dataObj, delegate(int r)
            {
                if (r == 0)
                {
                    Form.grid.Pager.RefreshPage();
                }
                else
                    new MessageBoxDelegate().doMessageBoxRefreshGrid("设置失败！", Form.grid);
            }
            );
        }

        public void DeleteKey(object sender, EventArgs e)
        {
            IList list = Form.grid.SequenceSelectedItems;
            // Mirrors AddKey, but calls the service's DeleteKey to clear the important mark.
            UIUtils.CheckAlert(list == null || list.Count == 0, "请勾选需要取消重点的记事！");

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append(((IHashObject)list[i]).GetValue<int>("id") + ",");
            }
            string IDStr = "";
            if (sb.Length == 0) return;
            IDStr = "(" + sb.ToString(0, sb.Length - 1).ToString() + ")";

            IHashObject dataObj = new HashObject();
            dataObj["id"] = IDStr;
            Service.DeleteKey(dataObj, delegate(int r){
                if (r == 0)
                {
                    Form.grid.Pager.RefreshPage();
                }
                else
                    new MessageBoxDelegate().doMessageBoxRefreshGrid("取消失败！", Form.grid);
            }
            );
        }

        public void rowRender(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject obj = (IHashObject)e.RowData;
            // Rows with importance 0 are drawn in red. A missing value defaults to -1, so it stays
            // uncoloured.
            if (obj.GetValue<int>("importance", -1) == 0)
            {
                e.TextColor = "Red";
            }
        }
        //双击修改记事
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            this.DoMod(sender, e);
        }

        public void DoSearch(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(NotePadInputAction));
            action.ExecuteModal();
            // On Ok, the search input becomes a keyword filter plus the current user's id, and
            // these are given to the grid pager to refresh the page.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                data["key"] = KeySplit(data);
                data["operatorid"] = UserInfo.UserID; //若关键字为空，则查找操作人ID的所有记事
                GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
            };
        }

        /// <summary>
        /// Turns the search text into a chain of Content LIKE conditions, so a note must contain
        /// every word. For example, "a b" gives " AND Content Like '%a%' AND Content Like '%b%'".
        /// </summary>
        private string KeySplit(IHashObject data)
        {
            string str = "";
            //过滤掉用户输入字符中的空格，用空格分割表示and查找
            if (string.IsNullOrEmpty(data.GetValue<string>("key")))
            {
                // An empty or null key gives no condition, so only the operator filter applies.
                return "";
            }
            else
            {
                // The text is split on single spaces, so two spaces in a row give an empty term
                // and a '%%' condition.
                string[] strArray = data.GetValue<string>("key").Trim().Split(' ');
                for (int i = 0; i < strArray.Length; i++)
                {
                    // Single quotes are doubled so a quote in the input stays inside the string
                    // literal.
                    str += string.Format(" AND Content Like '%{0}%'", strArray[i].Replace("'", "''"));
                }
                return str;
            }
        }

        //查看日程
        public void doScheduler(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            // Finds the open calendar page, if there is one, so its view can be reloaded after the
            // schedule form is saved.
            Scheduler scheduler = GetScheduler();
            PageAction frmAction = ObjectFactory.Create<PageAction>(typeof(ScheduleAction));
            DateTime date = DateTime.Today;

            frmAction.PageParams["date"] = date;
            frmAction.PageParams["view"] = 0;
            frmAction.PageParams["oa"] = 0;
            frmAction.PageParams["id"] = "";
            // Sends a new schedule for today, with "isadd" false and an empty "id".
            frmAction.PageParams["isadd"] = false;

            // The form opens only after the note's content has loaded, because that content
            // becomes the schedule's "content" parameter.
            Service.GetNotePad(data["id"].ToString(), delegate(IHashObject result)
                {
                    frmAction.PageParams["content"] = result.GetValue<string>("content");
                    frmAction.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                    {
                        // The reload is skipped when no calendar page is open.
                        if (scheduler != null)
                            Service.GetScheduleList(scheduler.CurPageBeginDate, scheduler.CurPageEndDate, delegate(IHashObject result1)
                            {
                                scheduler.RefreshDataSource(result1);
                            });
                    };
                    frmAction.ExecuteModal();
                });
        }

        private void RefNotes(IHashObject data)
        {
            // Reloads today's notes only when the alert time has not yet passed.
            if (DateTime.Compare(data.GetValue<DateTime>("alerttime"), DateTime.Now) >= 0)
            {
                Service.GetNotes(DateTime.Today, delegate(IList result)
                {
                    MainAction.Notes = result;
                });
            }
        }

        private Scheduler GetScheduler()
        {
            Scheduler scheduler = new Scheduler();
            // Looks through the open MDI forms for the page whose Url is "Test/TestIndex.xaml" and
            // returns its control named "scheduler".
            foreach (Form popup in PageManager.MDIForms)
            {
                if (popup.Url.Equals("Test/TestIndex.xaml"))
                {
                    scheduler = popup.FindControl<Scheduler>("scheduler");
                    return scheduler;
                }
            }
            // No matching page is open, so null is returned; callers must check for it.
            return null;
        }
    }
}
