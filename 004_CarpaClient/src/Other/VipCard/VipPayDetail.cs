using System;
using System.Collections.Generic;
using CarpaClientScheme.Report;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using System.Windows;
using CarpaClient;
using Galbenia.Windows;
using Carpa.Collections;
using CarpaClientScheme;
using Galbenia.Common;

namespace CarpaClient.Other.VipCard
{
    /// <summary>
    /// Member-card stored-value detail report. It shows a running balance that starts from the
    /// balance before the query period.
    /// </summary>
    public class VipPayDetail : ReportPage<VipPayDetailServiceProxy>
    {
        public override int Limit()
        {
            return 377;
        }

        public override global::CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            return CarpaServer.Common.Proxy.OperatorLimit.Print;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Grid configuration id used to store the column layout for this report.
            this.MainForm.Grid.ConfigID = 537; 
            List<Column> columns = new List<Column>();
            columns.Add(CarpaClient.Common.HHColumn.DateColumn("单据日期", "date", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left));
            columns.Add(CarpaClient.Common.HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            columns.Add(CarpaClient.Common.HHColumn.IntColumn("vchcode", "vchcode", false, true));

            columns.Add(CarpaClient.Common.HHColumn.TextColumn("经手人", "e1fullname", true, true, HorizontalAlignment.Left));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("制单人", "e2fullname", true, true, HorizontalAlignment.Left));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("备注", "comment", true, true, HorizontalAlignment.Left));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("收款金额", "sjtotal", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("储值增加", "intotal", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("储值减少", "outtotal", true, true));
            // The running balance depends on row order, so sorting and expressions are disabled on
            // this column.
            XWNumberColumn col = (XWNumberColumn)CarpaClient.Common.HHColumn.TotalColumn("储值余额", "total2", true, true);
            col.AllowSort = false;
            col.AllowExpression = false;
            columns.Add(col);

            // Hidden column that carries the per-row font colour.
            columns.Add(HHColumn.TextColumn("red", "rowfontcolor", false, true)); //控制行字体颜色的列，不需要显示


            return columns;
        }

        protected override void InitPage()
        {
            this.MainForm.Title = "会员卡储值明细查询";
            this.MainForm.PageTitle.Text = "会员卡储值明细查询";
            this.MainForm.BaseInfoTreeView.IsVisible = false;

            TextLabel searchTime = new TextLabel();
            searchTime.Label = "查询时间:";
            searchTime.Width = 200;
            searchTime.Name = "searchTime";
            searchTime.Text = string.Format("{0} 至 {1}", this.PageParams.GetValue<string>("begindate"), this.PageParams.GetValue<string>("enddate"));
            this.MainForm.Controls.Add(searchTime);
            this.MainForm.SecondLeft.Items.Add(searchTime);

            TextLabel searchCardno = new TextLabel();
            searchCardno.Label = "会员卡号:";
            searchCardno.Width = 150;
            searchCardno.Name = "searchCardno";
            searchCardno.Text = this.PageParams.GetValue<string>("cardno");
            this.MainForm.Controls.Add(searchCardno);
            this.MainForm.SecondLeft.Items.Add(searchCardno);

            TextLabel searchHoldername = new TextLabel();
            searchHoldername.Label = "持卡人:";
            searchHoldername.Width = 150;
            searchHoldername.Name = "searchHoldername";
            searchHoldername.Text = this.PageParams.GetValue<string>("holdername");
            this.MainForm.Controls.Add(searchHoldername);
            this.MainForm.SecondLeft.Items.Add(searchHoldername);

            TextLabel searchBeforeNow = new TextLabel();
            searchBeforeNow.Label = "此前余额:";
            searchBeforeNow.Width = 150;
            searchBeforeNow.Name = "searchBeforeNow";
            searchBeforeNow.Text = this.PageParams.GetValue<string>("beforenow", "0");
            this.MainForm.Controls.Add(searchBeforeNow);
            this.MainForm.SecondLeft.Items.Add(searchBeforeNow);

            this.MainForm.Grid.AfterDataBind += new EventHandler(Grid_AfterDataBind);
            // Overwrites the "beforenow" page parameter shown just above with the server-supplied
            // opening balance, formatted with zero decimals.
            this.MainForm.FindControl<TextLabel>("searchBeforeNow").Text = FormatData.StringToTotal(this.ServerContext["beforenow"].ToString(), 0).ToString();

        }

        public override void Initialize()
        {

            base.Initialize();
        }

        /// <summary>
        /// Recomputes the opening balance from the first row as balance minus the net change. For
        /// example, total2 100, intotal 30 and outtotal 10 give 80.
        /// </summary>
        internal void Grid_AfterDataBind(object sender, EventArgs e)
        {
            System.Collections.IList iList = this.MainForm.Grid.DataSource;
            if (iList == null || iList.Count == 0)
                return;

           decimal d= ((IHashObject)iList[0]).GetValue<decimal >("total2",0)  ;  
           decimal d1= ((IHashObject)iList[0]).GetValue<decimal >("intotal",0)  ; 
           decimal d2= ((IHashObject)iList[0]).GetValue<decimal >("outtotal",0)  ;
           // Runs only on the first bind. Later queries keep the opening balance from that first
           // bind.
           if (!this.PageParams.GetValue<bool>("BeforeNowFlag", false)) //只有刷新第一次的时候设置，这样根据条件查询的时候，不会把重新取过的余额重新设置
           {
               this.MainForm.FindControl<TextLabel>("searchBeforeNow").Text = FormatData.FormatTotal(d-(d1-d2)).ToString();
               this.PageParams["BeforeNowFlag"] = true;
           }
        }

        /// <summary>
        /// Fills total2 cumulatively from the displayed opening balance. For example, opening 80
        /// with a first row of +30 and -10 gives 100, and the next row starts from 100.
        /// </summary>
        private void SetDataSource(System.Collections.IList iList)
        {

            // The label text must parse as a decimal, or Convert throws.
            decimal beforeTotal = Convert.ToDecimal(this.MainForm.FindControl<TextLabel>("searchBeforeNow").Text);
            decimal intotal;
            decimal outtotal;
            decimal total2;
            foreach (IHashObject item in iList)
            {
                intotal = item.GetValue<decimal>("intotal", 0);
                outtotal = item.GetValue<decimal>("outtotal", 0);
                total2 = FormatData.FormatTotal(beforeTotal + (intotal - outtotal));
                item["total2"] = total2; 
                beforeTotal = total2;
            }
        }

    }
}
