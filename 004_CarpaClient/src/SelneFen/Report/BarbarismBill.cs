/*
 * Builds a flat report page of bills with number, date, type, unit, handler, department, amount,
 * summary, comment and the names of the maker and poster. Before each bind, limit 403 decides
 * whether the total column is hidden, and each row's inputno and postno are resolved to etype full
 * names for the two name columns. Limit 403 also sets the grid menu on load. A button or a row
 * double-click opens the selected bill in view state. After a grid reset, the total column gets
 * its money format again.
 */
using CarpaClient;
using CarpaClient.Common;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using GraspControls;
using Carpa.Collections;
using SelneFen;
using Galbenia.XiWa.Script.Proxy;
using CarpaClientScheme.Report;
using SelneFen.Common;
using SelneFen;
using SelneFen.Common;
using Galbenia.Windows.Common;
using CarpaClient.BillRunner;
using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;

namespace SelneFen.Report
{
    public class BarbarismBill : CarpaClientScheme.Report.ReportPage<CarpaServer.Report.Proxy.BarbarismBillServiceProxy>
    {
        public override void Initialize()
        {
         
            base.Initialize();
            // Tree mode is switched off after base initialization, so the grid loads flat rows.
            base.MainAction.isTree = false;
         
        }

        public override OperatorLimit LimitType()
        {
            // Together with Limit, this makes the page check limit 1443 with OperatorLimit.All.
            return OperatorLimit.All;
        }

        public override int Limit()
        {
            return 1443;
        }

        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Initialize runs again here, so isTree is false before the columns are built.
            this.Initialize();
            this.MainForm.Grid.ConfigID = 1038;
            IList<Galbenia.Windows.Controls.Column> colList = new List<Galbenia.Windows.Controls.Column>();
            colList.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            colList.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            colList.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            colList.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            colList.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            colList.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            colList.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            // The cast assumes AcTotalColumn returns an XWNumberColumn, so that the money format
            // can be set.
            XWNumberColumn totalColumn = (XWNumberColumn)HHColumn.AcTotalColumn("金额", "total", true, true);
            totalColumn.NumberFormat = XWNumberFormat.Money;
            colList.Add(totalColumn);
            colList.Add(HHColumn.TextColumn("摘要", "summary", true, true));
            colList.Add(HHColumn.TextColumn("附加说明", "comment", true, true));

            // This column and the poster column are filled in DoBeforeBind from ids, and filtering
            // on them is turned off.
            Galbenia.Windows.Controls.Column xInputnoname = HHColumn.TextColumn("制单人", "inputnoname", true, true);
            xInputnoname.AllowFilter = false;
            colList.Add(xInputnoname);

            Galbenia.Windows.Controls.Column xPostnoname = HHColumn.TextColumn("过账人", "postnoname", true, true);
            xPostnoname.AllowFilter = false;
            colList.Add(xPostnoname);

            return colList;
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            this.CheckLimit();
         
            // Each row whose inputno or postno is non-empty gets that etype's efullname; an empty
            // or missing id leaves the name unset.
            foreach (IHashObject item in (System.Collections.IEnumerable)this.MainForm.Grid.DataSource)
            {
                string inputno = item.GetValue<string>("inputno", "");
                string postno = item.GetValue<string>("postno", "");

                if (inputno != null && inputno != "")
                {
                    item["inputnoname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", item.GetValue<string>("inputno", ""), "efullname");
                }

                if (postno != null && postno != "")
                {
                    item["postnoname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", item.GetValue<string>("postno", ""), "efullname");
                }
            }
        }
      
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Without limit 403 the grid menu is set with both flags false and the method returns;
            // otherwise both flags are true.
            if (!LimitUtils.Limit(403, OperatorLimit.MayBe, 0))
            {
                ReportCommon.SetGridMenuFFH(MainForm.Grid, false, false);
                return;
            }

            ReportCommon.SetGridMenuFFH(MainForm.Grid, true, true);
        }

        private void CheckLimit()
        {
            // With limit 403 the total stays visible; without it the "total" column is hidden.
            if (LimitUtils.Limit(403, OperatorLimit.MayBe, 0)) return;

            ReportCommon.ReplaceToHide(MainForm.Grid, new string[] { "total" });
         
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            DoShowBill(sender, e);
        }

        internal void DoShowBill(object sender, EventArgs e)
        {
            // With no selected row (-1) nothing opens.
            if (this.MainForm.Grid.SelectedRowIndex == -1) return;

            ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.View);
        }

         //重置列表回调
        public void DoAfterReset(object sender, EventArgs e)
        {
            // After a reset, "total" gets the money format again, as in AppendGridColumns; if the
            // column is not found it is skipped.
            Galbenia.Windows.Controls.Column col = this.MainForm.Grid.FindColumn("total");
            if (col != null)
            {
                XWNumberColumn dc = (XWNumberColumn)col;
                dc.NumberFormat = XWNumberFormat.Money;
            }
        }

        protected override void InitPage()
        {
            this.Form.Title = "原始单据列表";
            this.MainForm.PageTitle.Text = this.Form.Title;
            // The help entry is hidden on this page.
            this.MainForm.Help.IsVisible = false;     

            GraspButton btnView = new GraspButton();
            btnView.Text = "调阅单据";
            btnView.Name = "ShowBill";
            btnView.Click += new EventHandler(DoShowBill);
            this.MainForm.Controls.Add(btnView);
            this.MainForm.BottomLeft.Items.Add(btnView);

            //行双击事件
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            // Names are filled and the limit is applied on every bind, before the rows are shown.
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            this.MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);

            this.MainForm.Grid.AfterReset += new EventHandler(DoAfterReset);
       	}
    }
}
