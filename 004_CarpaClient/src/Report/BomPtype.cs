/*
 * Builds a report page that lists bill rows with quantities and cost breakdowns, and lets the user
 * filter them. AppendGridColumns declares the columns and also sets flat (non-tree) mode and the
 * grid config id. InitPage builds the header labels, a red-reversal filter dropdown and two
 * buttons, then wires the grid events. Filter state lives in PageParams: the condition dialog
 * merges its result there and resets "filter" to 0, and the dropdown writes its index into
 * "filter"; either path then reloads the grid. Before every bind, DoBeforeBind adds the
 * unit-quantity column and masks the cost columns when the operator lacks the cost permission.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using GraspControls;
using SelectorUnit = GraspControls.Tc.SelectorUnit;

namespace CarpaClient.Report
{
    public class BomPtype : ReportPage<BomPtypeServiceProxy>
    {
        public override int Limit()
        {
            
            // Returned unchanged on every call; the base page reads this value.
            int limit = 513;
            return limit;
        }

        /// <summary>
        /// 显示表格的相关属性
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            // These settings are made before the column list is built, so they are already in
            // place when the columns are returned.
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 977;
            IList<Column> columns = new List<Column>();


            //单据ID
            columns.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));
            //日期
            columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            //编号
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            //仓库
            columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            //经手人
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
            //部门
            columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            //商品
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit1", "商品编号,商品全名,条码,单位", "ptypeid", true, true, "*@#$%8", false));

            //数量
            columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));

            //单位
            columns.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));

            //辅助数量

            columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true));
            //副单位数量
            columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", (CarpaClient.SysData.TraDevVersion == 1), true));


            //单价
            columns.Add(HHColumn.ExpressionNumberColumn("单价", "price", "intotal/assqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            //金额
            columns.Add(HHColumn.TotalColumn("金额", "intotal", true, true));
            //直接材料
            columns.Add(HHColumn.TotalColumn("直接材料", "stufftotal", true, true));
            //直接人工
            columns.Add(HHColumn.TotalColumn("直接人工", "mentotal", true, true));
            //制造费用
            columns.Add(HHColumn.TotalColumn("制造费用", "produretotal", true, true));

            //摘要
            columns.Add(HHColumn.TextColumn("摘要", "summary", true, true));
            //附加说明
            columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true));
            return columns;
        }

        internal void DoConditionQuery(object sender, System.EventArgs e)
        {
            // A new dialog action is built on every click, so its selector and mode never carry
            // over from an earlier query.
            var action = new CarpaClientScheme.Input.InputBasePageAction();

            // Looks up the goods selector by its type and mode name, then adds the in-stream sums
            // search unit to it.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.DEF_SEARCH_INSTREAM_SUMS);

            //通过模式条件自定义主标题
            var inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.Main;
            // Units lists the conditions the dialog offers, while Lable lists what feeds the page
            // label; Lable additionally begins with UNIT_FUNCTION.
            inputMode.Units.Add(InputUnit.TIME_LIMIT);
            inputMode.Units.Add(InputUnit.PTYPE);
            inputMode.Units.Add(InputUnit.ITEM_SEARCH);
            inputMode.Lable.Add(InputUnit.UNIT_FUNCTION);
            inputMode.Lable.Add(InputUnit.TIME_LIMIT);
            inputMode.Lable.Add(InputUnit.PTYPE);
            inputMode.Lable.Add(InputUnit.ITEM_SEARCH);
            action.PageParams["mode"] = inputMode;
            //带入查询条件
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                //根据查询条件重新检索
                var filter = action.result;
                // Runs only when the dialog is confirmed. The result is merged into this page's
                // PageParams, and then "filter" and the dropdown are both reset to 0, so a new
                // condition query always starts by showing all bills.
                filter.CopyTo(PageParams);
                PageParams["filter"] = 0;
                Form.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                // The grid reloads first, and then the header label is rebuilt from the same
                // PageParams.
                ReportCommon.RefreshGridData(MainForm.Grid);
                MainAction.UpdateLable(PageParams);
            };
            // The Ok handler is attached before the dialog opens, so the handler is in place for
            // the first confirm.
            action.ExecuteModal();
        }

        //双击查看单据
        internal void DoRowDoubleClick(object sender, System.EventArgs e)
        {
           
            // Double-click goes through DoBillView, so it gets the same row checks as the button.
            DoBillView(sender,e);
        }

        internal void DoRedWordChange(object sender, System.EventArgs e)
        {
            // The dropdown index is stored as is. Index 0 shows all bills and 1 hides red-reversal
            // bills, which matches the order in which InitPage adds the items.
            PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            // The selected row and the page are captured before the refresh, so the callback can
            // reselect the same row index on the same page and then return focus to the dropdown.
            var rowindex = MainForm.Grid.SelectedRowIndex;
            var oldpageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, oldpageindex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("Filter").Focus();

            });
        }


        internal void DoBillView(object sender, System.EventArgs e)
        {
            // -1 means no row is selected; CheckGridRow then applies its own check before the bill
            // opens in view mode.
            if (MainForm.Grid.SelectedRowIndex == -1) { return; }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) { return; }
            BillRunner.ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.查看单据);
        }

        internal void DoLoaded(object sender, System.EventArgs e)
        {
            MainForm.Grid.AllowDistributing = true;
        }

        internal void DoBeforeBind(object sender, System.EventArgs e)
        {
            // unitMode is 0 when UnitMode is absent (default -1), otherwise 1. For example, a
            // missing key passes (-1, 0), and UnitMode 2 passes (2, 1).
            int unitMode = PageParams.GetValue<int>("UnitMode", -1) == -1 ? 0 : 1 ;
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty", PageParams.GetValue<int>("UnitMode",-1), unitMode);
            // Runs on every bind, so the masking is applied again to each newly loaded page of
            // data.
            CheckLimit();
        }

        private void CheckLimit()
        {
            // When the cost permission check returns false, the five cost-related columns are
            // replaced with a mask.
            if (!LimitUtils.Limit(403, OperatorLimit.计价_成本, 0))
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, new[] { "price", "intotal", "stufftotal", "mentotal", "produretotal" });
            }
        }


        protected override void InitPage()
        {
            
            Form.Title = "完工商品查询";

            MainForm.PageTitle.Text = Form.Title;

            // Any items already in ThirdLeft are removed before the three labels are added.
            MainForm.ThirdLeft.Items.Clear();

            // Each label is registered in MainForm.Controls and placed in ThirdLeft. Its text
            // comes from PageParams, or it falls back to the "all" wording when the key is
            // missing.
            TextLabel PtypeTextLable = new TextLabel();
            PtypeTextLable.Label = "商    品:";
            PtypeTextLable.Name = "PtypeLable";
            PtypeTextLable.Width = 180;
            PtypeTextLable.LabelAlignLength = 4;
            PtypeTextLable.Text = PageParams.GetValue<string>("pfullname", "全部商品");
            MainForm.Controls.Add(PtypeTextLable);
            MainForm.ThirdLeft.Items.Add(PtypeTextLable);
            // A 10-wide panel serves as a spacer between labels.
            MainForm.ThirdLeft.Items.Add(new HPanel() { Width = 10 });


            TextLabel DtypeTextLable = new TextLabel();
            DtypeTextLable.Label = "部   门 :";
            DtypeTextLable.Name = "DtypeLable";
            DtypeTextLable.Width = 180;
            DtypeTextLable.LabelAlignLength = 4;
            DtypeTextLable.Text = PageParams.GetValue<string>("dfullname", "全部部门");
            MainForm.Controls.Add(DtypeTextLable);
            MainForm.ThirdLeft.Items.Add(DtypeTextLable);
            MainForm.ThirdLeft.Items.Add(new HPanel(){Width = 10});

 
            TextLabel KtypeTextLable = new TextLabel();
            KtypeTextLable.Label = "仓    库:";
            KtypeTextLable.Name = "KtypeLable";
            KtypeTextLable.Width = 180;
            KtypeTextLable.LabelAlignLength = 4;
            KtypeTextLable.Text = PageParams.GetValue<string>("kfullname", "全部仓库");
            MainForm.Controls.Add(KtypeTextLable);
            MainForm.ThirdLeft.Items.Add(KtypeTextLable);
            MainForm.ThirdLeft.Items.Add(new HPanel() { Width = 10 });


            DropDownEdit RedWordFilter = new DropDownEdit();//红字过滤按钮
            RedWordFilter.Label = "红冲过滤";
            // DoConditionQuery and DoRedWordChange both look this control up by the name "Filter",
            // so the name must stay in step with those lookups.
            RedWordFilter.Name = "Filter";
            RedWordFilter.DropDownStyle = DropDownStyle.DropDownList;
            RedWordFilter.SelectedIndex = 0;
            RedWordFilter.Change += DoRedWordChange;
            ListItem itemRedall_Show = new ListItem();
            itemRedall_Show.Text = "全部显示";
            itemRedall_Show.Value = "0";
            RedWordFilter.Items.Add(itemRedall_Show);
            ListItem itemShow_Noredword = new ListItem();
            itemShow_Noredword.Text = "不显示红冲单据";
            itemShow_Noredword.Value = "1";
            RedWordFilter.Items.Add(itemShow_Noredword);

            MainForm.Controls.Add(RedWordFilter);
            MainForm.ThirdRight.Items.Add(RedWordFilter);
            

            //查询条件
            GraspButton conditionButton = new GraspButton();
            conditionButton.Text = "查询条件";
            conditionButton.Name = "ConditionQuery";
            conditionButton.Click += this.DoConditionQuery;
            MainForm.Controls.Add(conditionButton);
            MainForm.BottomLeft.Items.Add(conditionButton);

            //查看单据
            GraspButton BillView = new GraspButton();
            BillView.Text = "查看单据";
            BillView.Name = "BillView";
            BillView.Click += this.DoBillView;
            MainForm.Controls.Add(BillView);
            MainForm.BottomLeft.Items.Add(BillView);

           


            // The grid handlers are attached last, after every control they look up by name has
            // been added.
            MainForm.Grid.BeforeDataBind += this.DoBeforeBind;
            MainForm.Grid.Loaded += this.DoLoaded;
            MainForm.Grid.RowDoubleClick += this.DoRowDoubleClick;
        }
    }
}
