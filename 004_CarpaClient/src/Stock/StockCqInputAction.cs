/*
 * Sets up the query form for overdue stock alarms. Initialize fills both date ranges from the
 * system dates and shows the store panel only in multi-store mode. It then switches the labels and
 * bill-type choices between the inbound and outbound variants, based on ntype from the server
 * context. On confirm, the form values are collected with their dates turned into strings. When
 * notre is 1 they are handed back to the caller through PageParams; otherwise they go to a new
 * detail page opened in MDI.
 */
using System;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;
using CarpaServer.Stock.Proxy;
using CarpaClient.Utils;
using Carpa.Collections;

namespace CarpaClient.Stock
{
    public class StockCqInputAction : ReportBasePager<StockCqInputForm, StockCqInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            Form.startdate.Text = SysData.MonthProcDate;         //开始日期 
            Form.enddate.Text = SysData.CruDate;                 //结束日期

            Form.qx1.Text = SysData.MonthProcDate;               //开始结束日期 
            Form.qx2.Text = SysData.CruDate;                     //结束日期

            this.Form.stypePanel.IsVisible = SysData.IfSType;   //如果不是多店服务，不显示列表

            // Concatenating with "" turns a missing or null ntype into an empty string, so any
            // value other than "1" takes the outbound branch.
            setInputDetailByType("" + ServerContext["ntype"]);
        }

        /// <summary>
        /// Only the exact string "1" selects the inbound title, labels and bill-type list;
        /// everything else, including empty, gets the outbound set. Params limits the bill-type
        /// selector to the listed codes.
        /// </summary>
        internal void setInputDetailByType(string ntype)
        {
            string title = "";
            if (ntype == "1")
            {
                title = "超期未入库报警查询";
                Form.qx1.Label = "入库期限："; //查询栏上的“入库期限：”标签.
                Form.kTypeName.Label = "入库仓库："; //查询栏上的“入库仓库：”标签
                Form.billTypeName.Label = "入库单类型："; //查询栏上的“入库单类型：”标签

                Form.billTypeName.Params = "17,21,188,142,45,201,144,400,403,34,126,161,160,16,215,46";

            }
            else
            {
                title = "超期未出库报警查询";
                Form.qx1.Label = "出库期限："; //查询栏上的“出库期限：”标签.
                Form.kTypeName.Label = "出库仓库："; //查询栏上的“出库仓库：”标签
                Form.billTypeName.Label = "出库单类型："; //查询栏上的“出库单类型：”标签

                Form.billTypeName.Params = "11,402,17,21,187,140,6,161,202,146,139,183,160,16,401,12";

            }
            Form.Title = title;
        }
        /// <summary>
        /// Fills in qx1 and qx2 with empty strings when a scheme's data lacks them or holds null,
        /// so the binding always finds both deadline keys present.
        /// </summary>
        protected override void  doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            if (!e.DataSource.ContainsKey("qx1") || e.DataSource["qx1"] == null) e.DataSource["qx1"] = "";
            if (!e.DataSource.ContainsKey("qx2") || e.DataSource["qx2"] == null) e.DataSource["qx2"] = "";
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // Both date ranges are converted to strings before being passed on, so the receiver
            // gets text rather than the control's date values.
            IHashObject fields = Form.SaveData(false, true);
            fields["startdate"] = DateUtils.DateToStr(fields["startdate"]);
            fields["enddate"] = DateUtils.DateToStr(fields["enddate"]);
            fields["qx1"] = DateUtils.DateToStr(fields["qx1"]);
            fields["qx2"] = DateUtils.DateToStr(fields["qx2"]);
            fields["ntype"] = Form.ntype.Value.ToString();
            // When the user setting saveinput is on, the current inputs are registered as the
            // default scheme before the form is left.
            if(UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);

            // With notre equal to 1, the results are copied back into this page's own PageParams
            // and DoOk closes it. Otherwise a StockCqDetailAction receives the fields and this
            // form is closed.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                fields.CopyTo(PageParams);
                this.Form.DoOk();
            }
            else
            {
                PageAction act = ObjectFactory.Create<PageAction>(typeof(StockCqDetailAction));
                fields.CopyTo(act.PageParams);
                act.ExecuteMDI();
                this.Form.Close();
            }
        }

        public StockCqInputAction(StockCqInputForm form) : base(form) 
        { 
        }

        public StockCqInputAction() 
        { 
        }

        /// <summary>
        /// Builds the form from its gaml layout file.
        /// </summary>
        protected override StockCqInputForm CreateForm()
        {
            return GamlReader.LoadForm<StockCqInputForm>("Stock/StockCqInput.gaml");
        }
    }
}
