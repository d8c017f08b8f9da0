/*
 * Shows a per-bill settlement report in a grid. InitPage adds drop-downs for bill type, voucher
 * type and completion, plus query and view buttons; each filter change writes one key into
 * PageParams and reruns Service.DoQuery. After every bind, DoGridAfterDataBind keeps the bound
 * rows in the list field and marks rows with subcount > 0 as expandable. Expanding a row fetches
 * its detail rows and splices them in under it, and collapsing removes them. Detail rows carry an
 * expandvchcode key, which the grid footer and the printed total use to leave them out.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClient.BillRunner;
using CarpaServer.Report.Proxy;
using System.Collections.Generic;
using System.Collections;
using CarpaClientScheme.Input;


namespace CarpaClient.Report
{
    public class AccordBillBalance : BaseReportPage<AccordBillBalanceServiceProxy>
    {
        /// <summary>
        /// Holds the rows the grid currently shows. It is taken from the grid's DataSource after
        /// each bind and replaced by the spliced list on expand. It is null until the first bind,
        /// so the toggle handler depends on a bind having happened.
        /// </summary>
        IList list;
        /// <summary>
        /// Index of the last expanded or collapsed row, which DoGridAfterDataBind re-selects after
        /// the grid is rebound. It starts at 0, so the first bind selects the first row.
        /// </summary>
        int rowindex = 0;
        /// <summary>
        /// Pairs of bill type code and display name, filled by the constructor; InitPage turns each
        /// kept pair into a drop-down item.
        /// </summary>
        string[,] AUDIT_BILLS;
        public override int Limit()
        {
            return 274;
        }

        /// <summary>
        /// Sorting is turned off because detail rows sit directly under their parent by position.
        /// The columns created with false as the last argument hold btypeid, vchtype, vchcode,
        /// lsfee, feeflag and subcount, which the expand and view handlers read back from row data.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            ((DataGrid)MainForm.Grid).AllowSort = false;
            IList<Column> list = new List<Column>();
            list.Add(HHColumn.TextColumn("往来单位ID", "btypeid", false));
            list.Add(HHColumn.TextColumn("单据类型", "vchname"));
            list.Add(HHColumn.TextColumn("单据类型ID", "vchtype", false));

            list.Add(HHColumn.TextColumn("票据类型", "billtype", false));
            list.Add(HHColumn.TextColumn("单据编号", "number"));
            list.Add(HHColumn.TextColumn("单据ID", "vchcode", false));
            list.Add(HHColumn.TextColumn("单位编号", "busercode"));
            list.Add(HHColumn.TextColumn("单位全名", "bfullname"));

            list.Add(HHColumn.DateColumn("日期", "date"));
            list.Add(HHColumn.DateColumn("收付款日期", "gatheringdate"));
            list.Add(HHColumn.TextColumn("摘要", "summary"));
            // Both amount columns get Sum summaries, but Grid_SummaryChanged overwrites their
            // footer text and value with totals that skip detail rows.
            Column columnvchtotal = HHColumn.TotalColumn("金额", "vchtotal");
            columnvchtotal.SummaryKind = ColumnSummaryKind.Sum;
            list.Add(columnvchtotal);
            Column columnbalancetotal = HHColumn.TotalColumn("余额", "balancetotal");
            columnbalancetotal.SummaryKind = ColumnSummaryKind.Sum;
            list.Add(columnbalancetotal);
            list.Add(HHColumn.TextColumn("经手人", "etypeid", false));
            list.Add(HHColumn.TextColumn("是否运费", "lsfee", false));
            list.Add(HHColumn.TextColumn("是否结算完成", "isfinished", false));
            list.Add(HHColumn.TextColumn("是否是根结点", "subcount", false));
            list.Add(HHColumn.TotalColumn("对应优惠金额","ignoretotal",false));
            list.Add(HHColumn.TextColumn("feeflag", "feeflag", false));
            return list;
        }

        protected override void InitPage()
        {
            string title = string.Empty;
            title = "按单结算查询";
            Form.Title = title;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.PageTitle.Text = title;
            #region 过滤单据类型
            // Bill type filter whose value becomes vchtypefilter. Item 0 holds code 0, the
            // all-bills entry, which is never skipped and is what DoQueryTypeClick resets to.
            DropDownEdit comboBoxBillsType = new DropDownEdit(); ;
            comboBoxBillsType.Label = "单据类型";
            comboBoxBillsType.Name = "VchType";
            comboBoxBillsType.DropDownStyle = DropDownStyle.DropDownList;
            comboBoxBillsType.SelectedIndex = 0;
            comboBoxBillsType.Change += new EventHandler(DoVchTypeChange);
            // A 24x2 array has a Length of 48, so Length / 2 walks all 24 rows. In finance mode
            // the two 借转 rows are skipped, and when fixedmode is "1" the two fixed-asset rows are
            // skipped.
            for (int i = 0; i < AUDIT_BILLS.Length / 2; i++)
            {
                if(CarpaClient.SysData.FINANCE && (AUDIT_BILLS[i,1] == "借转销售"
                    ||AUDIT_BILLS[i,1] == "借转进货"))

                       continue;
                if ((CarpaClient.SysData.GetSysData("fixedmode").ToString() == "1") && //限制固定资产
                      ((AUDIT_BILLS[i, 1] == "固定资产购置")||
                      (AUDIT_BILLS[i, 1] == "固定资产变卖")))

                    continue;
                comboBoxBillsType.Items.Add(new ListItem() { Value = AUDIT_BILLS[i, 0], Text = AUDIT_BILLS[i, 1] });
            }
            //生产加工,导入组装型单据新增查询
            if (CarpaClient.SysData.Product_Trade==0||CarpaClient.SysData.TraDevVersion == 4)
                comboBoxBillsType.Items.Add(new ListItem { Value = "161", Text = "组合套件销售单" });

            //上传加盟店收货入库单
            if (CarpaClient.SysData.MenType == 2)
            {
                // MenType 2 and MenType 1 each add a different pair of franchise delivery bill
                // types; any other value adds neither.
                comboBoxBillsType.Items.Add(new ListItem { Value = "185", Text = "加盟店配送单" });
                comboBoxBillsType.Items.Add(new ListItem { Value = "188", Text = "加盟店配送退货入库单" });
            }
            else if (CarpaClient.SysData.MenType == 1)
            {
                comboBoxBillsType.Items.Add(new ListItem { Value = "187", Text = "加盟店配送收货入库单" });
                comboBoxBillsType.Items.Add(new ListItem { Value = "186", Text = "加盟店配送退货单" });
            }


            MainForm.Controls.Add(comboBoxBillsType);
            MainForm.ThirdLeft.Items.Add(comboBoxBillsType);
            #endregion

            #region 票据过滤
            // Voucher filter whose value goes into PageParams as billtype, with "0" meaning all
            // types.
            DropDownEdit comboBoxVoucher = new DropDownEdit
            {
                Label = "票据类型",
                Name = "BillType",
                DropDownStyle = DropDownStyle.DropDownList,
                SelectedIndex = 0
            };
            comboBoxVoucher.Change += new EventHandler(DoBillTypeChange);
            comboBoxVoucher.Items.Add(new ListItem() { Text = "所有类型", Value = "0" });
            comboBoxVoucher.Items.Add(new ListItem() { Text = "自定义", Value = "1" });
            comboBoxVoucher.Items.Add(new ListItem() { Text = "收据", Value = "2" });
            comboBoxVoucher.Items.Add(new ListItem() { Text = "增值税票", Value = "3" });
            MainForm.Controls.Add(comboBoxVoucher);
            MainForm.ThirdLeft.Items.Add(comboBoxVoucher);

            // Completion filter: an empty value shows every bill, "1" shows finished bills only
            // and "0" unfinished bills only. DoQueryTypeClick resets it to the empty value.
            DropDownEdit isFinished = new DropDownEdit
            {
                Label = "单据过滤",
                Name = "IsFinished",
                DropDownStyle = DropDownStyle.DropDownList,
                SelectedIndex = 0
            };
            isFinished.Width = 150;
            isFinished.Change += new EventHandler(DoIsFinishedChange);
            isFinished.Items.Add(new ListItem { Text = "全部显示", Value = string.Empty });
            isFinished.Items.Add(new ListItem { Text = "只显示已完成的单据", Value = "1" });
            isFinished.Items.Add(new ListItem { Text = "只显示未完成单据", Value = "0" });
            
            MainForm.Controls.Add(isFinished);
            MainForm.ThirdRight.Items.Add(isFinished);

            Button btnQueryType = new Button();
            btnQueryType.Text = "查询条件";
            btnQueryType.Name = "QueryType";
            btnQueryType.Click += new EventHandler(DoQueryTypeClick);
            MainForm.Controls.Add(btnQueryType);
            MainForm.BottomLeft.Items.Add(btnQueryType);

            Button btnViewBill = new Button();
            btnViewBill.Text = "查看单据";
            btnViewBill.Name = "ViewBill";
            btnViewBill.Click += new EventHandler(DoViewBillClick);
            MainForm.Controls.Add(btnViewBill);
            MainForm.BottomLeft.Items.Add(btnViewBill);
            #endregion
            // Grid wiring: rebinding restores expand markers and selection, toggling splices
            // detail rows in or out, the summary handler recomputes footers, and printing appends
            // a total row.
            MainForm.Grid.AllowXiWa = false;
            MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
            MainForm.Grid.AllowReorder = false;
            MainForm.Grid.AfterDataBind += new EventHandler(DoGridAfterDataBind);
            MainForm.Grid.RowToggleExpanded += new EventHandler<DataGridRowToggleExpandedEventArgs>(DoGridRowToggleExpanded);
            MainForm.Grid.SummaryChanged += new EventHandler(Grid_SummaryChanged);     
            MainForm.PrintReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(doInitDetailList);
            MainForm.FindControl<TextLabel>("EtypeLable").Label = "经手人:";
        }
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            CarpaClient.Common.ReportCommon.ReplaceToHide(MainForm.Grid, new string[] { "vchtotal", "balancetotal" });
        }
        /// <summary>
        /// Recomputes both footers from the grid's saved data, counting top-level bills only.
        /// Example: bills with vchtotal 100 and 50 plus an expanded detail row of 30 give a footer
        /// of 150, not 180.
        /// </summary>
        private void Grid_SummaryChanged(object sender, EventArgs e)
        {
            IList list = MainForm.Grid.SaveData();
            decimal totalvchtotal = 0;
            decimal totalbalancetotal = 0;
            foreach (IHashObject obj in list)
            {
                if (obj.ContainsKey("expandvchcode"))
                    continue;
                totalvchtotal += obj.GetValue<decimal>("vchtotal");
                totalbalancetotal += obj.GetValue<decimal>("balancetotal");
            }
            MainForm.Grid.Columns["vchtotal"].SummaryText = totalvchtotal.ToString();
            MainForm.Grid.Columns["vchtotal"].SummaryValue = totalvchtotal;
            MainForm.Grid.Columns["balancetotal"].SummaryText = totalbalancetotal.ToString();
            MainForm.Grid.Columns["balancetotal"].SummaryValue = totalbalancetotal;
        }
        private void DoGridRowToggleExpanded(object sender, DataGridRowToggleExpandedEventArgs e)
        {
            IHashObject selObj = (IHashObject)e.RowData;
            if (selObj == null)
                return;
            // Position of the clicked row in the list field; it is also kept so
            // DoGridAfterDataBind can restore the selection.
            rowindex = list.IndexOf(selObj);
            IList ResultList = new List<IHashObject>();
            if (e.NewValue)//展开
            {
                // Setting isexpand lets DoGridAfterDataBind draw the row as expanded when the
                // refresh rebinds it.
                selObj["isexpand"] = true;
                list[rowindex] = selObj;
                // The detail request carries the bill code, the unit, the bill type, the bill
                // amount under lbalancetotal, and the two freight flags.
                IHashObject expandobj = new HashObject();
                expandobj["VchCode"] = selObj.GetValue<string>("vchcode");
                expandobj["BtypeID"] = selObj.GetValue<string>("btypeid");
                expandobj["vchtype"] = selObj.GetValue<string>("vchtype");
                expandobj["lbalancetotal"] = selObj.GetValue<string>("vchtotal");
                expandobj["lsfee"] = selObj.GetValue<string>("lsfee");
                expandobj["feeflag"] = selObj.GetValue<int>("feeflag");
                IList DetailList = Service.GetDetailAccordBillBalance(expandobj);
                // Rebuilds the list by copying every row and inserting the detail rows right after
                // the expanded one. Each detail name is indented with spaces so it reads as a
                // child of the bill.
                for (int i = 0; i < list.Count; i++)
                {
                    ResultList.Add(list[i]);
                    if (i == rowindex)
                    {
                        foreach (IHashObject obj in DetailList)
                        {
                            obj["vchname"] = string.Format("       {0}", obj["vfullname"].ToString());
                            ResultList.Add(obj);
                        }
                    }
                }
                // The new list replaces the field so that later toggles see the inserted detail
                // rows.
                list = ResultList;
                MainForm.Grid.Refresh(ResultList);
            }
            else//收缩
            {
                selObj["isexpand"] = false;
                list[rowindex] = selObj;
                // These parent keys are compared with each row's expandvchcode and expandbtypeid;
                // a missing vchcode reads as -1.
                int vchcode1 = selObj.GetValue<int>("vchcode", -1);
                string btypeid1 = selObj.GetValue<string>("btypeid", string.Empty);
                

                // Scans from the collapsed row to the end of the list and removes every row whose
                // expand keys match the parent. After a removal, i is decremented so the row that
                // slid into that slot is checked too. Example: with [A, a1, a2, B], collapsing A
                // at 0 removes a1 at 1, then a2 (now at 1), and leaves B.
                for (int i = rowindex; i < list.Count; i++)
                {
                    IHashObject obj = (IHashObject)list[i];
                    if (i == rowindex)
                    {
                        obj["isexpand"] = false;
                        continue;
                    }                        
                    else if (vchcode1 == obj.GetValue<int>("expandvchcode") && btypeid1 == obj.GetValue<string>("expandbtypeid", string.Empty))
                    {
                        list.Remove(obj);
                        i--;
                        continue;
                    }
                        
                }
                MainForm.Grid.Refresh(list);
            }
        }
        private void DoGridAfterDataBind(object sender, EventArgs e)
        {
            // Keeps the bound rows so the toggle handler works on the same objects the grid shows.
            list = ((XWGrid)(sender)).DataSource;
            if (list.Count == 0)
                return;
            foreach (IHashObject obj in list)
            {
                // Only rows with a positive subcount get an expander on the vchname column, drawn
                // open or closed to match their isexpand flag.
                if (obj.GetValue<int>("subcount", 0) > 0)
                    MainForm.Grid.SetRowColumnExpandInfo(list.IndexOf(obj), MainForm.Grid.Columns["vchname"], 1, obj.GetValue<bool>("isexpand", false));
            }
            MainForm.Grid.SelectedRowIndex = rowindex;
        }
        #region 各事件
        internal void DoVchTypeChange(object sender, EventArgs e)
        {
            // The filter is PageParams with this one key set, so any other filter keys already in
            // it are sent along and the drop-downs combine.
            IHashObject filter = PageParams;
            filter["vchtypefilter"] = MainForm.FindControl<DropDownEdit>("VchType").Value;
            Service.DoQuery(filter, (list) =>
            {
                MainForm.Grid.Refresh(list);
            });           
        }

        internal void DoIsFinishedChange(object sender, EventArgs e)
        {
            IHashObject filter = PageParams;
            filter["isfinished"] = MainForm.FindControl<DropDownEdit>("IsFinished").Value;
            Service.DoQuery(filter, (list) =>
            {
                MainForm.Grid.Refresh(list);
            });             
        }

        internal void DoBillTypeChange(object sender, EventArgs e)
        {
            IHashObject filter = PageParams;
            filter["billtype"] = MainForm.FindControl<DropDownEdit>("BillType").Value;
            Service.DoQuery(filter, (list) =>
            {
                MainForm.Grid.Refresh(list);
            });            
        }

        internal void DoQueryTypeClick(object sender, EventArgs e)
        {
            // Opens a modal input page that asks for a date range and a business unit, combined
            // into one result.
            InputBasePageAction action = new InputBasePageAction();
            InputMode da = new InputMode();
            da.DataMode = CarpaClientScheme.Input.InputDataMode.Combine;
            da.Units.Add(CarpaClientScheme.Input.InputUnit.Date);
            da.Units.Add(CarpaClientScheme.Input.InputUnit.Btype);
            da.Lable.Add(CarpaClientScheme.Input.InputUnit.Date);
            da.Lable.Add(CarpaClientScheme.Input.InputUnit.Btype);
            action.PageParams["mode"] = da;
            action.ExecuteModal();
            // On OK, the input result is merged into PageParams and the three drop-downs are reset
            // to their all choices (isfinished empty, vchtypefilter 0, billtype 0). The query then
            // reruns and the page label is updated with the new conditions.
            action.Form.Ok += (inputsender, inpute) =>
            {
                IHashObject res = action.result;
                res.CopyTo(PageParams);
                MainForm.FindControl<DropDownEdit>("IsFinished").SelectedIndex = 0;
                MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex = 0;
                MainForm.FindControl<DropDownEdit>("BillType").SelectedIndex = 0;
                PageParams["isfinished"] = string.Empty;
                PageParams["vchtypefilter"] = 0;
                PageParams["billtype"] = 0;
                Service.DoQuery(PageParams, (list) =>
                {
                    MainForm.Grid.Refresh(list);
                });
                MainAction.UpdateLable(res);
            };
        }

        internal void DoViewBillClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowIndex == -1)
                return;
            IHashObject drView = MainForm.Grid.SelectedRowData;
            // A row with a nonzero gatheringvchcode opens that bill instead, because its code is
            // written over vchcode in the row data.
            if (drView.GetValue<int>("gatheringvchcode") != 0)
                drView["vchcode"] = drView["gatheringvchcode"];
            // Rows whose vchcode is empty, -1 or -2 are rejected here with a prompt to select a
            // bill.
            UIUtils.CheckError(drView.GetValue<string>("vchcode") == string.Empty || drView.GetValue<string>("vchcode") == "-1" || drView.GetValue<string>("vchcode") == "-2", "请选择一张单据！");
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, CarpaServer.Common.Proxy.BillOpenState.FromPage, null);
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            this.DoViewBillClick(sender, e);
        }
        #endregion 各事件
        /// <summary>
        /// Appends a total row to the printed detail list. It is summed the same way as the grid
        /// footer, so detail rows are left out, and its label is indented like the detail names.
        /// </summary>
        protected void doInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            IHashObject obj = new HashObject();
            IList res = MainForm.Grid.SaveData();
            decimal totalvchtotal = 0;
            decimal totalbalancetotal = 0;
            foreach (IHashObject objres in res)
            {
                if (objres.ContainsKey("expandvchcode"))
                    continue;
                totalvchtotal += objres.GetValue<decimal>("vchtotal");
                totalbalancetotal += objres.GetValue<decimal>("balancetotal");
            }
            obj["vchtotal"] = totalvchtotal;
            obj["balancetotal"] = totalbalancetotal;
            obj["vchname"] = "       合计：";
            e.List.Add(obj);
        }
        /// <summary>
        /// Fills the bill type table as code and name pairs. InitPage uses the code as the item
        /// value and matches on the name when skipping rows.
        /// </summary>
        public AccordBillBalance()
        {
            //单据类型数组，AUDIT_BILLS[X,0]单据类型，AUDIT_BILLS[X,1]票据类型
            string[,] AUDIT_BILLS = new string[24, 2];
            AUDIT_BILLS[0, 0] = "0";
            AUDIT_BILLS[0, 1] = "所有单据";
            AUDIT_BILLS[1, 0] = "11";
            AUDIT_BILLS[1, 1] = "销售单";
            AUDIT_BILLS[2, 0] = "45";
            AUDIT_BILLS[2, 1] = "销售退货单";
            AUDIT_BILLS[3, 0] = "34";
            AUDIT_BILLS[3, 1] = "进货单";
            AUDIT_BILLS[4, 0] = "6";
            AUDIT_BILLS[4, 1] = "进货退货单";
            AUDIT_BILLS[5, 0] = "89";
            AUDIT_BILLS[5, 1] = "借转销售";
            AUDIT_BILLS[6, 0] = "73";
            AUDIT_BILLS[6, 1] = "借转进货";
            AUDIT_BILLS[7, 0] = "26";
            AUDIT_BILLS[7, 1] = "委托结算";
            AUDIT_BILLS[8, 0] = "28";
            AUDIT_BILLS[8, 1] = "受托结算";
            AUDIT_BILLS[9, 0] = "142";
            AUDIT_BILLS[9, 1] = "销售换货单";
            AUDIT_BILLS[10, 0] = "143";
            AUDIT_BILLS[10, 1] = "进货换货单";
            AUDIT_BILLS[11, 0] = "115";
            AUDIT_BILLS[11, 1] = "应收减少";
            AUDIT_BILLS[12, 0] = "116";
            AUDIT_BILLS[12, 1] = "应收增加";
            AUDIT_BILLS[13, 0] = "128";
            AUDIT_BILLS[13, 1] = "应付增加";
            AUDIT_BILLS[14, 0] = "129";
            AUDIT_BILLS[14, 1] = "应付减少";
            AUDIT_BILLS[15, 0] = "36";
            AUDIT_BILLS[15, 1] = "一般费用单";
            AUDIT_BILLS[16, 0] = "93";
            AUDIT_BILLS[16, 1] = "其它收入单";
            AUDIT_BILLS[17, 0] = "84";
            AUDIT_BILLS[17, 1] = "固定资产购置";
            AUDIT_BILLS[18, 0] = "85";
            AUDIT_BILLS[18, 1] = "固定资产变卖";
            AUDIT_BILLS[19, 0] = "146";
            AUDIT_BILLS[19, 1] = "委外加工完工单";
            //期初应收、应付单据查询
            AUDIT_BILLS[20, 0] = "1";
            AUDIT_BILLS[20, 1] = "期初应收";
            AUDIT_BILLS[21, 0] = "2";
            AUDIT_BILLS[21, 1] = "期初应付";
            AUDIT_BILLS[22, 0] = "180";
            AUDIT_BILLS[22, 1] = "获利执行单";
            AUDIT_BILLS[23, 0] = "181";
            AUDIT_BILLS[23, 1] = "返利执行单";

            // The table is built in a local variable of the same name and then stored in the
            // field.
            this.AUDIT_BILLS = AUDIT_BILLS;
        }


    }
}
