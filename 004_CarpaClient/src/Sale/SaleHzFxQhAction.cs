/*
 * Runs the customer distribution summary report: it sets the subordinate-unit filter and the date
 * caption on load, gates export and print on the distribution statistics rights, and wires the
 * customer pager and summary grid through MultiHeadPagerEvent. Row rendering shades consecutive
 * rows of the same customer alike and switches shade whenever the customer changes. The shade
 * relies on fields that keep their values between render calls, so the result depends on rows
 * being rendered in order.
 */
using System;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Sale
{
    public class SaleHzFxQhAction : ReportBasePager<SaleHzFxQhForm, CarpaServer.Sale.Proxy.SaleHzFxQhServiceProxy>
    {
        /// <summary>
        /// 记录上一次的客户
        /// </summary>
        public string typeid="-111111";    //设置初始值为-111111，防止第一次与其中的客户重复
        public string Color = "#E1F3FC";    //定义区分刚开始的颜色
        /// <summary>
        /// 是否已经重绘
        /// </summary>
        public bool bflag = false;

        public override void Initialize()
        {
            base.Initialize();
            //初始化单位所包含下级
            Form.btypeid.Value = UserConfig.BtypeAll ? "1" : "0";
            // Caption reads startdate, then "至", then enddate; both parameters must be present,
            // since ToString is called on them directly.
            Form.queryDate.Text = PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALE_DISTRIBUTING_STAT_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_DISTRIBUTING_STAT_PRINT;
        }
        public void doBeforeDataBind(object sender, System.EventArgs e)
        {
        }
        //处理客户汇总大表
        public void doSummaryLoaded(object sender, System.EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }
        //对客户列表进行的分页，并求汇总行
        public void doCustomerPageIndexChanged(object sender, System.EventArgs e)
        {
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "mPageNo", Form.grid);
        }

        /// <summary>
        /// Trace from the start with rows whose btypeid is A, A, B. Row 1 differs from -111111, so
        /// it is painted white and bflag becomes true. Row 2 matches and keeps white. Row 3
        /// differs, so it is painted #E1F3FC and bflag flips back to false.
        /// </summary>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = Form.grid.GetRowData(e.RowIndex);
            if (typeid == row.GetValue<string>("btypeid", ""))
            {
                e.BackColor = Color;
                typeid = row.GetValue<string>("btypeid", "");
            }
            if (typeid != row.GetValue<string>("btypeid", ""))
            {
                Color = bflag ? "#E1F3FC" : "#ffffff";
                e.BackColor = Color;
                typeid = row.GetValue<string>("btypeid", "");
                bflag = bflag ? false : true;
            }

        }
        //切换布局时出发此事件，把页码都变为1
        public void doLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Resets both the grid's mPageNo query value and the customer pager, so after a layout
            // switch paging starts again from page 1 on both.
            Form.grid.Pager.QueryParams["mPageNo"] = 1;
            Form.pgCustomer.ResetPageIndex();
        }
        public SaleHzFxQhAction(SaleHzFxQhForm form)
            : base(form)
        {
        }

        public SaleHzFxQhAction()
        {
        }

        protected override SaleHzFxQhForm CreateForm()
        {
            return GamlReader.LoadForm<SaleHzFxQhForm>("Sale/SaleHzFxQh.gaml");
        }
    }
}
