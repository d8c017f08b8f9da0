/*
 * Runs a warning-list page. It loads its form from a GAML layout, shows one grid of each pair
 * according to a selector, and turns toolbar, scheduler and list events into asynchronous service
 * calls. Each warning list is a grid named "grid" plus a type number from 1 to 9. The selected tab
 * name, and the bjLimit or shLimit selector where there is one, decide that number. The same
 * number is sent to WarnModify and picks the grid to refresh afterwards. The report action's Grid
 * and ReportName follow whichever grid was last loaded, so printing uses that list.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using CarpaServer.Service.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Service
{
    /// <summary>
    /// Page action that ties WarnListForm to WarnListServiceProxy. The base class exposes them as
    /// Form and Service, and also provides PageParams and ServerContext.
    /// </summary>
    public class WarnListAction : PageAction<WarnListForm, WarnListServiceProxy>
    {
        /// <summary>
        /// Report name worked out in doSelected for the current type number. It starts empty and is
        /// copied into reportAction.ReportName only after the chosen grid has loaded and is
        /// visible.
        /// </summary>
        private string ReportName = "";

	    public override void Initialize()
		{
			// The base initialization runs before any Form or ServerContext member is used below.
			base.Initialize();
            // The scheduler's current date comes from the server time in ServerContext, not the
            // local clock. The value's string form must parse as a date for Convert.ToDateTime to
            // succeed.
            Form.scheduler.CurrentDateTime = Convert.ToDateTime(ServerContext["serverTime"].ToString());
            // When the bjLimit selector changes, index 1 shows grid2 and any other index shows
            // grid1. Exactly one grid of the pair is visible afterwards.
            Form.bjLimit.Change += (sender1, e1) =>
            {
                if (Form.bjLimit.SelectedIndex == 1)
                {
                    Form.FindControl<DataGrid>("grid2").IsVisible = true;
                    Form.FindControl<DataGrid>("grid1").IsVisible = false;
                    // The pager refresh and the report target are set only once the newly shown
                    // grid reports it has loaded. Printing then points at the grid the user sees.
                    Form.FindControl<DataGrid>("grid2").WaitForLoaded(() =>
                    {
                        Form.FindControl<DataGrid>("grid2").Pager.Refresh();
                        Form.reportAction.Grid = "grid2";
                        Form.reportAction.ReportName = "报警薄--库存商品下限";
                    });
                }
                else
                {
                    Form.FindControl<DataGrid>("grid2").IsVisible = false;
                    Form.FindControl<DataGrid>("grid1").IsVisible = true;
                    Form.FindControl<DataGrid>("grid1").WaitForLoaded(() =>
                    {
                        Form.FindControl<DataGrid>("grid1").Pager.Refresh();
                        Form.reportAction.Grid = "grid1";
                        Form.reportAction.ReportName = "报警薄--库存商品上限";
                    });
                }
            };
            // The same pairing applies for shLimit. Index 1 shows grid4 and any other index shows
            // grid3, with the matching report name set after load.
            Form.shLimit.Change += (sender1, e1) =>
            {
                if (Form.shLimit.SelectedIndex == 1)
                {
                    Form.FindControl<DataGrid>("grid4").IsVisible = true;
                    Form.FindControl<DataGrid>("grid3").IsVisible = false;
                    Form.FindControl<DataGrid>("grid4").WaitForLoaded(() =>
                    {
                        Form.FindControl<DataGrid>("grid4").Pager.Refresh();
                        Form.reportAction.Grid = "grid4";
                        Form.reportAction.ReportName = "报警薄--应付上限";
                    });
                }
                else
                {
                    Form.FindControl<DataGrid>("grid4").IsVisible = false;
                    Form.FindControl<DataGrid>("grid3").IsVisible = true;
                    Form.FindControl<DataGrid>("grid3").WaitForLoaded(() =>
                    {
                        Form.FindControl<DataGrid>("grid3").Pager.Refresh();
                        Form.reportAction.Grid = "grid3";
                        Form.reportAction.ReportName = "报警薄--应收上限";
                    });
                }
            };
            // Turns on the delete icon on scheduler entries.
            Form.scheduler.IsVisibleDeleteIco = true;
		}

        /// <summary>
        /// Wraps a form that already exists by handing it to the base class.
        /// </summary>
        public WarnListAction(WarnListForm form)
            : base(form) 
        { 

        }


        /// <summary>
        /// The parameterless constructor does nothing itself, so any form setup is left to the base
        /// class.
        /// </summary>
        public WarnListAction()
        {
           
        }

        /// <summary>
        /// Builds the form from the "Service/WarnList.gaml" layout.
        /// </summary>
        protected override WarnListForm CreateForm()
        {
            return GamlReader.LoadForm<WarnListForm>("Service/WarnList.gaml");
        }

        /// <summary>
        /// Cancels the selected warning after the user confirms. The tab picks the type: on YSYFSX,
        /// shLimit index 1 gives 4 and any other index gives 3; DDBJ gives 5; CQYSK gives 6. The
        /// key is the row's btypeid for types 3 and 4, and vchcode for types 5 and 6. If no row is
        /// selected, returnValue becomes 1 and the method returns without a prompt.
        /// </summary>
        internal void doCancel(object sender, EventArgs e)
        {
            // The selected tab's Name is the key for every tab-dependent choice in this class.
            string tabName = ((FrameworkElement)Form.Page.SelectedTab).Name;
            int method = 0;
            int id = 0;
            int type = 2;
            string typeID = "";
            // Mode 1 is what this method sends to WarnModify, while doDelay sends mode 2 with a
            // date. Method and id stay 0 in both methods.
            int mode = 1;
            string date = "";
            // This flag records that the active grid had no selected row.
            int returnValue = 0;
            switch (tabName)
            {
                case "YSYFSX":
                    if (Form.shLimit.SelectedIndex == 1)
                    {
                        IHashObject data1 = Form.grid4.SelectedRowData;
                        if (data1 != null)
                        {
                            type = 4;
                            typeID = data1.GetValue<string>("btypeid");
                        }
                        else
                        {
                            returnValue = 1;
                        }
                    }
                    else
                    {
                        IHashObject data2 = Form.grid3.SelectedRowData;
                        if (data2 != null)
                        {
                            type = 3;
                            typeID = data2.GetValue<string>("btypeid");
                        }
                        else
                        {
                            returnValue = 1;
                        }
                    }
                    break;
                case "DDBJ":
                    IHashObject data3 = Form.grid5.SelectedRowData;
                    type = 5;
                    if (data3 != null)
                    {
                        typeID = data3.GetValue<string>("vchcode");
                    }
                    else
                    {
                        returnValue = 1;
                    }
                    break;
                case "CQYSK":
                    type = 6;
                    IHashObject data4 = Form.grid6.SelectedRowData;
                    if (data4 != null)
                    {
                        typeID = data4.GetValue<string>("vchcode");
                    }
                    else
                    {
                        returnValue = 1;
                    }
                    break;
            }
            if (returnValue == 1)
            {
                return;
            }
            // The confirmation runs first. Its OK callback makes the service call, and that call's
            // callback refreshes only the grid matching the captured type. For example, type 4
            // refreshes grid4.
            MessageBoxConfirm.ConfirmOk("确认要取消当前选择的报警吗？", () =>
            {
                Service.WarnModify(method, id, type, typeID, mode, date, re =>
                {
                    // A false result leaves every grid as it is.
                    if (re)
                    {
                        switch (type)
                        {
                            case 3:
                                Form.grid3.Pager.Refresh();
                                break;
                            case 4:
                                Form.grid4.Pager.Refresh();
                                break;
                            case 5:
                                Form.grid5.Pager.Refresh();
                                break;
                            case 6:
                                Form.grid6.Pager.Refresh();
                                break;
                        }
                    }
                });
            });
        }


        /// <summary>
        /// Opens the un-warn dialog for the current tab and refreshes the related grid when the
        /// dialog closes. The tp value is worked out the same way as in doCancel. For example,
        /// YSYFSX with shLimit at index 1 gives tp 4: ArApUnWarnAction receives type 4, and grid4
        /// is refreshed on close.
        /// </summary>
        internal void doReset(object sender, EventArgs e)
        {
            string tabName = ((FrameworkElement)Form.Page.SelectedTab).Name;
            int tp = 0;
            switch (tabName)
            {
                case "YSYFSX":
                    if (Form.shLimit.SelectedIndex == 1)
                    {
                        tp = 4;
                    }
                    else
                    {
                        tp = 3;
                    }
                    break;
                case "DDBJ":
                    tp = 5;
                    break;
                case "CQYSK":
                    tp = 6;
                    break;
            }
            // The action stays null on tabs without an un-warn dialog, so no Closed handler is
            // attached there.
            PageAction action=null;
            if (tabName.Equals("YSYFSX"))
            {
                action = new ArApUnWarnAction();
                action.PageParams["type"] = tp;
                action.ExecuteModal();
            }
            else if (tabName.Equals("DDBJ"))
            {
                action = new OrderUnWarnAction();
                // This dialog receives a fixed type value, not tp. The grid refreshed afterwards
                // is still chosen by tp, which is 5 on this tab.
                action.PageParams["type"] = 3;
                action.ExecuteModal();
            }
            else if (tabName.Equals("CQYSK"))
            {
                action = new OutArapUnWarnAction();
                // Fixed type value for this dialog. The grid refresh uses tp, which is 6 on this
                // tab.
                action.PageParams["type"] =4;
                action.ExecuteModal();
            }
            if (action != null)
            {
                action.Form.Closed += (sender1, e1) =>
                {
                    // The grid name is rebuilt from tp, so the refresh hits the same grid the tab
                    // maps to.
                    Form.GetControl<DataGrid>(("grid" +Convert.ToString(tp))).Pager.Refresh();
                };
            }
        }


        /// <summary>
        /// Postpones the selected warning until a date entered in DelayWarnSetAction. Nothing
        /// happens unless the grid for the current type number has a selected row. The service call
        /// runs only when the user presses OK in the dialog.
        /// </summary>
        internal void doDelay(object sender, EventArgs e)
        {
            string tabName = ((FrameworkElement)Form.Page.SelectedTab).Name;
            int tp = 0;
            switch (tabName)
            {
                case "YSYFSX":
                    if (Form.shLimit.SelectedIndex == 1)
                    {
                        tp = 4;
                    }
                    else
                    {
                        tp = 3;
                    }
                    break;
                case "DDBJ":
                    tp = 5;
                    break;
                case "CQYSK":
                    tp = 6;
                    break;
            }

            // The closure captures the selected row now, so the row delayed is the one chosen
            // before the dialog opened.
            IHashObject data = Form.GetControl<DataGrid>("grid" + Convert.ToString(tp)).SelectedRowData;
            if (data != null)
            {
                PageAction page = new DelayWarnSetAction();
                page.ExecuteModal();
                ((DelayWarnSetAction)page).Form.Ok += (sender1, e1) =>
                {
                    // The dialog's saved values supply delaydate, which is sent as WarnModify's
                    // date argument.
                    IHashObject updateData = ((DelayWarnSetAction)page).Form.SaveData();
                    string delaydate = updateData.GetValue<string>("delaydate");
                    // Here returngrid equals tp, because Convert.ToInt16 keeps small values such
                    // as 3 unchanged. It is used both as the WarnModify type and to choose the key
                    // column.
                    int returngrid = Convert.ToInt16(tp);
                    string typeid = "";
                    // Types 3 and 4 key on btypeid, and types 5 and 6 key on vchcode, the same as
                    // in doCancel.
                    if (returngrid == 3 || returngrid == 4)
                    {
                        typeid = data.GetValue<string>("btypeid");
                    }
                    else if (returngrid == 5 || returngrid == 6)
                    {
                        typeid = data.GetValue<string>("vchcode");
                    }
                    int method = 0;
                    int id = 0;
                    // Mode 2 marks a delay, as opposed to the cancel mode 1 in doCancel.
                    int mode = 2;
                    Service.WarnModify(method, id, returngrid, typeid, mode, delaydate, re =>
                        {
                            if (re)
                            {
                                Form.GetControl<DataGrid>(("grid" + Convert.ToString(tp))).Pager.Refresh();
                            }
                        });
                };
            }
        } 

        /// <summary>
        /// Runs when the tab changes. It sets whether printing is allowed, maps the tab to a type
        /// number, and clears both day labels. Once that grid has loaded it refreshes the grid,
        /// points the report action at it and sets the report name. For example, KCSXXBJ with
        /// bjLimit at index 0 gives tp 1, so grid1 is refreshed and its upper-limit report name is
        /// used.
        /// </summary>
        internal void doSelected(object sender, EventArgs e)
        {
            string tabName = ((FrameworkElement)Form.Page.SelectedTab).Name;
            if (tabName.Equals("WDSH"))
            {
                // Printing on the WDSH tab is always enabled, whatever the server setting says.
                Form.printBtn.IsEnabled = true;
                
            }
            else 
            {   
                // The other tabs follow the server's enablePrint flag, which is unboxed to bool.
                Form.printBtn.IsEnabled = (bool)ServerContext["enablePrint"];
            }
            int tp = 0;
            switch (tabName)
            {
                case "WDSH":
                    tp = 9;
                    break;
                case "KCSXXBJ":
                    if (Form.bjLimit.SelectedIndex == 1)
                    {
                        tp = 2;
                    }
                    else
                    {
                        tp = 1;
                    }
                    break;
                case "YSYFSX":
                    if (Form.shLimit.SelectedIndex == 1)
                    {
                        tp = 4;
                    }
                    else
                    {
                        tp = 3;
                    }
                    break;
                case "DDBJ":
                    tp = 5;
                    break;
                case "CQYSK":
                    tp = 6;
                    break;
                case "DMBJ":
                    tp = 7;
                    break;
                case "HYSRBJ":
                    tp = 8;
                    break;

            }
            // Both day labels are cleared first, so only types 5 and 8 show one, set again in the
            // switch below.
            Form.daytxt.Label = "";
            Form.txtDays.Label = "";

            // A tab name not listed above leaves tp at 0. In that case nothing more runs unless a
            // control named grid0 is found.
            if (Form.FindControl<DataGrid>("grid" + tp.ToString()) != null)
            {
                Form.FindControl<DataGrid>("grid" + tp.ToString()).WaitForLoaded(() =>
                    {
                        // A hidden grid gets no refresh and no report update.
                        if (!Form.FindControl<DataGrid>("grid" + tp.ToString()).IsVisible)
                        { 
                        }
                        else
                        {
                            // DMBJ is not refreshed here. grid7 is refreshed later with the group
                            // chosen in the picker.
                            if (!tabName.Equals("DMBJ"))
                            {
                                Form.FindControl<DataGrid>("grid" + tp.ToString()).Pager.Refresh();
                            }
                            Form.reportAction.Grid = "grid" + tp.ToString();
                            switch (tp)
                            {
                                case 1:
                                    this.ReportName="报警薄--库存商品上限";
                                    break;
                                case 2:
                                    this.ReportName = "报警薄--库存商品下限";
                                    break;
                                case 3:
                                    this.ReportName = "报警薄--应收上限";
                                    break;
                                case 4:
                                    this.ReportName = "报警薄--应付上限";
                                    break;
                                case 5:
                                    this.ReportName = "报警薄--订单报警";
                                    // The label appears only for the order-warning grid, whose
                                    // days value UpdateDays1 saves.
                                    Form.daytxt.Label = "报警提前天数:";
                                    break;
                                case 6:
                                    this.ReportName = "报警薄--超期应收款";
                                    break;
                                case 7:
                                    this.ReportName = "报警薄--断码报警";
                                   
                                    break;
                                case 8:
                                    this.ReportName = "报警簿--会员生日报警";
                                    // The label appears only for the birthday grid, whose days
                                    // value UpdateDays saves.
                                    Form.txtDays.Label = "报警提前天数:";
                                    break;
                                case 9:
                                    this.ReportName = "报警簿--我的审核";
                                    break;
                            }
                            // The report action receives the name only after the switch, so an
                            // unmatched tp passes on the previous name.
                            Form.reportAction.ReportName = this.ReportName;
                            if (tabName.Equals("DMBJ"))
                            {
                                // The group picker opens each time the DMBJ grid finishes loading
                                // while visible. Pressing OK reloads grid7 with the chosen groupid
                                // as its only paging parameter.
                                var action = new PtypeGroupAction();
                                action.ExecuteModal();
                                var popup = action.Form;
                                popup.Ok += (sender1, e1) =>
                                {
                                    string groupid = ((EditControl)popup.groupidt).Value.ToString();
                                    IHashObject param = new HashObject();
                                    param["groupid"] = groupid;
                                    Form.grid7.Pager.Refresh(param);
                                };
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Saves the birthday reminder lead days typed in txtDays, then reloads grid8. An empty box
        /// shows a prompt and calls no service. After success, the text is parsed as an integer and
        /// stored as warnday.
        /// </summary>
        internal void UpdateDays(object sender, EventArgs e)
        {
            if (Form.txtDays.Text != string.Empty)
            {
                Service.UpdateBirthdayRemindBufferDays(Form.txtDays.Text, res =>
                {
                    if (res)
                    {
                        PageParams["warnday"] = Convert.ToInt32(Form.txtDays.Text);
                        // The whole PageParams collection is passed as the paging parameters, so
                        // keys set elsewhere in this class go along too.
                        Form.grid8.Pager.Refresh(PageParams);
                    }
                });
            }
            else
            {
                MessageBox.Show("请输入一个天数");
            }
        }

        /// <summary>
        /// Same steps as UpdateDays, but for the order-warning days in daytxt. It calls
        /// UpdateAutoAlarmDays, stores the value under days, and reloads grid5.
        /// </summary>
        internal void UpdateDays1(object sender, EventArgs e)
        {
            if (Form.daytxt.Text != string.Empty)
            {
                Service.UpdateAutoAlarmDays(Form.daytxt.Text, res =>
                {
                    if (res)
                    {
                        PageParams["days"] = Convert.ToInt32(Form.daytxt.Text);
                        Form.grid5.Pager.Refresh(PageParams);
                    }
                });
            }
            else
            {
                MessageBox.Show("请输入一个天数");
            }
        }

        /// <summary>
        /// Saves the auto-notice setting for category 1 for the current user. A checked box sends
        /// 1. An unchecked or indeterminate box sends 0, because only IsChecked equal to true
        /// counts.
        /// </summary>
        internal void doUpdate1(object sender, EventArgs e)
        {
            // The starting -1 is always replaced, since both branches assign tp.
            int tp = -1;
            if (Form.ZDBJ1.IsChecked != true)
            {
                tp = 0;
            }
            else
            {
                tp = 1;
            }
            Service.UpdateAutoNotice(AppUtils.UserID, 1, tp, res =>
                {
                    if (res)
                    {
                        // PageParams is changed only after the server reports success.
                        PageParams["isKCCheck"] = true;
                    }
                });

        }

        /// <summary>
        /// Same pattern for category 2, driven by ZDBJ2. On success it sets isSFCheck to true.
        /// </summary>
        internal void doUpdate2(object sender, EventArgs e)
        {
            int tp = -1;
            if (Form.ZDBJ2.IsChecked != true)
            {
                tp = 0;
            }
            else
            {
                tp = 1;
            }
            Service.UpdateAutoNotice(AppUtils.UserID, 2, tp, res =>
            {
                if (res)
                {
                    PageParams["isSFCheck"] = true;
                }
            });

        }

        /// <summary>
        /// Same pattern for category 3, driven by ZDBJ3. On success it sets isDDCheck to false.
        /// </summary>
        internal void doUpdate3(object sender, EventArgs e)
        {
            int tp = -1;
            if (Form.ZDBJ3.IsChecked != true)
            {
                tp = 0;
            }
            else
            {
                tp = 1;
            }
            Service.UpdateAutoNotice(AppUtils.UserID, 3, tp, res =>
            {
                if (res)
                {
                    PageParams["isDDCheck"] = false;
                }
            });

        }

        /// <summary>
        /// Same pattern for category 4, driven by ZDBJ4. On success it sets isCQCheck to false.
        /// </summary>
        internal void doUpdate4(object sender, EventArgs e)
        {
            int tp = -1;
            if (Form.ZDBJ4.IsChecked != true)
            {
                tp = 0;
            }
            else
            {
                tp = 1;
            }
            Service.UpdateAutoNotice(AppUtils.UserID, 4, tp, res =>
            {
                if (res)
                {
                    PageParams["isCQCheck"] = false;
                }
            });

        }

        /// <summary>
        /// Same pattern for category 5, driven by ZDBJ5. On success it sets isDMCheck to false.
        /// </summary>
        internal void doUpdate5(object sender, EventArgs e)
        {
            int tp = -1;
            if (Form.ZDBJ5.IsChecked != true)
            {
                tp = 0;
            }
            else
            {
                tp = 1;
            }
            Service.UpdateAutoNotice(AppUtils.UserID, 5, tp, res =>
            {
                if (res)
                {
                    PageParams["isDMCheck"] = false;
                }
            });

        }

        /// <summary>
        /// Same pattern for category 6, driven by ZDBJ6. On success it sets isSRCheck to false.
        /// </summary>
        internal void doUpdate6(object sender, EventArgs e)
        {
            int tp = -1;
            if (Form.ZDBJ6.IsChecked != true)
            {
                tp = 0;
            }
            else
            {
                tp = 1;
            }
            Service.UpdateAutoNotice(AppUtils.UserID, 6, tp, res =>
            {
                if (res)
                {
                    PageParams["isSRCheck"] = false;
                }
            });

        }
        /// <summary>
        /// Opens the schedule editor for the clicked day, with the current user name as creator.
        /// The scheduler list reloads only when the editor is confirmed with OK.
        /// </summary>
        internal void doDayClick(object sender, SechedulerEventArgs e)
        {
            var action = new SchedulerAction();
            // Add is used for this key, so the key must not already be present in the new action's
            // PageParams.
            action.PageParams.Add("scheduletime", e.Date);
            action.PageParams["createEtype"] = AppUtils.UserName;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                Form.scheduler.RefreshSchedulerList();  
            };
        }

        /// <summary>
        /// Deletes a schedule entry after confirmation. The server answers with a status string:
        /// "success" removes only that entry from the scheduler, and the other known answers show a
        /// message and reload the whole list. Any other answer changes nothing.
        /// </summary>
        internal void doDelButtonClick(object sender, SechedulerEventArgs e)
        {
            MessageBox.ConfirmOk("确定删除日程吗",()=>{
                Service.DeleSchedule(Convert.ToString(e.ShedulerID), result =>
                    {
                        if (result.Equals("diffEtype"))
                        {
                            MessageBox.Show("您没有权限删除该日程");
                            Form.scheduler.RefreshSchedulerList();
                        }
                        if (result.Equals("noRecord"))
                        {
                            MessageBox.Show("该日程不存在");
                            Form.scheduler.RefreshSchedulerList();
                        }
                        if (result.Equals("success"))
                        {
                            MessageBox.Show("删除日程成功");
                            // The local entry is removed without a reload, because the server has
                            // confirmed the deletion.
                            Form.scheduler.DeleteScheduler(e.Scheduler);
                        }
                        if (result.Equals("failed"))
                        {
                            MessageBox.Show("删除日程失败");
                            Form.scheduler.RefreshSchedulerList();
                        }
                    });
            });
        }

        /// <summary>
        /// Checks with the server that the clicked entry still exists before opening it. "noRecord"
        /// reloads the list. "checkSuccess" opens the editor for that id and reloads the list on
        /// OK. Any other answer is ignored.
        /// </summary>
        internal void doItemClick(object sender, SechedulerEventArgs e)
        {
            Service.CheckSchedule(Convert.ToString(e.ShedulerID), res =>
                {
                    if (res.Equals("noRecord"))
                    {
                        MessageBox.Show("无此日程");
                        Form.scheduler.RefreshSchedulerList();
                    }
                    if (res.Equals("checkSuccess"))
                    {
                        var action = new SchedulerAction();
                        action.PageParams["SchedulerId"] = e.ShedulerID;
                        action.ExecuteModal();
                        action.Form.Ok += (sender1, e1) => {
                            Form.scheduler.RefreshSchedulerList();
                        };
                    }
                });
        }

        /// <summary>
        /// Opens the detail page for the selected list row in a browser modal dialog. The row's id,
        /// parentid and catalogid, together with the current user, fill a relative URL's query
        /// string. With no selected row, the method returns at once.
        /// </summary>
        internal void doRowClick(object sender, System.EventArgs e)
        {
            IHashObject node = Form.xwgrid.SelectedRowData;
            if (node == null)
            {
                return;
            }
            int id = node.GetValue<int>("id");
            string parentid = node.GetValue<string>("parentid");
            string catalogid = node.GetValue<string>("catalogid");
            string userid = AppUtils.UserID;
            string username = AppUtils.UserName;
            // Only the connection value is passed through SimpleUrlEncode before going into the
            // URL.
            string OaConnStr = AppUtils.SimpleUrlEncode(AppUtils.OaConnstr);
            string showpub = "no";
            string URL = string.Format("Oa/BBS_ArticleDetail.asp?ID={0}&C={1}&S={2}&userID={3}&userName={4}&conn={5}&showPub={6}&netflag=1", id, parentid, catalogid, userid, username, OaConnStr, showpub);
            var tmp = HtmlPage.Window.Eval("screen.width");
            // The left offset is (screen width - 500) / 2, so a 1920-pixel screen gives 710. If
            // the script returns null, the feature part is left empty.
            string objLeft = tmp != null ? " left="+((Convert.ToInt32(tmp) - 500) / 2) : "";
            var tmp2 = HtmlPage.Window.Eval("screen.height");
            // The top offset is a tenth of the screen height, so a 1080-pixel screen gives 108.
            string objTop = tmp2 != null ? " top="+(Convert.ToInt32(tmp2)/10) : "";
            var uri = new Uri(URL, UriKind.Relative);
            // showModalDialog is called through the page's script. The features string uses
            // semicolons between settings, and the computed left and top values are inserted after
            // width and height.
            HtmlPage.Window.Invoke("showModalDialog", URL, string.Format("menu=no;statusbar=no;width=700;height=600;{0};{1}", objLeft, objTop));
        }
    }
}
