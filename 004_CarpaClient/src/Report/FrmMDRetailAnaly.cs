/*
 * Sets up a store retail analysis report page: InitPage builds the title, the filter labels and a
 * query button, and AppendGridColumns defines the plain and computed columns. Clicking the button
 * runs DoConditionQuery, which opens a modal filter dialog, copies its result into PageParams and
 * refreshes the grid through LoadBrGridData. Before each data bind, DoBeforeBind copies the chosen
 * product and store names from PageParams into the two labels. Once the grid has loaded, DoLoaded
 * turns off grouping, distributing and collapsing.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using Galbenia.Windows.Gaml;
using GraspControls;
using CarpaClientScheme.Input;
using CarpaClient;

namespace CarpaClient.Report
{
    public class FrmMDRetailAnaly : ReportPage<FrmMDRetailAnalyServiceProxy>
    {
        public override int Limit()
        {
            int limit = 528;
            return limit;
        }

        /// <summary>
        /// Before returning the columns, this also switches the main action out of tree mode and
        /// sets the grid's ConfigID.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 1192;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.TextColumn("门店编号", "mencode"));
            columns.Add(HHColumn.TextColumn("门店名称", "menname"));
            columns.Add(HHColumn.QtyColumn("零售数量", "retailqty"));
            // The secondary-unit quantity column receives a flag that is true only when
            // SysData.TraDevVersion equals calvonordev.
            columns.Add(HHColumn.QtyColumn("副单位数量", "retailsideqty", CarpaClient.SysData.TraDevVersion == (int)CarpaServer.Common.Proxy.TraDevVersion.calvonordev));
            columns.Add(HHColumn.TotalColumn("零售金额", "retailtotal"));
            columns.Add(HHColumn.QtyColumn("来客数", "custcount"));
            //引用表达式列
            columns.Add(HHColumn.ExpressionNumberColumn("连带率", "ldratio", "retailqty/custcount", CarpaClient.DitDefInfo.DitcentRate, "centrate"));
            // This column and the next are computed from other row fields rather than loaded: with
            // retailtotal 500 and custcount 10 this column shows 50, and with retailqty 40 the
            // next one gives 12.5.
            columns.Add(HHColumn.ExpressionNumberColumn("平均客单价", "percustprice", "retailtotal/custcount", CarpaClient.DitDefInfo.DitPrice, "price"));
            columns.Add(HHColumn.ExpressionNumberColumn("平均零售价", "avgretailprice", "retailtotal/retailqty", CarpaClient.DitDefInfo.DitPrice, "price"));
            return columns;
        }

        /// <summary>
        /// Captures the selected row and the page index before refreshing, so the grid reloads the
        /// same page with the current PageParams and the callback then reselects the old row.
        /// </summary>
        public void LoadBrGridData(string atype = "")
        {
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, delegate()
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }

        #region 条件查询
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputSpecialPageAction condition = new InputSpecialPageAction();
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode();
            mode.DataMode = InputDataMode.Default;
            mode.Units.Add(InputUnit.MDType);
            mode.Lable.Add(InputUnit.PTypeName);
            condition.Form.Mdtype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(condition.Form.Mdtype.TypeName, condition.Form.Mdtype.ModeName);
            // Restricts the store selector through its mentype parameter before the dialog opens.
            condition.Form.Mdtype.Mode.Param["mentype"] = "3,4";
            condition.PageParams["mode"] = mode;
            condition.PageParams["type"] = 7;//确定保存时，条件查询页面只传回门店名称和门店ID
            condition.Form.Ok += (sender1, e1) =>
            {
                condition.result.CopyTo(this.PageParams);
                // An mdtypeid that is empty or "00000" clears both menname and menid to "", which
                // DoBeforeBind then shows as all stores; any other id keeps its full name and id.
                this.PageParams["menname"] = this.PageParams.GetValue<string>("mdtypeid") == "" || this.PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : this.PageParams.GetValue<string>("mdfullname");
                this.PageParams["menid"] = this.PageParams.GetValue<string>("mdtypeid") == "" || this.PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : this.PageParams.GetValue<string>("mdtypeid");
                // The reload must follow the PageParams updates so that the refresh uses the new
                // store filter.
                LoadBrGridData();
                MainAction.UpdateLable(base.PageParams);
            };
            condition.ExecuteModal();
        }
        #endregion

        /// <summary>
        /// Runs before each bind; a missing or empty menname shows the all-stores caption.
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            (MainForm.FindControl<TextLabel>("Ptype")).Text = base.PageParams.GetValue<string>("pfullname");
            (MainForm.FindControl<TextLabel>("Stores")).Text = base.PageParams.GetValue<string>("menname", "") == "" ? "全部门店" : base.PageParams.GetValue<string>("menname");
        }

        internal void DoLoaded(object sender,EventArgs e)
        {
		    MainForm.Grid.AllowDistributing=false;
		    MainForm.Grid.AllowGrouping=false;
		    MainForm.Grid.AllowCollapse=false;
        }

        protected override void InitPage()
        {
            Form.Title = "门店零售分析";
            MainForm.PageTitle.Text = Form.Title;
            //屏蔽树形结构
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;
            TextLabel labelMdname = new TextLabel();
            labelMdname.Label = "门店名称:";
            labelMdname.Width = 150;
            // The names "Stores" and "Ptype" are what DoBeforeBind looks up with FindControl, so
            // they must stay in step with it.
            labelMdname.Name = "Stores";
            MainForm.Controls.Add(labelMdname);
            MainForm.ThirdLeft.Items.Add(labelMdname);
            TextLabel labelProname = new TextLabel();
            labelProname.Label = "商品名称:";
            labelProname.Width = 150;
            labelProname.Name = "Ptype";
            MainForm.Controls.Add(labelProname);
            MainForm.ThirdLeft.Items.Add(labelProname);
            GraspButton conditionQuery = new GraspButton();
            conditionQuery.Text = "查询条件";
            conditionQuery.Name = "ConditionQuery";
            conditionQuery.Click += DoConditionQuery;
            MainForm.Controls.Add(conditionQuery);
            MainForm.BottomLeft.Items.Add(conditionQuery);
            // The handlers are attached here, once per page setup, so the filter labels are
            // refreshed on every bind.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            this.MainForm.Grid.Loaded += DoLoaded;
        }
    }
}
