/*
 * Shows fixed-asset workload in a grid, switched by the "mode" page parameter between entry (0)
 * and statistics (1). In entry mode the workload column is editable, and an edit marks the page as
 * changed. Confirm, or the save prompt raised on close, checks each row against expected total
 * minus accrued and sends the passing rows to the service as three comma-joined lists. In
 * statistics mode the query button opens a query dialog, takes its parameters and reloads the grid
 * on the same page. After a reload the selected row is restored.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using GraspControls;
using Galbenia.Windows.Common;
using CarpaClient;
using System.Windows;
using CarpaClient.Common;
using CarpaClient.Common;

namespace CarpaClient.Report
{
    public class FixedWorkload : CarpaClientScheme.Report.ReportPage<CarpaServer.Report.Proxy.FixedWorkloadServiceProxy>
    {
        #region 自定义函数
        /// <summary>
        /// Set by the workload column's Change handler and cleared after a successful save. DoClose
        /// reads it to decide whether closing must be stopped for a save prompt.
        /// </summary>
        private bool isChange = false;
        public override string HelpFileName()
        {
            return "工作量录入";
        }

        #endregion

        #region 参数
        /// <summary>
        /// Read again on every access from whatever PageParams holds at that moment, so it follows
        /// any replacement made in DoQuery. A missing key gives 0, the entry mode.
        /// </summary>
        private int intMode
        {
            get
            {
                return PageParams.GetValue<int>("mode", 0);
            }
        }

        #endregion

        /// <summary>
        /// Any non-zero mode returns the first value, not only mode 1. The mode-0 value is the same
        /// number passed to LimitUtils.Limit before each save.
        /// </summary>
        public override int Limit()
        {
            if (intMode != 0)
            {
                return 759;
            }
            else
            {
                return 746;
            }
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        #region 覆盖函数
        public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            return CarpaServer.Common.Proxy.OperatorLimit.OptateFinanceDate;
        }
        /// <summary>
        /// The grid is made editable but modify-only, so existing rows can be edited and none
        /// added. Modes other than 0 or 1 get only the three shared text columns.
        /// </summary>
        protected override System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            MainForm.Grid.IsReadOnly = false;
            MainForm.Grid.IsModifyOnly = true;
            System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> columns = new System.Collections.Generic.List<Galbenia.Windows.Controls.Column>();
            if (intMode == 1)
            {
                columns.Add(HHColumn.TextColumn("业务年度", "yearname", true, true, System.Windows.HorizontalAlignment.Left, 0));
                columns.Add(HHColumn.TextColumn("业务期间", "monthname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            }
            columns.Add(HHColumn.TextColumn("固定资产编号", "fixedassetscode", true, true, System.Windows.HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("固定资产名称", "fixedassetsname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("工作量单位", "workunit", true, true, System.Windows.HorizontalAlignment.Left, 0));
            if (intMode == 0)
            {
                XWNumberColumn c = HHColumn.TotalColumn("预计工作总量", "expecteduse", true, true) as XWNumberColumn;
                c.TextAlign = System.Windows.HorizontalAlignment.Left;
                columns.Add(c);
                XWNumberColumn c1 = HHColumn.TotalColumn("已计提工作量", "accrued", true, true) as XWNumberColumn;
                c1.TextAlign = System.Windows.HorizontalAlignment.Left;
                columns.Add(c1);
                // This is the only column wired to DoWorkloadChange, so only edits here count as
                // unsaved changes. SaveWordLoad reads this field together with expecteduse and
                // accrued from the columns above.
                XWNumberColumn c2 = HHColumn.NoNegativeNumColumn("本期工作量", "workload", true, false) as XWNumberColumn;
                c2.TextAlign = System.Windows.HorizontalAlignment.Left;
                c2.Change += DoWorkloadChange;
                columns.Add(c2);
            }
            if (intMode == 1)
            {
                XWNumberColumn c = HHColumn.TotalColumn("预计工作总量", "expecteduse", true, true) as XWNumberColumn;
                c.TextAlign = System.Windows.HorizontalAlignment.Left;
                columns.Add(c);
                XWNumberColumn c1 = HHColumn.TotalColumn("本期工作量", "workload", true, true) as XWNumberColumn;
                c1.TextAlign = System.Windows.HorizontalAlignment.Left;
                columns.Add(c1);
                XWNumberColumn c2 = HHColumn.TotalColumn("累计工作量", "thisworkloadvalue", true, true) as XWNumberColumn;
                c2.TextAlign = System.Windows.HorizontalAlignment.Left;
                columns.Add(c2);
            }
            return columns;
        }

        private void DoWorkloadChange(object sender, ColumnChangeEventArgs e)
        {
            isChange = true;
        }

        /// <summary>
        /// Creates the period label, query button and confirm button, each added both to the form's
        /// controls and to a layout area. The names "Period" and "QryBtn" matter because DoQuery
        /// and the mode switch look them up with FindControl.
        /// </summary>
        protected override void InitPage()
        {
            MainForm.Grid.IsReadOnly = false;
            GraspLabel lbPeriod = new GraspLabel();//业务期间
            lbPeriod.Label = "业务期间:";
            lbPeriod.Text = PageParams.GetValue<string>("monthname");
            lbPeriod.Name = "Period";
            MainForm.Controls.Add(lbPeriod);
            MainForm.SecondLeft.Items.Add(lbPeriod);

            GraspButton btnQry = new GraspButton();
            btnQry.Text = "查询条件"; 
            btnQry.Name = "QryBtn";
            btnQry.Click += DoQuery;
            MainForm.Controls.Add(btnQry);
            MainForm.BottomLeft.Items.Add(btnQry);

            GraspButton btnConfirm = new GraspButton();
            btnConfirm.Text = "确定"; 
            btnConfirm.Name = "ConfirmBtn";
            btnConfirm.Click += DoConfirm;
            MainForm.Controls.Add(btnConfirm);
            MainForm.BottomRightLeft.Items.Add(btnConfirm);

            string strTitle = "";
            // A mode other than 0 or 1 leaves the title empty and both buttons and the period
            // label in their default visibility.
            switch (intMode)
            {
                //固定资产工作量录入
                case 0:
                    strTitle = "固定资产工作量录入";
                    MainForm.FindControl<GraspButton>("QryBtn").IsVisible = false;
                    btnConfirm.IsVisible = true;
                    MainForm.Grid.SummaryText = "";
                    lbPeriod.IsVisible = false;
                    break;
                case 1:
                    strTitle = "固定资产工作量统计";
                    MainForm.FindControl<GraspButton>("QryBtn").IsVisible = true;
                    btnConfirm.IsVisible = false;
                    MainForm.Grid.SummaryText = "合计";
                    break;

            }
            this.MainForm.Title = strTitle;
            this.MainForm.PageTitle.Text = strTitle;

            MainForm.Closing += DoClose;
            MainForm.Grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(DoGridRowEnterPress);
        }

        /// <summary>
        /// 阻止钻单位表格回车键导致闪退
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoGridRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling here stops the Enter key from acting on the grid row, as the summary
            // above describes.
            e.Cancel = true;
        }

        /// <summary>
        /// When nothing changed, the close goes ahead untouched. Otherwise the close is cancelled
        /// and the user is asked. Yes runs the permission check and then saves with closing
        /// requested. No forces the close without saving. Any other answer keeps the form open with
        /// its edits.
        /// </summary>
        internal void DoClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (isChange)
            {
                e.Cancel = true;
                string strInfo = "数据已改变是否保存？";
                string[] strArr = new string[] { "是(Y)", "否(N)" };
                bool blnDefault = true;
                GraspMessageBox.Ask(strInfo, strArr, blnDefault, (action) =>
                {
                    if (action == (int)AskClosedAction.Yes)
                    {
                        //标准化动作
                        if (!LimitUtils.Limit(746, CarpaServer.Common.Proxy.OperatorLimit.CreateBill, 1))
                            return;
                        SaveWordLoad(true);
                    }
                    else if (action == (int)AskClosedAction.No)
                    {
                        MainForm.Close(true);
                    }
                });
            }
        }

        private void DoQuery(object sender, EventArgs e)
        {
            // The query dialog is asked for all options through "NeedAll". Its Ok handler does the
            // reload, so cancelling the dialog leaves the grid and parameters as they were.
            CarpaClient.Report.ReportPage.FixedWorkLoadQryAction action = new ReportPage.FixedWorkLoadQryAction();
            action.PageParams["NeedAll"] = true;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The selected row and page are captured before the reload so SelectOldIndex can
                // restore the selection once the page has refreshed.
                int rowindex = MainForm.Grid.SelectedRowIndex;//选中行
                int iOldPage = MainForm.Grid.Pager.PageIndex;
                // PageParams is replaced whole by the dialog's parameters, and later reloads after
                // a save reuse them.
                PageParams = action.DateParms;
                MainForm.FindControl<GraspLabel>("Period").Text = action.DateParms.GetValue<string>("monthname");
                MainForm.Grid.Pager.RefreshPage(action.DateParms, iOldPage, () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
        }

        private void DoConfirm(object sender, EventArgs e)
        {
            //标准化动作
            if (!LimitUtils.Limit(746, CarpaServer.Common.Proxy.OperatorLimit.CreateBill, 1))
                return;
            SaveWordLoad(false);
        }

        /// <summary>
        /// 保存工作量
        /// </summary>
        /// <param name="NeedClose">保存后是否需要关闭窗体</param>
        private void SaveWordLoad(bool NeedClose)
        {
            #region 校验工作量是否符合预期
            // Stays true until the first refused row, so only that first row is selected and
            // focused.
            bool bRight = true;
            System.Collections.IList lstLoadDatas = MainForm.Grid.SaveData();
            string workLoads = "";
            string rowIDs = "";
            string aFixedAssetsIDs = "";
            for (int i = 0; i < lstLoadDatas.Count; i++)
            {
                Carpa.Collections.IHashObject dictdata = (Carpa.Collections.IHashObject)lstLoadDatas[i];
                string workload = dictdata.GetValue<string>("workload", "0");
                string id = dictdata.GetValue<string>("fixedassetsid", "0");
                string expecteduse = dictdata.GetValue<string>("expecteduse", "0");
                string accrued = dictdata.GetValue<string>("accrued", "0");
                if (id == "0")
                {
                    continue;
                }
                else
                {
                    // A row is refused when its workload exceeds expected total minus accrued; for
                    // example, expected 1000 and accrued 850 leave 150, so 150 passes and 150.5 is
                    // refused. The first refused row is selected, and every other valid row is
                    // still collected.
                    if (Convert.ToDouble(workload) > (Convert.ToDouble(expecteduse) - Convert.ToDouble(accrued)))
                    {
                        if (bRight)
                        {
                            MainForm.Grid.SelectedRowIndex = i;
                            MainForm.Grid.FocusSelectedRowColumn("workload");
                        }
                        bRight = false;
                    }
                    else
                    {
                        // The three lists grow in step, so position n in each refers to the same
                        // row. rowid holds the row's index in the SaveData list, not a stored id.
                        // For example, rows 0 and 2 with ids 15 and 22 and workloads 10 and 5 give
                        // "0,2", "15,22" and "10,5".
                        rowIDs = rowIDs + i.ToString() + ",";
                        aFixedAssetsIDs = aFixedAssetsIDs + id + ",";
                        workLoads = workLoads + dictdata.GetValue<string>("workload") + ",";
                    }
                }
            }
            if (!bRight)
            {
                // The save runs inside the message's callback, so it happens only after the user
                // closes the message. The method returns at once afterwards so the second save
                // block below is not reached.
                string strInfo = "录入的工作量不能大于预计工作总量与已计提工作量之差。";
                // When a row is refused, the valid rows collected are still saved once the
                // message is closed. Only the refused rows are not sent.
                GraspMessageBox.Show(strInfo, () =>
                {
                    #region 保存工作量
                    // If every row was refused, nothing was collected and nothing is
                    // saved.
                    if (rowIDs == "")
                        return;
                    Carpa.Collections.IHashObject dictparam = new Carpa.Collections.HashObject();
                    dictparam["operatorid"] = UserInfo.UserID;
                    // Substring drops the trailing comma that each append leaves. This is safe
                    // because the empty check above guarantees at least one entry.
                    dictparam["rowid"] = rowIDs.Substring(0, rowIDs.Length - 1);
                    dictparam["fixedassetsid"] = aFixedAssetsIDs.Substring(0, aFixedAssetsIDs.Length - 1);
                    dictparam["workload"] = workLoads.Substring(0, workLoads.Length - 1);
                    // A null response ends the save with no message and leaves isChange unchanged.
                    var remsg = this.Service.SaveFixedWorkload(dictparam);
                    if (remsg == null)
                        return;
                    // An empty "@retmsg" is treated as success. Any other text is shown to the
                    // user as the failure reason, and the grid is left as it is.
                    string strret = remsg.GetValue<string>("@retmsg");
                    if (CustomString.Empty(strret))
                    {
                        // In this path isChange is cleared before either closing or reloading. In
                        // the all-valid path below it is cleared only when the form stays open.
                        isChange = false;
                        if (NeedClose)
                        {
                            MainForm.Close(true);
                            return;
                        }
                        else
                        {
                            int rowindex = MainForm.Grid.SelectedRowIndex;//选中行
                            int iOldPage = MainForm.Grid.Pager.PageIndex;
                            MainForm.Grid.Pager.RefreshPage(this.PageParams, iOldPage, () =>
                            {
                                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                            });
                        }
                        // Reached only when the form stays open, because the closing branch
                        // returns first. The message appears right after the reload is started.
                        GraspMessageBox.Show("工作量保存成功！");
                    }
                    else
                    {
                        GraspMessageBox.Show(strret);
                    }
                    #endregion
                });
                return;
            }
            #endregion

            #region 保存工作量
            // Reached only when no row was refused. A grid whose rows all have fixedassetsid "0"
            // produces empty lists, so nothing is sent and no message appears.
            if (rowIDs == "")
                return;
            Carpa.Collections.IHashObject dictparam1 = new Carpa.Collections.HashObject();
            dictparam1["operatorid"] = UserInfo.UserID;
            dictparam1["rowid"] = rowIDs.Substring(0, rowIDs.Length - 1);
            dictparam1["fixedassetsid"] = aFixedAssetsIDs.Substring(0, aFixedAssetsIDs.Length - 1);
            dictparam1["workload"] = workLoads.Substring(0, workLoads.Length - 1);
            var result = this.Service.SaveFixedWorkload(dictparam1);
            if (result == null)
                return;
            string retmsg = result.GetValue<string>("@retmsg");
            if (CustomString.Empty(retmsg))
            {
                if (NeedClose)
                {
                    MainForm.Close(true);
                    return;
                }
                else
                {
                    isChange = false;
                    int rowindex = MainForm.Grid.SelectedRowIndex;//选中行
                    int iOldPage = MainForm.Grid.Pager.PageIndex;
                    // The reload reuses the current PageParams and page index, then restores the
                    // row that was selected before saving.
                    MainForm.Grid.Pager.RefreshPage(this.PageParams, iOldPage, () =>
                    {
                        CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                    });
                }
                GraspMessageBox.Show("工作量保存成功！");
            }
            else
            {
                GraspMessageBox.Show(retmsg);
            }
            #endregion
        }

        /// <summary>
        /// Joins with a comma only when the existing string is non-empty, so ("", "5") gives "5"
        /// and ("5", "7") gives "5,7", with no leading or trailing comma.
        /// </summary>
        private string AppendStrValue(string str, string addStr)
        {
            if (!CustomString.Empty(str))
            {
                str += ",";
            }
            str += addStr;

            return str;
        }
        #endregion
    }
}
