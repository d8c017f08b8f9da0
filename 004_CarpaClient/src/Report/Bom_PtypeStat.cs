/*
 * Material statistics report page that runs as a tree or as a flat list, depending on the
 * treeOrList page parameter. InitPage reads that parameter to set the title and tree state. In
 * tree mode it adds a condition-query button, a list button and a pre-bind tree check.
 * AppendGridColumns picks the grid configuration and builds quantity, price and amount columns for
 * issued, returned, used and stock material. The list button opens a new instance of this same
 * page in list mode, seeded with copied parameters. DoCostLimit masks the cost columns for users
 * without permission 403.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using Carpa.Collections;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Report;
using CarpaClient.Tc;
using GraspControls.Tc;
using CarpaClientScheme.Input;
using GraspControls;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme;
using System.Collections;

namespace CarpaClient.Report
{
    /// <summary>
    /// 物料统计报表功能界面
    /// </summary>
    public class Bom_PtypeStat : ReportPage<Bom_PtypeStatServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 功能界面帮助文件名称
        /// </summary>
        public override string HelpFileName()
        {
            return this.Form.Title;
        }

        /// <summary>
        /// Permission number passed to the report base class for this page.
        /// </summary>
        public override int Limit()
        {
            return 512;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // List mode uses grid configuration 976 and tree mode uses 975; a missing treeOrList
            // key counts as tree.
            this.MainForm.Grid.ConfigID = PageParams.ContainsKey("treeOrList") && this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.列表 ? 976 : 975;
            List<Column> Columns = new List<Column>();

            Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "物料编号,物料全名", "ptypeid", true, true));
            Columns.Add(HHColumn.QtyColumn("派工数量", "pgqty"));
            Columns.Add(HHColumn.QtyColumn("领料数量", "llqty"));
            // The secondary-unit quantity columns get true only when TraDevVersion equals 少件版.
            Columns.Add(HHColumn.QtyColumn("领料副单位数量", "llsideqty", SysData.TraDevVersion == (int)TraDevVersion.少件版));
            // Unit price is not stored but computed from amount divided by quantity, for example
            // lltotal 300 over llqty 20 gives 15.
            Columns.Add(HHColumn.ExpressionNumberColumn("领料单价", "llprice", "lltotal/llqty", DitDefInfo.DitPrice, "price", true));
            Columns.Add(HHColumn.TotalColumn("领料金额", "lltotal"));
            Columns.Add(HHColumn.QtyColumn("退料数量", "tlqty"));
            Columns.Add(HHColumn.QtyColumn("退料副单位数量", "tlsideqty", SysData.TraDevVersion == (int)TraDevVersion.少件版));
            Columns.Add(HHColumn.ExpressionNumberColumn("退料单价", "tlprice", "tltotal/tlqty", DitDefInfo.DitPrice, "price", true));
            Columns.Add(HHColumn.TotalColumn("退料金额", "tltotal"));
            Columns.Add(HHColumn.QtyColumn("实用数量", "syqty"));
            Columns.Add(HHColumn.ExpressionNumberColumn("实用单价", "syprice", "sytotal/syqty", DitDefInfo.DitPrice, "price", true));
            Columns.Add(HHColumn.TotalColumn("实用金额", "sytotal"));
            Columns.Add(HHColumn.QtyColumn("物料库存数量", "kcqty"));
            Columns.Add(HHColumn.PriceColumn("物料库存单价", "kcprice"));
            Columns.Add(HHColumn.TotalColumn("物料库存金额", "kctotal"));


            return Columns;
        }

        protected override void InitPage()
        {
            // A missing treeOrList parameter is treated as tree mode.
            bool IsList = (this.PageParams.ContainsKey("treeOrList") && this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.列表) ? true : false;
            this.Form.Title = IsList ? "物料统计列表" : "物料统计表";
            this.MainAction.isTree = !IsList;
            ReportCommon.IsShowBoard(this.MainForm, !IsList);
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.PrintReport.ReportName = this.Form.Title;
            // The two condition labels are moved into ThirdLeft after clearing it, so they show in
            // that order in both modes.
            TextLabel PtypeLable = this.Form.FindControl<TextLabel>("PtypeLable");
            TextLabel DtypeLable = this.Form.FindControl<TextLabel>("DtypeLable");
            MainForm.ThirdLeft.Items.Clear();
            MainForm.ThirdLeft.Items.Add(PtypeLable);
            MainForm.ThirdLeft.Items.Add(DtypeLable);
            // Only the tree view adds the query and list buttons, the ptype tree binding and the
            // pre-bind hook.
            if (!IsList)
            {
                Galbenia.Windows.Controls.Button ConditionQuery = new Galbenia.Windows.Controls.Button();
                ConditionQuery.Text = "查询条件";
                ConditionQuery.Name = "ConditionQuery";
                ConditionQuery.Click += new EventHandler(this.DoConditionQuery);
                this.MainForm.Controls.Add(ConditionQuery);
                this.MainForm.BottomLeft.Items.Add(ConditionQuery);
                GraspButton ShowList = new GraspButton();
                ShowList.Text = "列表";
                ShowList.Name = "ShowList";
                ShowList.Click += new EventHandler(DoShowList);
                this.MainForm.Controls.Add(ShowList);
                this.MainForm.BottomLeft.Items.Add(ShowList);
                MainForm.BaseInfoTreeView.TypeName = "ptype";
                this.MainForm.Grid.ParentIdParam = "ptypeid";
                this.MainForm.Grid.TypeIdField = "ptypeid";
                ReportCommon.ForBack(this.MainForm, true, "", "");
                // Re-evaluates the tree panel before each data bind via IsShowTree.
                this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforDataBind);
            }
            DoCostLimit();
        }

        internal void DoBeforDataBind(object sender, EventArgs e)
        {
            this.IsShowTree();
        }

        /// <summary>
        /// 是否显示树
        /// </summary>
        public override void IsShowTree()
        {
            ReportCommon.IsTreeHide(MainForm, "ptypeid");
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Opens the input page with a cloned copy of the registered product selector mode,
            // then adds StopBuss to that copy.
            InputBasePageAction Action = new InputBasePageAction();
            SelectorMode mode = GraspSelectorManager.FindSelector(Action.Form.Ptype.TypeName, Action.Form.Ptype.ModeName).Clone();
            mode.Units.Add(SelectorUnit.StopBuss);//过滤掉停用商品
            Action.Form.Ptype.Mode = mode;
            // Selects the Pass and Weight inputs and shows the Date, Pass and Weight labels.
            InputMode modes = new InputMode { DataMode = InputDataMode.Both };
            modes.Units.Add(InputUnit.Pass);
            modes.Units.Add(InputUnit.Weight);
            modes.Lable.Add(InputUnit.Date);
            modes.Lable.Add(InputUnit.Pass);
            modes.Lable.Add(InputUnit.Weight);
            Action.PageParams["mode"] = modes;
            // On Ok the chosen conditions are merged into this page's parameters before the tree
            // and grid are refreshed.
            Action.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = Action.result;
                result.CopyTo(this.PageParams);
                ReportCommon.RefreshTree(MainForm, true, "", "");

                // Row and page are captured before the refresh so the same page reloads and the
                // previous row is reselected afterwards.
                Int32 rowindex = MainForm.Grid.SelectedRowIndex;
                Int32 pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(base.PageParams, pageindex, delegate
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });

                this.MainAction.UpdateLable(result);
            };
            Action.ExecuteModal();
        }

        /// <summary>
        /// 列表
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid))//判断是否选择一行数据（必选）
            {
                return;
            }
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            action.PageParams["param"] = this.PageParams;
            action.PageParams["ptypeid"] = data["ptypeid"].ToString();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
            action.Form.Ok += (sender1, e1) =>
            {
                // Style 0 lists using the current search id, and style 1 lists the selected row's
                // class. Style 1 is refused when the row has no children.
                int type = action.Form.ListStyle.SelectedIndex;
                if (data.GetValue<int>("sonnum") <= 0 && type == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                Bom_PtypeStat Action = new Bom_PtypeStat();
                // The new page copies every current parameter, then overrides the mode to list
                // with preecode false.
                this.PageParams.CopyTo(Action.PageParams);
                Action.PageParams["preecode"] = false;
                Action.PageParams["treeOrList"] = TreeOrList.列表;
                Action.MainAction.isTree = false;
                // For style 0, ptypeid comes from serachid. An empty serachid shows the fixed
                // all-products label as the name.
                Action.PageParams["ptypeid"] = type == 0 ? this.PageParams.GetValue<string>("serachid") : data["ptypeid"].ToString();
                if (type == 0)
                {
                    Action.PageParams["pfullname"] = this.PageParams.GetValue<string>("serachid") == string.Empty ? "全部商品" :
                        AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<string>("serachid"), "pfullname");
                }
                else
                {
                    Action.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                }
                Action.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        internal void DoCostLimit()
        {
            // Without permission 403, the eight price and amount fields are passed to
            // ReplaceToMack; quantity columns stay visible.
            if (!LimitUtils.Limit(403)) ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "llprice", "lltotal", "tlprice", "tltotal", "syprice", "sytotal","kcprice","kctotal" });
        }
    }
}
