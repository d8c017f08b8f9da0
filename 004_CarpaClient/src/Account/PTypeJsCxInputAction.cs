/*
 * Collects the date range and options for a product receipt or payment settlement analysis and
 * opens the result list in a new MDI window. PageParams ntype picks the mode: "0" means receipts
 * and any other value means payments. That choice sets inputtype, the title, the report label and
 * the bill types sent. ntype must be present in PageParams, since every use calls ToString on it.
 */
using Carpa.Silverlight;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using System;
using Carpa.Collections;
using Galbenia.Windows.Gaml;


namespace CarpaClient.Account
{
    /// <summary>
    /// 商品收付款结算分析汇总查询输入动作
    /// </summary>
    public class PTypeJsCxInputAction : ReportBasePager<PTypeJsCxInputForm, PTypeJsCxInputServiceProxy>
    {
        public PTypeJsCxInputAction(PTypeJsCxInputForm form) : base(form) { }
        public PTypeJsCxInputAction() { }

        public override void Initialize()
        {
            inputtype = PageParams["ntype"].ToString() == "0" ? "SPSKJS" : "SPFKJS";
            base.Initialize();
            // Defaults the range to the first day of the month through the current date; the
            // branch panel shows only when SysData.IfSType is set.
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.btypeall.Value =3;
            Form.Title = PageParams["ntype"].ToString() == "0" ? "商品收款结算分析" : "商品付款结算分析";
            Form.repLabel.Text = PageParams["ntype"].ToString() == "0" ? "商品收款结算分析" : "商品付款结算分析";
            Form.ntype.Value = PageParams["ntype"].ToString();
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.accurrency.SelectedIndex = 0;
        }

   

        /// <summary>
        /// Converts both dates to strings and picks the billtypes list by ntype. In receipt mode
        /// two more types are appended when SysData.CombinAtionProduct is set. All values are
        /// copied into the list action's PageParams before that action opens and this form closes.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data =  Form.SaveData(false, true);
            data["startdate"] = Galbenia.Common.DateUtils.DateToStr(data["startdate"]);
            data["enddate"] = Galbenia.Common.DateUtils.DateToStr(data["enddate"]);
            string billtypes = "";
            if (PageParams["ntype"].ToString() == "0")
            {
                billtypes = "11,45,160,141,215,405";
                if (SysData.CombinAtionProduct)
                    billtypes += ",12,46";

            }
            else
            {
                billtypes = "34,6,145,161,404";
            }
            data["billtypes"] = billtypes;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(PTypeJsCxListAction));
            data.CopyTo(action.PageParams);
            //如果为true时执行保存键
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            action.ExecuteMDI();
            Form.Close();
        }

        protected override PTypeJsCxInputForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeJsCxInputForm>("Account/PTypeJsCxInput.gaml");
        }
    }
}
