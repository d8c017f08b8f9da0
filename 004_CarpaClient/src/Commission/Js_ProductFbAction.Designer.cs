using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
namespace CarpaClient.Commission
{
	/// <summary>
    /// 相关分布报表
	/// </summary>
    public class Js_ProductFbAction : ReportBasePager<Js_ProductFbForm,CarpaServer.Commission.Proxy.Js_ProductFbServiceProxy>
    {
        /// <summary>
        /// 显示表达式
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            string type = this.PageParams.GetValue<string>("type", string.Empty);
            string strTitle = string.Empty;
            switch (type)
            {
                case "WB":
                    strTitle = "委托客户相关分布状况";
                    break;
                case "WK":
                    strTitle = "委托库存相关分布状况";
                    break;
                case "WJ":
                    strTitle = "委托结算相关分布状况";
                    break;
                case "SB":
                    strTitle = "受托客户相关分布状况";
                    break;
                case "SK":
                    strTitle = "受托库存相关分布状况";
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).DisplayCaptions = "结算单位编号,结算单位名称";
                    break;
                case "SJ":
                    strTitle = "受托结算相关分布状况";
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).DisplayCaptions = "结算单位编号,结算单位名称";
                    break;
                default:
                    break;
            }
            this.Form.Title = strTitle;
            this.Form.lblReport.Text = strTitle;
            this.Form.tReport.ReportName = strTitle;
            this.Form.headTitle.Text = type == "WB" || type == "SB" ? "所查客户：" : "所查商品：";
            this.Form.tbheadTitle.ReportField = type == "WB" || type == "SB" ? "所查客户：" : "所查商品：";
            this.Form.grid.Columns["costprice"].IsVisible = type == "SB" || type == "SJ" || type == "SK" ? false : true;
            this.Form.grid.Columns["costtotal"].IsVisible = type == "SB" || type == "SJ" || type == "SK" ? false : true;
            this.Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["price"].ReplaceText = (type != "SB" && type != "SJ" && type != "SK") || Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["total"].ReplaceText = (type != "SB" && type != "SJ" && type != "SK") || Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            string type = this.PageParams.GetValue<string>("type", "");
            if (type == "WB")
                return Limit.LIMIT_COMMISSION_WBP_STAT_EXPORT;
            else if (type == "WK")
                return Limit.LIMIT_COMMISSION_WK_STAT_EXPORT;
            else if (type == "SB")
                return Limit.LIMIT_COMMISSION_SGP_STAT_EXPORT;
            else if (type == "SK")
                return Limit.LIMIT_COMMISSION_SK_STAT_EXPORT;
            else if (type == "WJ")
                return Limit.LIMIT_COMMISSION_WJ_STAT_EXPORT;
            else if (type == "SJ")
                return Limit.LIMIT_COMMISSION_SJ_STAT_EXPORT;
            else
                return true;
        }
        public override bool PrintLimit()
        {
            string type = this.PageParams.GetValue<string>("type", "");
            if (type == "WB")
                return Limit.LIMIT_COMMISSION_WBP_STAT_PRINT;
            else if (type == "WK")
                return Limit.LIMIT_COMMISSION_WK_STAT_PRINT;
            else if (type == "SB")
                return Limit.LIMIT_COMMISSION_SGP_STAT_PRINT;
            else if (type == "SK")
                return Limit.LIMIT_COMMISSION_SK_STAT_PRINT;
            else if (type == "WJ")
                return Limit.LIMIT_COMMISSION_WJ_STAT_PRINT;
            else if (type == "SJ")
                return Limit.LIMIT_COMMISSION_SJ_STAT_PRINT;
            else
                return true;
        }
        
        public void doFormLoading(object sender, System.EventArgs e)
        {
            string type = this.PageParams.GetValue<string>("type", string.Empty);
            ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = type == "WB" || type == "SB" ? "ptype" : "allsettlement";
            int configId = 0;
            switch (type)
            {
                case "WB":
                    configId = 0;
                    break;
                case "WK":
                    configId = 1;
                    break;
                case "SB":
                    configId = 2;
                    break;
                case "SK":
                    configId = 3;
                    break;
                case "WJ":
                    configId = 4;
                    break;
                case "SJ":
                    configId = 5;
                    break;
                default:
                    break;
            }
            this.Form.grid.ConfigID = configId;
        }

        public Js_ProductFbAction(Js_ProductFbForm form)
            : base(form)
        {
        }

        public Js_ProductFbAction()
        {
        }

        protected override Js_ProductFbForm CreateForm()
        {
            return GamlReader.LoadForm<Js_ProductFbForm>("Commission/Js_ProductFb.gaml");
        }
    }
}
