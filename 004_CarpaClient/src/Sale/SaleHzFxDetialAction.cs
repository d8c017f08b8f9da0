using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Sale
{
    /// <summary>
    /// 销售分布明细: the detail view SaleHzFxAction opens with its query (doChangeGridStypeDetail);
    /// rows of one customer share a band colour, as on the period view (SaleHzFxQhAction).
    /// </summary>
    public class SaleHzFxDetialAction : ReportBasePager<SaleHzFxDetialForm, CarpaServer.Sale.Proxy.SaleHzFxDetialServiceProxy>
    {
        /// <summary>
        /// 记录上一次的客户
        /// </summary>
        public string typeid = "-111111";
        public string Color = "#E1F3FC";
        /// <summary>
        /// 是否已经重绘
        /// </summary>
        public bool bflag = false;

        public override void Initialize()
        {
            base.Initialize();
            Form.btypeid.Value = UserConfig.BtypeAll ? "1" : "0";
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
                bflag = !bflag;
            }
        }

        /// <summary>
        /// A layer change restarts the server query at its first page.
        /// </summary>
        public void doLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            Form.grid.Pager.QueryParams["mPageNo"] = 1;
        }

        public SaleHzFxDetialAction(SaleHzFxDetialForm form)
            : base(form)
        {
        }

        public SaleHzFxDetialAction()
        {
        }

        protected override SaleHzFxDetialForm CreateForm()
        {
            return GamlReader.LoadForm<SaleHzFxDetialForm>("Sale/SaleHzFxDetial.gaml");
        }
    }
}
