/*
 * Builds a report page of distribution rows, fetched through RationDetailServiceProxy, whose
 * behaviour depends on the pstype page parameter. When pstype is "JMD", the page uses a different
 * limit id, grid config id, help file name and title, and it omits the red-word filter drop-down.
 * InitPage adds the controls and wires the grid events, and AppendGridColumns supplies the
 * columns. Before each data bind, the cost columns may be replaced by ReportCommon.ReplaceToMack
 * depending on limit 403. The unitqty column is also filled from rationqty at that point. Both
 * filter drop-downs store their choice in PageParams["filter"] and then refresh the grid with it.
 */
using CarpaClient;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using SelneFen.Common;
using SelneFen;
using SelneFen.Common;
using CarpaServer.Report.Proxy;
using System.Collections.Generic;



namespace SelneFen.Report
{
    public class RationDetail : CarpaClientScheme.Report.ReportPage<RationDetailServiceProxy>
    {
        /// <summary>
        /// True only when pstype is exactly "JMD". A missing pstype defaults to the empty string,
        /// so it reads false.
        /// </summary>
        public bool IsJMD
        {
            get
            {
                return PageParams.GetValue("pstype", "") == "JMD";
            }
        }

        public override int Limit()
        {
            int limitid = IsJMD ? 542 : 489;
            return limitid;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Turns tree mode off and chooses the grid's configuration id (1223 for the JMD
            // variant, 842 otherwise) before the column list is built.
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = IsJMD ? 1223 : 842;
            IList<Column> collist = new List<Column>();
            collist.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            collist.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            collist.Add(HHColumn.DateColumn("日期", "date", true, true));
            collist.Add(HHColumn.TextColumn("单据编号", "number", true, true, System.Windows.HorizontalAlignment.Left, 0));
            collist.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // The kwtypeid column is added only when TraDevVersion is 4. The sideqty, pgholqty and
            // pgholinqty columns at the end are always added, but their first boolean flag is true
            // only on version 1 for sideqty and version 2 for the other two.
            if (SysData.TraDevVersion == 4)
            {
                collist.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            collist.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            collist.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));
            collist.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, System.Windows.HorizontalAlignment.Left, 0));
            collist.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));
            // The unit price is computed from the expression total/rationqty rather than read from
            // a stored field. The cost price two columns below is derived the same way from
            // costtotal.
            collist.Add(HHColumn.ExpressionNumberColumn("配送单价", "rationprice", "total/rationqty", DitDefInfo.DitPrice, "typename", true, false, true, System.Windows.HorizontalAlignment.Left));
            collist.Add(HHColumn.TotalColumn("配送金额", "total", true, true));
            collist.Add(HHColumn.ExpressionNumberColumn("成本单价", "costprice", "costtotal/rationqty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            collist.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
            collist.Add(HHColumn.TextColumn("备注", "comment", true, true, System.Windows.HorizontalAlignment.Left, 0));
            collist.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
            collist.Add(HHColumn.QtyColumn("整件数量", "pgholqty", SysData.TraDevVersion == 2, true));
            collist.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
            return collist;
        }

        internal void DoChange(object sender, System.EventArgs e)
        {
            // The filter index is saved before refreshing so the query receives it. The selected
            // row and page index are captured first so the callback can reselect the same row
            // position on the same page and return focus to Filter.
            PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int PageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, PageIndex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }


        internal void DoBeforeBind(object sender, System.EventArgs e)
        {
            // Runs before every bind, so the cost columns are replaced again on each reload when
            // the limit check fails. NewAddUnitQtyColumn then builds the unitqty text from
            // rationqty.
            CheckLimit();
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "rationqty", -1, 0);
        }

        internal void DoRowDoubleClick(object sender, System.EventArgs e)
        {
            DoBillView(sender, e);
        }
        internal void DoRedWordChange(object sender, System.EventArgs e)
        {
            IHashObject param = PageParams;
            // The drop-down's items, set up in InitPage, carry the values "0" and "1". The parsed
            // value goes into the same filter key that DoChange writes.
            int redword = int.Parse(MainForm.FindControl<DropDownEdit>("RedWord").Value.ToString());
            param["filter"] = redword ;
            MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(param, () => {
                MainForm.FindControl<DropDownEdit>("RedWord").Focus();
            });
        }

        internal void DoBillView(object sender, System.EventArgs e)
        {
            // With no selection (-1) there is nothing to open. CheckGridRow then vets the row
            // before the bill opens in Browse state.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, CarpaServer.Common.Proxy.BillOpenState.Browse, null);
        }

        private void CheckLimit()
        {
            // If the operator passes the View check for limit 403, the cost columns stay as they
            // are. Otherwise costprice and costtotal are passed to ReportCommon.ReplaceToMack.
            if (LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.View, 0))
            {
                return;
            }
            ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "costprice", "costtotal" });
        }

        internal void DoLoaded(object sender, System.EventArgs e)
        {
            MainForm.Grid.AllowDistributing = true;
        }

        public override string HelpFileName()
        {
            if (!IsJMD)
            {
                return "配送商品明细账本";
            }else
                return "加盟店配送商品查询";
        }
        protected override void InitPage()
        {
            // Both the title and HelpFileName follow IsJMD, so pstype has to be in PageParams
            // before the page is initialised.
            Form.Title =  IsJMD? "加盟店配送商品明细账本":"配送商品明细账本";
            MainForm.PageTitle.Text = Form.Title;
            if (!IsJMD)
            {
                // The red-word drop-down is created only on the non-JMD page. It starts at index
                // 0, and its change handler is DoRedWordChange.
                DropDownEdit RedWord = new DropDownEdit();
                RedWord.Label = "红冲过滤";
                RedWord.Name = "RedWord";
                RedWord.DropDownStyle = Galbenia.Windows.Controls.DropDownStyle.DropDownList;
                RedWord.SelectedIndex = 0;
                RedWord.Change += DoRedWordChange;
                ListItem redItem = new ListItem();
                redItem.Text = "显示全部";
                redItem.Value = "0";
                RedWord.Items.Add(redItem);
                ListItem unredItem = new ListItem();
                unredItem.Text = "不显示红冲单据";
                unredItem.Value = "1";
                RedWord.Items.Add(unredItem);
                MainForm.Controls.Add(RedWord);
                MainForm.ThirdRight.Items.Add(RedWord);
            }
            // The button click and the grid row double-click both end in DoBillView, so both paths
            // go through the same row checks.
            GraspControls.GraspButton BillOpen = new GraspControls.GraspButton();
            BillOpen.Text = "查看单据";
            BillOpen.Name = "BillView";
            BillOpen.Click += DoBillView;
            MainForm.Controls.Add(BillOpen);
            MainForm.BottomLeft.Items.Add(BillOpen);
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }
    }
}
