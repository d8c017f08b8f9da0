/*
 * Builds a business-unit report of sales, collections, period movements and balances through a
 * GetBTypeServiceProxy, shown either as a tree browsed by parent type or as a flat list, chosen by
 * the treeOrList page parameter. InitPage sets the title, adds the buttons for the current mode
 * and wires the grid events. AppendGridColumns picks the grid configuration for that mode and
 * defines the grouped columns. The condition dialog copies its result into PageParams and reloads
 * the current page while keeping the selected row. The list button opens a new instance of this
 * class in list mode, and the detail button or a double-click on a row whose sonnum is 0 opens a
 * ledger page filtered by the selected unit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Galbenia.Windows;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaServer.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using Newtonsoft.Json;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{
    /// <summary>
    /// The mode is read from PageParams each time it is needed, so parameters copied into a new
    /// instance before ExecuteMDI decide how that instance renders.
    /// </summary>
    public class GetBType : ReportPage<GetBTypeServiceProxy>
    {
        public bool IsList
        {
            // When treeOrList is absent the default is Tree, so a page opened without parameters
            // is a tree unless a caller sets List, as DoShowList does.
            get { return PageParams.GetValue("treeOrList", TreeOrList.Tree) == TreeOrList.List; }
        }
        public override int Limit()
        {
            return 278;
        }
        protected override IList<Column> AppendGridColumns()
        {
            // Tree browsing is enabled only outside list mode, and each mode loads its own grid
            // configuration id.
            MainAction.isTree = !IsList;
            MainForm.Grid.ConfigID = IsList ? 359 : 272;

            IList<Column> cs = new List<Column>();
            //业务单位基础信息
            cs.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid",
                                    true, true, "*@#$%8", false));
            cs.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid",
                                    true, true, "*@#$%8", false));

            // Parent columns only group their children under a shared header; the values sit on
            // the child fields.
            Column salecol = new Column() { Caption = "销售", DataField = "sale" };
            salecol.Children.Add(HHColumn.TotalColumn("应收合计", "saletotal", true, true));
            salecol.Children.Add(HHColumn.TotalColumn("代付运费", "dftotal", true, true));
            cs.Add(salecol);

            Column rtncol = new Column() { Caption = "回款", DataField = "return" };
            rtncol.Children.Add(HHColumn.TotalColumn("现金", "cashtotal", true, true));
            rtncol.Children.Add(HHColumn.TotalColumn("银行", "banktotal", true, true));
            rtncol.Children.Add(HHColumn.TotalColumn("合计", "total", true, true));
            cs.Add(rtncol);
            // Return rate is an expression over total and saletotal; for example, total 300 with
            // saletotal 1200 gives 300/1200*100 = 25.
            cs.Add(HHColumn.ExpressionNumberColumn("回款率%", "returnrate", "total/saletotal*100",
           DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));

            Column this_col = new Column() { Caption = "本期发生", DataField = "this" };
            this_col.Children.Add(HHColumn.TotalColumn("应收", "ar_total", true, true));
            this_col.Children.Add(HHColumn.TotalColumn("应付", "ap_total", true, true));
            cs.Add(this_col);

            Column now_col = new Column() { Caption = "当前余额", DataField = "now" };
            now_col.Children.Add(HHColumn.TotalColumn("应收", "arbalance", true, true));
            now_col.Children.Add(HHColumn.TotalColumn("应付", "apbalance", true, true));
            cs.Add(now_col);


            cs.Add(HHColumn.TotalColumn("预收余额", "yarbalance", true, true));
            cs.Add(HHColumn.TotalColumn("预付余额", "yapbalance", true, true));
            return cs;
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction chooseconditionAction = new InputBasePageAction();
            // The input mode asks for both data kinds, one business-unit input, and date and
            // business-unit labels.
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.both;
            mode.Units.Add(InputUnit.btype);
            mode.Lable.Add(InputUnit.date);
            mode.Lable.Add(InputUnit.btype);
            chooseconditionAction.PageParams["mode"] = mode;
            chooseconditionAction.Form.Ok +=
                delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    // The result is copied into PageParams, which the refresh below reads, as do
                    // DoShowList and DoDetail afterwards.
                    IHashObject result = chooseconditionAction.result;
                    //设置主体参数
                    result.CopyTo(PageParams);
                    ReportCommon.RefreshTree(MainForm, false, "", "");
                    // Row index and page are captured before the reload so the callback can select
                    // the same position again once data returns.
                    int rowindex = MainForm.Grid.SelectedRowIndex;
                    int curPage = MainForm.Grid.Pager.PageIndex;
                    MainForm.Grid.Pager.RefreshPage(PageParams, curPage,
                        delegate
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);

                        });
                    // The header labels are updated from the same result that was applied to the
                    // query.
                    MainAction.UpdateLable(result);
                };


                    // The Ok handler is attached before the dialog is shown modally, so the chosen
                    // conditions are applied when it closes with Ok.
                    chooseconditionAction.ExecuteModal();
        }

        

        internal void DoShowList(object sender, EventArgs e)
        {
            // Nothing happens when CheckGridRow rejects the current selection.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            IHashObject rowdata = MainForm.Grid.SelectedRowData;
            GetListStyleAction chooseconditionAction = new GetListStyleAction();
            // The dialog receives the selected unit's full name, looked up from the base-info
            // cache by its btypeid.
            chooseconditionAction.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", rowdata.GetValue<string>("btypeid"), "bfullname");
            chooseconditionAction.Form.Ok +=
                delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    // Index 0 lists all units; any other index restricts the list to the selected
                    // row's btypeid.
                    int style = chooseconditionAction.Form.ListStyle.SelectedIndex;
                    // For a row with sonnum 0 or less, choosing style 1 closes the dialog and
                    // raises an error message.
                    if (rowdata.GetValue<int>("sonnum") <= 0)
                    {
                        if(style == 1) 
                        {
                            chooseconditionAction.Form.Close();
                            UIUtils.CheckError(true, string.Format("只能对一类单位进行列表!"));
                        }

                    }
                    // A separate page is opened so this tree stays as it is. PageParams is copied
                    // first to keep dates and other conditions, then the mode and type keys are
                    // overwritten.
                    GetBType win = new GetBType();
                    PageParams.CopyTo(win.PageParams);
                    win.PageParams["treeOrList"] = TreeOrList.List;
                    // With style 0, typeid and btypeid both become "00000" and bfullname becomes
                    // the all-units caption; otherwise all three come from the selected row.
                    win.PageParams["typeid"] = style == 0 ? "00000" : rowdata.GetValue<string>("btypeid");
                    win.PageParams["btypeid"] = style == 0 ? "00000" : rowdata.GetValue<string>("btypeid");
                    win.PageParams["bfullname"] = style == 0 ? "全部单位" :
                        AppUtilsClient.GetBaseInfoCacheKeyValue("btype", rowdata.GetValue<string>("btypeid"), "bfullname");
                    win.ExecuteMDI();
                };

            chooseconditionAction.ExecuteModal();
        }


        internal void DoDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            // The ledger opens only when operator limit 314 grants view.
            if (!LimitUtils.Limit(314, OperatorLimit.view, 1))
            {
                return;
            }
            // Ledger parameters are built from scratch: "00000" for the other type filters, the
            // date range and etypeid from this page, the current period and user, and the selected
            // row's btypeid.
            IHashObject pageParams = new HashObject();
            pageParams["mode"] = "B";
            pageParams["typeMode"] = TypeMode.stock;//进销存
            pageParams["atypeid"] = "nolb3";
            pageParams["vchtype"] = 0;
            pageParams["ptypeid"] = "00000";
            pageParams["etypeid"] = PageParams.GetValue<string>("etypeid");
            pageParams["ktypeid"] = "00000";
            pageParams["sltypeid"] = "";
            pageParams["dtypeid"] = "00000";
            pageParams["ztypeid"] = "00000";
            pageParams["ktypeid2"] = "00000";
            pageParams["begindate"] = PageParams.GetValue<string>("begindate");
            pageParams["enddate"] = PageParams.GetValue<string>("enddate");
            pageParams["period"] = SysData.Period;
            pageParams["operator"] = UserInfo.UserID;
            pageParams["btypeid"] = rowData.GetValue<string>("btypeid");


            // Only the date is shown as a label on the ledger page, and its date input accepts
            // both modes.
            List<InputUnit> lable = new List<InputUnit>();
            lable.Add(InputUnit.date);
            pageParams["lable"] = lable;
            pageParams["datemode"] = InputDataMode.both;
            TfrmBookBasedetail win = new TfrmBookBasedetail();
            pageParams.CopyTo(win.PageParams);
            win.ExecuteMDI();

        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
           
            // Board visibility is evaluated again before each data bind.
            IsShowTree();
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            if (IsList)
            {
                // AllowDistributing is turned on only for list windows.
                MainForm.Grid.AllowDistributing = true;
            }
        }
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            // Only rows with sonnum 0 open the ledger; double-clicking any other row does nothing
            // here.
            if (rowData.GetValue<int>("sonnum") == 0)
            {
                DoDetail(sender, e);
            }
        }
        public override void IsShowTree()
        {
            // The board is shown only in tree mode.
            ReportCommon.IsShowBoard(MainForm, !IsList);

        }
        protected override void InitPage()
        {
            Form.Title =  IsList ?"往来单位回款统计列表":"往来单位回款统计";
            //标题
            MainForm.PageTitle.Text = Form.Title;
            #region 按钮

            // The condition and list buttons exist only in tree mode; list windows get just the
            // detail button.
            if(!IsList)
            {
                GraspControls.GraspButton ConditionQuery = new GraspControls.GraspButton();
                ConditionQuery.Text = "查询条件";
                ConditionQuery.Name = "ConditionQuery";
                ConditionQuery.Click += new EventHandler(DoConditionQuery);
                MainForm.Controls.Add(ConditionQuery);
                MainForm.BottomLeft.Items.Add(ConditionQuery);

                GraspControls.GraspButton ShowList = new GraspControls.GraspButton();
                ShowList.Text = "列表";
                ShowList.Name = "ShowList";
                ShowList.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(ShowList);
                MainForm.BottomLeft.Items.Add(ShowList);
            }
            

            GraspControls.GraspButton Detail = new GraspControls.GraspButton();
            Detail.Text = "明细账本";
            Detail.Name = "Detail";
            Detail.Click += new EventHandler(DoDetail);
            MainForm.Controls.Add(Detail);
            MainForm.BottomLeft.Items.Add(Detail);
            #endregion
            if (!IsList)
            {
                // These settings link the type tree to the grid by naming the parameter that
                // carries the parent type and the row field that holds a unit's type id.
                MainForm.BaseInfoTreeView.TypeName = "btype";
                MainForm.Grid.ParentIdParam = "typeid";
                MainForm.Grid.TypeIdField = "btypeid";
                // Navigation setup is done only in tree mode, after the grid's tree fields are
                // set.
                ReportCommon.ForBack(MainForm, false, "", "");
            }
            //挂载事件
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            // DoLoaded reads IsList, so it must run after PageParams has been filled.
            MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
            MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);

        }
    }
}
