/*
 * Collects the query criteria for a product sales report and defaults both date fields to the
 * current system date. On confirm, it saves the form and adds codes for the chosen radio options
 * along with the count. If configured, it also saves the input as the default scheme. It then
 * either just closes, when opened with notre set to 1, or opens the report page in an MDI window
 * with those parameters and then closes.
 */
using System;
using System.Windows.Controls;
using CarpaClient;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Pos
{
    /// <summary>
    /// 进销存商品销售信息输入界面--业务上
    /// </summary>
    public class PosStockPtypeSaleInfoInputAction : ReportBasePager<PosStockPtypeSaleInfoInputForm, CarpaServer.Pos.Proxy.PosStockPtypeSaleInfoInputServiceProxy>
    {
        public PosStockPtypeSaleInfoInputAction(PosStockPtypeSaleInfoInputForm form) : base(form)
        {
        }

        public PosStockPtypeSaleInfoInputAction()
        {
        }

        protected override PosStockPtypeSaleInfoInputForm CreateForm()
        {
            return GamlReader.LoadForm<PosStockPtypeSaleInfoInputForm>("Pos/PosStockPtypeSaleInfoInput.gaml");
        }

        ///// <summary>
        ///// 初始化界面执行操作
        ///// 进销存商品销售信息输入界面--业务上
        ///// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Both dates start on the same day, so an unchanged query covers a single day.
            Form.startdate.Text = SysData.CruDate;
            Form.enddate.Text = SysData.CruDate;
        }
        /// <summary>
        ///确定查询方法 
        ///进销存商品销售信息输入界面--业务上
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            // ptypelx stays "9" if neither radlx0 nor radlx1 is checked. Because radlx1 is tested
            // last, it wins if both report checked.
            string ptypeLx = "9";
            var args = Form.SaveData(false, true);
            if (Convert.ToBoolean(Form.radlx0.IsChecked)) { ptypeLx = "0"; }
            if (Convert.ToBoolean(Form.radlx1.IsChecked)) { ptypeLx = "1"; }
            // zxlx is "1" only when rad1 is checked; an unchecked or null state gives "0".
            args["zxlx"] = Convert.ToBoolean(Form.rad1.IsChecked) == true ? "1" : "0";
            args["ptypelx"] = ptypeLx;
            // An empty count is sent as 0.
            args["count"] = Form.count.Value ?? 0;


            if (UserConfig.saveinput) {
                schemeEvent.DefaultSchemeRegClick(true);    
            }

            //非执行状态
            if (PageParams.GetValue<int>("notre") == 1)
            {
                // With notre set to 1, the page only closes through DoOk and does not open the
                // report itself.
                Form.DoOk();
                return;
            }
            // The report page gets a copy of every criterion as its page parameters before it
            // opens.
            var pa = ObjFty.New<PosStockPtypeSaleInfoAction>();
            args.CopyTo(pa.PageParams);
            pa.ExecuteMDI();
            Form.DoOk();

        }
    }
}
