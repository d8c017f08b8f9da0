/*
 * Shows system log entries in a paged grid and lets the user query, clear or delete them.
 * doConfirm re-runs the query with the form's current values. Clearing asks for confirmation
 * before calling the service. Deleting opens an input dialog that supplies a delete type, sends it
 * with the selected row, and refreshes the grid after a successful service call. dot opens a month
 * picker and only traces the chosen period and month number.
 */
using System;
using System.Windows;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using Carpa.Collections;

namespace CarpaClient.Service
{
    public class SysLogAction : PageAction<SysLogForm, SysLogServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public SysLogAction(SysLogForm form)
            : base(form)
        {

        }
        public SysLogAction()
            : base()
        {
        }

        protected override SysLogForm CreateForm()
        {
            return GamlReader.LoadForm<SysLogForm>("Service/SysLog.gaml");
        }
        /// <summary>
        /// Needs a selected row before prompting, although the clear call sends nothing from that
        /// row. The prompt warns that only view-type logs will be cleared.
        /// </summary>
        internal void doClear(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
            { return; }
            Galbenia.Windows.Controls.MessageBoxConfirm.ConfirmOk("系统将只清除查看类型的日志，是否清除？",
                delegate
                {
                    Service.ClearLog(
                        delegate(bool success)
                        {
                            if (success)
                            {
                                UIUtils.CheckAlert(true, "清理成功");
                                Form.grid.Pager.Refresh();
                            }
                        });
                });
        }

        /// <summary>
        /// Clears the log and refreshes the grid in the same way as the confirmed branch of
        /// doClear, but without asking first.
        /// </summary>
        private void DoOK()
        {
            Service.ClearLog(
                             delegate(bool success)
                             {
                                 if (success)
                                 {
                                     UIUtils.CheckAlert(true, "清理成功");
                                     Form.grid.Pager.Refresh();
                                 }
                             });
        }
        internal void doDelete(object sender, EventArgs e)
        {
            
            int index = Form.grid.SelectedRowIndex + 1;
            if (index < 0) { return; }
            // The index is one-based and counted across pages: with page size 20, the second row
            // on page 1 gives 2 + 1*20 = 22.
            index = index + Form.grid.Pager.PageIndex * Form.grid.Pager.PageSize;
            IHashObject data = Form.grid.SelectedRowData;

            if (data == null)
                return;

            var page = new SysLogInputAction();
            page.PageParams["index"] = index;
            // The Ok handler is attached before ExecuteModal, so it is in place when the dialog is
            // shown.
            page.Form.Ok += delegate(object isender, System.ComponentModel.CancelEventArgs ie)
            {
                IHashObject pdata = page.Form.SaveData();
                int deltype = pdata.GetValue<int>("ifall");
                // The index and the dialog's ifall choice are written into the selected row's data
                // object before it is sent to DelLog.
                data["index"] = index;
                data["deltype"] = deltype;
                Service.DelLog(data, delegate(bool result)
                {
                    if (result)
                    {
                        UIUtils.CheckAlert(true, "删除日志成功");
                        Form.grid.Pager.Refresh();
                    }

                });
            };
            page.ExecuteModal();
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            Form.grid.Pager.Refresh(data);
        }
        /// <summary>
        /// Reads period and monthno from the month picker when it is confirmed, using empty strings
        /// as defaults, and only dumps them to the trace output.
        /// </summary>
        internal void dot(object sender, EventArgs e)
        {
            var action = new MonthListAction();
            action.Form.Ok += delegate(object isender, System.ComponentModel.CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                string period = data.GetValue<string>("period", "");
                string monthno = data.GetValue<string>("monthno", "");
                DebugUtils.TraceDump(period);
                DebugUtils.TraceDump(monthno);
            };
            action.ExecuteModal();
        }
    }
}
