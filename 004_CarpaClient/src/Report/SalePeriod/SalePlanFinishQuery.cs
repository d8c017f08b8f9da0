/*
 * Shows a sales-plan completion report broken down by one dimension, which is picked by the "mode"
 * page parameter (P goods, B business units, E staff, D departments, R areas, going by the
 * captions). Initialize upper-cases that parameter into Mode, and every later step switches on it:
 * the permission number, the grid columns and their ConfigID, the header labels built in InitPage,
 * the label text set in ShowLable, and the drill-down parameters built in GetBuyMemoB. InitPage
 * creates the labels and buttons and hooks up the handlers. When the grid loads, DoLoaded turns
 * off several grid features and fills in the labels. The query button opens a condition dialog
 * that writes back into PageParams, refreshes the grid on the same page and row, and relabels the
 * header. The detail button, or a double-click on a row whose sonnum is 0, opens a GetDlyMemo
 * ledger page with parameters taken from the current conditions and the selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClient;
using GraspControls;
using CarpaServer.Report.SalePeriod.Proxy;

namespace CarpaClient.Report.SalePeriod
{
    public class SalePlanFinishQuery : ReportPage<SalePlanFinishQueryServiceProxy>
    {
        /// <summary>
        /// Upper-case one-letter code read from the "mode" page parameter. A value matching none of
        /// the cases gives Limit 0, only the shared columns, an empty title and no dimension label.
        /// </summary>
        private string Mode;
        public override string HelpFileName()
        {
            // The help file is chosen by the main form's title, not by Mode.
            return MainForm.Title;
        }

        public override void Initialize()
        { 
            base.Initialize();
            // Upper-casing lets "p" and "P" reach the same branch, because every switch below
            // compares against upper-case literals only.
            Mode = PageParams.GetValue<string>("mode").ToUpper();
            GetPageTitle(Mode);
            // The printed report uses the same mode-dependent title that InitPage puts on the
            // form.
            MainForm.PrintReport.ReportName = GetPageTitle(Mode);
        }

        public override int Limit()
        {
            // Each known mode maps to its own fixed number. D and E map to 804 and 805, not in
            // letter order. Any other mode keeps 0.
            int limitNo = 0;
            switch (Mode)
            {
                case "P":
                    limitNo = 801; break;
                case "B":
                    limitNo = 802; break;
                case "R":
                    limitNo = 803; break;
                case "E":
                    limitNo = 805; break;
                case "D":
                    limitNo = 804; break;
            }
            return limitNo;
        }

        public override OperatorLimit LimitType()
        {
            // Pairs the number from Limit with the query kind of operator permission.
            return OperatorLimit.Query;
        }

        /// <summary>
        /// Builds the columns in this order: one dimension column for the current mode, a
        /// currency-unit text column, a "合计" group with summed figures, and a "分析" group with
        /// unsummed figures.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            ((PageAction)this).Initialize();
            // isTree is cleared before the columns are built, so the tree flag is off for all five
            // modes.
            MainAction.isTree = false;
            IList<Column> cols = new List<Column>();
            switch (Mode)
            {
                case "P":
                    // Each mode sets its own grid ConfigID, so the five variants never share one
                    // grid configuration ID.
                    MainForm.Grid.ConfigID = 1150;
                    // The dimension column shows the code and full-name fields and binds the id
                    // field. B, E and D repeat this with their own field prefix, and R uses
                    // AreatypeColumn with r-prefixed fields.
                    cols.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                    break;
                case "B":
                    MainForm.Grid.ConfigID = 1151;
                    cols.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    break;
                case "E":
                    MainForm.Grid.ConfigID = 1152;
                    cols.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
                    break;
                case "D":
                    MainForm.Grid.ConfigID = 1153;
                    cols.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
                    break;
                case "R":
                    MainForm.Grid.ConfigID = 1154;
                    cols.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid", true, true, "*@#$%8", false));
                    break;
            }
            cols.Add(HHColumn.TextColumn("金额单位", "CurrencyUnit", true, true));
            // Group column whose children read the *_sum fields.
            Column hjCol = new Column()
            {
                Caption = "合计",
                DataField = "hj"
            };
            hjCol.Children.Add(HHColumn.TotalColumn("计划金额", "jhtotal_sum", true, true));
            hjCol.Children.Add(HHColumn.TotalColumn("完成金额", "wctotal_sum", true, true));
            // The rate comes from the expression over the two sum fields. For example, a plan of
            // 2000 with 1500 completed shows 1500/2000*100 = 75.
            hjCol.Children.Add(HHColumn.ExpressionNumberColumn("完成率(%)", "wcrate_sum", "wctotal_sum/jhtotal_sum*100", 
                                                                DitDefInfo.DitcentRate, "centrate", true, false, true));
            cols.Add(hjCol);

            // Second group, named DistributingColumn. It binds jhtotal, wctotal and wcrate without
            // the _sum suffix, and takes the rate from a CentRateColumn rather than an expression.
            Column fxCol = new Column()
            {
                Caption = "分析",
                ColumnName = "DistributingColumn"
            };
            fxCol.Children.Add(HHColumn.TotalColumn("计划金额", "jhtotal", true, true));
            fxCol.Children.Add(HHColumn.TotalColumn("完成金额", "wctotal", true, true));
            fxCol.Children.Add(HHColumn.CentRateColumn("完成率(%)", "wcrate", true, true));
            cols.Add(fxCol);

            return cols;
        }
        
        /// <summary>
        /// Opens the condition dialog modally and passes the current mode so it can offer matching
        /// conditions.
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            SalePlanFinishConditionAction action = new SalePlanFinishConditionAction();
            action.PageParams["mode"] = Mode;
            // The Ok handler is attached before ExecuteModal, so it runs when the user confirms
            // the dialog.
            action.Form.Ok += new EventHandler<CancelEventArgs>((object sender1, CancelEventArgs e1) =>
            {
                // Copies the chosen conditions into this page's PageParams, which the refresh and
                // ShowLable then read.
                action.PageParams.CopyTo(PageParams);
                // Row and page index are captured before the refresh so the callback can reselect
                // the same row on the same page once data reloads.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => { CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });
                // The header labels are refreshed after the conditions change so they show the new
                // plan, dates and dimension name.
                ShowLable();
            });
            action.ExecuteModal();
        }

        /// <summary>
        /// Fills the header labels from PageParams. It is called on grid load and after each
        /// condition change, and it depends on InitPage having created controls with these exact
        /// names.
        /// </summary>
        public void ShowLable()
        {
            // Keys are lower-cased, so "SalePlanName" reads the "saleplanname" parameter. The same
            // applies to the two date keys.
            MainForm.FindControl<TextLabel>("SalePlanName").Text = PageParams.GetValue<string>("SalePlanName".ToLower());
            MainForm.FindControl<TextLabel>("BeginDate").Text = PageParams.GetValue<string>("BeginDate".ToLower());
            MainForm.FindControl<TextLabel>("EndDate").Text = PageParams.GetValue<string>("EndDate".ToLower());

            // Ids default to empty. An empty id or "00000" means no filter and shows a "全部…" text,
            // while any other id is looked up by name in the base-info cache. All five names are
            // computed whatever the mode, but only the current mode's are shown.
            string btypeid = PageParams.GetValue<string>("btypeid", string.Empty);
            string ptypeid = PageParams.GetValue<string>("ptypeid", string.Empty);
            string etypeid = PageParams.GetValue<string>("etypeid", string.Empty);
            string dtypeid = PageParams.GetValue<string>("dtypeid", string.Empty);
            string rtypeid = PageParams.GetValue<string>("rtypeid", string.Empty);
            string bfullname = btypeid == "00000" || btypeid == "" ? "全部单位" : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "bfullname").ToString();
            string pfullname = ptypeid == "00000" || ptypeid == "" ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pfullname").ToString();
            string efullname = etypeid == "00000" || etypeid == "" ? "全部职员" : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString();
            string dfullname = dtypeid == "00000" || dtypeid == "" ? "全部部门" : AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypeid, "dfullname").ToString();
            string rfullname = rtypeid == "00000" || rtypeid == "" ? "全部地区" : AppUtilsClient.GetBaseInfoCacheKeyValue("rtype", rtypeid, "rfullname").ToString();
            // Mode E fills both the staff and the department labels, and the other modes fill one
            // label each. Each label exists only when InitPage created it for the same Mode.
            switch(Mode)
            {
                case "B":
                    MainForm.FindControl<TextLabel>("BLable").Text = bfullname;
                    break;
                case "P":
                    MainForm.FindControl<TextLabel>("PLable").Text = pfullname;
                    break;
                case "E":
                    MainForm.FindControl<TextLabel>("ELable").Text = efullname;
                    MainForm.FindControl<TextLabel>("D2Lable").Text = dfullname;
                    break;
                case "D":
                    MainForm.FindControl<TextLabel>("DLable").Text = dfullname;
                    break;
                case "R":
                    MainForm.FindControl<TextLabel>("RLable").Text = rfullname;
                    break;
            }
        }

        /// <summary>
        /// Maps a mode letter to the page title. The comparison is case-sensitive, and any
        /// unmatched value, lower case included, returns an empty string.
        /// </summary>
        public static string GetPageTitle(string mode)
        {
            switch (mode)
            {
                case "B":
                    return "客户销售计划完成表";
                case "P":
                    return "商品销售计划完成表";
                case "E":
                    return "职员销售计划完成表";
                case "D":
                    return "部门销售计划完成表";
                case "R":
                    return "地区销售计划完成表";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Runs when the grid has loaded. It switches off base-info filtering, distributing,
        /// grouping and collapsing, then fills the header labels.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowBaseInfoFilter = false;
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;
            ShowLable();
        }

        /// <summary>
        /// Handler for the detail button. It returns when no row is selected (index -1). Unlike the
        /// double-click path, it does not check sonnum.
        /// </summary>
        internal void DoDetail(object sender, EventArgs e)
        {
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            GetBuyMemoB(data);
        }

        /// <summary>
        /// Builds the parameter set for a GetDlyMemo detail ledger and opens it in an MDI window.
        /// It stops silently when CheckGridRow fails or when permission 314 for Read is not
        /// granted.
        /// </summary>
        private void GetBuyMemoB(IHashObject data)
        {
            //判断表格中是否有数据，当data为空时，则不执行，直接返回。
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            if (!LimitUtils.Limit(314, OperatorLimit.Read))
            {
                return;
            }
            GetDlyMemo action = new GetDlyMemo();

            IHashObject pagePara = new HashObject();
            // The eight voucher-type filters are taken from the current conditions, with -1 where
            // a key is absent.
            pagePara["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);
            pagePara["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);
            pagePara["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);
            pagePara["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);
            pagePara["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);
            pagePara["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
            pagePara["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);
            pagePara["eightVchType"] = PageParams.GetValue<int>("eightVchType", -1);
            // These fixed values go into every drill-down, whatever the mode. ztypeid is
            // overwritten later only in mode R.
            pagePara["vchtype"] = "0";
            pagePara["atypeid"] = "0000300001";
            pagePara["Period"] = "2";
            pagePara["begindate"] = PageParams.GetValue<string>("begindate");
            pagePara["enddate"] = PageParams.GetValue<string>("enddate");
            pagePara["ztypeid"] = "00000";
            pagePara["ktypeid2"] = "00000";
            pagePara["operator"] = UserInfo.UserID;
            // sltypeid comes from the selected row, or is empty when the row lacks it.
            pagePara["sltypeid"] = data.GetValue<string>("sltypeid", "");
            // In each mode, the selected row supplies the id for that mode's own dimension, and
            // the other ids come from the current conditions, defaulting to "00000". Mode R writes
            // the row's rtypeid into ztypeid, and mode D forces ptypeid to "00000".
            switch(Mode)
            {
                case "P":
                    pagePara["ptypeid"] = data["ptypeid"];
                    pagePara["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
                    pagePara["btypeid"] = PageParams.GetValue<string>("btypeid", "00000");
                    pagePara["etypeid"] = PageParams.GetValue<string>("etypeid", "00000");
                    pagePara["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
                    pagePara["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", "00000");
                    pagePara["dtypeid"] = PageParams.GetValue<string>("dtypeid", "00000");
                    pagePara["typeMode"] = TypeMode.dataDetail;
                    pagePara["mode"] = "S";
                    break;
                case "B":
                    // A ptypeid present but empty is also turned into "00000", because the
                    // GetValue default only covers a missing key. For example, "" becomes "00000",
                    // and the name lookup below then uses "00000".
                    string ptypeId = PageParams.GetValue<string>("ptypeid", "00000") == string.Empty ? "00000" : PageParams.GetValue<string>("ptypeid", "00000");
                    pagePara["btypeid"] = data.GetValue<string>("btypeid", "00000");
                    pagePara["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeId, "pfullname");
                    pagePara["ptypeid"] = ptypeId;
                    pagePara["etypeid"] = PageParams.GetValue<string>("etypeid", "00000");
                    pagePara["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
                    pagePara["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", "00000");
                    pagePara["dtypeid"] = PageParams.GetValue<string>("dtypeid", "00000");
                    pagePara["typeMode"] = TypeMode.buysale;
                    pagePara["mode"] = "S";
                    break;
                case "E":
                    pagePara["ptypeid"] = PageParams.GetValue<string>("ptypeid", "00000");
                    pagePara["btypeid"] = PageParams.GetValue<string>("btypeid", "00000");
                    pagePara["bfullname"] = PageParams.GetValue<string>("bfullname", "全部单位");
                    pagePara["etypeid"] = data.GetValue<string>("etypeid", "00000");
                    pagePara["efullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", data.GetValue<string>("etypeid"), "efullname");
                    pagePara["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
                    pagePara["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", "00000");
                    pagePara["dtypeid"] = PageParams.GetValue<string>("dtypeid", "00000");
                    pagePara["typeMode"] = TypeMode.etypebuysale;
                    // The mode values sent to the detail page ("S", "e", "d", "AR") differ from
                    // this page's mode letters.
                    pagePara["mode"] = "e";
                    break;
                case "D":
                    pagePara["ptypeid"] = "00000";
                    pagePara["btypeid"] = PageParams.GetValue<string>("btypeid", "00000");
                    pagePara["etypeid"] = PageParams.GetValue<string>("etypeid", "00000");
                    pagePara["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
                    pagePara["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", "00000");
                    pagePara["dtypeid"] = data.GetValue<string>("dtypeid", "00000");
                    pagePara["typeMode"] = TypeMode.dtypebuysale;
                    pagePara["mode"] = "d";
                    break;
                case "R":
                    pagePara["ptypeid"] = PageParams.GetValue<string>("ptypeid", "00000");
                    pagePara["btypeid"] = PageParams.GetValue<string>("btypeid", "00000");
                    pagePara["etypeid"] = PageParams.GetValue<string>("etypeid", "00000");
                    pagePara["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
                    pagePara["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", "00000");
                    pagePara["dtypeid"] = PageParams.GetValue<string>("dtypeid", "00000");
                    pagePara["ztypeid"] = data.GetValue<string>("rtypeid", "00000");
                    pagePara["typeMode"] = TypeMode.rtypebuysale;
                    pagePara["mode"] = "AR";
                    break;
            }
            // The built set is copied into the action's parameters first. datemode and lable are
            // then written straight onto the action.
            pagePara.CopyTo(action.PageParams);
            //日期类型
            List<InputUnit> list = new List<InputUnit>();
            action.PageParams["datemode"] = InputDataMode.Progressive;
            if (Mode == "P" || Mode == "B")
            {
                list.Add(InputUnit.Ztype);
                list.Add(InputUnit.Ktype);
            }
            else if (Mode == "E")
            {
                list.Add(InputUnit.Ztype);
                list.Add(InputUnit.Dtype);
                list.Add(InputUnit.Etype);
            }
            else if (Mode == "D" || Mode == "R")
            {
                list.Add(InputUnit.Ztype);
            }
            action.PageParams["lable"] = list;
            action.ExecuteMDI();
        }

        /// <summary>
        /// Double-click opens the detail ledger only for rows whose sonnum is 0, and a missing
        /// sonnum counts as 0. Nothing happens when no row is selected.
        /// </summary>
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckGridRow(MainForm.Grid, -1);
            IHashObject data = MainForm.Grid.SelectedRowData;

            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            if (data.GetValue<int>("sonnum", 0) == 0)
            {
                GetBuyMemoB(data);    
            }
        }

        /// <summary>
        /// Builds the page header and buttons. The label names set here ("SalePlanName",
        /// "BeginDate", "EndDate", "PLable", etc.) must match the FindControl calls in ShowLable.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = GetPageTitle(Mode);
            MainForm.PageTitle.Text = Form.Title;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;

            // Each control is added both to MainForm.Controls and to a layout bar. The plan name
            // and the two dates sit in ThirdLeft with 10-wide spacers between them.
            TextLabel splanname = new TextLabel()
            {
                Name = "SalePlanName",
                Label = "计划名称：",
                Width = 150
            };
            MainForm.Controls.Add(splanname);
            MainForm.ThirdLeft.Items.Add(splanname);

            HPanel space1 = new HPanel()
            {
                Width = 10,
            };
            MainForm.Controls.Add(space1);
            MainForm.ThirdLeft.Items.Add(space1);

            TextLabel begindate = new TextLabel()
            {
                Name = "BeginDate",
                Label = "开始日期：",
                Width = 150
            };
            MainForm.Controls.Add(begindate);
            MainForm.ThirdLeft.Items.Add(begindate);

            HPanel space2 = new HPanel()
            {
                Width = 10,
            };
            MainForm.Controls.Add(space2);
            MainForm.ThirdLeft.Items.Add(space2);

            TextLabel enddate = new TextLabel()
            {
                Name = "EndDate",
                Label = "结束日期：",
                Width = 150
            };
            MainForm.Controls.Add(enddate);
            MainForm.ThirdLeft.Items.Add(enddate);
            // Adds the label for the current mode's dimension. Mode E gets two labels, staff and
            // department, matching the two values ShowLable sets for E.
            switch (Mode)
            {
                case "P":
                        // Dimension labels start empty and are 90 wide. ShowLable later sets their
                        // text.
                        TextLabel plaelable = new TextLabel()
                        {
                            Text="",
                            Label="商品:",
                            Width=90,
                            Name="PLable"
                        };
                        MainForm.Controls.Add(plaelable);
                        MainForm.ThirdLeft.Items.Add(plaelable);
                        break;
                case "B":
                        TextLabel blable = new TextLabel()
                        {
                            Text = "",
                            Label = "往来单位:",
                            Width = 90,
                            Name = "BLable"
                        };
                        MainForm.Controls.Add(blable);
                        MainForm.ThirdLeft.Items.Add(blable);
                        break;
                case "E":
                        TextLabel elable = new TextLabel()
                        {
                            Text = "",
                            Label = "内部职员:",
                            Width = 90,
                            Name = "ELable"
                        };
                        MainForm.Controls.Add(elable);
                        MainForm.ThirdLeft.Items.Add(elable);

                        TextLabel d2lable = new TextLabel()
                        {
                            Text = "",
                            Label = "部门:",
                            Width = 90,
                            Name = "D2Lable"
                        };
                        MainForm.Controls.Add(d2lable);
                        MainForm.ThirdLeft.Items.Add(d2lable);
                        break;
                case "D":
                        TextLabel dlable = new TextLabel()
                        {
                            Text = "",
                            Label = "部门:",
                            Width = 90,
                            Name = "DLable"
                        };
                        MainForm.Controls.Add(dlable);
                        MainForm.ThirdLeft.Items.Add(dlable);
                        break;
                case "R":
                        TextLabel rlable = new TextLabel()
                        {
                            Text = "",
                            Label = "地区:",
                            Width = 90,
                            Name = "RLable"
                        };
                        MainForm.Controls.Add(rlable);
                        MainForm.ThirdLeft.Items.Add(rlable);
                        break;
            }
            GraspButton btnQuery = new GraspButton()
            {
                Text = "查询条件",
                Name="ConditionQuery"
            };
            // The query button opens the condition dialog through DoConditionQuery.
            btnQuery.Click += new EventHandler(DoConditionQuery);
            MainForm.Controls.Add(btnQuery);
            MainForm.BottomLeft.Items.Add(btnQuery);

            GraspButton btnDetail = new GraspButton()
            {
                Text = "明细账本",
                Name = "Detail"
            };
            // The detail button reaches GetBuyMemoB through DoDetail, the same path the
            // double-click takes for rows whose sonnum is 0.
            btnDetail.Click += new EventHandler(DoDetail);
            MainForm.Controls.Add(btnDetail);
            MainForm.BottomLeft.Items.Add(btnDetail);

            // The handlers are attached here, so the drill-down and the first label fill both
            // depend on InitPage having run.
            MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
        }
        
    }
}
