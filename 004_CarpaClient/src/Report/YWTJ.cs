/*
 * Builds a business statistics report whose grid, title, permission id and buttons depend on two
 * PageParams values. "flag" picks the dimension (1 to 4, as the Flag comment lists), and
 * "treeOrList" picks tree or list mode. Limit, AppendGridColumns and InitPage each branch on these
 * two values, so a new flag must be handled in all three. In tree mode, flags 1 and 2 let the grid
 * drill by "typeid", and the list button opens a new list-mode copy of this page seeded from the
 * selected row. Before each bind, cost, sale and profit columns are masked when the operator lacks
 * the matching rights.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;

namespace CarpaClient.Report
{
    public class YWTJ : ReportPage<YWTJServiceProxy>
    {
        private IHashObject otherRow = new HashObject();

        private bool IsList
        {
            get
            {
                // Mode defaults to tree when "treeOrList" is absent; DoShowList sets it to List on
                // the pages it opens.
                return PageParams.GetValue("treeOrList",TreeOrList.Tree)==TreeOrList.List;
            }
        }

        /// <summary>
        /// 1,2(单位职员) 3(部门) 4(地区)
        /// </summary>
        private int Flag
        {
            // Read from PageParams on every access rather than cached.
            get { return PageParams.GetValue<int>("flag"); }
        }

        /// <summary>
        /// Maps mode and flag to a permission id. In tree mode flag 1 gives 279, 2 gives 282, 3
        /// gives 281 and 4 gives 280, and any other flag returns 0. In list mode flag 1 gives 279
        /// and every other flag gives 282.
        /// </summary>
        public override int Limit()
        {
            int limitId = 0;
            if (!IsList)
            {
                switch (Flag)
                {
                    case 1:
                        limitId = 279;
                        break;
                    case 2:
                        limitId = 282;
                        break;
                    case 3:
                        limitId = 281;
                        break;
                    case 4:
                        limitId = 280;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                if (Flag == 1)
                {
                    limitId = 279;
                }
                else
                {
                    limitId = 282;
                }
            }
            return limitId;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Tells the main action whether the grid is a tree before the columns are built.
            MainAction.isTree = !IsList;
            IList<Column> columns = new List<Column>();
            // Each mode picks its own grid configuration id and leading dimension columns. Flag 1
            // shows both the unit and its region, and an unknown flag leaves only the shared total
            // columns below.
            if (!IsList)
            {
                switch (Flag)
                {
                    case 1:
                        MainForm.Grid.ConfigID = 273;
                        columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                        columns.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid", true, true));
                        break;
                    case 2:
                        MainForm.Grid.ConfigID = 274;
                        columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true));
                        break;
                    case 3:
                        MainForm.Grid.ConfigID = 275;
                        columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true));
                        break;
                    case 4:
                        MainForm.Grid.ConfigID = 276;
                        columns.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid", true, true));
                        break;
                    default:
                        break;
                }
            }
            else // 列表
            {
                // List mode handles only flags 1 and 2, the two flags for which InitPage adds the
                // list button.
                switch (Flag)
                {
                    case 1:
                        MainForm.Grid.ConfigID = 361;
                        columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                        columns.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid", true, true));
                        break;
                    case 2:
                        MainForm.Grid.ConfigID = 362;
                        columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true));
                        break;
                    default:
                        break;
                }
            }
            columns.Add(HHColumn.TotalColumn("进货金额", "buytotal", true, true));
            columns.Add(HHColumn.TotalColumn("进货运费", "yftotal", true, true));
            columns.Add(HHColumn.TotalColumn("销售运费", "feetotal", true, true));
            columns.Add(HHColumn.TotalColumn("未付款", "notpay", true, true));
            columns.Add(HHColumn.TotalColumn("销售金额", "sale", true, true));
            columns.Add(HHColumn.TotalColumn("销售代付运费", "dftotal", true, true));
            columns.Add(HHColumn.TotalColumn("未收款", "notreceive", true, true));

            columns.Add(HHColumn.TotalColumn("成本金额", "xscb", true, true));
            // Profit is computed in the grid as discounttotal minus xscb; for discounttotal 1000
            // and cost 600 it shows 400. discounttotal has no column of its own in this list and
            // is read from the row data.
            columns.Add(HHColumn.ExpressionNumberColumn("利润额", "lre", "discounttotal-xscb", DitDefInfo.DitTotal, "total", true, true,
                true, HorizontalAlignment.Right));

            columns.Add(HHColumn.TotalColumn("其它收入", "qtsr", true, true));
            columns.Add(HHColumn.TotalColumn("费用合计", "fyhj", true, true));
            columns.Add(HHColumn.TotalColumn("回款合计", "hktotal", true, true));
            // Period profit also subtracts expenses and adds other income. With discounttotal
            // 1000, xscb 600, fyhj 150 and qtsr 50 it comes to 1000 - 600 - 150 + 50 = 300.
            columns.Add(HHColumn.ExpressionNumberColumn("本期创利", "bqcs", "discounttotal-xscb-fyhj+qtsr", DitDefInfo.DitTotal, "total", true, true,
                true, HorizontalAlignment.Right));

            return columns;
        }

        /// <summary>
        /// Sets "typeid", the name InitPage gives the grid as its parent-id parameter in drillable
        /// modes. It then reloads the current page index and reselects the previously selected row
        /// index.
        /// </summary>
        public void RefreshPage(string atypeid)
        {
            PageParams["typeid"] = atypeid;
            var rowindex = MainForm.Grid.SelectedRowIndex;
            var pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex,
                () => { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });
            // The condition label is rebuilt from the full parameter set, not only from the
            // changed value.
            MainAction.UpdateLable(PageParams);
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Query;
            // Only the time-span unit is requested from the dialog.
            mode.Lable.Add(InputUnit.TimeSpace);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
                {
                    // 查询条件
                    var rowParams = action.result;
                    // Copies the dialog result into PageParams. RefreshPage("") then overwrites
                    // "typeid" with an empty string before reloading.
                    rowParams.CopyTo(PageParams);
                    RefreshPage("");
                    MainAction.UpdateLable(rowParams);
                };
            action.ExecuteModal();
        }

        internal void DoShowList(object sender, EventArgs e)
        {
            // When CheckGridRow returns false for the grid, nothing else happens.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }
            // Flag 1 uses btypeid and any other flag uses etypeid. The field name is sliced to
            // build cache keys: "btypeid".Substring(0, 5) is "btype", and "b" + "fullname" gives
            // "bfullname".
            string typeid = Flag == 1 ? "btypeid" : "etypeid";
            IHashObject data = MainForm.Grid.SelectedRowData;
            GetListStyleAction action = new GetListStyleAction();
            // The style dialog shows the selected row's full name, looked up in the base-info
            // cache by type and id.
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(
                typeid.Substring(0, 5), data[typeid].ToString(), typeid.Substring(0, 1) + "fullname");
            action.Form.Ok += (sender1, e1) =>
                {
                    int style = action.Form.ListStyle.SelectedIndex;
                    // Style 1 needs a row with sonnum above zero. Otherwise the dialog is closed
                    // and CheckError is called with true and the message.
                    if (data.GetValue<int>("sonnum") <= 0 && style == 1)
                    {
                        action.Form.Close();
                        UIUtils.CheckError(true, string.Format("只能对一类{0}进行列表!", Flag == 1 ? "单位" : "职员"));
                    }
                    // A fresh YWTJ page is built in list mode from a copy of this page's
                    // parameters.
                    YWTJ page = new YWTJ();
                    // 复制到新页面的参数对象，防止本页的 "typeid" 与 "flag" 被修改
                    PageParams.CopyTo(page.PageParams);
                    // 将要显示的列表参数覆盖和移位添加，避免删除
                    page.PageParams["treeOrList"] = TreeOrList.List;
                    // Style 0 uses the fixed "00000" parent id with an "all units" or "all staff"
                    // label. Style 1 uses the selected row's id and its cached full name.
                    page.PageParams["parid"] = style == 0 ? "00000" : data[typeid];
                    page.PageParams[typeid.Substring(0, 1)+"fullname"] = style == 0
                                                                             ?
                                                                                 ("全部" + (Flag == 1 ? "单位" : "职员"))
                                                                             : AppUtilsClient.GetBaseInfoCacheKeyValue(
                                                                                 typeid.Substring(0, 5), data[typeid].ToString(),
                                                                                 typeid.Substring(0, 1) + "fullname");

                    // The new list page is opened as an MDI page rather than modally.
                    page.ExecuteMDI();
                };
            action.ExecuteModal();
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // 判断是否有权限，包括毛利额
            CheckLimit();
            // The back-up-a-layer control is considered only for units or staff in tree mode, the
            // same cases for which InitPage creates it.
            if (Flag == 1 || Flag == 2)
            {
                if (!IsList)
                {
                    ReportCommon.IsShowBackPrevLayer(MainForm, Flag == 1 ? "btypeid" : "etypeid");
                }
            }
        }

        /// <summary>
        /// Without right 403 the cost, profit and period-profit columns are masked. Without right
        /// 846 sale is masked together with profit and period profit. So lre and bqcs are hidden if
        /// either right is missing.
        /// </summary>
        private void CheckLimit()
        {
            if (!LimitUtils.Limit(403, OperatorLimit.Browse, 0))
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, new string[]{"xscb","lre","bqcs"});
            }
            if (!LimitUtils.Limit(846, OperatorLimit.Browse, 0))
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "sale", "lre", "bqcs" });
            }
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // The grid allows distributing only on list-mode pages.
            if (IsList)
            {
                MainForm.Grid.AllowDistributing = true;
            }
        }

        protected override void InitPage()
        {
            // The title follows the same flag and mode branching as Limit. In list mode any flag
            // other than 1 gets the staff list title, and an unknown flag in tree mode sets no
            // title.
            if (!IsList)
            {
                switch (Flag)
                {
                    case 1:
                        Form.Title = "单位业务统计";
                        break;
                    case 2:
                        Form.Title = "职员业务统计";
                        break;
                    case 3:
                        Form.Title = "部门业务统计";
                        break;
                    case 4:
                        Form.Title = "地区业务统计";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                if (Flag == 1)
                {
                    Form.Title = "单位业务统计列表";
                }
                else
                {
                    Form.Title = "职员业务统计列表";
                }
            }
            // PageTitle copies Form.Title, so this must come after the branch above.
            MainForm.PageTitle.Text = Form.Title;

            // 添加查询按钮
            if (!IsList)
            {
                GraspButton btConditionQuery = new GraspButton();
                btConditionQuery.Text = "查询条件";
                btConditionQuery.Name = "ConditionQuery";
                btConditionQuery.Click += DoConditionQuery;
                MainForm.Controls.Add(btConditionQuery);
                MainForm.BottomLeft.Items.Add(btConditionQuery);

                // 如果是单位 或者 职员
                if (Flag == 1 || Flag == 2)
                {
                    // 添加查看列表按钮
                    GraspButton btShowList = new GraspButton();
                    btShowList.Text = "列表";
                    btShowList.Name = "ShowList";
                    btShowList.Click += DoShowList;
                    MainForm.Controls.Add(btShowList);
                    MainForm.BottomLeft.Items.Add(btShowList);

                    // 添加向上钻取按钮" ↑"
                    ReportCommon.GoBackPrevLayer(MainForm, Flag == 1 ? "btypeid" : "etypeid");

                    MainForm.Grid.ParentIdParam = "typeid";
                    MainForm.Grid.TypeIdField = Flag == 1 ? "btypeid" : "etypeid";
                }
            }

            // These handlers are attached in every mode, so the permission masking and the
            // list-mode grid setting also reach list pages.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
        }
    }
}
