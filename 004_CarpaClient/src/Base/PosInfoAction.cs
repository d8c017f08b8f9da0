/*
 * Drives the POS terminal list page: a paged grid whose buttons are enabled from permission flags,
 * with handlers that open the edit, filter, batch-set and query-result pages, and call the service
 * to delete, start, stop or unbind the checked terminals. Each of those service calls joins the
 * checked rows' posid values into one comma-terminated string. Row state "2" marks a stopped
 * terminal, used for row colouring, edit parameters and blocking repeat stops, while state "1"
 * blocks repeat starts. Follow-up pages are created by ObjectFactory and receive their inputs
 * through PageParams; the grid's current page is refreshed after they confirm or close, or after a
 * service result is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.ComponentModel;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using System.Collections;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using Button = Galbenia.Windows.Controls.Button;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    public class PosInfoAction : ReportBasePager<PosInfoForm, PosInfoServiceProxy>
    {
        /// <summary>
        /// Static, so the toggle value is shared by every PosInfoAction instance; doShowStopped
        /// sets it from the button's current caption.
        /// </summary>
        private static bool showStopped = false;

        public PosInfoAction(PosInfoForm form)
            : base(form)
        {
        }

        public PosInfoAction()
        {
        }

        protected override PosInfoForm CreateForm()
        {
            return GamlReader.LoadForm<PosInfoForm>("Base/PosInfo.gaml");
        }

        public override void  Initialize()
        {
            base.Initialize();
            // Runs after base initialization; doShowStopped and doRowDbClick later read
            // btnEdit.IsEnabled, so their behaviour follows the modify permission set here.
            doCheckLimit();
        }

        private void doCheckLimit()
        {
            Form.btnAddNew.IsEnabled = Limit.LIMIT_NPOS_TERMINALMANAGE_ADD;
            Form.btnCopy.IsEnabled = Limit.LIMIT_NPOS_TERMINALMANAGE_ADD;
            Form.btnEdit.IsEnabled = Limit.LIMIT_NPOS_TERMINALMANAGE_MODIFY;
            Form.btnStop.IsEnabled = Limit.LIMIT_NPOS_TERMINALMANAGE_STOP;
            Form.btnDelete.IsEnabled = Limit.LIMIT_NPOS_TERMINALMANAGE_DEL;
            Form.btnImport.IsVisible = Limit.LIMIT_NPOS_TERMINALMANAGE_INEXPORT;//导入导出权限暂时控制显示
            Form.btnImport.IsEnabled = Limit.LIMIT_NPOS_TERMINALMANAGE_INEXPORT;
            Form.btnBankCardItems.IsEnabled = Limit.LIMIT_NPOS_BATCHSET_GETMONEY;
        }

        public override bool ExportLimit()
        {

            return Limit.LIMIT_NPOS_TERMINALMANAGE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NPOS_TERMINALMANAGE_PRINT;
        }

        public void doAdd(object sender, EventArgs e)
        {
            DataGrid grid = Form.GetControl<DataGrid>("grid");
            // Flag 0 opens the edit page for a new terminal; the selected row, if any, still
            // supplies usercode and state, while posid is sent empty.
            IHashObject data = grid.SelectedRowData;
            doShowPosInfo(0, data);
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doReplicate(object sender, EventArgs e)
        {
            DataGrid grid = Form.GetControl<DataGrid>("grid");
            IHashObject data = grid.SelectedRowData;
            // With no row selected, copying falls back to flag 0, a blank add; otherwise flag 1
            // passes the row's posid with isstop 0.
            if (data == null)
                doShowPosInfo(0, data);
            else
                doShowPosInfo(1, data);
        }

        public void doEdit(object sender, EventArgs e)
        {
            DataGrid grid = Form.GetControl<DataGrid>("grid");
            IHashObject data = grid.SelectedRowData;
            if ((data == null))
                return;
            doShowPosInfo(2, data);
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQueryCond(object sender, EventArgs e)
        {
            // The filter page runs modally and its Ok handler is attached after ExecuteModal is
            // called; on Ok the five filter fields are read, each defaulting to an empty string.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosFilterRangeAction));
            action.ExecuteModal();
            action.Form.Ok += (isender, ie) =>
            {
                IHashObject data = action.Form.SaveData();
                string usercode = data.GetValue<string>("usercode",string.Empty);
                string fullname = data.GetValue<string>("fullname", string.Empty);
                string kusercode = data.GetValue<string>("kusercode", string.Empty);
                string kfullname = data.GetValue<string>("kfullname", string.Empty);
                string passtype = data.GetValue<string>("passtype", string.Empty);
                PageAction queryAction = ObjectFactory.Create<PageAction>(typeof(PosInfoQueryResultAction));
                // Cloning leaves this grid's own QueryParams untouched; the copy gets the five
                // filter values and is copied into the result page's PageParams before that page
                // opens as an MDI page.
                IHashObject queryData = Form.grid.Pager.QueryParams.Clone();
                queryData["usercode"] = usercode;
                queryData["fullname"] = fullname;
                queryData["kusercode"] = kusercode;
                queryData["kfullname"] = kfullname;
                queryData["passtype"] = passtype;
                queryData.CopyTo(queryAction.PageParams);
                queryAction.ExecuteMDI();
            };
        }

        public void doShowStopped(object sender, EventArgs e)
        {
            // The caption is the toggle state: while it reads 显示停用资料 a click turns showStopped on
            // and the caption flips to 不显示停用资料, and the next click reverses both.
            showStopped = Form.GetControl<Button>("btnShowStopped").Text.ToString().Equals("显示停用资料") ? true : false;
            Form.GetControl<Button>("btnShowStopped").Text = showStopped == false ? "显示停用资料" : "不显示停用资料";
            bool btnEditEnable = false;
            btnEditEnable = Form.GetControl<Button>("btnEdit").IsEnabled;
            // btnStart visibility follows the toggle only when editing is permitted; otherwise it
            // keeps whatever visibility it already has.
            if(btnEditEnable)
            {
                Form.btnStart.IsVisible = showStopped;
            }

            IHashObject queryParams = new HashObject();
            // A new query object carries only ifDeleted, 1 when stopped rows are shown and 0
            // otherwise, into Pager.Refresh.
            queryParams["ifDeleted"] = showStopped ? 1 : 0;
            Form.grid.Pager.Refresh(queryParams);
        }

        public void doDelete(object sender, EventArgs e)
        {

            DataGrid grid = Form.GetControl<DataGrid>("grid");
            IList selectItems = grid.SelectedItems;
            UIUtils.CheckError(selectItems.Count == 0, "请勾选需要删除的POS终端");
            string posid = string.Empty;
            foreach (IHashObject data in selectItems)
            {
                // The id list is comma-terminated: checked rows with posid 7 and 9 give "7,9,".
                posid = posid + data.GetValue<string>("posid") + ",";
            }
            // CanDelete answers with a fullname; a non-empty one means a terminal is in use and
            // nothing is deleted, otherwise deletion waits for confirmation and the page is
            // refreshed only when Delete reports success.
            Service.CanDelete(posid, (fullname) =>
            {
                if (!string.IsNullOrEmpty(fullname))
                {
                    MessageBox.Show(string.Format("POS终端【{0}】已经被使用，不能删除", fullname), ()=>{});
                }
                else
                {
                    MessageBoxConfirm.ConfirmOk("确认删除选中的POS终端吗？", () =>
                    {
                        Service.Delete(posid, (result) =>
                        {
                            string strResult = result ? "POS终端已成功删除！" : "POS终端删除失败！";
                            MessageBox.Show(strResult, () =>
                            {
                                if (result)
                                {
                                    grid.Pager.RefreshPage();
                                }
                            });
                        });
                    });
                }
            });
        }

        public void doImport(object sender, EventArgs e)
        {
            IHashObject sendDate = new HashObject();
            // The operator's UserID is packed by ImportUtils.Add and sent with the POS模板.xml
            // template name; the grid is refreshed right after the call.
            sendDate.Add("OperatorID", UserInfo.UserID);
            string param = ImportUtils.Add(sendDate);
            ImportUtils.SendConfigData("POS模板.xml", param);
            this.Form.grid.Pager.Refresh();
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // This local shadows the static field, so the tooltip helper receives true whatever
            // the toggle state.
            bool showStopped = true;
            new SetTipBaseTraveler(showStopped).SetTipBase(sender, e);
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDbClick(object sender, EventArgs e)
        {
            // Double-click edits with flag 2 when the edit button is enabled; otherwise users
            // holding the general terminal-manage permission get flag 3, which passes the row's
            // posid with isstop 0; with neither, nothing opens.
            if (Form.btnEdit.IsEnabled)
            {
                doEdit(sender, e);
            }
            else if (Limit.LIMIT_NPOS_TERMINALMANAGE)
            {
                DataGrid grid = Form.GetControl<DataGrid>("grid");
                IHashObject data = grid.SelectedRowData;
                if ((data == null))
                    return;
                doShowPosInfo(3, data);
            }
        }
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows with state "2" are drawn in the stop colour from BaseUtilsClient.
            if ((e.RowData as IHashObject).GetValue<string>("state") == "2")
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        /// <summary>
        /// Single entry to PosInfoEditAction: flag 0 add, 1 copy, 2 edit, 3 double-click without
        /// edit rights. Only flag 2 derives isstop from the row, 1 when state is "2", and the
        /// others send 0. Flags 1 to 3 read posid from data, so they need a non-null row, which
        /// each of their callers checks first.
        /// </summary>
        private void doShowPosInfo(int flag, IHashObject data)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosInfoEditAction));
            action.PageParams["flag"] = flag;
            action.PageParams["usercode"] = data == null ? "" : data.GetValue<string>("usercode");
            action.PageParams["state"] = data == null ? "" : data.GetValue<string>("state");
            switch (flag)
            {
                case 0:
                    action.PageParams["posid"] = "";
                    action.PageParams["isstop"] = 0;
                    break;
                case 1:
                    action.PageParams["posid"] = data.GetValue<string>("posid");
                    action.PageParams["isstop"] = 0;
                    break;
                case 2:
                    action.PageParams["posid"] = data.GetValue<string>("posid");
                    action.PageParams["isstop"] = data.GetValue<string>("state") == "2" ? 1 : 0;
                    break;
                case 3:
                    action.PageParams["posid"] = data.GetValue<string>("posid");
                    action.PageParams["isstop"] = 0;
                    break;
            }
            action.ExecuteModal();
            // Add and copy refresh the grid when the edit form closes, whether or not it was
            // confirmed; edit and view refresh only on its Ok event.
            if (flag == 0 || flag == 1)
            {
                action.Form.Closed += delegate(object a, EventArgs b)
                {
                    Form.grid.Pager.RefreshPage();
                };
            }
            else
            {
                action.Form.Ok += delegate(object a, CancelEventArgs b)
                {
                    Form.grid.Pager.RefreshPage();
                };
            }
        }
        public void doSetBankCardItems(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosBankCardSetAction));
            IList dataArr = Form.grid.SaveData();
            // Nothing opens when the grid holds no rows. isshowstop is "0" while the caption still
            // offers to show stopped rows, meaning they are hidden, and "1" otherwise; the grid
            // refreshes when the batch form raises Ok, which PosBankCardSetAction.doOk triggers
            // after any service result.
            if (dataArr.Count < 1) return;
            IList selectItems = Form.grid.SelectedItems;
            string isshowstop = Form.GetControl<Button>("btnShowStopped").Text.ToString().Equals("显示停用资料") ? "0" : "1";
            action.PageParams["selecteditems"] = selectItems;
            action.PageParams["isshowstop"] = isshowstop;
            action.ExecuteModal();
            action.Form.Ok += delegate(object a, CancelEventArgs b)
            {
                Form.grid.Pager.RefreshPage();
            };
        }
        public void doBtnStart(object sender, EventArgs e)
        {
            var selectItems = Form.grid.SelectedItems;
            UIUtils.CheckError((selectItems.Count == 0), "请勾选需要启用的POS终端");
            string posid = string.Empty;
            for (int i = 0; i < selectItems.Count; i++)
            {
                IHashObject data = (IHashObject)selectItems[i];
                // Rows are checked in order and the first one already started, state "1", ends the
                // handler with its 1-based position in the message, e.g. the third checked row
                // gives 3; no service call is made then.
                UIUtils.CheckError(data.GetValue<string>("state") == "1", string.Format("勾选的第{0}个POS终端已启用，不能再次启用", (i + 1).ToString()));
                posid = posid + data.GetValue<string>("posid") + ",";
            }
            Service.DoPOSStart(posid, (result) =>
            {
                MessageBox.Show(result ? "启用POS成功" : "启用POS失败", () =>
                {
                    Form.grid.Pager.RefreshPage();
                });
            }
            );
        }
        public void doBtnStop(object sender, EventArgs e)
        {
            var selectItems = Form.grid.SelectedItems;
            UIUtils.CheckError((selectItems.Count == 0), "请勾选需要停用的POS终端");
            string posid = string.Empty;
            for (int i = 0; i < selectItems.Count; i++)
            {
                IHashObject data = (IHashObject)selectItems[i];
                // Same ordered check as doBtnStart, here rejecting rows already stopped with state
                // "2".
                UIUtils.CheckError(data.GetValue<string>("state") == "2", string.Format("勾选的第{0}个POS终端已停用，不能再次停用", (i + 1).ToString()));
                posid = posid + data.GetValue<string>("posid") + ",";
            }
            // The confirmation text warns that a stopped terminal can no longer upload data to the
            // server; doBtnStart has no such step.
            MessageBox.ConfirmOk("即将停用选中的POS终端\n操作后该终端不能上传数据至服务器\n请确定该终端已上传所有交易数据", () =>
            {
                Service.DoPOSStop(posid, (result) =>
                    {
                        MessageBox.Show(result ? "停用POS成功" : "停用POS失败", () =>
                        {
                            Form.grid.Pager.RefreshPage();
                        });
                    }
                );
            });
        }
        internal void UnBind(object sender, EventArgs e)
        {
            // The check covers both a null and an empty selection.
            UIUtils.CheckError(Form.grid.SelectedItems == null || Form.grid.SelectedItems.Count == 0, "请勾选需要解绑的Pos终端！");
            MessageBox.ConfirmOk("即将解绑选中的Pos终端\n操作后该终端将不能正常上传数据至服务器\n请确定该终端已上传所有交易数据", () =>
            {
                string posids = string.Empty;
                // The posid list is built inside the confirmation callback, from the rows checked
                // at that moment.
                foreach (IHashObject data in Form.grid.SelectedItems)
                {
                    posids = posids + data.GetValue("posid", string.Empty) + ",";
                }
                Service.UnBind(posids, (result) =>
                {
                    // The service result itself is shown as the message, and the page refreshes
                    // once it is dismissed.
                    MessageBox.Show(result, () => { Form.grid.Pager.RefreshPage(); });
                });
            });
        }
    }
}
