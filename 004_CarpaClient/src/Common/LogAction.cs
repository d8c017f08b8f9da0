/*
 * Drives the operation-log page: it filters the grid, deletes log records on the server, and opens
 * detail dialogs for a selected record. Filtering and deleting both open the same
 * LogInnerFilterAction dialog, told apart by its "delete" page parameter ("0" or "1"). Each then
 * works inside a handler on that dialog's Ok event, using the criteria from the dialog form's
 * SaveData. Deletion goes through LogServiceProxy.DeleteLog and, on success, refreshes the grid's
 * pager, while filtering passes the criteria straight to the pager.
 */
using System;
using Carpa;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;

using CarpaServer.Common.Proxy;
using CarpaClient.Plug;
using CarpaClient.Service;
using CarpaClient.Tray;
using SelneFen.Tray;

namespace CarpaClient.Common
{
    public class LogAction : PageAction<LogForm, LogServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

		public void doDelete(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(LogInnerFilterAction));
            // Setting "delete" to "1" marks this opening of the shared filter dialog as a delete
            // request; doFilter opens the same dialog with "0".
            action.PageParams.Add("delete", "1");
            action.ExecuteModal();
            // The criteria are read from the dialog only inside its Ok handler, so all deletion
            // work waits for that event.
            action.Form.Ok += (sender1, e1) =>
                {
                    var data = action.Form.SaveData();

                    // Null dates become "" so that the ToString comparisons below never run on a
                    // null; DeleteLog also receives these normalized values.
                    data["startdate"] = data["startdate"] == null ? "" : data["startdate"];
                    data["enddate"] = data["enddate"] == null ? "" : data["enddate"];
                    if (data["startdate"].ToString() == "" 
                        && data["enddate"].ToString() == "" 
                        && data["etypename"].ToString() == "" 
                        && data["eventname"].ToString() == "")
                    {
                        // When all four criteria are empty the request would remove every record,
                        // so the user must confirm before the waiting indicator and DeleteLog run.
                        MessageBoxConfirm.ConfirmOk("如果没有输入删除条件，操作记录将被全部删除，是否确定？"
                        , () =>
                          {
                                Service.ShowWaiting(Form, "请稍候...");
                                Service.DeleteLog(data, (result) =>
                                {
		                            // The callback receives a bool: true reloads the grid through
		                            // its pager, and false reports a deletion error.
		                            if (result)
                                    {
                                        (Form.grid as DataGrid).Pager.Refresh();
                                    }
                                    else UIUtils.CheckError(true, "操作记录删除失败！");
                                });
                          }
                        );
                    }
                    else //有删除条件
                    {
                        string EventName = data.GetValue<string>("eventname", "");
                        // An event name of "vip", in any letter case, is not sent for deletion;
                        // the grid is only refreshed and the handler returns.
                        if (EventName.ToLower() == "vip")
                        {
                            (Form.grid as DataGrid).Pager.Refresh();
                            return;
                        }
                        // The name is lower-cased and "会员" is replaced by "vip" before it is sent,
                        // so "会员卡" becomes "vip卡".
                        data["eventname"] = EventName.ToLower().Replace("会员", "vip");
                        Service.ShowWaiting(Form, "请稍候...");
                        Service.DeleteLog(data, (result) =>
                        {
                            if (result)
                            {
                                (Form.grid as DataGrid).Pager.Refresh();
                            }
                            else UIUtils.CheckError(true, "操作记录删除失败！");
                        });
                    }
                };
        }

        //操作明细处理
        public void doShowLogDetial(object sender, EventArgs e)
        {
            // Reads the selected row's eventid and logdata; an empty logdata is passed to
            // UIUtils.CheckError as the error condition.
            IHashObject item = (Form.grid as DataGrid).SelectedRowData;
            int id = item.GetValue<int>("id", 0);
            string eventid = item.GetValue<string>("eventid", string.Empty);
            string logData = item.GetValue<string>("logdata", string.Empty);
            UIUtils.CheckError(string.IsNullOrEmpty(logData), "该记录没有操作明细！");

            // Only the two event ids below open a dialog, each receiving the raw logdata as a page
            // parameter; any other eventid matches no case and shows nothing.
            switch (eventid)
            {
                case "LIMIT_RESET":     //定时清零
                    {
                        PageAction action = ObjectFactory.Create<PageAction>(typeof(SystemRebuildAction));
                        action.PageParams.Add("logdata", logData);
                        action.ExecuteModal();
                        break;
                    }
                case "LIMIT_YEAR_CLOSE":        //年度合帐
                    {
                        SelneFen.Tray.DataTransferAction action = ObjectFactory.Create<SelneFen.Tray.DataTransferAction>(typeof(SelneFen.Tray.DataTransferAction));
                        action.PageParams.Add("logdata", logData);
                        action.ExecuteModal();
                        break;
                    }
            }
        }

        public void doFilter(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(LogInnerFilterAction));
            action.PageParams.Add("delete", "0");
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                string EventName = data.GetValue<string>("eventname", "");
                // Unlike doDelete, a "vip" name clears the grid's data and pager instead of
                // running a query.
                if (EventName.ToLower() == "vip")
                {
                    (Form.grid as DataGrid).DataSource = null; (Form.grid as DataGrid).Pager.Clear();
                }
                else
                {
                    // Here "会员" is replaced without lower-casing, so "VIP" keeps its case; the
                    // dates are normalized to "" as in doDelete before the pager reloads with
                    // these criteria.
                    data["eventname"] = EventName.Replace("会员", "vip");

                    data["startdate"] = data["startdate"] == null ? "" : data["startdate"];
                    data["enddate"] = data["enddate"] == null ? "" : data["enddate"];
                    (Form.grid as DataGrid).Pager.Refresh(data);
                }
            };
        }

        //构造函数
        public LogAction(LogForm form)
            : base(form)
        { 

        }

        public LogAction()
            : base()
        { }

        protected override LogForm CreateForm()
        {
            // The form layout is loaded from the Common/Log.gaml resource rather than built in
            // code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<LogForm>("Common/Log.gaml");
        }
    }
}
