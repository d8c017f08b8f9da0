/*
 * Shows franchise-store sales statistics per product, in tree mode or list mode depending on the
 * "treeOrList" page parameter. InitPage builds the header labels for both modes. In tree mode
 * only, it adds a filter drop-down, a condition-query button and a list button, then hooks the
 * grid's BeforeDataBind and Loaded events. PageParams is the shared state: the condition dialog
 * copies its result into it, the filter writes its index into it, and LoadBrGridData hands it to
 * the pager to reload. The list button opens a fresh instance of this same page with the
 * parameters copied and switched to list mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient.Tc;
using CarpaClientScheme.Input;
using Carpa.Collections;
using GraspControls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows;
using CarpaClientScheme.Report;

namespace CarpaClient.Report
{
    public class FranchiserSaleStatistic : ReportPage<FranchiserSaleStatisticServiceProxy>
    {
        /// <summary>
        /// When "treeOrList" is absent the default is Tree, so a page opened without that parameter
        /// is in tree mode.
        /// </summary>
        public bool IsList
        {
            get { return PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List; }
        }

        public override int Limit()
        {
            int limit = 537;
            return limit;
        }

        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Keeps the action's tree flag in step with IsList, as InitPage also does, so the
            // grid's tree behaviour matches the chosen mode.
            this.MainAction.isTree = !IsList;
            this.MainForm.Grid.ConfigID = 1216;
            IList<Galbenia.Windows.Controls.Column> columns = new List<Galbenia.Windows.Controls.Column>();
            // The product column binds four fields under four headers and uses ptypeid as its key
            // field, which the tree settings in InitPage rely on.
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit1,unit2", "商品编号,商品全名,基本单位，辅助单位", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.QtyColumn("销售数量", "qty", true, true));
            columns.Add(HHColumn.QtyColumn("辅助销售数量", "unitqty", true, true));
            // Average price is computed in the grid from discounttotal/qty rather than read from
            // the data; for example, a discounttotal of 200 and a qty of 8 show 25.
            columns.Add(HHColumn.ExpressionNumberColumn("均价", "price", "discounttotal/qty", DitDefInfo.DitPrice, NumberAlignStyle.price.ToString(), true, false, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            // Tax-inclusive unit price is derived the same way from Tax_Total/qty, so it always
            // agrees with the two total columns beside it.
            columns.Add(HHColumn.ExpressionNumberColumn("含税单价", "taxprice", "Tax_Total/qty", DitDefInfo.DitPrice, NumberAlignStyle.price.ToString(), true, false, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(HHColumn.TotalColumn("价税合计", "Tax_Total", true, true)); 
            return columns;
        }

        internal void DoFilterChange(object sender, EventArgs e)
        {
            // Stores the selected index in PageParams before reloading, so the query sees it: 0 is
            // show all and 1 is hide zero-quantity rows, matching the items added in InitPage.
            this.PageParams["filter"] = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            LoadBrGridData("Filter");
        }

        public void LoadBrGridData(string atype = "")
        {
            // Captures the selected row and the page index before the refresh, so the user stays
            // on the same page instead of jumping back to page one.
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int pageno = this.MainForm.Grid.Pager.PageIndex;

            this.MainForm.Grid.Pager.RefreshPage(PageParams, pageno, () =>
            {
                // Runs after the pager has reloaded and restores the previous row selection.
                ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
            });
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Builds a multi-select condition dialog over store and product, labelled for
            // franchise stores, with the store selector's mentype parameter set to "1".
            InputSpecialPageAction action = new InputSpecialPageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Mutiple;
            mode.Units.Add(InputUnit.Store);
            mode.Units.Add(InputUnit.PType);
            mode.Lable.Add(InputUnit.Franchise);
            action.Form.Mdtype.Label = "加 盟 店";
            action.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "1";
            action.PageParams["mode"] = mode;
            action.PageParams["type"] = (int)InputUnit.Franchise;
            action.Form.Ok += (sender1, e1) =>
            {
                // The dialog result is copied into this page's PageParams, so the reload below
                // queries with the new conditions.
                action.result.CopyTo(this.PageParams);
                ReportCommon.RefreshTree(this.MainForm, true);
                PageParams["cmode"] = "N";
                // An empty mdtypeid or the root id "00000" means no specific store, so menname and
                // menid are cleared, and DoBeforeBind then shows "全部门店"; any other id keeps that
                // store's id and full name.
                this.PageParams["menname"] = this.PageParams.GetValue<string>("mdtypeid") == ""
                                            || this.PageParams.GetValue<string>("mdtypeid") == "00000"
                                            ? ""
                                            : this.PageParams.GetValue<string>("mdfullname");
                this.PageParams["menid"] = this.PageParams.GetValue<string>("mdtypeid") == ""
                                          || this.PageParams.GetValue<string>("mdtypeid") == "00000"
                                          ? ""
                                          : this.PageParams.GetValue<string>("mdtypeid");
                LoadBrGridData("");
                // The label is updated only after the reload has been requested, using the same
                // parameters.
                this.MainAction.UpdateLable(this.PageParams);
            };
            action.ExecuteModal();
        }

        internal void DoShowList(object sender, EventArgs e)
        {
            // Stops unless CheckGridRow accepts the grid's current row, because the row's ptypeid
            // is read next.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) return;
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            action.PageParams["ptypeid"] = data["ptypeid"].ToString();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
            action.Form.Ok += (sender1, e1) =>
            {
                // ListStyle index 0 lists by the page's search id, and index 1 lists the selected
                // row's product.
                int sale = action.Form.ListStyle.SelectedIndex;
                // Choosing index 1 on a row whose sonnum is zero or less closes the dialog and
                // raises the error text asking for a product class.
                if (data.GetValue<int>("sonnum") <= 0 && sale == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                FranchiserSaleStatistic a = new FranchiserSaleStatistic();
                // The new page starts from a copy of this page's parameters, so the store and
                // filter conditions carry over before the list-specific values override them.
                this.PageParams.CopyTo(a.PageParams);
                a.PageParams["treeOrList"] = TreeOrList.List;
                a.PageParams["cmode"] = "L";
                // For example, sale 0 with an empty serachid gives an empty ptypeid and the title
                // "全部商品".
                a.PageParams["ptypeid"] = sale == 0 ? PageParams.GetValue<string>("serachid") : data["ptypeid"];
                if (sale == 0)
                    a.PageParams["pfullname"] = PageParams.GetValue<string>("serachid") == string.Empty ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("serachid"), "pfullname");
                else
                    a.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                a.ExecuteMDI();
            };
            action.ExecuteModal();
        }


        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Fills the header labels from PageParams just before each bind, so they reflect the
            // latest conditions.
            IsShowTree();
            this.MainForm.FindControl<TextLabel>("Ptype").Text = this.PageParams.GetValue<string>("pfullname");
            this.MainForm.FindControl<TextLabel>("Rtype").Text = this.PageParams.GetValue<string>("rfullname");
            this.MainForm.FindControl<TextLabel>("Stores").Text = this.PageParams.GetValue<string>("menname", "") == "" ? "全部门店" : this.PageParams.GetValue<string>("menname");
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty", -1, 1);
        }

        public override void IsShowTree()
        {
            ReportCommon.IsTreeHide(this.MainForm, "ptypeid");
        }

        //无成本权限，替换成********
        private void CheckLimit()
        {
            if (LimitUtils.Limit(403, OperatorLimit.edit))
                return;
            ReportCommon.ReplaceToMack(this.MainForm.Grid, "costtotal", "salelv");
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Turns off distributing, grouping and collapsing on the grid once it has loaded.
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowGrouping = false;
            this.MainForm.Grid.AllowCollapse = false;
        }

        public override string HelpFileName()
        {
            return "加盟店销售统计";
        }

        protected override void InitPage()
        {
            // The title chosen here is also used as the page heading and as the print report name.
            this.Form.Title = IsList ? "加盟店销售统计列表" : "加盟店销售统计";
            this.MainAction.isTree = !IsList;
            // The board is shown only in tree mode.
            ReportCommon.IsShowBoard(this.MainForm, !IsList);
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.PrintReport.ReportName = this.Form.Title;
            //单头
            TextLabel Stores = new TextLabel();
            // The control names set here ("Stores", "Ptype", "Rtype", "Filter") must match the
            // FindControl calls elsewhere in this page.
            Stores.Label = "加 盟 店:";
            Stores.Width = 150;
            Stores.Name = "Stores";
            this.MainForm.Controls.Add(Stores);
            this.MainForm.ThirdLeft.Items.Add(Stores);
            TextLabel Ptype = new TextLabel();
            Ptype.Label = "商  品:";
            Ptype.Width = 150;
            Ptype.Name = "Ptype";
            this.MainForm.Controls.Add(Ptype);
            this.MainForm.ThirdLeft.Items.Add(Ptype);
            TextLabel Rtype = new TextLabel();
            Rtype.Label = "地  区:";
            Rtype.Width = 150;
            Rtype.Name = "Rtype";
            this.MainForm.Controls.Add(Rtype);
            this.MainForm.ThirdLeft.Items.Add(Rtype);

            // The filter, the query and list buttons, and the tree navigation exist only in tree
            // mode; a list page opened by DoShowList has none of them.
            if (!IsList)
            {
                DropDownEdit filter = new DropDownEdit();
                filter.Label = "过滤";
                filter.Name = "Filter";
                filter.SelectedIndex = 0;
                filter.DropDownStyle = DropDownStyle.Static;
                filter.Change += DoFilterChange;
                filter.Items.Add(new ListItem() { Text = "显示全部", Value = 0 });
                filter.Items.Add(new ListItem() { Text = "数量为0的不显示", Value = 1 });
                this.MainForm.Controls.Add(filter);
                this.MainForm.ThirdRight.Items.Add(filter);
                //单尾按钮
                GraspButton ConditionQuery = new GraspButton();
                ConditionQuery.Text = "查询条件";
                ConditionQuery.Name = "ConditionQuery";
                ConditionQuery.Click += DoConditionQuery;
                this.MainForm.Controls.Add(ConditionQuery);
                this.MainForm.BottomLeft.Items.Add(ConditionQuery);

                GraspButton ShowList = new GraspButton();
                ShowList.Text = "列表";
                ShowList.Name = "ShowList";
                ShowList.Click += DoShowList;
                this.MainForm.Controls.Add(ShowList);
                this.MainForm.BottomLeft.Items.Add(ShowList);
                // The tree view browses ptype, and ptypeid is the parameter the grid uses to move
                // between parent and child levels.
                this.MainForm.BaseInfoTreeView.TypeName = "ptype";
                this.MainForm.Grid.ParentIdParam = "ptypeid";
                this.MainForm.Grid.TypeIdField = "ptypeid";
                ReportCommon.ForBack(this.MainForm, true, "", "");
            }
            // The handlers are attached whenever InitPage runs, in either mode.
            this.MainForm.Grid.BeforeDataBind += DoBeforeBind;
            this.MainForm.Grid.Loaded += DoLoaded;

        }
    }
}
