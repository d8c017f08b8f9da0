/*
 * Shows a report of gifts collected with VIP cards, built on the generic ReportPage and its
 * service proxy. The caller's PageParams give the date range and gift name shown in the header.
 * The whole PageParams set is also passed to the service to fetch the quantity left before the
 * period. A row whose ndx_vchcode is "-1" is drawn blue and cannot be opened. Any other row opens
 * its bill read-only in a modal VipGiftUseAction keyed by fguid.
 */
using CarpaServer.Common.Proxy;
using CarpaServer.Other.VipGift.Proxy;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Other.VipGift;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using SelneFen;
using SelneFen.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using GraspControls;
using Newtonsoft.Json;
using Carpa.Net;
using Carpa.Collections;
using System.Collections;
using Galbenia.Windows.Common;
using CarpaClientScheme.Report;




namespace SelneFen.Other.VipGift
{
    public class VipGiftInfoDetails : ReportPage<VipGiftInfoDetailServiceProxy>
    {
        public override string HelpFileName()
        {
            return "礼品领取明细";
        }

        public override int Limit()
        {
            // Paired with LimitType: permission 815 at Query level.
            return 815;
        }

        public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            return CarpaServer.Common.Proxy.OperatorLimit.Query;
        }

        public override void Initialize()
        {
            base.Initialize();

        }

        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.ConfigID = 1156;
            return new List<Column>() {
                HHColumn.TextColumn("会员卡号","cardno",true,true),
                HHColumn.TextColumn("持卡人","holdername",true,true),
                HHColumn.PtypeColumn("pusercode,pfullname", "礼品编号,礼品名称", "ptypeid", true, true, "*@#$%8"),
                HHColumn.QtyColumn("领取数量","qty_used",true,true),
                HHColumn.QtyColumn("领取副单位数", "sideqty", SysData.TraDevVersion == 1, true),
                HHColumn.DateColumn("领取日期","dealdate",true,true),
                HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8"),
                HHColumn.TextColumn("备注","comment",true,true)
            };
        }
        protected override void InitPage()
        {
            MainForm.Title = "礼品领取明细";
            MainForm.PageTitle.Text = "礼品领取明细";

            // The base info tree is hidden. Each label below is added both to the form's controls
            // and to one of its layout strips.
            MainForm.BaseInfoTreeView.IsVisible = false;

            TextLabel lblValid = new TextLabel();
            lblValid.Label = "查询时间:";
            lblValid.Width = 200;
            lblValid.Name = "ValidTime";
            // Joins the begindate and enddate parameters with the range separator.
            lblValid.Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begindate"), PageParams.GetValue<string>("enddate"));
            MainForm.Controls.Add(lblValid);
            MainForm.SecondLeft.Items.Add(lblValid);


            TextLabel lblPtypeid = new TextLabel();
            lblPtypeid.Label = "礼品名称:";
            lblPtypeid.Width = 200;
            lblPtypeid.Name = "GiftName";
            lblPtypeid.Text = PageParams.GetValue<string>("ptypeid_pfullname");
            MainForm.Controls.Add(lblPtypeid);
            MainForm.ThirdLeft.Items.Add(lblPtypeid);

            TextLabel lblLeftQty = new TextLabel();
            lblLeftQty.Label = "此前剩余数量:";
            lblLeftQty.Width = 200;
            lblLeftQty.Name = "LeftQty";
            // Calls the service synchronously with the whole PageParams and formats the returned
            // quantity before showing it.
            lblLeftQty.Text = FormatData.FormatQty(Service.GetVipGiftLeftQty(PageParams)).ToString();
            MainForm.Controls.Add(lblLeftQty);
            MainForm.ThirdLeft.Items.Add(lblLeftQty);


            GraspButton selectBill = new GraspButton();
            selectBill.Text = "查看单据";
            selectBill.Name = "ptypeButton";
            selectBill.Click += new EventHandler(PtypeButtonClick);
            MainForm.Controls.Add(selectBill);
            MainForm.BottomLeft.Items.Add(selectBill);

            // On load the grid enables distributing, grouping and collapsing. A double-click acts
            // like the bill button, and rendering colours the rows.
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick +=GridRowDoubleClick;
            MainForm.Grid.RowRendering += GridRowRendering;
        }

        private void GridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row_data = e.RowData as IHashObject;
            if (row_data == null) return;
            var ndx_vchcode = row_data.GetValue<string>("ndx_vchcode", string.Empty);
            // Rows whose ndx_vchcode is "-1" are drawn blue. The same value later stops their bill
            // from being opened.
            if (ndx_vchcode == "-1")
            {
                e.TextColor = "Blue";
            }
        }

        private void GridRowDoubleClick(object sender, EventArgs e)
        {
            PtypeButtonClick(sender, e);
        }
        public void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
            MainForm.Grid.AllowCollapse = true;
        }
        public void PtypeButtonClick(object sender, EventArgs e)
        {
            // With no row selected the click does nothing. Otherwise permission 793 at Query level
            // is checked before the bill check.
            if (this.MainForm.Grid.SelectedRowData == null)
                return;
            CarpaClient.Common.LimitUtils.Limit(793, CarpaServer.Common.Proxy.OperatorLimit.Query, 1);
            var rowdata = this.MainForm.Grid.SelectedRowData;

            var ndx_vchcode = rowdata.GetValue<string>("ndx_vchcode", string.Empty);
            // The message says the outbound bill was deleted, so such rows cannot be opened.
            UIUtils.CheckError(ndx_vchcode == "-1", "出库单已删除，不能打开单据！");


            var action = new VipGiftUseAction();
            var pageParams = new HashObject();
            // The bill is opened query-only and identified by the row's fguid, which is empty if
            // the row has none.
            action.PageParams["fguid"] = rowdata.GetValue<string>("fguid", string.Empty);
            action.PageParams["billopenstate"] = BillOpenState.OnlyQuery;
            action.ExecuteModal();

        }
    }
}
