/*
 * Defines a stock-out rate report page for products that can show as a tree or as a flat list,
 * depending on the "treeOrList" page parameter. InitPage builds the header labels and, in tree
 * mode only, a filter drop-down and two buttons. Each action writes into the shared PageParams and
 * then refreshes the grid through LoadBrGridData. DoBeforeBind copies parameter values into the
 * header labels before every bind. The "列表" button opens a second instance of this page with the
 * parameters forced to list mode.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CarpaClientScheme.Report;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using GraspControls;
using SelectorUnit = GraspControls.Tc.SelectorUnit;
using CarpaClient.Tc;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClient;

namespace CarpaClient.Report
{
   public class PtypeStockoutAnalysis : ReportPage<PtypeStockoutAnalysisServiceProxy>
    {

        /// <summary>
        /// Re-read on every access, so a page whose PageParams were set to TreeOrList.List before
        /// it opens runs InitPage and AppendGridColumns in list mode.
        /// </summary>
        public bool IsList { get { return PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List; } }

        public override int Limit()
        {
            int limitValue = 532;
            return limitValue;
        }

        public override string HelpFileName()
        {
            return "商品缺货率分析";
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Side effect: the main action's tree flag is set from the current mode each time the
            // columns are built.
            MainAction.isTree = !IsList;
            MainForm.Grid.ConfigID = 1207;
            IList<Column> cs = new List<Column>();
            cs.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit1", "商品编号,商品全名,基本单位", "ptypeid", true, true, "*@#$%8",false));
            // The kwtypeid column is added only when both conditions hold, so tree mode never has
            // it.
            if (IsList && CarpaClient.SysData.TraDevVersion == 4)
                cs.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            cs.Add(HHColumn.QtyColumn("销售数量", "qtysale", true, true));
            cs.Add(HHColumn.QtyColumn("采购后总量", "qtyafter", true, true));
            cs.Add(HHColumn.QtyColumn("备货数量", "qtybh", true, true));
            cs.Add(HHColumn.CentRateColumn("采购满足率%", "rate", true, true));
            cs.Add(HHColumn.TextColumn("状态", "dstatus", true, true, HorizontalAlignment.Left, 0));
            return cs;
        }

        public void LoadBrGridData(string controlName = "")
        {
            // Row and page are captured before the refresh so that the callback can reselect the
            // same row on the same page after reloading.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, delegate
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                // The default empty name means no control is refocused; DoFilterChange passes
                // "Filter" so the drop-down keeps focus after its change reloads the grid.
                if (controlName != string.Empty)
                {
                    MainForm.FindControl<DropDownEdit>(controlName).Focus();
                }
            });
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            // The product selector mode is looked up first, and the PtypeType unit is then added
            // to it.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.PtypeType);
            InputMode tempmode = new InputMode();
            tempmode.DataMode = InputDataMode.Normal;
            tempmode.BillMode = InputBillMode.View;
            tempmode.Units.Add(InputUnit.Date);
            tempmode.Units.Add(InputUnit.PtypeClass);
            action.PageParams["mode"] = tempmode;
            action.PageParams["type"] = 8;
            // Only on OK are the dialog results copied into this page's PageParams, followed by a
            // tree refresh and a grid reload; a cancelled dialog leaves the current query
            // unchanged.
            action.Form.Ok += (sender1, e1) => 
            {
               action.result.CopyTo(PageParams);
               ReportCommon.RefreshTree(MainForm, true, "", "");
               LoadBrGridData();
            };
            action.ExecuteModal();
        }

        internal void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
                return;

            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            // Returns without opening the dialog when no row is selected.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
            action.Form.Ok += (sender1, e1) => 
            {
               int index = action.Form.ListStyle.SelectedIndex;
               // Style index 1 lists the selected row's own ptypeid, which needs a class row with
               // "sonnum" greater than 0. In that case the dialog is closed and CheckError is
               // called with the message.
               if (data.GetValue<int>("sonnum") <= 0 && index == 1)
               {
                   action.Form.Close();
                   UIUtils.CheckError(true, "只能对一类商品进行列表!");
               }
               PtypeStockoutAnalysis ptypeStockoutAnalysis = new PtypeStockoutAnalysis();
               // The new page starts from a copy of every current parameter and then overrides the
               // filter, "cmode" and treeOrList, so its IsList is true from the start.
               PageParams.CopyTo(ptypeStockoutAnalysis.PageParams);
               ptypeStockoutAnalysis.PageParams["filter"] = 0;
               ptypeStockoutAnalysis.PageParams["cmode"] = "L";
               ptypeStockoutAnalysis.PageParams["treeOrList"] = TreeOrList.List;
               // Index 0 uses the page's "serachid" value. Any other index uses the selected row's
               // ptypeid.
               ptypeStockoutAnalysis.PageParams["ptypeid"] = index == 0 ? PageParams.GetValue<string>("serachid") : data["ptypeid"];
               if (index == 0)
               {
                  // An empty "serachid" shows the fixed all-products text; otherwise the name is
                  // read from the base-info cache.
                  ptypeStockoutAnalysis.PageParams["pfullname"] = PageParams.GetValue<string>("serachid") == string.Empty ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("serachid"), "pfullname");
               }
               else
               {
                  ptypeStockoutAnalysis.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
               }
               ptypeStockoutAnalysis.ExecuteMDI(); 
            };
            action.ExecuteModal();
        }

        internal  void DoFilterChange(object sender, EventArgs e)
        {
            // The stored value is the drop-down's position (0 or 1), which matches the Value set
            // on each item in InitPage.
            PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            LoadBrGridData("Filter");
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // These lookups depend on the Name values given to the labels in InitPage; renaming
            // one there breaks the match here.
            MainForm.FindControl<TextLabel>("Ptype").Text = PageParams.GetValue<string>("pfullname");
            MainForm.FindControl<TextLabel>("Ktype").Text = PageParams.GetValue<string>("kfullname");
            MainForm.FindControl<TextLabel>("BHDay").Text = PageParams.GetValue<string>("bhday");
            MainForm.FindControl<TextLabel>("DataLable").Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begindate"), PageParams.GetValue<string>("enddate"));
            IsShowTree(); 
        }

        private void CheckLimit()
        {
            // When the operator passes this check nothing changes. Otherwise the "total" and "p1"
            // columns are passed to ReplaceToMack.
            if (CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.QueryAll))
            {
                return;
            }
            ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "total", "p1" });
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Distributing is turned off for every operator. Operators who fail the check below
            // also lose export.
            MainForm.Grid.AllowDistributing = false;
            if (CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.QueryAll))
            {
                return;
            }
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowExport = false;
        }

        public override void IsShowTree()
        {
            ReportCommon.IsTreeHide(MainForm, "ptypeid");
        }

        private void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            if (data == null)
            {
                return;
            }
           
            // The colour is chosen only by the status text the row carries. No rate is compared
            // here, so the 50 shown in the header labels is not read by this code.
            string state = data.GetValue<string>("dstatus");
            if (state == "缺货")
            {
                e.TextColor = "red";
            }
        }

        protected override void InitPage()
        {
            // Runs before the grid binds, so IsList already reflects the parameters copied in by
            // DoShowList.
            Form.Title = IsList ? "商品缺货率分析列表" : "商品缺货率分析";
            MainForm.PageTitle.Text = Form.Title;
            TextLabel DataLable = new TextLabel { Label = "查询时间:", Name = "DataLable", Width = 300 };
            // Each label is added to Controls so that FindControl can locate it by Name, and to a
            // layout area so that it is displayed.
            MainForm.Controls.Add(DataLable);
            MainForm.SecondLeft.Items.Add(DataLable);

            TextLabel Ktype = new TextLabel { Label = "仓    库:", Width = 150, Name = "Ktype" };
            MainForm.Controls.Add(Ktype);
            MainForm.SecondLeft.Items.Add(Ktype);

            TextLabel Ptype = new TextLabel { Label = "商品名称:", Width = 150, Name = "Ptype" };
            MainForm.Controls.Add(Ptype);
            MainForm.SecondLeft.Items.Add(Ptype);

            TextLabel bhDay = new TextLabel { Label = "备货天数:", Width = 70, Name = "BHDay" };
            MainForm.Controls.Add(bhDay);
            MainForm.SecondLeft.Items.Add(bhDay);

            TextLabel qhPoint = new TextLabel { Label = "缺货点:", Width = 70, Name = "QueHuo", Text = "50" };
            MainForm.Controls.Add(qhPoint);
            MainForm.SecondLeft.Items.Add(qhPoint);

            TextLabel warnMsg = new TextLabel { Label = "提示信息:", Width = 250, Name = "WarnMsg", Text = "采购满足率低于缺货点（50）用红色显示", TextColor = "Red", LabelTextColor = "Red" };
            MainForm.Controls.Add(warnMsg);
            MainForm.ThirdLeft.Items.Add(warnMsg);

            // This text is only shown to the user. As an example, 30 units sold over a 30-day
            // period with 10 stock days gives 30/30*10 = 10.
            TextLabel bhQty = new TextLabel { Label = "备货数量:", Width = 250, Name = "bhQty", Text = "销售量/统计时间段天数*设置的备货天数" };
            MainForm.Controls.Add(bhQty);
            MainForm.ThirdLeft.Items.Add(bhQty);

            // With the numbers above and 20 units after purchase, the rate is 20/(30+10)*100 = 50.
            TextLabel cgQty = new TextLabel { Label = "采购满足率%:", Width = 250, Name = "cgQty", Text = "采购后总量/（销售量+备货量）*100%" };
            MainForm.Controls.Add(cgQty);
            MainForm.ThirdLeft.Items.Add(cgQty);

        
            MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
            MainForm.Grid.ParentIdParam = "ptypeid";
            MainForm.Grid.TypeIdField = "ptypeid";
            // The filter, the condition query and the list button exist only in tree mode. A list
            // page opened through DoShowList keeps the parameters it was given.
            if (!IsList)
            {
                DropDownEdit Filter = new DropDownEdit { Label = "过滤", Name = "Filter", SelectedIndex = 0, DropDownStyle = DropDownStyle.DropDownList };
                Filter.Change += DoFilterChange;
                Filter.Items.Add(new ListItem { Text = "显示全部", Value = 0 });
                Filter.Items.Add(new ListItem { Text = "数量为0的不显示", Value = 1 });
                MainForm.Controls.Add(Filter);
                MainForm.ThirdRight.Items.Add(Filter);

                GraspButton ConditionQuery = new GraspButton { Text = "查询条件", Name = "ConditionQuery" };
                ConditionQuery.Click += DoConditionQuery;
                MainForm.Controls.Add(ConditionQuery);
                MainForm.BottomLeft.Items.Add(ConditionQuery);

                GraspButton ShowList = new GraspButton { Text = "列表", Name = "ShowList" };
                ShowList.Click += DoShowList;
                MainForm.Controls.Add(ShowList);
                MainForm.BottomLeft.Items.Add(ShowList);
                MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
                ReportCommon.ForBack(MainForm, true, "", "");
            }
            // These three handlers are attached in both modes.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowRendering += DoRowRendering;
            

        }
     }
}
