/*
 * Report page listing the points adjustments made on one member card. It uses function number 381
 * under the VipCard permission type. Grid configuration 544 is set while the columns are built.
 * The title and a read-only card number label, filled from the cardno page parameter, are placed
 * in the header.
 */
using CarpaServer.Other.VipCard.Proxy;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using System.Collections.Generic;
using System.Windows;
using CarpaClient.Common;
using GraspControls;

namespace CarpaClient.Other.VipCard
{
    public class VipDealDetail : ReportPage<VipDealDetailServiceProxy>
    {
     
        /// <summary>
        /// 报表功能号
        /// </summary>
        /// <returns>功能号</returns>
        public override int Limit()
        {
            return 381;
        }
        /// <summary>
        /// 权限类型
        /// </summary>
        /// <returns>权限类型</returns>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.VipCard;
        }
        protected override System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // The configuration ID is assigned here, before the column list is returned to the
            // base page.
            this.MainForm.Grid.ConfigID = 544;
            return new List<Column>
            {
                HHColumn.DateColumn("处理日期", "dealdate",true,true),
                HHColumn.QtyColumn("处理积分值", "DealIntegral"),
                HHColumn.EtypeColumn("eusercode,efullname", "处理人编号,处理人全名", "etypeid"),
                HHColumn.TextColumn("处理原因", "DealWhat",true,true),

                HHColumn.IntColumn("DealType", "dealtype", false),
                HHColumn.IntColumn("vchcode", "vchcode", false),
                HHColumn.TextColumn("备注", "comment",true,true)
            };
        }

        /// <summary>
        /// 主窗口初始化
        /// </summary>
        protected override void InitPage()
        {
            base.MainForm.Title = "会员积分处理明细";
            base.MainForm.PageTitle.Text = "会员积分处理明细";
            base.MainForm.BaseInfoTreeView.IsVisible = false;
            // The card number is only displayed; this page does not read it back.
            TextLabel searchCardno = new TextLabel()
            {
                Label = "会员卡号:",
                Width = 150,
                Name = "searchCardno",
                Text = PageParams.GetValue<string>("cardno"),
            };
            base.MainForm.Controls.Add(searchCardno);
            base.MainForm.SecondLeft.Items.Add(searchCardno);
        }
    }
}
