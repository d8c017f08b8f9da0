/*
 * A flat detail report of stock in and out for the product and store held in PageParams as ptypeid
 * and ktypeid. InitPage adds three labels (product, store, prior balance), a hidden condition
 * button and a bill-view button, and hooks grid and form events. Before each bind,
 * DoBeforeDataBind masks total when permission is missing and fills the product and store labels
 * from the base-info cache. On load, DoLoaded computes the prior balance from the first row and
 * turns distributing back on. CondButtonClick picks a new product and store, merges them into
 * PageParams, and refreshes the same page, keeping the selected row.
 */
namespace CarpaClient.Report
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Carpa.Collections;
    using CarpaServer.Report;
    using CarpaServer.Report.Proxy;
    using Galbenia.Windows.Common;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using CarpaClient.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Other;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Collections;
    using Galbenia.Windows.Gaml;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    
    public class TfrmPhysicalDetail : ReportPage<TfrmPhysicalDetailServiceProxy>
    {
        public override string HelpFileName()
        {
            return "仓库明细表";
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.OrCons;
        }

        public override int Limit()
        {
            return 753;
        }

        protected override System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
{
    // This is set while columns are built, so MainAction treats the report as non-tree. The tree
    // view is also hidden in InitPage.
    this.MainAction.isTree = false;
    List<Column> columns = new List<Column>();
    columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
    // vchcode, rowfontcolor, total and qty get false as the third argument, but their data is
    // still used. ShowBill receives the whole row, GetLableValue reads qty, and CheckLimit masks
    // total.
    columns.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));
    columns.Add(HHColumn.DateColumn("日期", "date", true, true));
    columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
    columns.Add(HHColumn.TextColumn("red", "rowfontcolor", false, true));
    columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
    if (SysData.TraDevVersion == 4)
    {//启用仓位
        columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false ));
    }

    columns.Add(HHColumn.QtyColumn("入库数量", "instock", true, true));
    columns.Add(HHColumn.QtyColumn("入库副单位数量", "insidestock", (SysData.TraDevVersion == 1) ? true : false, true));

    columns.Add(HHColumn.QtyColumn("出库数量", "outstock", true, true));
    columns.Add(HHColumn.QtyColumn("出库副单位数量", "outsidestock", (SysData.TraDevVersion == 1) ? true : false, true));

    columns.Add(HHColumn.TotalColumn("total", "total", false, true));
    columns.Add(HHColumn.QtyColumn("qty", "qty", false, true));
    // The cast needs QtyColumn to return an XWNumberColumn. Expressions and sorting are turned off
    // for this balance column and for the sideqty1 column added below.
    XWNumberColumn remaincolumn = (XWNumberColumn)HHColumn.QtyColumn("库存余量", "remain", true, true);
    remaincolumn.AllowExpression = false;
    remaincolumn.AllowSort = false;
    columns.Add(remaincolumn);
    if (SysData.TraDevVersion == 1)
    {//启用副单位
        XWNumberColumn remainColumn2 = (XWNumberColumn)HHColumn.QtyColumn("副单位库存余量", "sideqty1", true, true);
        remainColumn2.AllowExpression = false;
        remainColumn2.AllowSort = false;
        columns.Add(remainColumn2);
    }
    columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
    return columns;
}

        private void GetLableValue()
        {
            // Only row 0 is used. With no rows, the label shows "0". Otherwise it shows remain
            // minus qty, passed through FormatQty. For example, remain 120 and qty 20 give 100.
            IHashObject row = this.MainForm.Grid.FindRowData(0);
            if (row == null)
            {
                this.MainForm.FindControl<TextLabel>("Allowance").Text = "0";
                return;
            }
            decimal result = FormatData.FormatQty(row.GetValue<decimal>("remain") - row.GetValue<decimal>("qty"));
            this.MainForm.FindControl<TextLabel>("Allowance").Text = result.ToString();
        }

        private void CheckLimit()
        {
            if (!LimitUtils.Limit(403, OperatorLimit.Show))
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "total" });
            }
        }

        protected override void InitPage()
        {
            this.PageParams.Remove("isfirst");
            // FindControl later looks up the names PLable, KLable and Allowance. Renaming them
            // breaks DoBeforeDataBind and GetLableValue. Ten-wide HPanels separate the three
            // labels on ThirdLeft.
            Galbenia.Windows.Controls.TextLabel pLable = new Galbenia.Windows.Controls.TextLabel();
            pLable.Name = "PLable";
            pLable.Label = "商    品:";
            pLable.Text = "";
            pLable.Width = 150;
            this.MainForm.Controls.Add(pLable);
            this.MainForm.ThirdLeft.Items.Add(pLable);

            Galbenia.Windows.Controls.HPanel hpanel = new Galbenia.Windows.Controls.HPanel();
            hpanel.Width = 10;
            this.MainForm.Controls.Add(hpanel);
            this.MainForm.ThirdLeft.Items.Add(hpanel);

            Galbenia.Windows.Controls.TextLabel KLable = new Galbenia.Windows.Controls.TextLabel();
            KLable.Name = "KLable";
            KLable.Label = "仓    库:";
            KLable.Text = "";
            KLable.Width = 150;
            this.MainForm.Controls.Add(KLable);
            this.MainForm.ThirdLeft.Items.Add(KLable);

            Galbenia.Windows.Controls.HPanel hpanel2 = new Galbenia.Windows.Controls.HPanel();
            hpanel2.Width = 10;
            this.MainForm.Controls.Add(hpanel2);
            this.MainForm.ThirdLeft.Items.Add(hpanel2);

            Galbenia.Windows.Controls.TextLabel Allowance = new Galbenia.Windows.Controls.TextLabel();
            Allowance.Name = "Allowance";
            Allowance.Label = "此前余量:";
            Allowance.Text = "";
            Allowance.Width = 150;
            this.MainForm.Controls.Add(Allowance);
            this.MainForm.ThirdLeft.Items.Add(Allowance);


            base.Form.Title = "仓库明细表";
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            this.MainForm.PageTitle.Text = "仓库明细表";
            GraspButton button = new GraspButton();
            button.Text = "查询条件";
            button.Name = "condButton";
            // The button is created hidden, and nothing in this class makes it visible.
            // CondButtonClick is wired to it anyway.
            button.IsVisible = false;
            button.Click += new EventHandler(CondButtonClick);
            this.MainForm.Controls.Add(button);
            this.MainForm.BottomLeft.Items.Add(button);

            GraspButton viewbill = new GraspButton();
            viewbill.Text = "查看单据";
            viewbill.Name = "BillView";
            viewbill.Click += new EventHandler(DoBillView);
            this.MainForm.Controls.Add(viewbill);
            this.MainForm.BottomLeft.Items.Add(viewbill);

            // Distributing stays off until DoLoaded has filled the balance label. Grouping and
            // collapse stay off for good.
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowGrouping = false;
            this.MainForm.Grid.AllowCollapse = false;

            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            this.MainForm.Grid.BeforeDataBind+=new EventHandler(DoBeforeDataBind);
            this.MainForm.Loaded+=new EventHandler(DoLoaded);

        }

        internal void DoBillView(object sender, EventArgs e)
        {
            // SelectedRowIndex is -1 when no row is selected. A double-click reaches the same
            // guard through DoBillView.
            if (this.MainForm.Grid.SelectedRowIndex == -1)
                return;
            BillRunner.ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.ViewBill, null);
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
           DoBillView(sender, e);
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            GetLableValue();
            this.MainForm.Grid.AllowDistributing = true;
        }
            
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            CheckLimit();
            // If ptypeid or ktypeid is missing, the cache lookup uses the key "00000". These
            // labels are refreshed on every bind, so they follow PageParams after CondButtonClick.
            this.MainForm.FindControl<TextLabel>("PLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", base.PageParams.GetValue<string>("ptypeid", "00000"), "pfullname").ToString();
            this.MainForm.FindControl<TextLabel>("KLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", base.PageParams.GetValue<string>("ktypeid", "00000"), "kfullname").ToString();

        }

        internal void CondButtonClick(object sender, EventArgs e)
        {
            // The input page is set to base-info mode with product and store units and the Isline
            // label. Its Ptype selector is replaced by one from Tc.GraspSelectorManager, with
            // Stopused added.
            InputBasePageAction inputaction = new InputBasePageAction();

            InputMode inputmode = new InputMode();
            inputmode.DataMode = InputDataMode.InputBaseInfo;
            inputmode.Units.Add(InputUnit.Ptype);
            inputmode.Units.Add(InputUnit.Ktype);
            inputmode.Lable.Add(InputUnit.Isline);
            inputaction.Form.Ptype.Mode = Tc.GraspSelectorManager.FindSelector(inputaction.Form.Ptype.TypeName, inputaction.Form.Ptype.ModeName);
            inputaction.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Stopused);
            inputaction.PageParams["mode"] = inputmode;
            inputaction.Form.Ok += (sender1, e1) =>
                {
                    // The result's keys overwrite matching PageParams entries. "mode" is set to
                    // "P" after the copy, so it wins over any mode in the result.
                    IHashObject temp = inputaction.result;
                    temp.CopyTo(this.PageParams);
                    this.PageParams["mode"] = "P";
                    // The row index and page index are captured before the refresh. RefreshPage
                    // reloads the same page, and its callback reselects the old row. UpdateLable
                    // runs right after RefreshPage is called, with the same PageParams.
                    int rowindex = this.MainForm.Grid.SelectedRowIndex;
                    int index = this.MainForm.Grid.Pager.PageIndex;
                    this.MainForm.Grid.Pager.RefreshPage(this.PageParams, index, () =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                    });
                    this.MainAction.UpdateLable(this.PageParams);
                };
            inputaction.ExecuteModal();
        }

    }
}
