/*
 * A report page that lists finished-product totals per product: completed quantity, side-unit
 * quantity, and material, labour, overhead and total amounts. InitPage fills three header labels
 * from PageParams, falling back to "all" texts when a key is absent. It adds a condition-query
 * button and a detail button, and hooks grid events. The condition dialog's result is copied into
 * PageParams, and the grid page is reloaded in place with the old row reselected. The detail
 * action opens a BomPtype page for the selected product, and before each data bind the amount
 * columns are masked unless the 403 analyst select check passes.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaClient.Common;
using CarpaClientScheme;
using Galbenia.Windows.Common;
using GraspControls;
using GraspControls.Tc;
using Carpa.Collections;
using CarpaServer.Report.Proxy;
using CarpaClient;
using CarpaClient.Report;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Tc;


namespace CarpaClient.Report
{
    public class BomPtypeCollect : ReportPage<BomPtypeCollectServiceProxy>
    {
        public override int Limit() { return 526; }

        protected override IList<Column> AppendGridColumns()
        {
            // Sets non-tree mode and the grid's configuration id before any column is built, so
            // both apply when the returned columns are bound.
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 1187;
            
            List<Column> cols = new List<Column>();
           
            cols.Add(HHColumn.PtypeColumn("pusercode,pfullname", "商品编号,商品全名", "ptypeid", true, true, "*@#$%8", false));
            cols.Add(HHColumn.QtyColumn("完工数量", "qty", true, true));
            // Unlike the other columns, its third argument is true only when SysData.TraDevVersion
            // is 1.
            cols.Add(HHColumn.QtyColumn("副单位完工数量", "sideqty", SysData.TraDevVersion == 1, true));
            // The field keys of these four amount columns are the ones CheckLimit masks, so
            // renaming a key here must be matched there.
            cols.Add(HHColumn.TotalColumn("直接材料", "stufftotal", true, true));         
            cols.Add(HHColumn.TotalColumn("直接人工", "mentotal", true, true));
            cols.Add(HHColumn.TotalColumn("制造费用", "produretotal", true, true));
            cols.Add(HHColumn.TotalColumn("合计金额", "total", true, true));
   

            return cols;
        }

        //业务逻辑

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            var action = new InputBasePageAction();

            // Looks up the product selector by the form's type and mode names, then adds the
            // category unit so categories can be picked as well as single products.
            action.Form.Ptype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.Cat);

            // InputDataMode.All plus the Ptype, Dtype and Ktype units set the inputs the dialog
            // shows; the Lable list sets which of them, with the date range, are reported back for
            // the header labels.
            var vmode = new InputMode();
            vmode.DataMode = InputDataMode.All;            
            vmode.Units.Add(InputUnit.Ptype);
            vmode.Units.Add(InputUnit.Dtype);
            vmode.Units.Add(InputUnit.Ktype);
            vmode.Lable.Add(InputUnit.Rangedatetime);
            vmode.Lable.Add(InputUnit.Ktype);
            vmode.Lable.Add(InputUnit.Ptype);
            vmode.Lable.Add(InputUnit.Dtype);
            action.PageParams["mode"] = vmode;
            // The row index and page index are read before the refresh so the grid reloads the
            // same page with the new conditions and reselects the previously selected row.
            action.Form.Ok += (sender1, e1) =>
            {
                var vinfo = action.result;
                vinfo.CopyTo(PageParams);
                var rowindex = MainForm.Grid.SelectedRowIndex;
                var pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                MainAction.UpdateLable(vinfo);
            };
            // The Ok handler above must be attached before the modal dialog runs, or the result
            // would never reach PageParams.
            action.ExecuteModal();
        }

        //业务逻辑
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            DoDetailClick(sender, e);
        }

        private void DoDetailClick(object sender, EventArgs e)
        {
            var vinfo = MainForm.Grid.SelectedRowData;
            // Does nothing when there is no selected row data or the index is negative.
            if (vinfo == null || MainForm.Grid.SelectedRowIndex < 0) return;
            // The error check fires when the 513 select limit is not granted, so the detail page
            // opens only for permitted operators.
            UIUtils.CheckError(!LimitUtils.Limit(513, OperatorLimit.Selects));
            var act = new BomPtype();
            // The current query conditions are copied first, so the fixed department id and the
            // product keys set below override any copied values.
            PageParams.CopyTo(act.PageParams);
            act.PageParams["dtypeid"] = "00000";      
            act.PageParams["ptypeid"] = vinfo["ptypeid"];            
            // The product's full name comes from the base-info cache by ptypeid rather than from
            // the grid row.
            act.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", vinfo["ptypeid"].ToString(), "pfullname");
            act.ExecuteMDI();
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = true; //允许列拖动
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            CheckLimit();
        }
        private void CheckLimit()
        {
            // With the 403 analyst select check passed, the amounts stay visible; otherwise the
            // four amount columns are replaced by masks.
            if (LimitUtils.Limit(403, OperatorLimit.Selects, UserType.Analyst)) return;
            ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "stufftotal", "mentotal", "produretotal", "total" });
        }

        //初使化页面
        protected override void InitPage()
        {

            Form.Title = "完工商品汇总";
            MainForm.PageTitle.Text = Form.Title;
       
            // When PageParams has no "pfullname", the label shows the all-products text; the
            // department and warehouse labels below follow the same fallback rule.
            var PtypeLable = new TextLabel
            {
                Label = "商    品:",
                Name = "PtypeLable",
                Width = 180,
                LabelAlignLength = 4,
                Text = PageParams.GetValue<string>("pfullname", "全部商品")
            };
            MainForm.Controls.Add(PtypeLable);
            MainForm.ThirdLeft.Items.Add(PtypeLable);
            MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

            var DtypeLable = new TextLabel
            {
                Label = "部    门:",
                Name = "DtypeLable",
                Width = 180,
                LabelAlignLength = 4,
                Text = PageParams.GetValue<string>("dfullname", "全部部门")
            };
            MainForm.Controls.Add(DtypeLable);
            MainForm.ThirdLeft.Items.Add(DtypeLable);
            MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

            var KtypeLable = new TextLabel
            {
                Label = "仓    库:",
                Name = "KtypeLable",
                Width = 180,
                LabelAlignLength = 4,
                Text = PageParams.GetValue<string>("kfullname", "全部仓库")
            };
            MainForm.Controls.Add(KtypeLable);
            MainForm.ThirdLeft.Items.Add(KtypeLable);
            MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

            //查询条件
            var ConditionQuery = new GraspButton { Text = "查询条件", Name = "ConditionQuery" };
            ConditionQuery.Click += DoConditionQuery;
            MainForm.Controls.Add(ConditionQuery);
            MainForm.BottomLeft.Items.Add(ConditionQuery);

            //明细帐本
            var Details = new GraspButton { Text = "明细账本", Name = "Details" };
            Details.Click += DoDetailClick;
            MainForm.Controls.Add(Details);
            MainForm.BottomLeft.Items.Add(Details);
         

            // BeforeDataBind runs CheckLimit on every bind, so masking is applied again after each
            // refresh.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;            
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }

    }
}
