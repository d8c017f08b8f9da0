/*
 * Builds a region receipts report page that opens either as a tree, with regions browsed through a
 * side tree, or as a flat list, depending on the treeOrList page parameter read by IsList.
 * InitPage, AppendGridColumns, DoLoaded and IsShowTree all branch on that flag, so one class
 * serves both entries declared in its attributes. In tree mode, bottom buttons let the user change
 * the date range, open a list-mode copy of the page for the selected region, or open a detail
 * ledger. Double-clicking a row with sonnum 0 also opens the ledger. Query state lives in
 * PageParams, which is copied into the pages opened from here and passed back to the grid on
 * refresh.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using SelneFen;
using SelneFen.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;

namespace SelneFen.Report
{
    /// <summary>
    /// Both entries resolve to this class, and the layout shown is chosen inside it by IsList from
    /// PageParams.
    /// </summary>
    [EntryMeta("地区回款统计", "Report.地区回款统计", "Limit")]
    [EntryMeta("地区回款统计列表", "Report.地区回款统计列表", "Limit")]
    public class GetRType : CarpaClientScheme.Report.ReportPage<GetRTypeServiceProxy>
    {
        /// <summary>
        /// 是否列表
        /// </summary>
        public bool IsList
        {
            get
            {
                // A missing treeOrList falls back to Tree, so a page opened without the parameter
                // gets the tree layout; DoShowList sets it to List on the pages it opens.
                return this.PageParams.GetValue("treeOrList", TreeOrList.Tree) == TreeOrList.List;
            }
        }

        #region 重写基本方法和页面事件
        public override int Limit()
        {
            int tablenumber = 467;
            return tablenumber;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // isTree and ConfigID are set before the columns are built so the main action and the
            // grid configuration match the mode: list mode uses 676 and tree mode uses 674.
            this.MainAction.isTree = !IsList;
            MainForm.Grid.ConfigID = IsList ? 676 : 674;
            IList<Column> extCol = new List<Column>();
            // The region code/name column is bound to rtypeid, the same key read by DoShowList,
            // DoDetail and the tree wiring in InitPage.
            extCol.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid", true, true,"*@#$%8",false));
            Column Sale = new Column { Caption = "销售", DataField = "sale" };
            Sale.Children.Add(HHColumn.TotalColumn("应收合计", "saletotal", true, true));
            Sale.Children.Add(HHColumn.TotalColumn("代付运费", "dftotal", true, true));
            extCol.Add(Sale);

            Column Return = new Column { Caption = "回款", DataField = "return" };
            Return.Children.Add(HHColumn.TotalColumn("现金", "cashtotal", true, true));
            Return.Children.Add(HHColumn.TotalColumn("银行", "banktotal", true, true));
            Return.Children.Add(HHColumn.TotalColumn("合计", "total", true, true));
            extCol.Add(Return);
            // The rate is computed from the row's own values by the expression: with total 800 and
            // saletotal 1000 it gives 800/1000*100 = 80.
            extCol.Add(HHColumn.ExpressionNumberColumn("回款率%", "returnrate", "total/saletotal*100", DitDefInfo.DitcentRate, "centrate", true, false, true, System.Windows.HorizontalAlignment.Right));
            //本期发生
            Column tihisMonth = new Column { Caption = "本期发生", DataField = "this" };
            tihisMonth.Children.Add(HHColumn.TotalColumn("应收", "ar_total", true, true));
            tihisMonth.Children.Add(HHColumn.TotalColumn("应付", "ap_total", true, true));
            extCol.Add(tihisMonth);
            //当前余额
            Column nowprice = new Column { Caption = "当前余额", DataField = "now" };
            nowprice.Children.Add(HHColumn.TotalColumn("应收", "arbalance", true, true));
            nowprice.Children.Add(HHColumn.TotalColumn("应付", "apbalance", true, true));
            extCol.Add(nowprice);
            extCol.Add(HHColumn.TotalColumn("预收余额", "yarbalance", true, true));
            extCol.Add(HHColumn.TotalColumn("预付余额", "yapbalance", true, true));
            return extCol;
        }


        /// <summary>
        /// 查询条件
        /// </summary>
        [Tag("ConditionQuery")]
        internal void DoConditionQuery(object sender, System.EventArgs e)
        {
            var action = new InputBasePageAction();
            // The input mode carries the default data mode and Date as its only label unit.
            var mode = new InputMode();
            mode.DataMode = InputDataMode.Default;
            mode.Lable.Add(InputUnit.Date);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                var result = action.result;
                // The dialog result overwrites the current PageParams. The grid then reloads the
                // page it was on and, once the page is loaded, reselects the row index saved
                // before the refresh.
                result.CopyTo(PageParams);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int oldindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, oldindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
                // The header label is updated from the dialog result itself, after the refresh
                // call.
                this.MainAction.UpdateLable(result);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 列表
        /// </summary>
        [Tag("ShowList")]
        internal void DoShowList(object sender, System.EventArgs e)
        {
            // Stops here unless CheckGridRow accepts the grid's current selection.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            var data = MainForm.Grid.SelectedRowData;

            var action = new GetListStyleAction();
            // The dialog shows the selected region's full name, looked up in the base-info cache
            // by its rtypeid.
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("rtype", data.GetValue<string>("rtypeid"), "rfullname");
            action.Form.Ok += (sender1, e1) =>
            {
                // Choice 0 lists with the fixed id 00000 and the name 全部地区. Choice 1 lists the
                // selected region and is only accepted when the row's sonnum is above zero.
                int status = action.Form.ListStyle.SelectedIndex;
                if (data.GetValue<int>("sonnum") <= 0 && status == 1)
                {
                    // For choice 1 on a row with sonnum 0 or less, the dialog is closed and
                    // CheckError is called with the message.
                    action.Form.Close();
                    UIUtils.CheckError(true, string.Format("只能对一类地区进行列表!"));
                }
                // A new instance of this same page is opened as an MDI window. It starts from a
                // copy of the current parameters and is then switched to list mode, so its IsList
                // is true.
                var action2 = new GetRType();
                PageParams.CopyTo(action2.PageParams);
                action2.PageParams["cmode"] = "R";
                action2.PageParams["treeOrList"] = TreeOrList.List;
                // typeid and rtypeid receive the same id, and rfullname receives the matching
                // caption.
                action2.PageParams["typeid"] = status == 0 ? "00000" : data.GetValue<string>("rtypeid");
                action2.PageParams["rtypeid"] = status == 0 ? "00000" : data.GetValue<string>("rtypeid");
                action2.PageParams["rfullname"] = status == 0 ? "全部地区" : AppUtilsClient.GetBaseInfoCacheKeyValue("rtype", data.GetValue<string>("rtypeid"), "rfullname");
                action2.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        /// <summary>
        ///  明细账本
        /// </summary>
        [Tag("Detail")]
        internal void DoDetail(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;

            var data = MainForm.Grid.SelectedRowData;
            // Returns without opening the ledger when LimitUtils.Limit returns false for 314.
            if (!LimitUtils.Limit(314, OperatorLimit.BrowseLimit, 1))
            {
                return;
            }
            // The ledger parameters: the selected region goes into ztypeid, the dates come from
            // this page's PageParams, and six of the other type ids are fixed to 00000.
            IHashObject param = new HashObject();
            param["mode"] = "AR";
            param["typeMode"] = TypeMode.AccoutToType;
            param["atypeid"] = "nolb3";
            param["vchtype"] = 0;
            param["ptypeid"] = "00000";
            param["etypeid"] = "00000";
            param["ktypeid"] = "00000";
            param["sltypeid"] = "";
            param["dtypeid"] = "00000";
            param["ztypeid"] = data.GetValue<string>("rtypeid"); ;
            param["ktypeid2"] = "00000";
            param["begindate"] = PageParams.GetValue<string>("begindate");
            param["enddate"] = PageParams.GetValue<string>("enddate");
            param["period"] = SysData.Period;
            param["operator"] = UserInfo.UserID;
            param["btypeid"] = "00000";
            // The ledger gets the same date-only label and default data mode that DoConditionQuery
            // configures.
            var lab = new List<InputUnit>();
            lab.Add(InputUnit.Date);
            param["lable"] = lab;
            param["datemode"] = InputDataMode.Default;
            var action = new TfrmBookBasedetail();
            param.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        /// <summary>
        /// 绑定前
        /// </summary>
        internal void DoBeforeBind(object sender, System.EventArgs e)
        {
            // Runs before every bind, so the board always matches the current mode.
            IsShowTree();
        }

        /// <summary>
        /// 权限控制
        /// </summary>
        internal void DoLoaded(object sender, System.EventArgs e)
        {
            ReportCommon.SetFBBGridMenuFFH(MainForm.Grid, false, false);
            if (IsList)
            {
                // Distributing is switched on only in list mode.
                MainForm.Grid.AllowDistributing = true;
            }
        }
        /// <summary>
        ///  双击
        /// </summary>
        internal void DoRowDoubleClick(object sender, System.EventArgs e)
        {
            var data = MainForm.Grid.SelectedRowData;
            if (data == null) return;
            // Only rows whose sonnum is exactly 0 open the ledger; any other row is ignored by
            // this handler.
            if (data.GetValue<int>("sonnum") == 0)
            {
                DoDetail(sender, e);
            }
        }
        /// <summary>
        /// 树的显示与隐藏
        /// </summary>
        public override void IsShowTree()
        {
            // The board is shown in tree mode and hidden in list mode.
            ReportCommon.IsShowBoard(MainForm, !IsList);
        }

        #endregion
        #region 初始化页面

        protected override void InitPage()
        {
            // List-mode pages get only this title and the grid events below, with none of the
            // buttons or tree wiring.
            Form.Title = IsList ? "地区回款统计列表" : "地区回款统计";
            MainForm.PageTitle.Text = Form.Title;
            if (!IsList)
            {
                var btConditionQuery = new GraspControls.GraspButton();
                btConditionQuery.Text = "查询条件";
                btConditionQuery.Name = "ConditionQuery";
                btConditionQuery.Click += new System.EventHandler(this.DoConditionQuery);
                Form.Controls.Add(btConditionQuery);
                MainForm.BottomLeft.Items.Add(btConditionQuery);

                var btShowList = new GraspControls.GraspButton();
                btShowList.Text = "列表";
                btShowList.Name = "ShowList";
                btShowList.Click += new System.EventHandler(this.DoShowList);
                Form.Controls.Add(btShowList);
                MainForm.BottomLeft.Items.Add(btShowList);

                var btDetaillist = new GraspControls.GraspButton();
                btDetaillist.Text = "明细账本";
                btDetaillist.Name = "Detail";
                btDetaillist.Click += new System.EventHandler(this.DoDetail);
                Form.Controls.Add(btDetaillist);
                MainForm.BottomLeft.Items.Add(btDetaillist);
                // The tree is keyed by rtypeid. ParentIdParam names typeid, the same key that
                // DoShowList sets on list pages.
                MainForm.BaseInfoTreeView.TypeName = "rtypeid";
                MainForm.Grid.ParentIdParam = "typeid";
                MainForm.Grid.TypeIdField = "rtypeid";
                ReportCommon.ForBack(MainForm, false, "", "");
            }

            // These three handlers are attached in both modes.
            MainForm.Grid.BeforeDataBind += new System.EventHandler(this.DoBeforeBind);
            MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);
            MainForm.Grid.RowDoubleClick += new System.EventHandler(this.DoRowDoubleClick);
        }

        #endregion
    }
}
