/*
 * Lists either business documents or fixed-asset business records, chosen by the PullInType entry
 * of PageParams, and posts the checked rows to the server as accounting vouchers. PullInType 0
 * selects documents; other values take the fixed-asset branches wherever the code uses an else.
 * Both pull-in buttons follow the same path. They check the selection and run a period check
 * through IsPullIn and CopyStr, which leaves a period in fperiod. Comparing it with the system
 * AcPeriod decides whether to ask for a voucher date, kept in aVoucherDate. PullIn or AllPullIn
 * then walks the checked rows, asks on each failure and resumes from the next index.
 */
namespace CarpaClient.Report.finance {
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.BillRunner;
    using CarpaClient.Common;
    using CarpaClient.Report;
    using CarpaClient.Report.ReportPage;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClientScheme.Report;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
using CarpaServer.Report.finance.Proxy;

    // 凭证引入
    public class DocumentPullIn : ReportPage<DocumentPullInServiceProxy> {
        /// <summary>
        /// Stays true until the query dialog's Ok handler clears it, so InitPage wires grid events
        /// and builds the labels, dropdown and buttons only on the first call.
        /// </summary>
        private bool IsFirstLoad = true;                        //是否第一次加载
        /// <summary>
        /// Voucher date for the current pull-in run, as "yyyy-MM-dd" from the date dialog or empty.
        /// Every service call of the run sends it as "voucherdate".
        /// </summary>
        private string aVoucherDate = "";
        /// <summary>
        /// Group id of the current merge run, created only when AllPullIn starts at index 0, so
        /// that resumed calls stage rows under the same id.
        /// </summary>
        private string aDealGuid = "";
        int fperiod = 0;

        // 凭证引入类型
        private int PullInType {
            // Read on every access from PageParams, defaulting to 0, so a changed query condition
            // switches the mode without any other state.
            get {
                return FormatData.GetHashObject<int>(PageParams, "PullInType", 0);
            }
        }
        #region IReportPage 成员

        // 模块唯一ID
        public override int Limit() {
            // Passed as the module argument to LimitUtils.Limit at the start of both pull-in
            // handlers.
            return 1413;
        }

        // 返回 DataGrid 的列集合（不包含新增列的设置信息）。
        protected override IList<Column> AppendGridColumns() {
            //showAll
            MainForm.Grid.PagerShowAll = true;
            //模版ID
            MainForm.Grid.ConfigID = (this.PullInType == 0) ? 0x3f4 : 0x452;
            // The grid's columns are cleared and rebuilt for the current mode, so the two column
            // layouts never mix.
            MainForm.Grid.Columns.Clear();
            IList<Column> list = new List<Column>();
            // The checkbox column bound to "check" drives SelectedItems, which every pull-in,
            // period check and view-bill action reads.
            list.Add(HHColumn.MultSelectColumn(true, "选择", "check", true, false));
            if (PullInType == 0) // 单据
            {
                // Document-mode columns. The "total" column is handed to
                // ReportCommon.ReplaceToHide before each data bind in DoBeforeDataBind.
                list.Add(HHColumn.DateColumn("单据日期", "date", true, true));
                list.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left, 0));
                list.Add(HHColumn.VchTypeColumn("vfullname", "单据类型", "vchtype", true, true));
                list.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                list.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
                list.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
                list.Add(HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left, 0));
                list.Add(HHColumn.TextColumn("附加说明", "comment", true, true, HorizontalAlignment.Left, 0));
                list.Add(HHColumn.AcTotalColumn("金额", "total", true, true));
            } else // 固定资产
              {
                // Fixed-asset mode shows the operation date, business type, asset code and name,
                // and handler. The business type uses the same codes 167 to 171 that PullIn,
                // IsPullIn and GetFixedVchtypeName switch on.
                list.Add(HHColumn.DateColumn("操作日期", "date", true, true));

                // The dropdown only maps each fixedvchtype code to its display name and is
                // read-only, so the business type cannot be edited in the grid.
                list.Add(new DropDownColumn {
                    Caption = "业务类型",
                    DataField = "fixedvchtype",
                    ListItems = "167=固定资产增加,168=固定资产减少,169=固定资产减值准备,170=固定资产变更,171=固定资产折旧",
                    IsReadOnly = true
                });
                list.Add(HHColumn.TextColumn("固定资产编号", "fixedassetscode", true, true, HorizontalAlignment.Left, 0));
                list.Add(HHColumn.TextColumn("固定资产名称", "fixedassetsname", true, true, HorizontalAlignment.Left, 0));
                list.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
                // The summary row text is cleared for fixed assets. DoQueryClick sets it back to
                // "合计" when the mode returns to documents.
                MainForm.Grid.SummaryText = string.Empty;        //不显示合计
            }
            return list;
        }

        // 对当前报表页进行初始化设置
        protected override void InitPage() {
            // Unchecking rows must stay possible, so the grid is not read-only even though no cell
            // edit is saved.
            MainForm.Grid.IsReadOnly = false;
            MainForm.PageTitle.Text = MainForm.Title = "凭证引入";

            // Controls and handlers are created once. Later InitPage calls only adjust visibility
            // and captions below, so handlers are never attached twice.
            if (IsFirstLoad) {
                MainForm.Grid.BeforeDataBind += DoBeforeDataBind;
                // Double-click opens the bill only in document mode; ViewBill ignores it for fixed
                // assets.
                MainForm.Grid.RowDoubleClick += this.ViewBill;

                // Named "querytime" so DoQueryClick can find it and rewrite the range after a new
                // query.
                GraspLabel child = new GraspLabel {
                    Label = "查询时间:",
                    Name = "querytime",
                    Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("StartDate", string.Empty), PageParams.GetValue<string>("EndDate", string.Empty))
                };
                MainForm.SecondLeft.Items.Add(child);
                MainForm.Controls.Add(child);
                GraspLabel label5 = new GraspLabel {
                    Label = "往来单位:",
                    Width = 120.0,
                    Name = "querybtype"
                };
                // An empty or missing bfullname shows "全部单位" instead of a blank label; the handler
                // label below does the same with "全部职员".
                string str = PageParams.GetValue<string>("bfullname", string.Empty);
                label5.Text = string.IsNullOrEmpty(str) ? "全部单位" : str;
                MainForm.ThirdLeft.Items.Add(label5);
                MainForm.Controls.Add(label5);
                HPanel item = new HPanel {
                    Name = "ThirdLeftHPanel",
                    Width = 10.0
                };
                MainForm.ThirdLeft.Items.Add(item);
                GraspLabel label7 = new GraspLabel {
                    Label = "经手人:",
                    Name = "queryetype",
                    Width = 120.0
                };
                string str2 = PageParams.GetValue<string>("efullname", string.Empty);
                label7.Text = string.IsNullOrEmpty(str2) ? "全部职员" : str2;
                MainForm.ThirdLeft.Items.Add(label7);
                MainForm.Controls.Add(label7);
                // The document-type filter lists the "vchtype" entries of the server context. A
                // change writes the picked value into PageParams and reloads the grid through
                // DoVchTypeChange.
                DropDownEdit edit = new DropDownEdit {
                    Label = "单据类型",
                    Name = "VchType",
                    SelectedIndex = 0,
                    DataSource = (System.Collections.IEnumerable)base.ServerContext["vchtype"],
                    DataTextField = "vname",
                    DataValueField = "vchtype"
                };
                edit.Change += this.DoVchTypeChange;
                edit.DropDownStyle = DropDownStyle.DropDownList;
                MainForm.Controls.Add(edit);
                MainForm.ThirdRight.Items.Add(edit);
                // A vtypeid already in PageParams is preselected. Otherwise the dropdown keeps
                // index 0.
                if (!string.IsNullOrEmpty(PageParams.GetValue<string>("vtypeid", string.Empty))) {
                    edit.Value = PageParams.GetValue<string>("vtypeid", string.Empty);
                }

                //底部左工具栏按钮：查询条件、逐张引入凭证、合并引入凭证、全选、全消、反选、查看单据
                GraspButton button20 = new GraspButton {
                    Text = "查询条件",
                    Name = "Query"
                };
                button20.Click += this.DoQueryClick;
                MainForm.Controls.Add(button20);
                MainForm.BottomLeft.Items.Add(button20);
                GraspButton button = new GraspButton {
                    Text = "逐张引入凭证",
                    Name = "PullIn"
                };
                // One voucher per checked row, or per unique fixed-asset row in fixed-asset mode.
                button.Click += this.DoPullIn;
                button.Width = 85.0;
                MainForm.Controls.Add(button);
                MainForm.BottomLeft.Items.Add(button);
                GraspButton button2 = new GraspButton {
                    Text = "合并引入凭证",
                    Name = "AllPullIn"
                };
                button2.Width = 85.0;
                // All checked documents are merged into one voucher run; the button is hidden in
                // fixed-asset mode.
                button2.Click += this.DoAllPullIn;
                MainForm.Controls.Add(button2);
                MainForm.BottomLeft.Items.Add(button2);
                GraspButton button3 = new GraspButton {
                    Text = "全选",
                    Name = "AllSelect"
                };
                button3.Click += this.DoAllSelectClick;
                MainForm.Controls.Add(button3);
                MainForm.BottomLeft.Items.Add(button3);
                GraspButton button4 = new GraspButton {
                    Text = "全消",
                    Name = "AllCancle"
                };
                button4.Click += this.DoAllCancleClick;
                MainForm.Controls.Add(button4);
                MainForm.BottomLeft.Items.Add(button4);
                GraspButton button5 = new GraspButton {
                    Text = "反选",
                    Name = "Inverse"
                };
                button5.Click += this.DoInverseClick;
                MainForm.Controls.Add(button5);
                MainForm.BottomLeft.Items.Add(button5);
                GraspButton button6 = new GraspButton {
                    Text = "查看单据",
                    Name = "ShowBill"
                };
                button6.Click += this.ShowBill;
                MainForm.Controls.Add(button6);
                MainForm.BottomLeft.Items.Add(button6);
                (MainForm.Grid as XWGrid).AllowDisplayNumberFormat = false;
            }
            // Visibility and the pull-in caption are reapplied on every InitPage so a mode change
            // after a new query updates the toolbar. DoQueryClick repeats the same settings.
            if (PullInType == 0) {
                MainForm.FindControl<GraspButton>("AllPullIn").IsVisible = true;
                MainForm.FindControl<GraspButton>("ShowBill").IsVisible = true;
                MainForm.FindControl<GraspLabel>("querybtype").IsVisible = true;
                MainForm.FindControl<HPanel>("ThirdLeftHPanel").IsVisible = true;
                MainForm.FindControl<DropDownEdit>("VchType").IsVisible = true;
                MainForm.FindControl<GraspButton>("PullIn").Text = "逐张引入凭证";

            } else {
                MainForm.FindControl<GraspButton>("AllPullIn").IsVisible = false;
                MainForm.FindControl<GraspButton>("ShowBill").IsVisible = false;
                MainForm.FindControl<GraspLabel>("querybtype").IsVisible = false;
                MainForm.FindControl<HPanel>("ThirdLeftHPanel").IsVisible = false;
                MainForm.FindControl<DropDownEdit>("VchType").IsVisible = false;
                MainForm.FindControl<GraspButton>("PullIn").Text = "引入凭证";
            }


            // Only on later initialisations is the template reapplied, so the buttons show the
            // state set above.
            if (!IsFirstLoad) {
                //为了刷新按钮状态
                MainForm.Grid.OnApplyTemplate();
            }
        }
        #endregion

        /// <summary>
        /// The rights check runs first, then a silent return on an empty grid, then the selection
        /// and row checks, the period check and the voucher-date decision, in that order.
        /// </summary>
        private void DoPullIn(object sender, EventArgs e) {
            //模块指令码、系统指令类型、系统指令码
            LimitUtils.Limit(this.Limit(), OperatorLimit.View, 1);
            // An empty data source ends the click without a message.
            if (MainForm.Grid.DataSource.Count <= 0) {
                return;
            }
            // The message depends on the mode: documents or fixed-asset records.
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count < 1, PullInType == 0 ? "请选择需要进行凭证引入的单据！" : "请选择需要进行凭证引入的固定资产业务记录！");
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) {
                return;
            }
            // IsPullIn returns true when the checked rows span accounting periods. It also sets
            // fperiod as a side effect, which the next lines depend on.
            UIUtils.CheckError(this.IsPullIn(), "不支持跨期间引入，请重新选择引入条件！");
            // An empty AcPeriod is treated as "-1". Example: AcPeriod "" gives -1 and fperiod 0,
            // so 0 >= -1 skips the date dialog. AcPeriod "3" with fperiod 2 opens it. A
            // non-numeric value would make int.Parse throw.
            string str = SysData.GetSysData("AcPeriod").ToString();
            str = (str == "") ? "-1" : str;
            bool flag = this.fperiod >= int.Parse(str);
            // Resetting here stops a later click from reusing this period. IsPullIn can return
            // without calling CopyStr when nothing is collected, and fperiod would then keep its
            // old value.
            this.fperiod = 0;
            if (!flag) {
                // When the rows' period is before the system period, a voucher date is asked for.
                // The run starts only from the dialog's Ok handler, so this click returns without
                // posting.
                VoucherDateInputAction action = new VoucherDateInputAction();
                action.ExecuteModal();
                action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                    aVoucherDate = Convert.ToDateTime(action.Form.tDate.Date).ToString("yyyy-MM-dd");

                    // The date is kept until the next run sets or clears it, because later rows
                    // may run in confirm callbacks after this point.
                    PullIn(0);
                };
                return;
            }
            // The date is cleared before the run so it does not inherit an earlier one.
            aVoucherDate = "";
            PullIn(0);
        }

        /// <summary>
        /// Same gate as DoPullIn, but the selection message always names documents and the run goes
        /// through AllPullIn.
        /// </summary>
        private void DoAllPullIn(object sender, EventArgs e) {
            //模块指令码、系统指令类型、系统指令码
            LimitUtils.Limit(this.Limit(), OperatorLimit.View, 1);
            if (MainForm.Grid.DataSource.Count <= 0) {
                return;
            }
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count < 1, "请选择需要进行凭证引入的单据！");
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) {
                return;
            }
            UIUtils.CheckError(this.IsPullIn(), "不支持跨期间引入，请重新选择引入条件！");
            string str = SysData.GetSysData("AcPeriod").ToString();
            str = (str == "") ? "-1" : str;
            // Same comparison as in DoPullIn: the date dialog opens only when fperiod is below the
            // system AcPeriod, with "" counting as -1.
            bool flag = this.fperiod >= int.Parse(str);
            this.fperiod = 0;
            if (!flag) {
                VoucherDateInputAction action = new VoucherDateInputAction();
                action.ExecuteModal();
                action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                    aVoucherDate = Convert.ToDateTime(action.Form.tDate.Date).ToString("yyyy-MM-dd");
                    AllPullIn(0);
                  
                };
                return;
            }
            // Without the dialog, the merge run posts with an empty voucher date.
            aVoucherDate = "";
            AllPullIn(0);
          
        }

        /// <summary>
        /// 逐张引入凭证
        /// </summary>
        public void PullIn(int k, int PullCount = 0) {
            // k is the index to start from and PullCount the number of rows posted so far. Both
            // carry over when a failure prompt resumes the run. The checked rows are read again on
            // each call, so a resume expects the selection to be unchanged.
            IList selectList = MainForm.Grid.SelectedItems;


            List<string> FixedAssetsIdList = new List<string>();
            // For k = 0 nothing is added. For k = 3 the keys of rows 0 to 2 are rebuilt. In
            // document mode the list is filled but never read.
            for (int j = 0; j < k; j++) {
                IHashObject doneRow = (IHashObject)selectList[j];
                string doneKey = doneRow.GetValue<int>("vchcode") + "," + doneRow.GetValue<int>("fixedvchtype");
                if (!FixedAssetsIdList.Contains(doneKey)) {
                    FixedAssetsIdList.Add(doneKey);
                }
            }
            // Every failure shows a confirmation and returns at once, so the captured loop
            // variable still holds the failed row's index. "Continue" calls PullIn(i + 1,
            // PullCount) to go on with the next row.
            for (int i = k; i < selectList.Count; i++) {
                IHashObject rowData = (IHashObject)selectList[i];
                int vchcode = rowData.GetValue<int>("vchcode");
                int vchtype = rowData.GetValue<int>("vchtype");
                if (PullInType == 0) {
                    string number = rowData.GetValue<string>("number");
                    // The server check fails when no record comes back or the record is reversed.
                    // The user may skip the row.
                    if (!IsCanPullIn(vchcode, vchtype)) {
                        GraspMessageBox.Confirm(
                            "单据【" + number + "】引入失败,原因：单据已被红冲或者被删除。是否继续？",
                            delegate(bool ok) {
                                if (ok) {
                                    this.PullIn(i + 1, PullCount);
                                }
                            }
                        );
                        return;
                    }
                    // One voucher per document: CovAcData gets the document keys, the current
                    // user, the run's voucher date and an empty atypeid.
                    IHashObject pdata = new HashObject();
                    pdata["vchtype"] = vchtype;
                    pdata["vchcode"] = vchcode;
                    pdata["operatorid"] = CarpaClient.UserInfo.UserID;
                    pdata["voucherdate"] = aVoucherDate;
                    pdata["atypeid"] = "";
                    int result = base.Service.CovAcData(pdata);
                    // Known result codes map to a reason. Any other nonzero code still fails the
                    // row, but with an empty reason. Example: -309 gives "生成会计凭证无对应的凭证类型。".
                    if (result != 0) {
                        string str4 = "";
                        switch (result) {
                            case -701:
                                str4 = "凭证日期在本年开始日期之前。";
                                break;

                            case -309:
                                str4 = "生成会计凭证无对应的凭证类型。";
                                break;

                            case 308:
                                str4 = "业务科目中存在无对应的会计科目，请到【业务科目-财务科目对照表】中设置，再重新引入。";
                                break;

                            case -1:
                                str4 = "数据库操作失败。";
                                break;

                            case -2:
                                str4 = "操作员不存在。";
                                break;
                        }
                        // Choosing not to continue ends the run here. The completion message and
                        // grid reload are skipped, even if earlier rows were posted.
                        GraspMessageBox.Confirm(
                            "单据【" + number + "】引入失败,原因：" + str4 + "是否继续？",
                            delegate(bool ok) {
                                if (ok) {
                                    this.PullIn(i + 1, PullCount);
                                }
                            });
                        return;
                    }
                    // Counts posted documents only. Skipped or failed rows do not reach this line.
                    PullCount++;
                } else {
                    //固定资产以类型单据名称+真实单据编号搞重复（后台设计问题）
                    int fixedvchtype = rowData.GetValue<int>("fixedvchtype");
                    // Fixed-asset rows repeat the same vchcode and business type, so the pair is
                    // used as a key and each pair is posted once per run. A resumed call refills
                    // the list from the rows before k, so pairs seen before a failure are kept.
                    if (!FixedAssetsIdList.Contains(vchcode + "," + fixedvchtype)) {

                        FixedAssetsIdList.Add(vchcode + "," + fixedvchtype);

                        // Used only in the failure message, with an empty default.
                        string fixedassetsName = rowData.GetValue<string>("fixedassetsname", string.Empty);
                        // Common fixed-asset parameters: the business type, an empty retmsg,
                        // pvchcode 0, onlyfinance 1, cmode "A" and the run's voucher date.
                        IHashObject parObj = new HashObject();
                        parObj["fixedvchtype"] = rowData.GetValue<int>("fixedvchtype");
                        parObj["retmsg"] = string.Empty;
                        parObj["pvchcode"] = 0;
                        parObj["onlyfinance"] = 1;
                        parObj["cmode"] = "A";
                        parObj["voucherdate"] = aVoucherDate;
                        // vchcode goes under a key that depends on the business type, with that
                        // type's "old" fields blanked or zeroed. Type 171 passes only
                        // "FixedVchcode". A type outside 167 to 171 sends no id key.
                        switch (fixedvchtype) {
                            case 167:
                                parObj["fixedassetsid"] = vchcode;
                                parObj["olddate"] = string.Empty;
                                parObj["oldfixedchangetypeid"] = string.Empty;
                                parObj["oldoriginalvalue"] = 0;
                                parObj["oldaccumulatedepreciation"] = 0;
                                parObj["oldimpairment"] = 0;
                                break;

                            case 168:
                                parObj["fixedminusid"] = vchcode;
                                parObj["olddate"] = string.Empty;
                                parObj["oldfixedassetsid"] = 0;
                                parObj["oldfixedchangetypeid"] = string.Empty;
                                break;

                            case 169:
                                parObj["fixedimpairmentid"] = vchcode;
                                parObj["olddate"] = string.Empty;
                                parObj["oldimpairment"] = 0;
                                parObj["oldotherftypeid"] = string.Empty;
                                parObj["oldotheratypeid"] = string.Empty;
                                break;

                            case 170:
                                parObj["fixedchangeid"] = vchcode;
                                parObj["olddate"] = string.Empty;
                                parObj["oldoriginalvalue"] = 0;
                                break;

                            case 171: //固定资产折旧
                                parObj["FixedVchcode"] = vchcode;


                                break;
                        }
                        // Failure is a nonzero "result". Its reason comes from "@retmsg",
                        // defaulting to empty.
                        IHashObject hashObj = base.Service.PullInFixed(parObj);
                        if (FormatData.GetHashObject<int>(hashObj, "result") != 0) {
                            string msg = hashObj.GetValue<string>("@retmsg", string.Empty);
                            // The message names the business type through GetFixedVchtypeName and
                            // the asset name.
                            GraspMessageBox.Confirm(
                            this.GetFixedVchtypeName(fixedvchtype) + "【" + fixedassetsName + "】引入失败,原因：" + msg + "是否继续？",
                            delegate(bool ok) {
                                if (ok) {
                                    this.PullIn(i + 1, PullCount);
                                }
                            });
                            return;
                        }
                        // Counted once per unique vchcode and business-type pair, since duplicate
                        // pairs are skipped without a call.
                        PullCount++;
                    }
                }
            }
            // The completion message and reload appear only when at least one row was posted in
            // this run, resumed calls included.
            if (PullCount > 0) {
                GraspMessageBox.Show("引入完成！", delegate() {
                    this.LoadBrGridData("");
                });
            }
        }

        /// <summary>
        /// 固定资产业务类型名称
        /// </summary>
        /// <param name="FixedVchtype">业务类型</param>
        /// <returns>名称</returns>
        private string GetFixedVchtypeName(int FixedVchtype) {
            // Returns the display name for codes 167 to 171 and an empty string for any other
            // code.
            string fixedVchtypeNanme = string.Empty;
            switch (FixedVchtype) {

                case 167:
                    fixedVchtypeNanme = "固定资产增加";
                    break;

                case 168:
                    fixedVchtypeNanme = "固定资产减少";
                    break;

                case 169:
                    fixedVchtypeNanme = "固定资产减值准备";
                    break;

                case 170:
                    fixedVchtypeNanme = "固定资产变更";
                    break;

                case 171: //固定资产折旧
                    fixedVchtypeNanme = "固定资产折旧";
                    break;
            }
            return fixedVchtypeNanme;

        }
        /// <summary>
        /// 合并引入凭证
        /// </summary>
        public void AllPullIn(int k, int PullCount = 0) {
            // Merging has two phases. Each checked row is staged with AllCovAcData under one deal
            // GUID, then a single CountCovAcData call builds the merged voucher from that group.
            IList selectList = MainForm.Grid.SelectedItems;
            // The current user id is sent as both the dealing operator and the operator of every
            // staged row.
            string etypeid = CarpaClient.UserInfo.UserID;
            // One GUID groups every row of this merge run on the server. A resumed call after a
            // failure reuses the GUID of its run, so all staged rows fall into one group.
            if (k == 0) {
                aDealGuid = Guid.NewGuid().ToString();
            }
            string dealguid = aDealGuid;
            for (int i = k; i < selectList.Count; i++) {
                IHashObject rowData = (IHashObject)selectList[i];
                string number = rowData.GetValue<string>("number");
                int vchcode = rowData.GetValue<int>("vchcode");
                int vchtype = rowData.GetValue<int>("vchtype");
                // A missing or reversed document can be skipped. The resumed call keeps the same
                // GUID because k is not 0.
                if (!IsCanPullIn(vchcode, vchtype)) {
                    GraspMessageBox.Confirm(
                        "单据【" + number + "】引入失败,原因：单据已被红冲或者被删除。是否继续？",
                        delegate(bool ok) {
                            if (ok) {
                                this.AllPullIn(i + 1, PullCount);
                            }
                        }
                    );
                    return;
                }
                // Each staged row carries the group keys dealoperid and dealguid together with the
                // document keys and the run's voucher date.
                IHashObject pdata = new HashObject();
                pdata["dealoperid"] = etypeid;
                pdata["dealguid"] = dealguid;
                pdata["vchtype"] = vchtype;
                pdata["vchcode"] = vchcode;
                pdata["operatorid"] = CarpaClient.UserInfo.UserID;
                pdata["voucherdate"] = this.aVoucherDate;
                pdata["atypeid"] = "";
                int result = base.Service.AllCovAcData(pdata);
                // Per-row codes map to reasons as in PullIn. An unlisted nonzero code leaves the
                // reason empty.
                if (result != 0) {
                    string str4 = "";
                    switch (result) {
                        case -701:
                            str4 = "凭证日期在本月开始日期之前。";
                            break;

                        case -309:
                            str4 = "生成会计凭证无对应的凭证类型。";
                            break;

                        case 308:
                            str4 = "业务科目中存在无对应的会计科目，请到【业务科目-财务科目对照表】中设置，再重新引入。";
                            break;

                        case -1:
                            str4 = "数据库操作失败。";
                            break;

                        case -2:
                            str4 = "操作员不存在。";
                            break;
                    }
                    // Declining the prompt ends the run before the merge step, so CountCovAcData
                    // is not called for rows staged so far.
                    GraspMessageBox.Confirm(
                        "单据【" + number + "】引入失败,原因：" + str4 + "是否继续？",
                        delegate(bool ok) {
                            if (ok) {
                                this.AllPullIn(i + 1, PullCount);
                            }
                        }
                    );
                    return;
                }
                // Counts staged rows. Only a count above zero triggers the merge below.
                PullCount++;
            }
            // The merge call identifies the group by operator and GUID and also sends the handler
            // id and the login date.
            if (PullCount > 0) {
                IHashObject pdata = new HashObject();
                pdata["dealoperid"] = etypeid;
                pdata["dealguid"] = dealguid;
                pdata["etypeid"] = CarpaClient.UserInfo.UserID;
                pdata["logindate"] = CarpaClient.UserInfo.LoginDate;
                int num = base.Service.CountCovAcData(pdata);
                // Every nonzero merge result shows a failure. Codes other than -309 and -3 fall to
                // the database-failure text. Both success and failure reload the grid after the
                // message.
                if (num != 0) {
                    string str3 = "";
                    switch (num) {
                        case -309:
                            str3 = "生成会计凭证无对应的凭证类型。";
                            break;

                        case -1:
                            str3 = "数据库操作失败。";
                            break;

                        case -3:
                            str3 = "合并后凭证无数据，不能生成凭证！请重新选择合并引入条件。";
                            break;

                        default:
                            str3 = "数据库操作失败。";
                            break;
                    }
                    GraspMessageBox.Show(
                        "单据引入失败,原因：" + str3, delegate() {
                            this.LoadBrGridData("");
                        });
                    return;
                }
                GraspMessageBox.Show("引入完成！", delegate() {
                    this.LoadBrGridData("");
                });
            }
        }

        /// <summary>
        /// 检查所选记录是否跨会计期间
        /// </summary>
        public bool IsPullIn() {
            // Collects comma-terminated vchcode lists by type. Example: documents 12 (vchtype 11)
            // and 30 (vchtype 7) give str1 "12," and str2 "30,". Types 7 and 8 go to str2, 160 to
            // str3, and all others to str1. Fixed-asset codes 167 to 171 each have their own list,
            // and rows of other codes are not collected.
            StringBuilder str1 = new StringBuilder();
            StringBuilder str2 = new StringBuilder();
            StringBuilder str3 = new StringBuilder();

            StringBuilder fixedAdd = new StringBuilder();
            StringBuilder fixedMinus = new StringBuilder();
            StringBuilder fixedImpairment = new StringBuilder();
            StringBuilder fixedChange = new StringBuilder();
            StringBuilder fixedDepreciation = new StringBuilder();
            foreach (IHashObject rowData in MainForm.Grid.SelectedItems) {
                if (PullInType == 0) {
                    switch (rowData.GetValue<int>("vchtype")) {
                        case 7:
                        case 8:
                            str2.Append(rowData.GetValue<int>("vchcode") + ",");
                            break;

                        case 160:
                            str3.Append(rowData.GetValue<int>("vchcode") + ",");
                            break;

                        default:
                            str1.Append(rowData.GetValue<int>("vchcode") + ",");
                            break;
                    }
                } else {
                    int fixedVchtype = rowData.GetValue<int>("fixedvchtype");
                    switch (fixedVchtype) {

                        case 167:
                            fixedAdd.Append(rowData.GetValue<int>("vchcode") + ",");
                            break;

                        case 168:
                            fixedMinus.Append(rowData.GetValue<int>("vchcode") + ",");
                            break;

                        case 169:
                            fixedImpairment.Append(rowData.GetValue<int>("vchcode") + ",");
                            break;

                        case 170:
                            fixedChange.Append(rowData.GetValue<int>("vchcode") + ",");
                            break;

                        case 171: //固定资产折旧
                            fixedDepreciation.Append(rowData.GetValue<int>("vchcode") + ",");
                            break;

                    }
                }
                // Once the lists reach 3000 characters, they are checked in batches to keep each
                // request bounded. The document branch adds str2 twice and never str3, so str3
                // does not count toward the threshold. A batch that spans periods stops the scan
                // and returns true.
                if ((PullInType == 0 && (str1.Length + str2.Length + str2.Length) >= 3000) || (PullInType == 1 && (fixedAdd.Length + fixedMinus.Length + fixedImpairment.Length + fixedChange.Length + fixedDepreciation.Length) >= 3000)) {
                    // A batch that passes its check is cleared and the scan goes on, so each
                    // request only carries rows since the last flush.
                    if (PullInType == 0) {
                        if (this.CopyStr(str1.ToString(), str2.ToString(), str3.ToString())) {
                            str1.Clear();
                            str2.Clear();
                            str3.Clear();
                            return true;
                        }
                        str1.Clear();
                        str2.Clear();
                        str3.Clear();
                    } else {
                        if (this.CopyStr(fixedAdd.ToString(), fixedMinus.ToString(), fixedImpairment.ToString(), fixedChange.ToString(), fixedDepreciation.ToString())) {
                            fixedAdd.Clear();
                            fixedMinus.Clear();
                            fixedImpairment.Clear();
                            fixedChange.Clear();
                            fixedDepreciation.Clear();
                            return true;
                        }

                        fixedAdd.Clear();
                        fixedMinus.Clear();
                        fixedImpairment.Clear();
                        fixedChange.Clear();
                        fixedDepreciation.Clear();
                    }

                }
            }
            // When the last batch has just been flushed, every batch passed its check and
            // nothing is left to check.
            if ((PullInType == 0 && (str2.ToString() == "" && str3.ToString() == "" && str1.ToString() == "")) || (PullInType == 1 && fixedAdd.ToString() == "" && fixedMinus.ToString() == "" && fixedImpairment.ToString() == "" && fixedChange.ToString() == "" && fixedDepreciation.ToString() == "")) {
                // Nothing left to check returns false, meaning no period crossing. In this case
                // CopyStr is not called and fperiod is not set.
                return false;
            }
            // The remaining rows form the last batch, and its CopyStr result is the method's
            // answer.
            bool flag = false;
            if (PullInType == 0) {
                flag = this.CopyStr(str1.ToString(), str2.ToString(), str3.ToString());
                str1.Clear();
                str2.Clear();
                str3.Clear();

            } else {
                flag = this.CopyStr(fixedAdd.ToString(), fixedMinus.ToString(), fixedImpairment.ToString(), fixedChange.ToString(), fixedDepreciation.ToString());
                fixedAdd.Clear();
                fixedMinus.Clear();
                fixedImpairment.Clear();
                fixedChange.Clear();
                fixedDepreciation.Clear();
            }
            return flag;
        }

        /// <summary>
        /// 检查会计期间
        /// </summary>
        public bool CopyStr(string str1, string str2, string str3, string str4 = "", string str5 = "") {
            // Sends the collected lists to the server's period check and returns true only when
            // the result is -1, which the callers treat as a cross-period selection. It also
            // stores the returned period in fperiod.
            IHashObject obj2 = new HashObject();
            IHashObject hashObj = new HashObject();

            if (PullInType == 0) {
                obj2["logdate"] = CarpaClient.UserInfo.LoginDate;
                // Each list loses its trailing comma before sending: "12,30," becomes "12,30". An
                // empty list stays "".
                obj2["ndxvchcodes"] = (str1 == "") ? "" : str1.Substring(0, str1.Length - 1);
                obj2["ordvchcodes"] = (str2 == "") ? "" : str2.Substring(0, str2.Length - 1);
                obj2["isordvchcodes"] = (str3 == "") ? "" : str3.Substring(0, str3.Length - 1);
                // fperiod is sent empty; the period comes back under "@fperiod".
                obj2["fperiod"] = "";
                hashObj = base.Service.CheckPullInPeriod(obj2);

            } else {
                obj2["fixedAdd"] = (str1 == "") ? "" : str1.Substring(0, str1.Length - 1);
                obj2["fixedMinus"] = (str2 == "") ? "" : str2.Substring(0, str2.Length - 1);
                obj2["fixedImpairment"] = (str3 == "") ? "" : str3.Substring(0, str3.Length - 1);
                obj2["fixedChange"] = (str4 == "") ? "" : str4.Substring(0, str4.Length - 1);
                obj2["fixedDepreciation"] = (str5 == "") ? "" : str5.Substring(0, str5.Length - 1);
                obj2["fperiod"] = "";
                hashObj = base.Service.CheckFixedPullInPeriod(obj2);
            }

            // A missing "@fperiod" reads as 0, which opens the date dialog whenever AcPeriod is 0
            // or higher.
            this.fperiod = hashObj.GetValue<int>("@fperiod", 0);
            int num = hashObj.GetValue<int>("result", 0);
            if (PullInType == 0) {
                // Result -2 means the selected records no longer exist. The grid is reloaded
                // before the error so the list no longer shows them.
                if (num == -2) {
                    this.LoadBrGridData("");
                    UIUtils.CheckError(true, "所选单据不存在,可能已经被删除！");
                }
            } else if (num == -2) {
                this.LoadBrGridData("");
                UIUtils.CheckError(true, "所选择的记录不存在，可能被删除！");
            }
            // Any result other than -1, including 0 and -2, counts as no period crossing.
            return (num == -1);
        }

        /// <summary>
        /// 检查单据是否可以引入
        /// </summary>
        /// <param name="vchcode">单据编码</param>
        /// <param name="vchtype">单据类型</param>
        /// <returns></returns>
        public bool IsCanPullIn(int vchcode, int vchtype) {
            // True only when the server returns at least one record and the first record's
            // "redold" is present and not "T". An empty list, or a missing field, which defaults
            // to "T", gives false.
            IList list = base.Service.IsCanPullIn(vchcode, vchtype);
            if (list.Count <= 0) {
                return false;
            }
            IHashObject obj2 = (IHashObject)list[0];
            if (obj2.GetValue<string>("redold", "T") == "T") {
                return false;
            }
            return true;
        }

        // 反选
        private void DoInverseClick(object sender, EventArgs e) {
            // Does nothing when the grid has no data. Otherwise it flips the checkbox of each row
            // up to RowCount.
            if (MainForm.Grid.SaveData().Count == 0) {
                return;
            }
            for (int i = 0; i < MainForm.Grid.RowCount; i++) {
                MainForm.Grid.SetRowSelected(i, !MainForm.Grid.GetRowSelected(i));
            }
        }

        // 全消
        private void DoAllCancleClick(object sender, EventArgs e) {
            CheckedRow(false);
        }

        // 查看单据
        private void ShowBill(object sender, EventArgs e) {
            // Viewing needs exactly one checked row, and it is taken from SelectedItems, not the
            // current row.
            if (MainForm.Grid.DataSource.Count <= 0) {
                return;
            }
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count < 1, "请勾选要查看的单据！");
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count > 1, "每次只能选择一张单据查看！");
            // The row is read from SelectedItems, the checked row, and its bill is shown.
            IHashObject gridRow = (IHashObject)MainForm.Grid.SelectedItems[0];
            // A null row or one with at most one field is treated as nothing checked.
            UIUtils.CheckError(((gridRow == null) || (gridRow.Count <= 1)), "请勾选要查看的单据！");
            // A current row must also exist, even though the bill shown is the checked one.
            if (this.MainForm.Grid.SelectedRowIndex == -1) {
                return;
            }
            ShowBillHelper.ShowBill(gridRow, BillOpenState.View, null);
        }

        // 双击查看单据
        internal void ViewBill(object serder, EventArgs e) {

            // Only document rows open a bill. Here the current row under the cursor is used, not
            // the checked rows.
            if (PullInType == 0) {
                if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) {
                    return;
                }
                IHashObject rowData = this.MainForm.Grid.SelectedRowData;
                if ((rowData == null) || (rowData.Count <= 1)) {
                    return;
                }
                ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.View, null);
            }

        }

        // 全选
        private void DoAllSelectClick(object sender, EventArgs e) {
            CheckedRow(true);
        }

        // 全选、全消
        private void CheckedRow(bool selected) {
            // Shared by select-all and clear-all. It does nothing on an empty grid and otherwise
            // sets every row to the same state.
            if (MainForm.Grid.SaveData().Count == 0) {
                return;
            }
            for (int i = 0; i < MainForm.Grid.RowCount; i++) {
                MainForm.Grid.SetRowSelected(i, selected);
            }
        }

        // 查询
        private void DoQueryClick(object sender, EventArgs e) {
            // The query dialog's result keys overwrite the matching PageParams entries, so
            // PullInType and the filters take effect on the next read.
            DocumentPullInCondAction action = new DocumentPullInCondAction();
            action.Form.Ok += delegate {
                //更改查询条件保留行
                foreach (string key in action.result.Keys) {
                    PageParams[key] = action.result[key];
                }
                // The row and page are captured before the refresh so the reload can return to
                // them.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                //重新加载GRID数据源
                IsFirstLoad = false;
                MainForm.Refresh();//改变查询条件时重新初始化列信息
                MainForm.FormPanle.Render();
                //改变最新的日期、往来单位和职员
                MainForm.Grid.Pager.RefreshPage(action.result, pageIndex, () => {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                MainForm.FindControl<GraspLabel>("querytime").Text = string.Format("{0} 至 {1}", action.result.GetValue<string>("StartDate", string.Empty), action.result.GetValue<string>("EndDate", string.Empty));
                string str = action.result.GetValue<string>("bfullname", string.Empty);
                MainForm.FindControl<GraspLabel>("querybtype").Text = string.IsNullOrEmpty(str) ? "全部单位" : str;
                string str2 = action.result.GetValue<string>("efullname", string.Empty);
                MainForm.FindControl<GraspLabel>("queryetype").Text = string.IsNullOrEmpty(str2) ? "全部职员" : str2;



                // An empty vtypeid resets the type filter to its first entry instead of keeping
                // the old choice.
                if (!string.IsNullOrEmpty(action.result.GetValue<string>("vtypeid", string.Empty))) {
                    MainForm.FindControl<DropDownEdit>("VchType").Value = action.result.GetValue<string>("vtypeid", string.Empty);
                } else {
                    MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex = 0;
                }
                // Mirrors InitPage so a mode change from the query dialog updates the toolbar at
                // once.
                if (PullInType == 0) {
                    MainForm.FindControl<GraspButton>("AllPullIn").IsVisible = true;
                    MainForm.FindControl<GraspButton>("ShowBill").IsVisible = true;
                    MainForm.FindControl<GraspLabel>("querybtype").IsVisible = true;
                    MainForm.FindControl<HPanel>("ThirdLeftHPanel").IsVisible = true;
                    MainForm.FindControl<DropDownEdit>("VchType").IsVisible = true;
                    MainForm.FindControl<GraspButton>("PullIn").Text = "逐张引入凭证";

                } else {
                    MainForm.FindControl<GraspButton>("AllPullIn").IsVisible = false;
                    MainForm.FindControl<GraspButton>("ShowBill").IsVisible = false;
                    MainForm.FindControl<GraspLabel>("querybtype").IsVisible = false;
                    MainForm.FindControl<HPanel>("ThirdLeftHPanel").IsVisible = false;
                    MainForm.FindControl<DropDownEdit>("VchType").IsVisible = false;
                    MainForm.FindControl<GraspButton>("PullIn").Text = "引入凭证";
                }

                // Document mode gets the "合计" summary back. Fixed-asset mode keeps it blank,
                // matching AppendGridColumns.
                MainForm.Grid.SummaryText = PullInType == 0 ? "合计" : string.Empty;  //合计
            };
            // The Ok handler is attached before the dialog opens, so the first confirmation
            // already updates the page.
            action.ExecuteModal();
        }

        // 切换单据类型
        private void DoVchTypeChange(object sender, EventArgs e) {
            // The chosen type is stored in PageParams so the reload and later queries filter by
            // it. The control's name is passed so focus returns to the dropdown.
            PageParams["vtypeid"] = MainForm.FindControl<DropDownEdit>("VchType").Value;
            LoadBrGridData("VchType");
        }


        /// <summary>
        /// Reloads the current page with PageParams and then selects the previous row again. A
        /// non-empty controlName focuses the named dropdown afterwards; only "VchType" is passed in
        /// this page.
        /// </summary>
        public void LoadBrGridData(string controlName = "") {
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => {
                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                if (controlName != string.Empty) {
                    (MainForm.FindControl<DropDownEdit>(controlName)).Focus();

                }
            });
        }


        internal void DoBeforeDataBind(object sender, EventArgs e) {
            // Runs before each data bind and passes the "total" column to
            // ReportCommon.ReplaceToHide.
            CarpaClient.Common.ReportCommon.ReplaceToHide(MainForm.Grid, new string[] { "total" });
        }
    }
}
