/*
 * Builds a sales comparison report page that shows sale figures next to comparison figures and
 * their percentage ratios, grouped by product or by customer, as either a tree or a flat list. Two
 * page parameters drive every choice: "mode" (default "p") picks the product or customer variant,
 * and a nonzero "flag" picks the list variant. InitPage adds the filter drop-down, the
 * comparison-period label and, on the tree variant only, the condition and list buttons. Their
 * handlers write into PageParams and call LoadBrGridData, which reloads the current pager page.
 * Before each bind, the period label, tree visibility and cost/profit column handling are
 * refreshed.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using GraspControls;
using SelneFen;
using SelneFen.Common;
using System.Windows;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace SelneFen.Report
{
    public class QrySaleAnaly : CarpaClientScheme.Report.ReportPage<QrySaleAnalyServiceProxy>
    {
        /// <summary>
        /// A missing "flag" reads as 0, which gives the tree variant; DoShowList opens the list
        /// variant by setting it to 1.
        /// </summary>
        private bool IsList { get { return PageParams.GetValue<int>("flag", 0) != 0; } }

        /// <summary>
        /// A missing "mode" defaults to "p", so product is the default; any other value selects the
        /// customer (btype) variant.
        /// </summary>
        private bool IsPtype { get { return PageParams.GetValue<string>("mode", "p") == "p"; } }

        public override void Initialize()
        {
            base.Initialize();
            MainAction.isTree = !IsList;
            // The grid configuration ID comes from both flags. For example, product list gives 603
            // and customer tree gives 338.
            MainForm.Grid.ConfigID = IsPtype ? (IsList ? 603 : 337) : (IsList ? 604 : 338);
        }

        public override string HelpFileName()
        {
            // List pages report the title with its last two characters removed as the help file
            // name.
            if (IsList)
                return MainForm.Title.Substring(0, MainForm.Title.Length - 2);
            return MainForm.Title;
        }

        public override int Limit()
        {
            var limitID = 0;
            // The ID depends only on the product/customer mode, not on list versus tree.
            limitID = IsPtype ? 335 : 336;
            return limitID;
        }
        protected override IList<Column> AppendGridColumns()
        {
            // Runs Initialize here, which sets the tree flag and grid ConfigID from the current
            // parameters before the columns are built.
            Initialize();

            IList<Column> column = new List<Column>();
            // The product code/name column is always built and set to 80 wide, but it is only
            // added in product mode; customer mode adds a btype column instead.
            var tmp = HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8");
             tmp.Width=new DataGridLength (80);
            column.Add(IsPtype ? tmp : HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8"));
            column.Add(HHColumn.QtyColumn("销售数量", "serqty", true, true));
            column.Add(HHColumn.QtyColumn("对比销售数量", "dbqty", true, true));
            // Ratio columns are computed from other columns. For example, serqty 50 and dbqty 40
            // give bv1 = 40/50*100 = 80.
            column.Add(HHColumn.ExpressionNumberColumn("数量比(%)", "bv1", "dbqty/serqty*100", DitDefInfo.DitcentRate, "centrate", true, false));
            // The secondary-unit quantity columns and their ratio pass SysData.TraDevVersion == 1
            // where the other columns pass true.
            column.Add(HHColumn.QtyColumn("销售副单位数量", "sideserqty", SysData.TraDevVersion == 1, true));
            column.Add(HHColumn.QtyColumn("对比副单位数量", "sidedbqty", SysData.TraDevVersion == 1, true));
            column.Add(HHColumn.ExpressionNumberColumn("副单位数量比(%)", "bv5", "sidedbqty/sideserqty*100", DitDefInfo.DitcentRate, "centrate", SysData.TraDevVersion == 1, false));
            column.Add(HHColumn.TotalColumn("销售折后金额", "serdiscounttotal", true, true));
            column.Add(HHColumn.TotalColumn("对比销售折后金额", "dbdiscounttotal", true, true));
            column.Add(HHColumn.ExpressionNumberColumn("金额比(%)", "bv2", "dbdiscounttotal/serdiscounttotal * 100", DitDefInfo.DitcentRate, "centrate", true, false));
            column.Add(HHColumn.TotalColumn("销售成本", "sercosttotal", true, true));
            column.Add(HHColumn.TotalColumn("对比销售成本", "dbcosttotal", true, true));
            column.Add(HHColumn.ExpressionNumberColumn("成本比(%)", "bv3", "dbcosttotal/sercosttotal * 100", DitDefInfo.DitcentRate, "centrate", true, false));
            column.Add(HHColumn.TotalColumn("销售毛利", "serlvtotal", true, true));
            column.Add(HHColumn.TotalColumn("对比销售毛利", "dblvtotal", true, true));
            column.Add(HHColumn.ExpressionNumberColumn("毛利比(%)", "bv4", "dblvtotal/serlvtotal * 100", DitDefInfo.DitcentRate, "centrate", true, false));
            return column;
        }

        #region 初始化

        protected  override void InitPage()
        {
            // There is one title for each combination of mode and list flag.
            Form.Title = IsPtype ? (IsList ? "商品销售对比分析列表" : "商品销售对比分析") : (IsList ? "客户销售对比分析列表" : "客户销售对比分析");
            MainForm.PageTitle.Text = Form.Title;
            MainForm.Grid.ShowFooter = false;

            var filter = new DropDownEdit();
            filter.Label = "过滤条件";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            // The stored index matches each item's Value (0 to 4), because the items are added in
            // that order; every change reloads using the current "partypeid".
            filter.Change += (sender, e) =>
                {
                    PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                    LoadBrGridData(PageParams.GetValue<string>("partypeid"));
                };
            var first = new ListItem { Text = "显示全部", Value = 0 };
            filter.Items.Add(first);
            var second = new ListItem { Text = "数量为0", Value = 1 };
            filter.Items.Add(second);
            var third = new ListItem { Text = "数量不为0", Value = 2 };
            filter.Items.Add(third);
            var fourth = new ListItem { Text = "销售金额为0", Value = 3 };
            filter.Items.Add(fourth);
            var fifth = new ListItem { Text = "销售金额不为0", Value = 4 };
            filter.Items.Add(fifth);
            // The filter is registered in Controls and placed in the ThirdRight area; the handlers
            // later look it up by the name "Filter".
            MainForm.Controls.Add(filter);
            MainForm.ThirdRight.Items.Add(filter);

            // Its text is filled in by DoBeforeBind from dbstardate and dbenddate on every bind.
            var subsection = new TextLabel();
            subsection.Label = "对比时间:";
            subsection.Text = "";
            subsection.Width = 300;
            subsection.Name = "Subsection";
            MainForm.Controls.Add(subsection);
            MainForm.SecondLeft.Items.Add(subsection);

            if (!IsList)
            {
                var conditionQuery = new GraspButton();
                conditionQuery.Text = "查询条件";
                conditionQuery.Name = "ConditionQuery";
                conditionQuery.Click += DoConditionQuery;
                MainForm.Controls.Add(conditionQuery);
                MainForm.BottomLeft.Items.Add(conditionQuery);
            }
            //商品类型
            MainForm.Grid.ParentIdParam = "sztypeid";
            // The grid takes its parent ID from "sztypeid", which LoadBrGridData and the condition
            // dialog set, and keys rows by ptypeid or btypeid.
            MainForm.Grid.TypeIdField = IsPtype ? "ptypeid" : "btypeid";
            // The list button, tree type name and ForBack setup apply only to the tree variant.
            if (!IsList)
            {
                GraspButton showlist = new GraspButton();
                showlist.Text = "列表";
                showlist.Name = "ShowList";
                showlist.Click += DoShowList;
                MainForm.Controls.Add(showlist);
                MainForm.BottomLeft.Items.Add(showlist);
				MainForm.BaseInfoTreeView.TypeName=IsPtype ?"ptype":"btype";
            	ReportCommon.ForBack(MainForm);
            }
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded+=DoLoaded;
        }

        #endregion
        /// <summary>
        /// 调用改参数查询
        /// </summary>
        public void LoadBrGridData(string atypeid = "")
        {
            // Records the parent ID, then keeps the selected row and page index so the refresh
            // reloads the same page, reselects the old row and returns focus to the filter.
            PageParams["sztypeid"] = atypeid;
            var rowindex = MainForm.Grid.SelectedRowIndex;
            var pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams,pageindex, () =>
                                                          {
															ReportCommon.SelectOldIndex( MainForm.Grid,rowindex);
                                                           MainForm.FindControl<DropDownEdit>("Filter").Focus();
                                                          });
        }

        #region 方法
        void CheckLimit()
        {
            // When LimitUtils.Limit(403) returns true, nothing changes; otherwise the cost and
            // gross-profit columns, including ratios bv3 and bv4, go to ReplaceToMack.
            if (CarpaClient.Common.LimitUtils.Limit(403))
            {
				return;
			}
			
			ReportCommon.ReplaceToMack(MainForm.Grid, new[] { "sercosttotal", "dbcosttotal", "bv3","serlvtotal","dblvtotal","bv4" });
		
        }

        public override void IsShowTree()
        {
            ReportCommon.IsTreeHide(MainForm, IsPtype ? "ptypeid": "btypeid");
        }
        #endregion
        /// <summary>
        /// 附加查询条件
        /// </summary>
        internal void DoConditionQuery(object sender, System.EventArgs e)
        {
            // The modal dialog takes dates only, plus store, brand, department and employee units;
            // Lable also lists ptype ahead of those four.
            var action = new TBrCondSaleAnalyAction();
            var mode = new CarpaClientScheme.Input.InputMode();
            mode.DataMode = CarpaClientScheme.Input.InputDataMode.OnlyDate;
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.StoreType);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.BrandType);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.DeptType);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.EmpType);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.PtypeType);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.StoreType);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.BrandType);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.DeptType);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.EmpType);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1,e1) =>
                                  {
                                      // On OK, the filter resets to its first item and the dialog
                                      // result is copied over PageParams. The chosen ptype or
                                      // btype ID then becomes sztypeid, and the tree is refreshed
                                      // before the grid reload.
                                      MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                                      PageParams["filter"] = 0;
                                      var param = action.result;
                                      param.CopyTo(PageParams);
                                      PageParams["sztypeid"] = PageParams.GetValue<string>(IsPtype ? "ptypeid" : "btypeid");
                                      ReportCommon.RefreshTree(MainForm);
                                      LoadBrGridData(PageParams.GetValue<string>(IsPtype ? "ptypeid" : "btypeid"));
                                      MainAction.UpdateLable(param);
                                  };
            action.ExecuteModal();
        }
        /// <summary>
        /// 列表方法
        /// </summary>
        internal void DoShowList(object sender, System.EventArgs e)
        {
            // The method returns when AppUtilsClient.CheckGridRow rejects the grid, so the rest
            // always has a selected row.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1)) return;
            var data = MainForm.Grid.SelectedRowData;
            var typeid = IsPtype ? "ptypeid" : "btypeid";
            var action = new GetListStyleAction();
            // The cache lookup derives its keys from typeid: "ptypeid" gives "ptype" (first five
            // characters) and "pfullname" (first letter plus "fullname").
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeid.Substring(0, 5),data[typeid].ToString(),typeid.Substring(0,1)+"fullname");
            action.Form.Ok += (sender1,e1) =>
                                  {
                                      var typename = IsPtype ? "商品" : "单位";
                                      var sonflag = action.Form.ListStyle.SelectedIndex;
                                      // Listing by the selected type (sonflag 1) needs a row whose
                                      // sonnum is above 0; otherwise the dialog closes and
                                      // CheckError reports the message.
                                      if (data.GetValue<int>("sonnum") <= 0 && sonflag == 1)
                                      {
                                          action.Form.Close();
                                          Galbenia.Windows.Common.UIUtils.CheckError(true, string.Format("只能对一类{0}进行列表!", typename));
                                      }
                                      // The new page copies every current parameter, then forces
                                      // list mode and the first filter. Sonflag 0 uses ID "00000"
                                      // with the name 全部 plus the type word, while sonflag 1 uses
                                      // the row's ID and cached full name.
                                      var form = new QrySaleAnaly();
                                      PageParams.CopyTo(form.PageParams);
                                      form.PageParams["flag"] = 1;
                                      form.PageParams["filter"] = 0;
                                      form.PageParams[typeid] = sonflag==0?"00000":data[typeid];
                                      form.PageParams[typeid.Substring(0,1)+"fullname"] = sonflag == 0 ? "全部" + typename : AppUtilsClient.GetBaseInfoCacheKeyValue(typeid.Substring(0, 5), data[typeid].ToString(), typeid.Substring(0, 1) + "fullname");
                                      form.ExecuteMDI();
                                  };
            action.ExecuteModal();
        }
        /// <summary>
        /// 调用参数过滤显示
        /// </summary>
        internal void DoBeforeBind(object sender, System.EventArgs e)
        {
            Form.FindControl<TextLabel>("Subsection").Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("dbstardate"), PageParams.GetValue<string>("dbenddate"));
            // Tree visibility and the cost/profit column check are reapplied on every bind, not
            // only once.
            IsShowTree();
            CheckLimit();
        }
		/// <summary>
		/// 加载好后设置菜单
		/// </summary>
		internal void DoLoaded(object sender, System.EventArgs e)
		{
			// IsList is passed so the grid menu differs between list and tree pages.
			ReportCommon.SetFBBGridMenuFFH(MainForm.Grid,IsList,false);
			ReportCommon.SetReportMode(MainForm.Grid);
		}
    }
}
