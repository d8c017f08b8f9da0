/*
 * Builds a POS payment report page whose grid shows one row per sale date, store and cashier,
 * comparing what should be paid in with what was paid. The grid columns are built at load time:
 * fixed amount columns, then three grouped columns whose children come from account lists fetched
 * through Service.QueryAtype. Toolbar buttons open a condition dialog that writes the chosen store
 * and cashier into PageParams and refreshes the grid, a detail page for the selected row, and a
 * modal bill for paying in that row's amount due. DoBeforeBind finds the labels named "Etype" and
 * "Stores" by name, so it depends on InitPage having created them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Bill.OtherBill;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaServer.BillAction.Report.Proxy;
namespace CarpaClient.Report
{
    /// <summary>
    /// POS缴款管理
    /// </summary>
    public class FrmMenPayQuery : ReportPage<FrmMenPayQueryServiceProxy>
    {
        public override int Limit()
        {
            return 527;
        }
        public override string HelpFileName()
        {
            return "POS缴款管理";
        }       

        /// <summary>
        /// Also turns off tree mode on MainAction and sets the grid's config ID before any column
        /// is created. Each grouped column queries accounts twice, once with the pattern
        /// "0000100003%" and once with "0000100004%", each query carrying its own "v" value and the
        /// current user ID.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 1191;
            var cols = new List<Column>();
            cols.Add(HHColumn.DateColumn("销售日期", "saledate"));
            cols.Add(HHColumn.TextColumn("门店名称", "menname"));
            var efullname = (XWBaseInfoColumn)HHColumn.EtypeColumn("eusercode,efullname", "收银员编号,收银员全名", "etypeid");
            efullname.Width = new DataGridLength(90);
            cols.Add(efullname);
            cols.Add(HHColumn.TotalColumn("零售实收金额", "lstotal"));
            Column lsthtotal = HHColumn.TotalColumn("零售退货金额", "lsthtotal");
            lsthtotal.Width = new DataGridLength(100);
            cols.Add(lsthtotal);
            cols.Add(HHColumn.TotalColumn("优惠", "yhtotal"));
            // sstotal is computed per row from three fields that are not grid columns here.
            // yjtotal simply mirrors sstotal, and xetotal subtracts the paid amount, so for
            // sstotal 500 and thistotal 480 the difference shown is 20.
            cols.Add(HHColumn.ExpressionNumberColumn("实收金额", "sstotal", "xycTotal_ls + xyTotal_hy + xyTotal_fwxmcz", DitDefInfo.DitTotal, "total"));
            cols.Add(HHColumn.ExpressionNumberColumn("应缴金额", "yjtotal", "sstotal", DitDefInfo.DitTotal, "total"));
            cols.Add(HHColumn.TotalColumn("实缴金额", "thistotal"));
            cols.Add(HHColumn.ExpressionNumberColumn("缴款差额", "xetotal", "yjtotal - thistotal", DitDefInfo.DitTotal, "total"));
            var parms = new HashObject();
            parms["v"] = "x";
            parms["operator"] = UserInfo.UserID;
            parms["atypeid"] = "0000100003%";
            var slatypeidlist1 = Service.QueryAtype(parms);
            var parms2 = new HashObject();
            parms2["v"] = "v";
            parms2["operator"] = UserInfo.UserID;
            parms2["atypeid"] = "0000100004%";
            var slatypeidlist2 = Service.QueryAtype(parms2);
            // lssk is a plain header column that only groups children; each returned account
            // becomes a child TotalColumn captioned with afullname and bound to a field named by
            // its typeid, so row data must carry one field per account typeid.
            var lssk = new Column() { Caption = "零售收款", DataField = "lssk" };
            foreach (IHashObject atype in slatypeidlist1)
            {
                var col1 = HHColumn.TotalColumn(atype.GetValue<string>("afullname"), atype.GetValue<string>("typeid"));
                col1.SummaryKind = ColumnSummaryKind.Number;
                lssk.Children.Add(col1);
            }
            foreach (IHashObject atype in slatypeidlist2)
            {
                var col2 = HHColumn.TotalColumn(atype.GetValue<string>("afullname"), atype.GetValue<string>("typeid"));
                col2.SummaryKind = ColumnSummaryKind.Number;
                lssk.Children.Add(col2);
            }
            var cztotal = HHColumn.TotalColumn("会员储值", "cztotal");
            cztotal.SummaryKind = ColumnSummaryKind.Number;
            lssk.Children.Add(cztotal);
            // The voucher and points payment children appear only when SysData.HadPosData()
            // returns true, so the column layout differs depending on that check.
            if (SysData.HadPosData())
            {
                var xjtotal = HHColumn.TotalColumn("现金券", "xjtotal");
                xjtotal.SummaryKind = ColumnSummaryKind.Number;
                lssk.Children.Add(xjtotal);

                var jftotal = HHColumn.TotalColumn("积分付款", "jftotal");
                jftotal.SummaryKind = ColumnSummaryKind.Number;
                lssk.Children.Add(jftotal);
            }

            cols.Add(lssk);

            ///储值

            var parmsx = new HashObject();
            parmsx["v"] = "xx";
            parmsx["operator"] = UserInfo.UserID;
            parmsx["atypeid"] = "0000100003%";
            var slatypeidlisthyczx = Service.QueryAtype(parmsx);

            var parms2x = new HashObject();
            parms2x["v"] = "vv";
            parms2x["operator"] = UserInfo.UserID;
            parms2x["atypeid"] = "0000100004%";
            var slatypeidlisthyczy = Service.QueryAtype(parms2x);

            // If either query returns rows, hycz becomes a header column holding one child per
            // account; with 0 + 0 rows it is a single TotalColumn bound to "hycz" instead. For
            // example, 2 + 1 accounts give a header with 3 children, and the loops below add
            // nothing in the empty case.
            Column hycz = slatypeidlisthyczx.Count + slatypeidlisthyczy.Count > 0 ? new Column { Caption = "会员充值", DataField = "hycz" } : HHColumn.TotalColumn("会员充值", "hycz");

            foreach (IHashObject atype in slatypeidlisthyczx)
            {
                var col1 = HHColumn.TotalColumn(atype.GetValue<string>("afullname"), atype.GetValue<string>("typeid"));
                col1.SummaryKind = ColumnSummaryKind.Number;
                hycz.Children.Add(col1);
            }
            foreach (IHashObject atype in slatypeidlisthyczy)
            {
                var col2 = HHColumn.TotalColumn(atype.GetValue<string>("afullname"), atype.GetValue<string>("typeid"));
                col2.SummaryKind = ColumnSummaryKind.Number;
                hycz.Children.Add(col2);
            }
            cols.Add(hycz);

            var parmsy = new HashObject();
            parmsy["v"] = "wwx";
            parmsy["operator"] = UserInfo.UserID;
            parmsy["atypeid"] = "0000100003%";
            var slatypeidlistfwxmczz = Service.QueryAtype(parmsy);
            var parms2y = new HashObject();
            parms2y["v"] = "wwy";
            parms2y["operator"] = UserInfo.UserID;
            parms2y["atypeid"] = "0000100004%";
            var slatypeidlistfwxmczy = Service.QueryAtype(parms2y);

            // Uses the same rule as hycz: a header with per-account children when either query
            // returns rows, otherwise a single total column bound to "fwxmcz".
            Column fwxmcz = slatypeidlistfwxmczz.Count + slatypeidlistfwxmczy.Count > 0 ? new Column { Caption = "服务项目充值", DataField = "fwxmcz" } : HHColumn.TotalColumn("服务项目充值", "fwxmcz");

            foreach (IHashObject atype in slatypeidlistfwxmczz)
            {
                var col1 = HHColumn.TotalColumn(atype.GetValue<string>("afullname"), atype.GetValue<string>("typeid"));
                col1.SummaryKind = ColumnSummaryKind.Number;
                fwxmcz.Children.Add(col1);
            }
            foreach (IHashObject atype in slatypeidlistfwxmczy)
            {
                var col2 = HHColumn.TotalColumn(atype.GetValue<string>("afullname"), atype.GetValue<string>("typeid"));
                col2.SummaryKind = ColumnSummaryKind.Number;
                fwxmcz.Children.Add(col2);
            }
            cols.Add(fwxmcz);

            return cols;
        }

        /// <summary>
        /// Stores the selected row and current page index before refreshing with the current
        /// PageParams. The callback then reselects the old row index, so after a new query the user
        /// stays on the same page and row position.
        /// </summary>
        public void LoadBrGridData(string atype = "")
        {
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, delegate
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }

        /// <summary>
        /// Opens a modal input dialog with the cashier field labelled, database data mode, store
        /// type as the input unit and cashier ID as the label unit. The store selector is given the
        /// parameter mentype "3,4".
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            var action = new InputSpecialPageAction();
            action.Form.Etype.Label = "收银员";
            var mode = new InputMode();
            mode.DataMode = InputDataMode.DataBase;
            mode.Units.Add(InputUnit.MenType);
            mode.Lable.Add(InputUnit.ETypeID);
            action.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "3,4";
            action.PageParams["mode"] = mode;
            action.PageParams["type"] = 7;
            // On OK, the "0000100004%" accounts are counted first. Above 80, a message box is
            // shown and the conditions are applied only in its close handler. Otherwise they are
            // applied at once; both paths run the same steps.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                {
                    var parms3 = new HashObject();
                    parms3["v"] = "v";
                    parms3["operator"] = UserInfo.UserID;
                    parms3["atypeid"] = "0000100004%";
                    var slatypeidlist3 = Service.QueryAtype(parms3);
                    if (slatypeidlist3.Count > 80)
                    {
                        string strInfo = "会计科目超过了80,数据将只显示前80科目的数据!";
                        MessageBoxShowClosedHandler handler = null;
                        if (handler == null)
                        {
                            handler = delegate
                            {
                                // The dialog result is copied into PageParams first, because the
                                // lines after it read mdtypeid and mdfullname from there. An empty
                                // mdtypeid or "00000" clears menname and menid, which DoBeforeBind
                                // shows as all stores. The grid reload then runs before the header
                                // labels are updated.
                                action.result.CopyTo(base.PageParams);
                                base.PageParams["inputid"] = action.result.GetValue<string>("etypeid", "");
                                base.PageParams["menname"] = base.PageParams.GetValue<string>("mdtypeid") == "" || base.PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : base.PageParams.GetValue<string>("mdfullname");
                                base.PageParams["menid"] = base.PageParams.GetValue<string>("mdtypeid") == "" || base.PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : base.PageParams.GetValue<string>("mdtypeid");
                                LoadBrGridData();
                                base.MainAction.UpdateLable(base.PageParams);
                            };
                        }
                        GraspMessageBox.Show(strInfo, handler);
                    }
                    else
                    {
                        // These steps are the same as in the message-box handler above. Any change
                        // here must be made in both places so that the over-80 path behaves the
                        // same way.
                        action.result.CopyTo(base.PageParams);
                        base.PageParams["inputid"] = action.result.GetValue<string>("etypeid", "");
                        base.PageParams["menname"] = base.PageParams.GetValue<string>("mdtypeid") == "" || base.PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : base.PageParams.GetValue<string>("mdfullname");
                        base.PageParams["menid"] = base.PageParams.GetValue<string>("mdtypeid") == "" || base.PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : base.PageParams.GetValue<string>("mdtypeid");
                        LoadBrGridData();
                        base.MainAction.UpdateLable(base.PageParams);
                    }

                }
            };
            action.ExecuteModal();
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Fills the cashier label from efullname. An empty or missing menname shows the
            // all-stores caption instead of a blank.
            this.MainForm.FindControl<TextLabel>("Etype").Text = base.PageParams.GetValue<string>("efullname");
            this.MainForm.FindControl<TextLabel>("Stores").Text = base.PageParams.GetValue<string>("menname", "") == "" ? "全部门店" : base.PageParams.GetValue<string>("menname");
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            DoPayDetail(sender, e);
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Turns off distributing, grouping and collapsing each time the grid raises Loaded.
            MainForm.Grid.AllowDistributing = false ;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;
        }

        /// <summary>
        /// Does nothing when no row is selected. Two permission checks then pass their negated
        /// results to UIUtils.CheckError.
        /// </summary>
        internal void DoPayDetail(object sender, EventArgs e)
        {
            var firstrowdata = MainForm.Grid.SelectedRowData;
            if (firstrowdata == null)
            {
                return;
            }
            UIUtils.CheckError(!CarpaClient.Common.LimitUtils.Limit(314, OperatorLimit.DetailLimit, 1));
            UIUtils.CheckError(!CarpaClient.Common.LimitUtils.Limit(530, OperatorLimit.DetailLimit, 1));
            // The selected row object itself is changed and becomes the detail page's PageParams.
            // begindate and enddate are both set to the row's saledate, so the detail query covers
            // that one day.
            firstrowdata["dateTypeMode"] = 0;
            firstrowdata["lable"] = PageParams.GetValue<List<InputUnit>>("lable");
            firstrowdata["begindate"] = firstrowdata.GetValue<string>("saledate");
            firstrowdata["enddate"] = firstrowdata.GetValue<string>("saledate");
            firstrowdata["datemode"] = InputDataMode.DataBase;
            var action = new FrmMenPayDetailQuery();
            action.PageParams = firstrowdata;
            action.ExecuteMDI();
        }

        /// <summary>
        /// Needs a POS connection, the add permission and a selected, non-empty row. A zero yjtotal
        /// is rejected, and a missing yjtotal defaults to 0, so it is rejected too.
        /// </summary>
        internal void DoPay(object sender, EventArgs e)
        {
            UIUtils.CheckError(!SysData.HadPosData(), "未连接POS,不能进行缴款！");
            UIUtils.CheckError(!CarpaClient.Common.LimitUtils.Limit(824, OperatorLimit.AddLimit, 1));
            var parms = MainForm.Grid.SelectedRowData;
            if (parms == null || parms.Count == 0)
            {
                return;
            }
            UIUtils.CheckError(parms.GetValue<decimal>("yjtotal", 0) == 0, "应缴金额为空，无需缴款。");
            // Opens a fresh bill with vchcode 0 and a new open state. It copies the row's store,
            // date and cashier, with missing values becoming empty strings, and adds this
            // machine's MAC address. ParentAction links the bill back to this page's action.
            var pageParams = new HashObject();
            pageParams["vchtype"] = VchType.POSEND;
            pageParams["bosState"] = BillOpenState.New;
            pageParams["vchcode"] = 0;
            pageParams["menname"] = parms.GetValue<string>("menname", string.Empty);
            pageParams["menid"] = parms.GetValue<string>("menid", string.Empty);
            pageParams["saledate"] = parms.GetValue<string>("saledate", string.Empty);
            pageParams["etypeid"] = parms.GetValue<string>("etypeid", string.Empty);
            pageParams["macaddress"] = AppUtilsClient.MacAddress;
            var action = new BillMenPayAction();
            action.PageParams = pageParams;
            action.ParentAction = Form.Action;
            action.ExecuteModal();
        }



        /// <summary>
        /// Wires the grid events, hides the base-info tree and adds the header labels and buttons.
        /// Each control is added both to MainForm.Controls and to a toolbar area. The label names
        /// "Etype" and "Stores" must match the names looked up in DoBeforeBind.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = "POS缴款查询";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;

            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;

            var label = new TextLabel();
            label.Label = "内部职员:";
            label.Width = 150;
            label.Name = "Etype";
            MainForm.Controls.Add(label);
            MainForm.SecondLeft.Items.Add(label);

            // A 10-wide spacer keeps the cashier and store labels apart in the second-left area.
            var hpanel = new HPanel() { Width = 10 };
            MainForm.Controls.Add(hpanel);
            MainForm.SecondLeft.Items.Add(hpanel);

            var label1 = new TextLabel();
            label1.Label = "门店名称:";
            label1.Width = 150;
            label1.Name = "Stores";
            MainForm.Controls.Add(label1);
            MainForm.SecondLeft.Items.Add(label1);

            var btn1 = new GraspButton();
            btn1.Text = "查询条件";
            btn1.Name = "ConditionQuery";
            btn1.Click += DoConditionQuery;
            MainForm.Controls.Add(btn1);
            MainForm.BottomLeft.Items.Add(btn1);

            var btn2 = new GraspButton();
            btn2.Text = "缴款明细";
            btn2.Name = "PayDetail";
            btn2.Click += DoPayDetail;
            MainForm.Controls.Add(btn2);
            MainForm.BottomLeft.Items.Add(btn2);

            var btn3 = new GraspButton();
            btn3.Text = "缴款";
            btn3.Name = "Pay";
            btn3.Click += DoPay;
            MainForm.Controls.Add(btn3);
            MainForm.BottomLeft.Items.Add(btn3);
        }
    }
}
