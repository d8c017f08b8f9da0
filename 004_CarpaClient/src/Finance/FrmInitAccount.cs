/*
 * Shows the opening balance of each account in a tree grid and lets the user edit, view or import
 * those balances. InitPage adds the bottom buttons and the grid handlers, and AppendGridColumns
 * defines the columns. The buttons and a row double-click open modal dialogs whose Ok handlers
 * save data or reload the grid. The system value "iniover" equal to "0" is the state in which
 * editing and importing are allowed; any other value blocks them. The selected row index is kept
 * in PageParams across each data bind, so reloads keep the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Finance.Proxy;
namespace CarpaClient.Finance
{
    public class FrmInitAccount : TreeReportPage<FrmInitAccountServiceProxy>
    {
        #region InitPage
        protected override void InitPage()
        {
            // isEnable is true only when "iniover" reads "0". It gates just the change and import
            // buttons, so trial balance and the assist-detail view stay usable after setup is
            // finished.
            Boolean isEnable = SysData.GetSysData("iniover").ToString() == "0";

            Button uiChange = new Button();
            uiChange.Text = "修改期初";
            uiChange.Name = "ChangeInit";
            uiChange.Width = 65;
            uiChange.Click += new EventHandler(this.DoChangeInit);
            MainForm.Controls.Add(uiChange);
            MainForm.BottomLeft.Items.Add(uiChange);
            uiChange.IsEnabled = isEnable;

            Button uiWorkIn = new Button();
            uiWorkIn.Text = "业务引入";
            uiWorkIn.Name = "BtnWorkIn";
            uiWorkIn.Width = 65;
            uiWorkIn.Click += new EventHandler(this.DoBtnWorkIn);
            MainForm.Controls.Add(uiWorkIn);
            MainForm.BottomLeft.Items.Add(uiWorkIn);
            uiWorkIn.IsEnabled = isEnable;

            Button uiBalance = new Button();
            uiBalance.Text = "试算平衡";
            uiBalance.Name = "BtnBalance";
            uiBalance.Width = 65;
            uiBalance.Click += new EventHandler(this.DoBtnBalance);
            this.MainForm.Controls.Add(uiBalance);
            this.MainForm.BottomLeft.Items.Add(uiBalance);

            Button uiAssDetail = new Button();
            uiAssDetail.Text = "辅助核算详情";
            uiAssDetail.Name = "BtnAssDetail";
            uiAssDetail.Width = 100;
            uiAssDetail.Click += new EventHandler(this.DoBtnAssDetail);
            this.MainForm.Controls.Add(uiAssDetail);
            this.MainForm.BottomLeft.Items.Add(uiAssDetail);

            String title = "期初财务";
            Form.Title = title;
            // 设置打印的报表名称
            MainForm.PrintReport.ReportName = Form.Title.Trim();
            MainForm.PageTitle.Text = Form.Title;
            // 取消按钮
            MainForm.FindControl<Button>("Close").Text = "关闭(C)";
            // 类型字段
            MainForm.Grid.TypeIdField = "ftypeid";
            // A double-click goes to DoChangeInit, and the two bind handlers save and restore the
            // selected row around each reload.
            MainForm.Grid.RowDoubleClick += new EventHandler(this.DoRowDoubleClick);
            MainForm.Grid.BeforeDataBind += new EventHandler(this.BeforeDataBind);
            MainForm.Grid.AfterDataBind += new EventHandler(this.AfterDataBind);
			MainForm.Grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(Grid_CellRendering);
            MainForm.Grid.ShowFooter = false;
            //显示全部记录
            MainForm.Grid.PagerShowAll = true;
            // 表格属性
            MainForm.Grid.AllowHideColumn = false;
            MainForm.Grid.AllowDisplayNumberFormat = false;
            MainForm.Grid.AllowAddColumn = false;
            MainForm.Grid.AllowFrozen = false;
            uiChange.IsEnabled = SysData.GetSysData("iniover").ToString() == "0" ? true : false;
        }

        /// <summary>
        /// Colors the five amount columns red when the row's value is negative, with a missing
        /// value defaulting to 0 and staying uncolored. Together with AcTotalGetDisplayText, which
        /// prints the absolute value, a balance of -120.5 shows as 120.5 in red.
        /// </summary>
        void Grid_CellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            String DataField = e.Column.DataField;
            if (DataField == "ytotal" || DataField == "debit"
                || DataField == "credit" || DataField == "total" || DataField == "sytotal")
            {
                Double colValue = FormatData.GetHashObject<Double>(e.RowData as IHashObject, DataField, 0);
                if (colValue < 0)
                {
                    e.TextColor = "red";
                }
            }
        }
        #endregion

        #region AppendGridColumns
        protected override IList<Column> AppendGridColumns()
        {
            // Sorting is turned off so rows stay in the order they are bound.
            MainForm.Grid.AllowSort = false;

            IList<Column> columnList = new List<Column>();
            // The account column keys rows by ftypeid, which matches the TypeIdField set in
            // InitPage, and expands on ffullname.
            XWBaseInfoColumn xwBaseInfoColumn = (XWBaseInfoColumn)HHColumn.FtypeColumn("fusercode,ffullname", "", "ftypeid", true, true);
            xwBaseInfoColumn.RowExpandField = "ffullname";
            columnList.Add(xwBaseInfoColumn);

            //方向
            TextColumn textColumn = (TextColumn)HHColumn.TextColumn("方向", "fdc", true, true, HorizontalAlignment.Left, 0);
            textColumn.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.FDCGetDisplayText);
            columnList.Add(textColumn);
            //年初余额
            XWNumberColumn ytotalColumn = (XWNumberColumn)HHColumn.AcTotalColumn("年初余额", "ytotal", true, true);
            ytotalColumn.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.AcTotalGetDisplayText);
            columnList.Add(ytotalColumn);

            //累计借方
            XWNumberColumn debitColumn = (XWNumberColumn)HHColumn.AcTotalColumn("累计借方", "debit", true, true);
            debitColumn.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.AcTotalGetDisplayText);
            columnList.Add(debitColumn);
            //累计贷方
            XWNumberColumn creditColumn = (XWNumberColumn)HHColumn.AcTotalColumn("累计贷方", "credit", true, true);
            creditColumn.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.AcTotalGetDisplayText);
            columnList.Add(creditColumn);

            //期初余额
            XWNumberColumn totalColumn = (XWNumberColumn)HHColumn.AcTotalColumn("期初余额", "total", true, true);
            totalColumn.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.AcTotalGetDisplayText);
            columnList.Add(totalColumn);

            //损益累计发生
            XWNumberColumn sytotalColumn = (XWNumberColumn)HHColumn.AcTotalColumn("本年损益累计发生", "sytotal", true, true);
            sytotalColumn.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.AcTotalGetDisplayText);
            columnList.Add(sytotalColumn);

            // The print columns pass false as the third argument where the shown columns pass
            // true. No GetDisplayText handler is attached to them, so negatives keep their sign.
            columnList.Add(HHColumn.AcTotalColumn("打印年初余额", "printytotal", false, true));
            columnList.Add(HHColumn.AcTotalColumn("打印累计借方", "printdebit", false, true));
            columnList.Add(HHColumn.AcTotalColumn("打印累计贷方", "printcredit", false, true));
            columnList.Add(HHColumn.AcTotalColumn("打印期初余额", "printtotal", false, true));
            columnList.Add(HHColumn.AcTotalColumn("打印损益累计发生", "printsytotal", false, true));
            return columnList;
        }

        /// <summary>
        /// Any text other than "1", including empty text, is shown as credit.
        /// </summary>
        private void FDCGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            e.Text = e.Text == "1" ? "借" : "贷";
        }
        private void AcTotalGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Convert.ToDecimal turns a null value into 0, so empty cells keep their text. Only
            // negatives are rewritten without their sign, and the red color from
            // Grid_CellRendering marks them.
            Decimal colValue = Convert.ToDecimal(e.Value);
            if (colValue < 0)
            {
                e.Text = DecimalExt.toString(System.Math.Abs(colValue));
            }
        }
        #endregion

        //双击进入操作
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            DoChangeInit(sender, e);
        }

        private void BeforeDataBind(object sender, EventArgs e)
        {
            // SelectedRowIndex is negative when nothing is selected. It is clamped so the restore
            // in AfterDataBind selects the first row; for example, -1 is stored as 0.
            Int32 rowIndex = MainForm.Grid.SelectedRowIndex;
            PageParams["rowIndex"] = rowIndex < 0 ? 0 : rowIndex;
        }

        private void AfterDataBind(object sender, EventArgs e)
        {
            MainForm.Grid.SelectedRowIndex = PageParams.GetValue<Int32>("rowIndex", 0);
        }
        //修改期初
        internal void DoChangeInit(object sender, EventArgs e)
        {
            // The row check runs before the permission check because UpdateInit reads
            // SelectedRowData and calls GetValue on it.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            if (!LimitUtils.Limit(1408, CarpaServer.Common.Proxy.OperatorLimit.Modify, 1)) return;
            UpdateInit("Update");
        }
        //试算平衡
        internal void DoBtnBalance(object sender, EventArgs e)
        {
            // Trial balance opens modally with no parameters and checks neither permission nor
            // setup state here.
            FrmTryBalanceAction frmAction = new FrmTryBalanceAction();
            frmAction.ExecuteModal();
        }
        //业务引入
        internal void DoBtnWorkIn(object sender, EventArgs e)
        {
            // Import needs the same permission as editing, then unfinished setup, then every
            // business account mapped, checked in that order.
            if (!LimitUtils.Limit(1408, CarpaServer.Common.Proxy.OperatorLimit.Modify, 1)) return;
            Boolean isOver = SysData.GetSysData("iniover").ToString() == "0" ? false : true;
            UIUtils.CheckError(isOver, "系统期初建账已经完成，不能进行业务引入操作！");
            // CheckAtypeRelate returns its result directly, unlike the callback-based service
            // calls elsewhere on this page.
            isOver = CheckAtypeRelate();
            UIUtils.CheckError(!isOver, "存在未对照的业务科目，请完成科目对照设置！");
            Boolean hasData = false;
            // The scan stops at the first row with a nonzero year-start, debit, credit or opening
            // total; sytotal is not considered, and null rows are skipped.
            IList ftypeList = MainForm.Grid.DataSource;
            for (Int32 i = 0; i < ftypeList.Count; i++)
            {
                IHashObject rowObject = (HashObject)ftypeList[i];
                if (rowObject != null)
                {
                    Decimal ytotal = rowObject.GetValue<Decimal>("ytotal", 0);
                    Decimal debit = rowObject.GetValue<Decimal>("debit", 0);
                    Decimal credit = rowObject.GetValue<Decimal>("credit", 0);
                    Decimal total = rowObject.GetValue<Decimal>("total", 0);
                    isOver = ytotal != 0 || debit != 0 || credit != 0 || total != 0;
                    if (isOver)
                    {
                        hasData = true;
                        break;
                    }
                }
            }
            int WorkInFlag = 0;
            IHashObject FrmParas = new HashObject();
            // HasData is set only when some row has amounts, so on an empty ledger the type dialog
            // finds the key absent rather than 0.
            if (hasData)
            {
                FrmParas["HasData"] = 1;
            }
            FrmWorkInTypeAction typeAction = new FrmWorkInTypeAction();
            FrmParas.CopyTo(typeAction.PageParams);
            typeAction.Form.Ok += delegate
            {
                // The import runs only when the dialog set bWorkIn to 1; its WorkInFlag becomes
                // the cmode sent to WorkInAccount.
                if (typeAction.PageParams.GetValue<int>("bWorkIn") != 1) return;
                WorkInFlag = typeAction.PageParams.GetValue<int>("WorkInFlag");
                IHashObject ExecuteFlag = new HashObject();
                ExecuteFlag["cmode"] = WorkInFlag;
                Service.WorkInAccount(ExecuteFlag, result =>
                {
                    if(result == 0)
                    {
                        GraspMessageBox.Show("业务引入完成！");
                    }
                    // The grid reloads whatever the result code is; only result 0 shows the
                    // completion message.
                    MainForm.Grid.Pager.Refresh();
                });
            };
            typeAction.ExecuteModal();
        }
        private Boolean CheckAtypeRelate()
        {
            return Service.CheckAtypeRelate();
        }
        //辅助核算详情
        internal void DoBtnAssDetail(object sender, EventArgs e)
        {
            // Viewing assist detail shares UpdateInit with editing, and passing "View" is what
            // lets it pass the finished-setup check.
            UpdateInit("View");
        }
        private void UpdateInit(string cMode)
        {
            // Operator precedence makes this (isOver && cMode != "View"). With iniover "1", "View"
            // gives false and passes, while "Update" gives true and is blocked.
            Boolean isOver = SysData.GetSysData("iniover").ToString() == "0" ? false : true;
            isOver = isOver && cMode != "View" ? true : false;
            UIUtils.CheckError(isOver, "系统期初建账已经完成，不能修改！");

            IHashObject rowData = MainForm.Grid.SelectedRowData;
            String fTypeID = rowData.GetValue<string>("ftypeid", String.Empty);
            // Rows with a nonzero sonnum are treated as totals and are refused in both modes, with
            // the message chosen by cMode.
            isOver = rowData.GetValue<Int32>("sonnum", 0) != 0;
            String Message = cMode == "Update" ? "本行为合计值，不能直接修改！" : "本行为合计值，不能查看辅助核算详情！";
            UIUtils.CheckError(isOver, Message);

            Int32 rowIndex = MainForm.Grid.SelectedRowIndex;
            Double YTotal = (Double)rowData.GetValue<Double>("ytotal", 0);
            Double DbTotal = (Double)rowData.GetValue<Double>("debit", 0);
            Double CrTotal = (Double)rowData.GetValue<Double>("credit", 0);
            Double YETotal = (Double)rowData.GetValue<Double>("total", 0);
            // The direction and the three assist flags come from the cached ftype base info, not
            // from the grid row.
            string FDC = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", fTypeID, "fdc").ToString();
            string Notsy;
            string IsBType = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", fTypeID, "isbtype").ToString();
            string IsEType = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", fTypeID, "isetype").ToString();
            string IsDType = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", fTypeID, "isdtype").ToString();
            Notsy = "0";
            // Ids whose first five characters are "00005" are passed as IsNotSY "1"; all others
            // get "0".
            if (fTypeID.Substring(0, 5) == "00005") Notsy = "1";
            IHashObject FrmParas = new HashObject();
            FrmParas["ftypeid"] = fTypeID;
            FrmParas["ffullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", fTypeID, "ffullname").ToString();
            FrmParas["FDC"] = FDC;
            FrmParas["YTotal"] = YTotal;
            FrmParas["Debit"] = DbTotal;
            FrmParas["Credit"] = CrTotal;
            FrmParas["YETotal"] = YETotal;
            FrmParas["IsNotSY"] = Notsy;
            FrmParas["cMode"] = cMode;
            // Any assist flag equal to "1" sends the row to the assist dialog, which serves both
            // Update and View. Otherwise the plain dialog is used, and only Update is allowed.
            if (IsBType == "1" || IsEType == "1" || IsDType == "1")
            {
                FrmParas["IsBtype"] = IsBType;
                FrmParas["IsEtype"] = IsEType;
                FrmParas["IsDtype"] = IsDType;
                var action = new FrmUpdateInitAssAction();
                action.PageParams = FrmParas;
                action.Form.Ok += delegate
                {
                    // The dialog's returned values are copied into the selected row's data before
                    // the page reloads. The old selection index is restored once the reload
                    // callback runs.
                    action.PageParams.CopyTo(rowData);
                    IHashObject targetRowData = action.PageParams;
                    int oldRowIndex = MainForm.Grid.SelectedRowIndex;
                    MainForm.Grid.Pager.RefreshPage(PageParams, delegate
                        {
                            MainForm.Grid.SelectedRowIndex = oldRowIndex;
                        });
                    if (cMode == "Update")
                    {
                        //写系统操作日志
                        BusinessComm.WriteLog(Form.Title, "修改", "", 0);
                    }
                };
                
                action.ExecuteModal();
            }
            else
            {
                // Here the condition is the View case: an account without assist flags has no
                // detail to show.
                UIUtils.CheckError(cMode == "View", "该科目没有辅助核算详情！");
                var action = new FrmUpdateInitAction();
                action.PageParams = FrmParas;
                action.Form.Ok += delegate
                {
                    action.PageParams.CopyTo(rowData);
                    // SaveTypeInfo is the same object as action.PageParams, so these assignments
                    // also change the dialog's parameters. The opening total is read from the
                    // dialog's "yetotal" key and saved as "total", and the assist ids are blanked
                    // with isass 0.
                    IHashObject SaveTypeInfo = action.PageParams;
                    SaveTypeInfo["isass"] = 0;
                    SaveTypeInfo["ftypeid"] = fTypeID;
                    SaveTypeInfo["fdc"] = FDC;
                    SaveTypeInfo["ytotal"] = action.PageParams.GetValue<string>("ytotal");
                    SaveTypeInfo["debit"] = action.PageParams.GetValue<string>("debit");
                    SaveTypeInfo["credit"] = action.PageParams.GetValue<string>("credit");
                    SaveTypeInfo["total"] = action.PageParams.GetValue<string>("yetotal");
                    SaveTypeInfo["pltotal"] = 0;
                    SaveTypeInfo["btypeid"] = String.Empty;
                    SaveTypeInfo["etypeid"] = String.Empty;
                    SaveTypeInfo["dtypeid"] = String.Empty;
                    Service.ModifyFtype(SaveTypeInfo, delegate(Int32 result)
                    {
                        // Result codes -100, -5 and -10 are each paired with their own message;
                        // any other code goes straight to the page reload.
                        UIUtils.CheckError(result == -100, "系统已开账，不能进行期初建账！");
                        UIUtils.CheckError(result == -5, "会计科目已分类或删除，不能保存数据！");
                        UIUtils.CheckError(result == -10, "会计科目方向已改变，请关闭当前页面重新维护！");

                        int oldRowIndex = MainForm.Grid.SelectedRowIndex;
                        MainForm.Grid.Pager.RefreshPage(PageParams, delegate
                            {
                                MainForm.Grid.SelectedRowIndex = oldRowIndex;
                            });

                    });

                    // The log entry is written outside the ModifyFtype callback, so it does not
                    // check the save's result code.
                    if (cMode == "Update")
                    {
                        //写系统操作日志
                        BusinessComm.WriteLog(Form.Title, "修改", "", 0);
                    }
                };

                action.ExecuteModal();
            }
        }

        /// <summary>
        /// tempAtypeID names the key in data that holds the account id. The amount is read from
        /// "ttl00", and the period is fixed at "00".
        /// </summary>
        private void ModiInI(IHashObject data, String tempAtypeID)
        {
            IHashObject voucherEntry = new HashObject();
            voucherEntry["costmode"] = 0;
            voucherEntry["szatypeid"] = data.GetValue<string>(tempAtypeID);
            voucherEntry["szptypeid"] = String.Empty;
            voucherEntry["szbtypeid"] = String.Empty;
            voucherEntry["szetypeid"] = String.Empty;
            voucherEntry["szktypeid"] = String.Empty;
            voucherEntry["szperiod"] = "00";
            voucherEntry["dQty"] = 0;
            voucherEntry["dTotal"] = data.GetValue<string>("ttl00");
            voucherEntry["szBlockno"] = String.Empty;
            voucherEntry["szProdate"] = String.Empty;
            voucherEntry["nGoodsNo"] = 0;
            voucherEntry["dCostTotal"] = 0;
        }

        #region Security

        /// <summary>
        /// Page access is checked against 1408 with BusNew, while the edit and import handlers
        /// check the same number with Modify.
        /// </summary>
        public override Int32 Limit()
        {
            Int32 limit = 1408;
            limit = 1408;
            return limit;
        }

        public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            return CarpaServer.Common.Proxy.OperatorLimit.BusNew;
        }

        #endregion
    }
}
